/*
 * Models a twenty-value PER enumeration, numbered 0 to 19, with one value per dangerous goods
 * class name. Each value has a static accessor that creates and caches one instance on its first
 * call, and ValueOf maps an integer to that same cached instance. Decode reads a constrained whole
 * number into the inherited mValue of an existing object. DecodeEnumValue returns the number
 * without touching any instance, so callers can pass it to ValueOf. Encode writes mValue back with
 * the same range of 20, so both directions agree on the bit layout.
 */
using Com.Garlabex.Asn1.Runtime;
namespace ITS_Container
{
   /// <summary>
   /// The enumerated number lives in the inherited mValue; the class adds no instance state of its
   /// own, only the static cache fields below.
   /// </summary>
   public class DangerousGoodsBasic: Asn1Enumerated
   {
      /// <summary>
      /// One cache field per value, each null until its accessor first runs; the field order
      /// follows the numeric values 0 through 19.
      /// </summary>
      private static DangerousGoodsBasic _explosives1;
      private static DangerousGoodsBasic _explosives2;
      private static DangerousGoodsBasic _explosives3;
      private static DangerousGoodsBasic _explosives4;
      private static DangerousGoodsBasic _explosives5;
      private static DangerousGoodsBasic _explosives6;
      private static DangerousGoodsBasic _flammableGases;
      private static DangerousGoodsBasic _nonFlammableGases;
      private static DangerousGoodsBasic _toxicGases;
      private static DangerousGoodsBasic _flammableLiquids;
      private static DangerousGoodsBasic _flammableSolids;
      private static DangerousGoodsBasic _substancesLiableToSpontaneousCombustion;
      private static DangerousGoodsBasic _substancesEmittingFlammableGasesUponContactWithWater;
      private static DangerousGoodsBasic _oxidizingSubstances;
      private static DangerousGoodsBasic _organicPeroxides;
      private static DangerousGoodsBasic _toxicSubstances;
      private static DangerousGoodsBasic _infectiousSubstances;
      private static DangerousGoodsBasic _radioactiveMaterial;
      private static DangerousGoodsBasic _corrosiveSubstances;
      private static DangerousGoodsBasic _miscellaneousDangerousSubstances;
      /// <summary>
      /// Runs once before the type is first used, making the same _SetKey2 call as every other type
      /// in this namespace.
      /// </summary>
      static  DangerousGoodsBasic()
      {
         _SetKey2(_ITS_ContainerValues._rtkey);
      }
      /// <summary>
      /// Being protected, the constructor keeps outside code from building arbitrary values
      /// directly, so instances come from the accessors or ValueOf.
      /// </summary>
      protected DangerousGoodsBasic(int value_) : base(value_) { }
      /// <summary>
      /// All twenty accessors follow this pattern: the first call builds the instance with its
      /// fixed number, here 0, and later calls return the cached object, so results from repeated
      /// calls are the same reference.
      /// </summary>
      public static DangerousGoodsBasic explosives1()
      {
         if (_explosives1 == null)
         {
            _explosives1 = new DangerousGoodsBasic((int)0);
         }
         return _explosives1;
      }
      public static DangerousGoodsBasic explosives2()
      {
         if (_explosives2 == null)
         {
            _explosives2 = new DangerousGoodsBasic((int)1);
         }
         return _explosives2;
      }
      public static DangerousGoodsBasic explosives3()
      {
         if (_explosives3 == null)
         {
            _explosives3 = new DangerousGoodsBasic((int)2);
         }
         return _explosives3;
      }
      public static DangerousGoodsBasic explosives4()
      {
         if (_explosives4 == null)
         {
            _explosives4 = new DangerousGoodsBasic((int)3);
         }
         return _explosives4;
      }
      public static DangerousGoodsBasic explosives5()
      {
         if (_explosives5 == null)
         {
            _explosives5 = new DangerousGoodsBasic((int)4);
         }
         return _explosives5;
      }
      public static DangerousGoodsBasic explosives6()
      {
         if (_explosives6 == null)
         {
            _explosives6 = new DangerousGoodsBasic((int)5);
         }
         return _explosives6;
      }
      /// <summary>
      /// Numbering continues directly after the six explosives values, so this is 6.
      /// </summary>
      public static DangerousGoodsBasic flammableGases()
      {
         if (_flammableGases == null)
         {
            _flammableGases = new DangerousGoodsBasic((int)6);
         }
         return _flammableGases;
      }
      public static DangerousGoodsBasic nonFlammableGases()
      {
         if (_nonFlammableGases == null)
         {
            _nonFlammableGases = new DangerousGoodsBasic((int)7);
         }
         return _nonFlammableGases;
      }
      public static DangerousGoodsBasic toxicGases()
      {
         if (_toxicGases == null)
         {
            _toxicGases = new DangerousGoodsBasic((int)8);
         }
         return _toxicGases;
      }
      public static DangerousGoodsBasic flammableLiquids()
      {
         if (_flammableLiquids == null)
         {
            _flammableLiquids = new DangerousGoodsBasic((int)9);
         }
         return _flammableLiquids;
      }
      public static DangerousGoodsBasic flammableSolids()
      {
         if (_flammableSolids == null)
         {
            _flammableSolids = new DangerousGoodsBasic((int)10);
         }
         return _flammableSolids;
      }
      public static DangerousGoodsBasic substancesLiableToSpontaneousCombustion()
      {
         if (_substancesLiableToSpontaneousCombustion == null)
         {
            _substancesLiableToSpontaneousCombustion = new DangerousGoodsBasic((int)11);
         }
         return _substancesLiableToSpontaneousCombustion;
      }
      public static DangerousGoodsBasic substancesEmittingFlammableGasesUponContactWithWater()
      {
         if (_substancesEmittingFlammableGasesUponContactWithWater == null)
         {
            _substancesEmittingFlammableGasesUponContactWithWater = new DangerousGoodsBasic((int)12);
         }
         return _substancesEmittingFlammableGasesUponContactWithWater;
      }
      public static DangerousGoodsBasic oxidizingSubstances()
      {
         if (_oxidizingSubstances == null)
         {
            _oxidizingSubstances = new DangerousGoodsBasic((int)13);
         }
         return _oxidizingSubstances;
      }
      public static DangerousGoodsBasic organicPeroxides()
      {
         if (_organicPeroxides == null)
         {
            _organicPeroxides = new DangerousGoodsBasic((int)14);
         }
         return _organicPeroxides;
      }
      public static DangerousGoodsBasic toxicSubstances()
      {
         if (_toxicSubstances == null)
         {
            _toxicSubstances = new DangerousGoodsBasic((int)15);
         }
         return _toxicSubstances;
      }
      public static DangerousGoodsBasic infectiousSubstances()
      {
         if (_infectiousSubstances == null)
         {
            _infectiousSubstances = new DangerousGoodsBasic((int)16);
         }
         return _infectiousSubstances;
      }
      public static DangerousGoodsBasic radioactiveMaterial()
      {
         if (_radioactiveMaterial == null)
         {
            _radioactiveMaterial = new DangerousGoodsBasic((int)17);
         }
         return _radioactiveMaterial;
      }
      public static DangerousGoodsBasic corrosiveSubstances()
      {
         if (_corrosiveSubstances == null)
         {
            _corrosiveSubstances = new DangerousGoodsBasic((int)18);
         }
         return _corrosiveSubstances;
      }
      /// <summary>
      /// This is the highest value, 19. Adding a value means extending ValueOf, Decode,
      /// DecodeEnumValue and Encode and raising the range argument of 20 in all three coder methods
      /// together.
      /// </summary>
      public static DangerousGoodsBasic miscellaneousDangerousSubstances()
      {
         if (_miscellaneousDangerousSubstances == null)
         {
            _miscellaneousDangerousSubstances = new DangerousGoodsBasic((int)19);
         }
         return _miscellaneousDangerousSubstances;
      }
      /// <summary>
      /// Maps a raw number to its cached instance. For example, ValueOf(17) returns the same object
      /// as radioactiveMaterial(), while 20 or -1 reaches the default branch and throws
      /// Asn1InvalidEnumException.
      /// </summary>
      public static DangerousGoodsBasic ValueOf(int _value)
      {
         switch (_value)
         {
            case 0: return explosives1();
            case 1: return explosives2();
            case 2: return explosives3();
            case 3: return explosives4();
            case 4: return explosives5();
            case 5: return explosives6();
            case 6: return flammableGases();
            case 7: return nonFlammableGases();
            case 8: return toxicGases();
            case 9: return flammableLiquids();
            case 10: return flammableSolids();
            case 11: return substancesLiableToSpontaneousCombustion();
            case 12: return substancesEmittingFlammableGasesUponContactWithWater();
            case 13: return oxidizingSubstances();
            case 14: return organicPeroxides();
            case 15: return toxicSubstances();
            case 16: return infectiousSubstances();
            case 17: return radioactiveMaterial();
            case 18: return corrosiveSubstances();
            case 19: return miscellaneousDangerousSubstances();
            default: throw new Asn1InvalidEnumException(_value);
         }
      }
      /// <summary>
      /// Overwrites mValue of this instance rather than returning a cached object; callers who need
      /// the shared instance use DecodeEnumValue with ValueOf instead.
      /// </summary>
      public override void Decode(Asn1PerDecodeBuffer buffer)
      {
         // A constrained whole number with 20 possible values takes 5 bits in PER, since 2^5 = 32
         // is the smallest power of two not below 20. For example, the bits 01001 yield 9, which
         // is flammableLiquids.
         int ident = (int)buffer.DecodeConsWholeNumber((long) 20);
         switch (ident)
         {
            case 0: mValue = 0; break;
            case 1: mValue = 1; break;
            case 2: mValue = 2; break;
            case 3: mValue = 3; break;
            case 4: mValue = 4; break;
            case 5: mValue = 5; break;
            case 6: mValue = 6; break;
            case 7: mValue = 7; break;
            case 8: mValue = 8; break;
            case 9: mValue = 9; break;
            case 10: mValue = 10; break;
            case 11: mValue = 11; break;
            case 12: mValue = 12; break;
            case 13: mValue = 13; break;
            case 14: mValue = 14; break;
            case 15: mValue = 15; break;
            case 16: mValue = 16; break;
            case 17: mValue = 17; break;
            case 18: mValue = 18; break;
            case 19: mValue = 19; break;
            // Five bits can also carry 20 through 31, which no value uses; those throw here before
            // mValue is assigned, so the previous value stays.
            default: throw new Asn1InvalidEnumException(ident);
         }
      }
      /// <summary>
      /// Reads the same 5-bit field as Decode but only returns the number, letting
      /// DangerousGoodsExtended.Decode turn it into a cached instance through ValueOf.
      /// </summary>
      public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
      {
         int ident = (int)buffer.DecodeConsWholeNumber((long) 20);
         switch (ident)
         {
            case 0: return 0;
            case 1: return 1;
            case 2: return 2;
            case 3: return 3;
            case 4: return 4;
            case 5: return 5;
            case 6: return 6;
            case 7: return 7;
            case 8: return 8;
            case 9: return 9;
            case 10: return 10;
            case 11: return 11;
            case 12: return 12;
            case 13: return 13;
            case 14: return 14;
            case 15: return 15;
            case 16: return 16;
            case 17: return 17;
            case 18: return 18;
            case 19: return 19;
            default: throw new Asn1InvalidEnumException(ident);
         }
      }
      /// <summary>
      /// Mirror of Decode: the value is checked first and then written as a 5-bit constrained
      /// number.
      /// </summary>
      public override void Encode(Asn1PerEncodeBuffer buffer)
      {
         int ident;
         switch (mValue)
         {
            case 0: ident = 0; break;
            case 1: ident = 1; break;
            case 2: ident = 2; break;
            case 3: ident = 3; break;
            case 4: ident = 4; break;
            case 5: ident = 5; break;
            case 6: ident = 6; break;
            case 7: ident = 7; break;
            case 8: ident = 8; break;
            case 9: ident = 9; break;
            case 10: ident = 10; break;
            case 11: ident = 11; break;
            case 12: ident = 12; break;
            case 13: ident = 13; break;
            case 14: ident = 14; break;
            case 15: ident = 15; break;
            case 16: ident = 16; break;
            case 17: ident = 17; break;
            case 18: ident = 18; break;
            case 19: ident = 19; break;
            // An out-of-range mValue throws before EncodeConsWholeNumber runs, so no bits are
            // written for this field.
            default: throw new Asn1InvalidEnumException(mValue);
         }
         // The range of 20 must match the one used in Decode and DecodeEnumValue, or the reader
         // would consume a different number of bits.
         buffer.EncodeConsWholeNumber(ident, (long) 20);
      }
   }
}
