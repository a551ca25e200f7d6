/*
 * Models a closed enumeration of five values, 0 to 4, each held by a shared instance that its
 * factory method creates on first call. ValueOf maps a number to that instance, Decode sets this
 * object's value from a PER constrained index, DecodeEnumValue returns the number alone, and
 * Encode writes the index back. With no extension bit, any number outside 0 to 4 raises
 * Asn1InvalidEnumException on each of these paths.
 */
namespace ITS_Container {
    using Com.Garlabex.Asn1.Runtime;

    public class VehicleLengthConfidenceIndication : Asn1Enumerated {
        /// <summary>
        /// Each field starts null and is filled by its factory method; the numbers 0 to 4 follow
        /// declaration order and equal the wire index.
        /// </summary>
        private static VehicleLengthConfidenceIndication _noTrailerPresent = null;
        
        private static VehicleLengthConfidenceIndication _trailerPresentWithKnownLength = null;
        
        private static VehicleLengthConfidenceIndication _trailerPresentWithUnknownLength = null;
        
        private static VehicleLengthConfidenceIndication _trailerPresenceIsUnknown = null;
        
        private static VehicleLengthConfidenceIndication _unavailable = null;
        
        static VehicleLengthConfidenceIndication() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        /// <summary>
        /// Protected, so instances come from the factory methods, ValueOf or a subclass.
        /// </summary>
        protected VehicleLengthConfidenceIndication(int value_) : 
                base(value_) {
        }
        
        /// <summary>
        /// Creates the instance holding 0 on first call and returns the same object later; the four
        /// factories below do the same with 1 to 4.
        /// </summary>
        public static VehicleLengthConfidenceIndication noTrailerPresent() {
            if ((_noTrailerPresent == null)) {
                _noTrailerPresent = new VehicleLengthConfidenceIndication(0);
            }
            return _noTrailerPresent;
        }
        
        public static VehicleLengthConfidenceIndication trailerPresentWithKnownLength() {
            if ((_trailerPresentWithKnownLength == null)) {
                _trailerPresentWithKnownLength = new VehicleLengthConfidenceIndication(1);
            }
            return _trailerPresentWithKnownLength;
        }
        
        public static VehicleLengthConfidenceIndication trailerPresentWithUnknownLength() {
            if ((_trailerPresentWithUnknownLength == null)) {
                _trailerPresentWithUnknownLength = new VehicleLengthConfidenceIndication(2);
            }
            return _trailerPresentWithUnknownLength;
        }
        
        public static VehicleLengthConfidenceIndication trailerPresenceIsUnknown() {
            if ((_trailerPresenceIsUnknown == null)) {
                _trailerPresenceIsUnknown = new VehicleLengthConfidenceIndication(3);
            }
            return _trailerPresenceIsUnknown;
        }
        
        public static VehicleLengthConfidenceIndication unavailable() {
            if ((_unavailable == null)) {
                _unavailable = new VehicleLengthConfidenceIndication(4);
            }
            return _unavailable;
        }
        
        /// <summary>
        /// Throws for any number outside 0 to 4; for example ValueOf(5) raises
        /// Asn1InvalidEnumException carrying 5.
        /// </summary>
        public static VehicleLengthConfidenceIndication ValueOf(int _value) {
            switch (_value) {
                case 0:
                    return VehicleLengthConfidenceIndication.noTrailerPresent();
                case 1:
                    return VehicleLengthConfidenceIndication.trailerPresentWithKnownLength();
                case 2:
                    return VehicleLengthConfidenceIndication.trailerPresentWithUnknownLength();
                case 3:
                    return VehicleLengthConfidenceIndication.trailerPresenceIsUnknown();
                case 4:
                    return VehicleLengthConfidenceIndication.unavailable();
            }
            throw new Asn1InvalidEnumException(_value);
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // Five values need a 3-bit field in PER, so the patterns 101, 110 and 111 give 5, 6
            // and 7, which match no value and reach the default branch.
            int temp = ((int)(buffer.DecodeConsWholeNumber(5)));
            switch (temp) {
                case 0:
                    mValue = VehicleLengthConfidenceIndication.noTrailerPresent().mValue;
                    break;
                case 1:
                    mValue = VehicleLengthConfidenceIndication.trailerPresentWithKnownLength().mValue;
                    break;
                case 2:
                    mValue = VehicleLengthConfidenceIndication.trailerPresentWithUnknownLength().mValue;
                    break;
                case 3:
                    mValue = VehicleLengthConfidenceIndication.trailerPresenceIsUnknown().mValue;
                    break;
                case 4:
                    mValue = VehicleLengthConfidenceIndication.unavailable().mValue;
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
            int temp = ((int)(buffer.DecodeConsWholeNumber(5)));
            switch (temp) {
                case 0:
                    return VehicleLengthConfidenceIndication.noTrailerPresent().mValue;
                case 1:
                    return VehicleLengthConfidenceIndication.trailerPresentWithKnownLength().mValue;
                case 2:
                    return VehicleLengthConfidenceIndication.trailerPresentWithUnknownLength().mValue;
                case 3:
                    return VehicleLengthConfidenceIndication.trailerPresenceIsUnknown().mValue;
                case 4:
                    return VehicleLengthConfidenceIndication.unavailable().mValue;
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
                default:
                    throw new Asn1InvalidEnumException(mValue);
            }
            // Example: trailerPresenceIsUnknown holds 3 and is written as binary 011 in three
            // bits; Decode reads 011 back as 3 and takes its value from
            // trailerPresenceIsUnknown().
            buffer.EncodeConsWholeNumber(((long)(i)), 5);
        }
    }
}
