/*
 * Wraps an integer sub-cause code bounded to 0 and 255 for PER decoding and encoding. Names cover
 * only 0 to 8, so the bounds, not the names, decide which numbers are valid; for example 42 is
 * accepted although nothing names it.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;
    
    public class VehicleBreakdownSubCauseCode : Asn1Integer {
        public const int unavailable = unchecked((int)0);
        
        public const int lackOfFuel = unchecked((int)1);

        public const int lackOfBatteryPower = unchecked((int)2);

        public const int engineProblem = unchecked((int)3);

        public const int transmissionProblem = unchecked((int)4);

        public const int engineCoolingProblem = unchecked((int)5);

        public const int brakingSystemProblem = unchecked((int)6);

        public const int steeringProblem = unchecked((int)7);

        public const int tyrePuncture = unchecked((int)8);

        static VehicleBreakdownSubCauseCode() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public VehicleBreakdownSubCauseCode() {
        }
        
        public VehicleBreakdownSubCauseCode(long value_) : 
                base(value_) {
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // 256 values fill exactly an 8-bit field in PER; for example tyrePuncture (8) is read
            // from binary 00001000.
            base.Decode(buffer, 0, 255);
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 0, 255);
        }
    }
}
