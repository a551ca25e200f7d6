/*
 * Models an extensible three-value enumeration: lazily created shared instances hold 0, 1 and 2,
 * and one more shared instance holds -999 for any value outside that root set. Decode and
 * DecodeEnumValue first read an extension bit and then either a root index or an extension index,
 * and Encode writes the same bit before the index. ValueOf, both decoders and Encode all go
 * through the same factory methods, so the numbers 0 to 2 must match in each of them.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;
    
    public class CurvatureCalculationMode : Asn1Enumerated {
        private static CurvatureCalculationMode _yawRateUsed = null;
        
        private static CurvatureCalculationMode _yawRateNotUsed = null;
        
        private static CurvatureCalculationMode _unavailable = null;
        
        /// <summary>
        /// Built in the static constructor rather than on demand like the root values, so
        /// __undefined_() never returns null.
        /// </summary>
        private static CurvatureCalculationMode __undefined = null;
        
        static CurvatureCalculationMode() {
            __undefined = new CurvatureCalculationMode(-999);
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        /// <summary>
        /// Protected, so callers get instances only through the factory methods, ValueOf or a
        /// subclass.
        /// </summary>
        protected CurvatureCalculationMode(int value_) : 
                base(value_) {
        }
        
        /// <summary>
        /// Builds the instance on first call and returns the same object afterwards; yawRateNotUsed
        /// and unavailable follow the same pattern with 1 and 2.
        /// </summary>
        public static CurvatureCalculationMode yawRateUsed() {
            if ((_yawRateUsed == null)) {
                _yawRateUsed = new CurvatureCalculationMode(0);
            }
            return _yawRateUsed;
        }
        
        public static CurvatureCalculationMode yawRateNotUsed() {
            if ((_yawRateNotUsed == null)) {
                _yawRateNotUsed = new CurvatureCalculationMode(1);
            }
            return _yawRateNotUsed;
        }
        
        public static CurvatureCalculationMode unavailable() {
            if ((_unavailable == null)) {
                _unavailable = new CurvatureCalculationMode(2);
            }
            return _unavailable;
        }
        
        protected static CurvatureCalculationMode __undefined_() {
            return __undefined;
        }
        
        /// <summary>
        /// Unlike a closed enumeration, an unknown number such as 5 does not throw here but returns
        /// the shared -999 instance.
        /// </summary>
        public static CurvatureCalculationMode ValueOf(int _value) {
            switch (_value) {
                case 0:
                    return CurvatureCalculationMode.yawRateUsed();
                case 1:
                    return CurvatureCalculationMode.yawRateNotUsed();
                case 2:
                    return CurvatureCalculationMode.unavailable();
            }
            return CurvatureCalculationMode.__undefined_();
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            int temp;
            bool extbit = buffer.DecodeBit("extbit");
            if (extbit) {
                // Extension values are stored as the undefined value, since the extension index
                // names no value of the root set.
                temp = ((int)(buffer.DecodeSmallNonNegWholeNumber()));
                mValue = CurvatureCalculationMode.__undefined_().mValue;
            }
            else {
                // Root branch: a range of three values, 0 to 2, read as a 2-bit field in PER; two
                // bits can also hold 3, which no root value has, so the default branch throws for
                // it.
                temp = ((int)(buffer.DecodeConsWholeNumber(3)));
                switch (temp) {
                    case 0:
                        mValue = CurvatureCalculationMode.yawRateUsed().mValue;
                        break;
                    case 1:
                        mValue = CurvatureCalculationMode.yawRateNotUsed().mValue;
                        break;
                    case 2:
                        mValue = CurvatureCalculationMode.unavailable().mValue;
                        break;
                    default:
                        throw new Asn1InvalidEnumException(temp);
                }
            }
        }
        
        /// <summary>
        /// Reads exactly as Decode does but returns the number instead of storing it in an
        /// instance; an extension still yields -999.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer) {
            int temp;
            int enumVal;
            bool extbit = buffer.DecodeBit("extbit_1");
            if (extbit) {
                temp = ((int)(buffer.DecodeSmallNonNegWholeNumber()));
                enumVal = CurvatureCalculationMode.__undefined_().mValue;
            }
            else {
                temp = ((int)(buffer.DecodeConsWholeNumber(3)));
                switch (temp) {
                    case 0:
                        enumVal = CurvatureCalculationMode.yawRateUsed().mValue;
                        break;
                    case 1:
                        enumVal = CurvatureCalculationMode.yawRateNotUsed().mValue;
                        break;
                    case 2:
                        enumVal = CurvatureCalculationMode.unavailable().mValue;
                        break;
                    default:
                        throw new Asn1InvalidEnumException(temp);
                }
            }
            return enumVal;
        }
        
        /// <summary>
        /// Values 0 to 2 are written with the extension bit clear; any other non-negative value is
        /// written as an extension, and a negative one such as -999 is rejected.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            int i;
            bool extbit = false;
            // A value read from an extension is held as -999, so Encode throws for it rather than
            // writing the original extension index back.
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
                    if (mValue < 0) {
                        throw new Asn1InvalidEnumException(mValue);
                    }
                    i = mValue;
                    extbit = true;
                    break;
            }
            // The bit is written before the index so a decoder can pick the root or extension
            // branch from it.
            buffer.EncodeBit(extbit, "extbit");
            if (extbit) {
                buffer.EncodeSmallNonNegWholeNumber(i);
            }
            else {
                buffer.EncodeConsWholeNumber(((long)(i)), 3);
            }
        }
    }
}
