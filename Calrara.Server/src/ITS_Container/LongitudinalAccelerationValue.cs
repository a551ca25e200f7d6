/*
 * Wraps a signed integer bounded to -160 and 161 for PER decoding and encoding, with -1 and 1
 * named for backward and forward and 161, the upper bound, named unavailable.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;
    
    public class LongitudinalAccelerationValue : Asn1Integer {
        public const int pointOneMeterPerSecSquaredBackward = unchecked((int)-1);
        public const int pointOneMeterPerSecSquaredForward = unchecked((int)1);
        public const int unavailable = unchecked((int)161);
        static LongitudinalAccelerationValue() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public LongitudinalAccelerationValue() {
        }
        
        public LongitudinalAccelerationValue(long value_) : 
                base(value_) {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, -160, 161);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // Written as its offset from -160, so 1 goes out as 161 and unavailable as 321.
            base.Encode(buffer, -160, 161);
        }
    }
}
