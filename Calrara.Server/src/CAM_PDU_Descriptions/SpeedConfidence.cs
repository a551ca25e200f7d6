/*
 * Wraps a speed confidence integer coded under PER within the fixed bounds 1 to 127, with named
 * constants for 1, 100, 126 and 127.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      SpeedConfidence ::= INTEGER{equalOrWithinOneCentimeterPerSec(1), equalOrWithinOneMeterPerSec(100), outOfRange(126), unavailable(127)} (1..127)
// 
// // // // // // // // // //
    
    public class SpeedConfidence : Asn1Integer {
        public const int equalOrWithinOneCentimeterPerSec = 1;
        public const int equalOrWithinOneMeterPerSec = 100;
        public const int outOfRange = 126;
        public const int unavailable = 127;


        static SpeedConfidence () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
    
        public SpeedConfidence() : base () {}

        public SpeedConfidence(long value_) : base (value_)  {}

        /// <summary>
        /// Encode uses the same bounds; under PER the value travels as its offset from 1, so
        /// equalOrWithinOneMeterPerSec, which is 100, goes out as 99 within a 127-value range.
        /// </summary>
        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            base.Decode (buffer, 1, 127);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            base.Encode (buffer, 1, 127);
        }
    }
}
