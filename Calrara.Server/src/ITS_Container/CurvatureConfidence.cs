/*
 * Models a closed enumeration of eight values, 0 to 7, each held by a shared instance that its
 * factory method creates on first call. ValueOf maps a number to that instance, Decode sets this
 * object's value from a PER constrained index, DecodeEnumValue returns the number alone, and
 * Encode writes the index back. No extension bit is read or written, so any number outside 0 to 7
 * raises Asn1InvalidEnumException on each of these paths.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;
    
    public class CurvatureConfidence : Asn1Enumerated {
        /// <summary>
        /// Each field starts null and is filled by its factory method; the numbers run 0 to 7 in
        /// declaration order, which is also the order of the wire index.
        /// </summary>
        private static CurvatureConfidence _onePerMeter_0_00002 = null;
        
        private static CurvatureConfidence _onePerMeter_0_0001 = null;
        
        private static CurvatureConfidence _onePerMeter_0_0005 = null;
        
        private static CurvatureConfidence _onePerMeter_0_002 = null;
        
        private static CurvatureConfidence _onePerMeter_0_01 = null;
        
        private static CurvatureConfidence _onePerMeter_0_1 = null;
        
        private static CurvatureConfidence _outOfRange = null;
        
        private static CurvatureConfidence _unavailable = null;
        
        /// <summary>
        /// Only registers the shared key; there is no undefined instance to build, since unknown
        /// numbers throw instead.
        /// </summary>
        static CurvatureConfidence() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        /// <summary>
        /// Protected, so instances come from the factory methods, ValueOf or a subclass.
        /// </summary>
        protected CurvatureConfidence(int value_) : 
                base(value_) {
        }
        
        /// <summary>
        /// Creates the instance holding 0 on first call and returns the same object later; the
        /// seven factories below do the same with 1 to 7.
        /// </summary>
        public static CurvatureConfidence onePerMeter_0_00002() {
            if ((_onePerMeter_0_00002 == null)) {
                _onePerMeter_0_00002 = new CurvatureConfidence(0);
            }
            return _onePerMeter_0_00002;
        }
        
        public static CurvatureConfidence onePerMeter_0_0001() {
            if ((_onePerMeter_0_0001 == null)) {
                _onePerMeter_0_0001 = new CurvatureConfidence(1);
            }
            return _onePerMeter_0_0001;
        }
        
        public static CurvatureConfidence onePerMeter_0_0005() {
            if ((_onePerMeter_0_0005 == null)) {
                _onePerMeter_0_0005 = new CurvatureConfidence(2);
            }
            return _onePerMeter_0_0005;
        }
        
        public static CurvatureConfidence onePerMeter_0_002() {
            if ((_onePerMeter_0_002 == null)) {
                _onePerMeter_0_002 = new CurvatureConfidence(3);
            }
            return _onePerMeter_0_002;
        }
        
        public static CurvatureConfidence onePerMeter_0_01() {
            if ((_onePerMeter_0_01 == null)) {
                _onePerMeter_0_01 = new CurvatureConfidence(4);
            }
            return _onePerMeter_0_01;
        }
        
        public static CurvatureConfidence onePerMeter_0_1() {
            if ((_onePerMeter_0_1 == null)) {
                _onePerMeter_0_1 = new CurvatureConfidence(5);
            }
            return _onePerMeter_0_1;
        }
        
        public static CurvatureConfidence outOfRange() {
            if ((_outOfRange == null)) {
                _outOfRange = new CurvatureConfidence(6);
            }
            return _outOfRange;
        }
        
        public static CurvatureConfidence unavailable() {
            if ((_unavailable == null)) {
                _unavailable = new CurvatureConfidence(7);
            }
            return _unavailable;
        }
        
        /// <summary>
        /// Throws for any number outside 0 to 7; for example ValueOf(8) raises
        /// Asn1InvalidEnumException carrying 8.
        /// </summary>
        public static CurvatureConfidence ValueOf(int _value) {
            switch (_value) {
                case 0:
                    return CurvatureConfidence.onePerMeter_0_00002();
                case 1:
                    return CurvatureConfidence.onePerMeter_0_0001();
                case 2:
                    return CurvatureConfidence.onePerMeter_0_0005();
                case 3:
                    return CurvatureConfidence.onePerMeter_0_002();
                case 4:
                    return CurvatureConfidence.onePerMeter_0_01();
                case 5:
                    return CurvatureConfidence.onePerMeter_0_1();
                case 6:
                    return CurvatureConfidence.outOfRange();
                case 7:
                    return CurvatureConfidence.unavailable();
            }
            throw new Asn1InvalidEnumException(_value);
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // A range of eight values is read as a 3-bit field in PER, so every bit pattern maps
            // to a case; the default branch guards against a number outside 0 to 7 coming back
            // from the buffer.
            int temp = ((int)(buffer.DecodeConsWholeNumber(8)));
            switch (temp) {
                case 0:
                    mValue = CurvatureConfidence.onePerMeter_0_00002().mValue;
                    break;
                case 1:
                    mValue = CurvatureConfidence.onePerMeter_0_0001().mValue;
                    break;
                case 2:
                    mValue = CurvatureConfidence.onePerMeter_0_0005().mValue;
                    break;
                case 3:
                    mValue = CurvatureConfidence.onePerMeter_0_002().mValue;
                    break;
                case 4:
                    mValue = CurvatureConfidence.onePerMeter_0_01().mValue;
                    break;
                case 5:
                    mValue = CurvatureConfidence.onePerMeter_0_1().mValue;
                    break;
                case 6:
                    mValue = CurvatureConfidence.outOfRange().mValue;
                    break;
                case 7:
                    mValue = CurvatureConfidence.unavailable().mValue;
                    break;
                default:
                    throw new Asn1InvalidEnumException(temp);
            }
        }
        
        /// <summary>
        /// Static counterpart of Decode: reads the same index and returns the number without
        /// creating or changing an instance.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer) {
            int temp = ((int)(buffer.DecodeConsWholeNumber(8)));
            switch (temp) {
                case 0:
                    return CurvatureConfidence.onePerMeter_0_00002().mValue;
                case 1:
                    return CurvatureConfidence.onePerMeter_0_0001().mValue;
                case 2:
                    return CurvatureConfidence.onePerMeter_0_0005().mValue;
                case 3:
                    return CurvatureConfidence.onePerMeter_0_002().mValue;
                case 4:
                    return CurvatureConfidence.onePerMeter_0_01().mValue;
                case 5:
                    return CurvatureConfidence.onePerMeter_0_1().mValue;
                case 6:
                    return CurvatureConfidence.outOfRange().mValue;
                case 7:
                    return CurvatureConfidence.unavailable().mValue;
                default:
                    throw new Asn1InvalidEnumException(temp);
            }
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            int i;
            // Each value maps to an equal index because the numbers were assigned from 0 in order;
            // if a factory's number changes, this switch and both decoders must change with it.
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
                case 3:
                    i = 3;
                    break;
                case 4:
                    i = 4;
                    break;
                case 5:
                    i = 5;
                    break;
                case 6:
                    i = 6;
                    break;
                case 7:
                    i = 7;
                    break;
                default:
                    throw new Asn1InvalidEnumException(mValue);
            }
            // Example: outOfRange holds 6 and is written as binary 110 in three bits; Decode reads
            // 110 back as 6 and takes its value from outOfRange().
            buffer.EncodeConsWholeNumber(((long)(i)), 8);
        }
    }
}
