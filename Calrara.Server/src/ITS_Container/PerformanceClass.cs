/*
 * Wraps an integer class bounded to 0 and 7 for PER decoding and encoding; only 0, 1 and 2 are
 * named, yet 3 to 7 also fall inside the bounds.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;

    public class PerformanceClass : Asn1Integer {
        public const int unavailable = unchecked((int)0);
        
        public const int performanceClassA = unchecked((int)1);
        
        public const int performanceClassB = unchecked((int)2);

        static PerformanceClass() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public PerformanceClass() {
        }
        
        public PerformanceClass(long value_) : 
                base(value_) {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // Eight values fit a 3-bit field in PER, so 2 is read from binary 010.
            base.Decode(buffer, 0, 7);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 0, 7);
        }
    }
}
