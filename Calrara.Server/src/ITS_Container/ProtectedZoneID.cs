/*
 * An integer limited to 0 to 134217727, encoded and decoded in PER as a constrained whole number
 * with those bounds.
 */
using Com.Garlabex.Asn1.Runtime;

namespace ITS_Container
{
    public class ProtectedZoneID : Asn1Integer
    {

        static ProtectedZoneID()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public ProtectedZoneID()
        {
        }

        public ProtectedZoneID(long value_)
            : base(value_)
        {
        }

        /* decoder */
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // 134217727 is 2^27 - 1, so the range spans 2^27 values and fits in 27 bits.
            base.Decode(buffer, 0, 134217727);
        }

        /* encoder */
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 0, 134217727);
        }


    } // ProtectedZoneID
}
