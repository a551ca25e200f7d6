/*
 * Wraps an integer width bounded to 1 and 62 for PER decoding and encoding, with 61 named
 * outOfRange and 62, the upper bound, named unavailable.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;

    public class VehicleWidth : Asn1Integer {
        public const int tenCentimeters = unchecked((int)1);
        public const int outOfRange = unchecked((int)61);
        public const int unavailable = unchecked((int)62);

        static VehicleWidth() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public VehicleWidth() {
        }
        
        public VehicleWidth(long value_) : 
                base(value_) {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 1, 62);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // 62 values fit a 6-bit field in PER; 1 is written as 0 and 62 as 61.
            base.Encode(buffer, 1, 62);
        }
    }
}
