/*
 * Wraps a signed curvature integer bounded to -30000 and 30001 and hands those bounds to the base
 * PER decoder and encoder; the named values -30000, 0, 30000 and 30001 all lie within them.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;
    
    public class CurvatureValue : Asn1Integer {
        public const int reciprocalOf1MeterRadiusToRight = unchecked((int)-30000);
        public const int straight = unchecked((int)(0));
        public const int reciprocalOf1MeterRadiusToLeft = unchecked((int)30000);
        public const int unavailable = unchecked((int)30001);
        static CurvatureValue() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public CurvatureValue() {
        }
        
        public CurvatureValue(long value_) : 
                base(value_) {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, -30000, 30001);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // A PER constrained integer goes out as its offset from the lower bound, so straight
            // (0) is written as 30000 and unavailable (30001) as 60001.
            base.Encode(buffer, -30000, 30001);
        }
    }
}
