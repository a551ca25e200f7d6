/*
 * Wraps an altitude integer and codes it under PER with the fixed bounds -100000 to 800001, with
 * named constants for 0, 1 and the unavailable value 800001.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      AltitudeValue ::= INTEGER{referenceEllipsoidSurface(0), oneCentimeter(1), unavailable(800001)} (-100000..800001)
// 
// // // // // // // // // //
    
    public class AltitudeValue : Asn1Integer {
        public const int referenceEllipsoidSurface = 0;
        public const int oneCentimeter = 1;
        public const int unavailable = 800001;


        static AltitudeValue () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
    
        public AltitudeValue() : base () {}

        public AltitudeValue(long value_) : base (value_)  {}

        /// <summary>
        /// Decode and Encode must use the same bounds; under PER the value travels as its offset
        /// from -100000, so 0 goes out as 100000.
        /// </summary>
        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            base.Decode (buffer, -100000, 800001);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            base.Encode (buffer, -100000, 800001);
        }
    }
}
