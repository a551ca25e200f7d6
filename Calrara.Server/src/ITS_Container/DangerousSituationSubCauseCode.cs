/*
 * Wraps an integer sub-cause code bounded to 0 and 255 for PER decoding and encoding. Names exist
 * only for 0 to 7, yet any number up to 255 is accepted, as the bounds alone decide what is valid.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;
    
    public class DangerousSituationSubCauseCode : Asn1Integer {

        public const int unavailable = unchecked((int)0);
        
        public const int emergencyElectronicBrakeEngaged = unchecked((int)1);

        public const int preCrashSystemEngaged = unchecked((int)2);

        public const int espEngaged = unchecked((int)3);

        public const int absEngaged = unchecked((int)4);

        public const int aebEngaged = unchecked((int)5);

        public const int brakeWarningEngaged = unchecked((int)6);

        public const int collisionRiskWarningEngaged = unchecked((int)7);

        static DangerousSituationSubCauseCode() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public DangerousSituationSubCauseCode() {
        }
        
        public DangerousSituationSubCauseCode(long value_) : 
                base(value_) {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // 256 values fill exactly an 8-bit field in PER; for example 7 is written as binary
            // 00000111, and a number above 255 is outside the bounds.
            base.Decode(buffer, 0, 255);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 0, 255);
        }
    }
}
