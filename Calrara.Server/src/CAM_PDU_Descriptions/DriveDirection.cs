/*
 * Models a three-member enumeration with indexes 0 to 2 and codes it under PER as a constrained
 * whole number over a range of 3. Members are created lazily by their factory methods and then
 * reused, and ValueOf maps an index to its member. Decode sets the index on an existing object,
 * DecodeEnumValue returns the bare index, and Encode writes the stored index. Indexes outside 0 to
 * 2 raise Asn1InvalidEnumException.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      DriveDirection ::= ENUMERATED {forward(0), backward(1), unavailable(2)}
// 
// // // // // // // // // //
    
    public class DriveDirection : Asn1Enumerated {
        private static DriveDirection _forward;
        private static DriveDirection _backward;
        private static DriveDirection _unavailable;

        static DriveDirection () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
        protected DriveDirection (int value_) : base (value_)      {}

        /// <summary>
        /// Returns the single index-0 instance and creates it on the first call; backward and
        /// unavailable do the same for indexes 1 and 2.
        /// </summary>
        public static DriveDirection forward () {
            if (_forward == null) {
                _forward = new DriveDirection (0);
            }
            return (_forward);
        }
        public static DriveDirection backward () {
            if (_backward == null) {
                _backward = new DriveDirection (1);
            }
            return (_backward);
        }
        public static DriveDirection unavailable () {
            if (_unavailable == null) {
                _unavailable = new DriveDirection (2);
            }
            return (_unavailable);
        }

        public static DriveDirection ValueOf (int _value) {
            switch (_value) {
                case 0: return (forward());
                case 1: return (backward());
                case 2: return (unavailable());
                default: throw new Asn1InvalidEnumException (_value);
            }
        }

        /// <summary>
        /// Sets mValue in place instead of returning a cached member, so calling it on a factory
        /// instance changes that shared member.
        /// </summary>
        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            // A range of 3 needs 2 bits under PER, so the bit pattern for 3 can arrive, and the
            // default case rejects it.
            int _value = (int)buffer.DecodeConsWholeNumber (3);

            switch (_value)
            {
                case 0: mValue = 0; break;
                case 1: mValue = 1; break;
                case 2: mValue = 2; break;
                default: throw new Asn1InvalidEnumException (_value);
            }
        }

        public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer)
        {
            int _value = (int)buffer.DecodeConsWholeNumber (3);
            int _result;

            switch (_value)
            {
                case 0: _result = 0; break;
                case 1: _result = 1; break;
                case 2: _result = 2; break;
                default: throw new Asn1InvalidEnumException (_value);
            }
            return (_result);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            int _value;
            switch (mValue)
            {
                case 0: _value = 0; break;
                case 1: _value = 1; break;
                case 2: _value = 2; break;
                default: throw new Asn1InvalidEnumException (mValue);
            }
            // Must use the same range of 3 as both decoders; backward, index 1, goes out as 1.
            buffer.EncodeConsWholeNumber (_value, 3);
        }
    }
}
