/*
 * Models the sixteen-member altitude confidence enumeration, with indexes 0 to 15, and codes it
 * under PER as a constrained whole number over a range of 16. Each member is one lazily created
 * instance returned by its factory method, and ValueOf maps an index to that instance. Decode sets
 * the index on an existing object, and DecodeEnumValue returns only the index so that callers such
 * as Altitude can fetch the shared instance. Encode writes the stored index back. Any index
 * outside 0 to 15 raises Asn1InvalidEnumException on every path.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
// // // // // // // // // // 
// 
//  ASN.1 DEFINITION
//      AltitudeConfidence ::= ENUMERATED {
//          alt_000_01(0), alt_000_02(1), alt_000_05(2), alt_000_10(3), alt_000_20(4), alt_000_50(5), 
//          alt_001_00(6), alt_002_00(7), alt_005_00(8), alt_010_00(9), alt_020_00(10), alt_050_00(11), 
//          alt_100_00(12), alt_200_00(13), outOfRange(14), unavailable(15)
//      }
// 
// // // // // // // // // //
    
    public class AltitudeConfidence : Asn1Enumerated {
        /// <summary>
        /// Caches for the sixteen members; each stays null until its factory method is first called
        /// and is not reassigned after that.
        /// </summary>
        private static AltitudeConfidence _alt_000_01;
        private static AltitudeConfidence _alt_000_02;
        private static AltitudeConfidence _alt_000_05;
        private static AltitudeConfidence _alt_000_10;
        private static AltitudeConfidence _alt_000_20;
        private static AltitudeConfidence _alt_000_50;
        private static AltitudeConfidence _alt_001_00;
        private static AltitudeConfidence _alt_002_00;
        private static AltitudeConfidence _alt_005_00;
        private static AltitudeConfidence _alt_010_00;
        private static AltitudeConfidence _alt_020_00;
        private static AltitudeConfidence _alt_050_00;
        private static AltitudeConfidence _alt_100_00;
        private static AltitudeConfidence _alt_200_00;
        private static AltitudeConfidence _outOfRange;
        private static AltitudeConfidence _unavailable;

        /// <summary>
        /// Passes the shared key to _SetKey2 once, before any factory method or ValueOf call can
        /// run.
        /// </summary>
        static AltitudeConfidence () {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Protected, so outside code cannot create new members; instances come from the factory
        /// methods, which pass the index that Encode later writes.
        /// </summary>
        protected AltitudeConfidence (int value_) : base (value_)      {}

        /// <summary>
        /// Creates the index-0 member on the first call and returns the same reference on every
        /// later call, so members can be compared by reference; the other fifteen factories follow
        /// the same pattern for indexes 1 to 15.
        /// </summary>
        public static AltitudeConfidence alt_000_01 () {
            if (_alt_000_01 == null) {
                _alt_000_01 = new AltitudeConfidence (0);
            }
            return (_alt_000_01);
        }
        public static AltitudeConfidence alt_000_02 () {
            if (_alt_000_02 == null) {
                _alt_000_02 = new AltitudeConfidence (1);
            }
            return (_alt_000_02);
        }
        public static AltitudeConfidence alt_000_05 () {
            if (_alt_000_05 == null) {
                _alt_000_05 = new AltitudeConfidence (2);
            }
            return (_alt_000_05);
        }
        public static AltitudeConfidence alt_000_10 () {
            if (_alt_000_10 == null) {
                _alt_000_10 = new AltitudeConfidence (3);
            }
            return (_alt_000_10);
        }
        public static AltitudeConfidence alt_000_20 () {
            if (_alt_000_20 == null) {
                _alt_000_20 = new AltitudeConfidence (4);
            }
            return (_alt_000_20);
        }
        public static AltitudeConfidence alt_000_50 () {
            if (_alt_000_50 == null) {
                _alt_000_50 = new AltitudeConfidence (5);
            }
            return (_alt_000_50);
        }
        public static AltitudeConfidence alt_001_00 () {
            if (_alt_001_00 == null) {
                _alt_001_00 = new AltitudeConfidence (6);
            }
            return (_alt_001_00);
        }
        public static AltitudeConfidence alt_002_00 () {
            if (_alt_002_00 == null) {
                _alt_002_00 = new AltitudeConfidence (7);
            }
            return (_alt_002_00);
        }
        public static AltitudeConfidence alt_005_00 () {
            if (_alt_005_00 == null) {
                _alt_005_00 = new AltitudeConfidence (8);
            }
            return (_alt_005_00);
        }
        public static AltitudeConfidence alt_010_00 () {
            if (_alt_010_00 == null) {
                _alt_010_00 = new AltitudeConfidence (9);
            }
            return (_alt_010_00);
        }
        public static AltitudeConfidence alt_020_00 () {
            if (_alt_020_00 == null) {
                _alt_020_00 = new AltitudeConfidence (10);
            }
            return (_alt_020_00);
        }
        public static AltitudeConfidence alt_050_00 () {
            if (_alt_050_00 == null) {
                _alt_050_00 = new AltitudeConfidence (11);
            }
            return (_alt_050_00);
        }
        public static AltitudeConfidence alt_100_00 () {
            if (_alt_100_00 == null) {
                _alt_100_00 = new AltitudeConfidence (12);
            }
            return (_alt_100_00);
        }
        public static AltitudeConfidence alt_200_00 () {
            if (_alt_200_00 == null) {
                _alt_200_00 = new AltitudeConfidence (13);
            }
            return (_alt_200_00);
        }
        public static AltitudeConfidence outOfRange () {
            if (_outOfRange == null) {
                _outOfRange = new AltitudeConfidence (14);
            }
            return (_outOfRange);
        }
        public static AltitudeConfidence unavailable () {
            if (_unavailable == null) {
                _unavailable = new AltitudeConfidence (15);
            }
            return (_unavailable);
        }

        /// <summary>
        /// Maps an index to its cached member; for example, ValueOf(9) returns alt_010_00() and
        /// creates it if needed. Unlike Decode, it hands back the shared instance instead of
        /// changing an existing object.
        /// </summary>
        public static AltitudeConfidence ValueOf (int _value) {
            switch (_value) {
                case 0: return (alt_000_01());
                case 1: return (alt_000_02());
                case 2: return (alt_000_05());
                case 3: return (alt_000_10());
                case 4: return (alt_000_20());
                case 5: return (alt_000_50());
                case 6: return (alt_001_00());
                case 7: return (alt_002_00());
                case 8: return (alt_005_00());
                case 9: return (alt_010_00());
                case 10: return (alt_020_00());
                case 11: return (alt_050_00());
                case 12: return (alt_100_00());
                case 13: return (alt_200_00());
                case 14: return (outOfRange());
                case 15: return (unavailable());
                // Rejects anything outside 0 to 15 by raising Asn1InvalidEnumException with the
                // bad index.
                default: throw new Asn1InvalidEnumException (_value);
            }
        }

        /// <summary>
        /// Overwrites mValue on this object instead of returning a cached member, so calling it on
        /// an instance from a factory changes that shared member.
        /// </summary>
        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            // Under PER a range of 16 values fits in 4 bits, so this reads an index from 0 to 15;
            // the switch below passes each legal index through unchanged and rejects anything
            // else.
            int _value = (int)buffer.DecodeConsWholeNumber (16);

            switch (_value)
            {
                case 0: mValue = 0; break;
                case 1: mValue = 1; break;
                case 2: mValue = 2; break;
                case 3: mValue = 3; break;
                case 4: mValue = 4; break;
                case 5: mValue = 5; break;
                case 6: mValue = 6; break;
                case 7: mValue = 7; break;
                case 8: mValue = 8; break;
                case 9: mValue = 9; break;
                case 10: mValue = 10; break;
                case 11: mValue = 11; break;
                case 12: mValue = 12; break;
                case 13: mValue = 13; break;
                case 14: mValue = 14; break;
                case 15: mValue = 15; break;
                default: throw new Asn1InvalidEnumException (_value);
            }
        }

        /// <summary>
        /// Does the same read and check as Decode but returns the index without touching any
        /// instance, so the caller can pick the shared member through ValueOf; Altitude.Decode
        /// relies on this pair.
        /// </summary>
        public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer)
        {
            int _value = (int)buffer.DecodeConsWholeNumber (16);
            int _result;

            switch (_value)
            {
                case 0: _result = 0; break;
                case 1: _result = 1; break;
                case 2: _result = 2; break;
                case 3: _result = 3; break;
                case 4: _result = 4; break;
                case 5: _result = 5; break;
                case 6: _result = 6; break;
                case 7: _result = 7; break;
                case 8: _result = 8; break;
                case 9: _result = 9; break;
                case 10: _result = 10; break;
                case 11: _result = 11; break;
                case 12: _result = 12; break;
                case 13: _result = 13; break;
                case 14: _result = 14; break;
                case 15: _result = 15; break;
                default: throw new Asn1InvalidEnumException (_value);
            }
            return (_result);
        }

        /// <summary>
        /// Copies mValue into _value only when it is 0 to 15, then writes it with the same range of
        /// 16 that Decode and DecodeEnumValue read with; changing one range without the others
        /// would misalign every field decoded after this one.
        /// </summary>
        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            int _value;
            switch (mValue)
            {
                case 0: _value = 0; break;
                case 1: _value = 1; break;
                case 2: _value = 2; break;
                case 3: _value = 3; break;
                case 4: _value = 4; break;
                case 5: _value = 5; break;
                case 6: _value = 6; break;
                case 7: _value = 7; break;
                case 8: _value = 8; break;
                case 9: _value = 9; break;
                case 10: _value = 10; break;
                case 11: _value = 11; break;
                case 12: _value = 12; break;
                case 13: _value = 13; break;
                case 14: _value = 14; break;
                case 15: _value = 15; break;
                default: throw new Asn1InvalidEnumException (mValue);
            }
            // For example, alt_050_00, which is index 11, goes out as the whole number 11 within a
            // range of 16.
            buffer.EncodeConsWholeNumber (_value, 16);
        }
    }
}
