/*
 * Wraps a heading confidence integer coded under PER within the fixed bounds 1 to 127, with named
 * constants for 1, 10, 126 and 127.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      HeadingConfidence ::= INTEGER{equalOrWithinZeroPointOneDegree(1), equalOrWithinOneDegree(10), outOfRange(126), unavailable(127)} (1..127)
// 
// // // // // // // // // //
    
    public class HeadingConfidence : Asn1Integer {
        public const int equalOrWithinZeroPointOneDegree = 1;
        public const int equalOrWithinOneDegree = 10;
        public const int outOfRange = 126;
        public const int unavailable = 127;


        static HeadingConfidence () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
    
        public HeadingConfidence() : base () {}

        public HeadingConfidence(long value_) : base (value_)  {}

        /// <summary>
        /// Both directions use the same bounds; under PER the value travels as its offset from 1,
        /// so equalOrWithinOneDegree, which is 10, goes out as 9 within a 127-value range.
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
