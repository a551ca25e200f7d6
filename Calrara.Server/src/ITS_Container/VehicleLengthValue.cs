/*
 * Wraps an integer length bounded to 1 and 1023 for PER decoding and encoding; 1022 and 1023, the
 * two highest values, are named outOfRange and unavailable.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;
    
    public class VehicleLengthValue : Asn1Integer {
        public const int tenCentimeters = unchecked((int)1);
        public const int outOfRange = unchecked((int)1022);
        public const int unavailable = unchecked((int)1023);

        static VehicleLengthValue() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public VehicleLengthValue() {
        }
        
        public VehicleLengthValue(long value_) : 
                base(value_) {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 1, 1023);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // Written as its offset from 1, so 1 goes out as 0 and 1023 as 1022; 0 lies below the
            // bounds.
            base.Encode(buffer, 1, 1023);
        }
    }
}
