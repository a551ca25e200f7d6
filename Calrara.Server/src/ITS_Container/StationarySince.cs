/*
 * Models a four-value PER enumeration, numbered 0 to 3, with cached instances per value, matching
 * the layout of DangerousGoodsBasic. ValueOf returns the cached instance for a number, Decode
 * stores the read number in mValue, DecodeEnumValue only returns it, and Encode writes mValue
 * back. All three coder methods use a range of 4.
 */
using Com.Garlabex.Asn1.Runtime;
namespace ITS_Container
{
   public class StationarySince: Asn1Enumerated
   {
      private static StationarySince _lessThan1Minute;
      private static StationarySince _lessThan2Minutes;
      private static StationarySince _lessThan15Minutes;
      private static StationarySince _equalOrGreater15Minutes;
      static  StationarySince()
      {
         _SetKey2(_ITS_ContainerValues._rtkey);
      }
      protected StationarySince(int value_) : base(value_) { }
      /// <summary>
      /// Creates the instance for 0 on first call and returns that same cached object afterwards;
      /// the other three accessors work the same way for 1 to 3.
      /// </summary>
      public static StationarySince lessThan1Minute()
      {
         if (_lessThan1Minute == null)
         {
            _lessThan1Minute = new StationarySince((int)0);
         }
         return _lessThan1Minute;
      }
      public static StationarySince lessThan2Minutes()
      {
         if (_lessThan2Minutes == null)
         {
            _lessThan2Minutes = new StationarySince((int)1);
         }
         return _lessThan2Minutes;
      }
      public static StationarySince lessThan15Minutes()
      {
         if (_lessThan15Minutes == null)
         {
            _lessThan15Minutes = new StationarySince((int)2);
         }
         return _lessThan15Minutes;
      }
      public static StationarySince equalOrGreater15Minutes()
      {
         if (_equalOrGreater15Minutes == null)
         {
            _equalOrGreater15Minutes = new StationarySince((int)3);
         }
         return _equalOrGreater15Minutes;
      }
      /// <summary>
      /// For example, ValueOf(2) returns lessThan15Minutes(), and 4 throws
      /// Asn1InvalidEnumException.
      /// </summary>
      public static StationarySince ValueOf(int _value)
      {
         switch (_value)
         {
            case 0: return lessThan1Minute();
            case 1: return lessThan2Minutes();
            case 2: return lessThan15Minutes();
            case 3: return equalOrGreater15Minutes();
            default: throw new Asn1InvalidEnumException(_value);
         }
      }
      public override void Decode(Asn1PerDecodeBuffer buffer)
      {
         // Four values fit exactly in 2 bits, so every bit pattern read here is one of the four
         // cases and only a runtime-side error could reach the default branch.
         int ident = (int)buffer.DecodeConsWholeNumber((long) 4);
         switch (ident)
         {
            case 0: mValue = 0; break;
            case 1: mValue = 1; break;
            case 2: mValue = 2; break;
            case 3: mValue = 3; break;
            default: throw new Asn1InvalidEnumException(ident);
         }
      }
      public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
      {
         // Reads the same 2-bit field as Decode, returning the number without changing any
         // instance.
         int ident = (int)buffer.DecodeConsWholeNumber((long) 4);
         switch (ident)
         {
            case 0: return 0;
            case 1: return 1;
            case 2: return 2;
            case 3: return 3;
            default: throw new Asn1InvalidEnumException(ident);
         }
      }
      public override void Encode(Asn1PerEncodeBuffer buffer)
      {
         int ident;
         switch (mValue)
         {
            case 0: ident = 0; break;
            case 1: ident = 1; break;
            case 2: ident = 2; break;
            case 3: ident = 3; break;
            default: throw new Asn1InvalidEnumException(mValue);
         }
         // The range of 4 must stay equal to the one in the decoders, or the reader would take a
         // different number of bits.
         buffer.EncodeConsWholeNumber(ident, (long) 4);
      }
   }
}
