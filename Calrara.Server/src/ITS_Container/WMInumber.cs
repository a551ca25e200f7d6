/*
 * Wraps an IA5String whose PER coding allows 1 to 3 characters, with no alphabet constraint
 * passed.
 */
using Com.Garlabex.Asn1.Runtime;
namespace ITS_Container
{
   public class WMInumber: Asn1IA5String
   {
      static  WMInumber()
      {
         _SetKey2(_ITS_ContainerValues._rtkey);
      }
      public WMInumber() : base() { }
      public WMInumber(string value_) : base(value_) { }
      public override void Decode(Asn1PerDecodeBuffer buffer)
      {
         base.Decode(buffer, null, 1, 3);
      }
      public override void Encode(Asn1PerEncodeBuffer buffer)
      {
         base.Encode(buffer, null, 1, 3);
      }
   }
}
