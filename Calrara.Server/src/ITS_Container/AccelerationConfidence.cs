/*
 * Wraps an integer confidence bounded to 0 and 102 and passes those same bounds to the base PER
 * decoder and encoder, so the two must be changed together. The named values 101 and 102 sit at
 * the top of that range.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;
    
    public class AccelerationConfidence : Asn1Integer {
        public const int pointOneMeterPerSecSquared = unchecked((int)(1));
        public const int outOfRange = unchecked((int)101);
        public const int unavailable = unchecked((int)102);
        static AccelerationConfidence() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public AccelerationConfidence() {
        }
        
        public AccelerationConfidence(long value_) : 
                base(value_) {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // A range of 103 values fits a 7-bit field in PER; 102, the upper bound, is the value
            // named unavailable.
            base.Decode(buffer, 0, 102);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 0, 102);
        }
    }
}
