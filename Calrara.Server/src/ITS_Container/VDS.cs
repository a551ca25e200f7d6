/*
 * Wraps an IA5String whose PER coding is fixed at exactly 6 characters, both minimum and maximum
 * size being 6.
 */
using Com.Garlabex.Asn1.Runtime;
namespace ITS_Container
{
   public class VDS: Asn1IA5String
   {
      static  VDS()
      {
         _SetKey2(_ITS_ContainerValues._rtkey);
      }
      public VDS() : base() { }
      public VDS(string value_) : base(value_) { }
      public override void Decode(Asn1PerDecodeBuffer buffer)
      {
         base.Decode(buffer, null, 6, 6);
      }
      public override void Encode(Asn1PerEncodeBuffer buffer)
      {
         base.Encode(buffer, null, 6, 6);
      }
   }
}
