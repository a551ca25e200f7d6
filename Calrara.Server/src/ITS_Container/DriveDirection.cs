/*
 * Models a closed enumeration of three values, 0 to 2, each a shared instance created by its
 * factory method on first call. ValueOf, Decode, DecodeEnumValue and Encode all map between those
 * numbers and a PER constrained index of the same value, with no extension bit, and each throws
 * Asn1InvalidEnumException for a number outside 0 to 2.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;
    
    public class DriveDirection : Asn1Enumerated {
        private static DriveDirection _forward = null;
        
        private static DriveDirection _backward = null;
        
        private static DriveDirection _unavailable = null;
        
        static DriveDirection() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        /// <summary>
        /// Protected, so the only instances are the three shared ones or those of a subclass.
        /// </summary>
        protected DriveDirection(int value_) : 
                base(value_) {
        }
        
        /// <summary>
        /// Creates the 0 instance once and returns it on later calls; backward and unavailable do
        /// the same with 1 and 2.
        /// </summary>
        public static DriveDirection forward() {
            if ((_forward == null)) {
                _forward = new DriveDirection(0);
            }
            return _forward;
        }
        
        public static DriveDirection backward() {
            if ((_backward == null)) {
                _backward = new DriveDirection(1);
            }
            return _backward;
        }
        
        public static DriveDirection unavailable() {
            if ((_unavailable == null)) {
                _unavailable = new DriveDirection(2);
            }
            return _unavailable;
        }
        
        /// <summary>
        /// An unknown number such as 3 throws here rather than returning an undefined value.
        /// </summary>
        public static DriveDirection ValueOf(int _value) {
            switch (_value) {
                case 0:
                    return DriveDirection.forward();
                case 1:
                    return DriveDirection.backward();
                case 2:
                    return DriveDirection.unavailable();
            }
            throw new Asn1InvalidEnumException(_value);
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // Three values are read as a 2-bit field in PER; the pattern 11 gives 3, which the
            // default branch rejects.
            int temp = ((int)(buffer.DecodeConsWholeNumber(3)));
            switch (temp) {
                case 0:
                    mValue = DriveDirection.forward().mValue;
                    break;
                case 1:
                    mValue = DriveDirection.backward().mValue;
                    break;
                case 2:
                    mValue = DriveDirection.unavailable().mValue;
                    break;
                default:
                    throw new Asn1InvalidEnumException(temp);
            }
        }
        
        /// <summary>
        /// Returns the decoded number without building or changing an instance, for callers that
        /// need only the value.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer) {
            int temp = ((int)(buffer.DecodeConsWholeNumber(3)));
            switch (temp) {
                case 0:
                    return DriveDirection.forward().mValue;
                case 1:
                    return DriveDirection.backward().mValue;
                case 2:
                    return DriveDirection.unavailable().mValue;
                default:
                    throw new Asn1InvalidEnumException(temp);
            }
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            int i;
            switch (mValue) {
                case 0:
                    i = 0;
                    break;
                case 1:
                    i = 1;
                    break;
                case 2:
                    i = 2;
                    break;
                default:
                    throw new Asn1InvalidEnumException(mValue);
            }
            // Example: backward holds 1 and is written as binary 01 in two bits; Decode reads 01
            // back as 1.
            buffer.EncodeConsWholeNumber(((long)(i)), 3);
        }
    }
}
