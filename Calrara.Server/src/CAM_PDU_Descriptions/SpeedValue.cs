/*
 * Wraps a speed integer coded under PER within the fixed bounds 0 to 16383, where 16383 is the
 * named unavailable value.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      SpeedValue ::= INTEGER{standstill(0), oneCentimeterPerSec(1), unavailable(16383)} (0..16383)
// 
// // // // // // // // // //
    
    public class SpeedValue : Asn1Integer {
        public const int standstill = 0;
        public const int oneCentimeterPerSec = 1;
        public const int unavailable = 16383;


        static SpeedValue () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
    
        public SpeedValue() : base () {}

        public SpeedValue(long value_) : base (value_)  {}

        /// <summary>
        /// With a lower bound of 0, the offset equals the value, so standstill goes out as 0 and
        /// unavailable as 16383, the top of a 16384-value range.
        /// </summary>
        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            base.Decode (buffer, 0, 16383);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            base.Encode (buffer, 0, 16383);
        }
    }
}
