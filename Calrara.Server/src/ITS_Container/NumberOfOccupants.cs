/*
 * Wraps an integer kept in the range 0 to 127 for PER coding, which takes 7 bits, with named
 * constants for one occupant (1) and unavailable (127).
 */
using Com.Garlabex.Asn1.Runtime;
namespace ITS_Container
{
   public class NumberOfOccupants: Asn1Integer
   {
      public const int oneOccupant =  1;
      public const int unavailable =  127;
      static  NumberOfOccupants()
      {
         _SetKey2(_ITS_ContainerValues._rtkey);
      }
      public NumberOfOccupants() : base() { }
      public NumberOfOccupants(long value_) : base(value_) { }
      public override void Decode(Asn1PerDecodeBuffer buffer)
      { base.Decode(buffer, (long) 0, (long) 127); }
      public override void Encode(Asn1PerEncodeBuffer buffer)
      { base.Encode(buffer, (long) 0, (long) 127); }
   }
}
