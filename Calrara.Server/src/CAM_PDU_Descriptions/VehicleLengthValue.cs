/*
 * Wraps a vehicle length integer coded under PER within the fixed bounds 1 to 1023, with named
 * constants for 1, 1022 and 1023.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      VehicleLengthValue ::= INTEGER{tenCentimeters(1), outOfRange(1022), unavailable(1023)} (1..1023)
// 
// // // // // // // // // //
    
    public class VehicleLengthValue : Asn1Integer {
        public const int tenCentimeters = 1;
        public const int outOfRange = 1022;
        public const int unavailable = 1023;


        static VehicleLengthValue () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
    
        public VehicleLengthValue() : base () {}

        public VehicleLengthValue(long value_) : base (value_)  {}

        /// <summary>
        /// Encode uses the same bounds; a value travels as its offset from 1, so outOfRange, which
        /// is 1022, goes out as 1021, and 0 is not a legal length.
        /// </summary>
        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            base.Decode (buffer, 1, 1023);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            base.Encode (buffer, 1, 1023);
        }
    }
}
