/*
 * Wraps an integer sub-cause code bounded to 0 and 255 for PER decoding and encoding. Names exist
 * only for 0 to 4, while every number from 5 to 255 is still accepted by the bounds.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;
    
    public class PostCrashSubCauseCode : Asn1Integer {

        public const int unavailable = unchecked((int)0);
        
        public const int accidentWithoutECallTriggered = unchecked((int)1);

        public const int accidentWithECallManuallyTriggered = unchecked((int)2);

        public const int accidentWithECallAutomaticallyTriggered = unchecked((int)3);

        public const int accidentWithECallTriggeredWithoutAccessToCellularNetwork = unchecked((int)4);

        static PostCrashSubCauseCode() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public PostCrashSubCauseCode() {
        }
        
        public PostCrashSubCauseCode(long value_) : 
                base(value_) {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // 256 values fill exactly an 8-bit field in PER; for example 3 is read from binary
            // 00000011, and any number above 255 is outside the bounds.
            base.Decode(buffer, 0, 255);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 0, 255);
        }
    }
}
