/*
 * Wraps an integer sub-cause code bounded to 0 and 255 for PER decoding and encoding. The named
 * values cover only 0 to 4, so numbers 5 to 255 still pass these bounds without a name.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;

    public class DangerousEndOfQueueSubCauseCode : Asn1Integer {
        public const int unavailable = unchecked((int)0);
        
        public const int suddenEndOfQueue = unchecked((int)1);
        
        public const int queueOverHill = unchecked((int)2);
        
        public const int queueAroundBend = unchecked((int)3);
        
        public const int queueInTunnel = unchecked((int)4);
        
        static DangerousEndOfQueueSubCauseCode() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public DangerousEndOfQueueSubCauseCode() {
        }
        
        public DangerousEndOfQueueSubCauseCode(long value_) : 
                base(value_) {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // 256 values fill exactly an 8-bit field in PER; a negative number or one above 255
            // lies outside the bounds handed to the base.
            base.Decode(buffer, 0, 255);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 0, 255);
        }
    }
}
