/*
 * Models a ten-value enumerated type, numbered 0 to 9, with one shared instance per value, and
 * converts it to and from PER and XML. ValueOf turns an integer into its shared instance and is
 * the common last step of both decode paths. The PER path reads an index through DecodeEnumValue,
 * and the XML path reads a value name and turns it into a number with ParseValue. Encoding runs
 * the other way, mapping the stored value to a PER index or to the XML value name. Any integer
 * outside 0 to 9 ends in Asn1InvalidEnumException on every path.
 */
using System;
using System.Xml;
using System.Text;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
    public class MovementPhaseState : Asn1Enumerated
    {
        public string AsnTypeName
        {
            get
            {
            	return "MovementPhaseState";
            }
        }

        /// <summary>
        /// These are the stored values, and here they equal the PER indexes used by DecodeEnumValue
        /// and Encode. The mapping is spelled out in separate switches, so changing this list means
        /// changing both switches, ValueOf, ParseValue and the XER Encode.
        /// </summary>
        public const int _UNAVAILABLE = 0;
        public const int _DARK = 1;
        public const int _STOP_THEN_PROCEED = 2;
        public const int _STOP_AND_REMAIN = 3;
        public const int _PRE_MOVEMENT = 4;
        public const int _PERMISSIVE_MOVEMENT_ALLOWED = 5;
        public const int _PROTECTED_MOVEMENT_ALLOWED = 6;
        public const int _PERMISSIVE_CLEARANCE = 7;
        public const int _PROTECTED_CLEARANCE = 8;
        public const int _CAUTION_CONFLICTING_TRAFFIC = 9;

        /// <summary>
        /// One instance per value, built when the class is first used; the named factory methods
        /// and ValueOf hand out these same objects.
        /// </summary>
        private static MovementPhaseState _unavailable = new MovementPhaseState(_UNAVAILABLE);
        private static MovementPhaseState _dark = new MovementPhaseState(_DARK);
        private static MovementPhaseState _stop_Then_Proceed = new MovementPhaseState(_STOP_THEN_PROCEED);
        private static MovementPhaseState _stop_And_Remain = new MovementPhaseState(_STOP_AND_REMAIN);
        private static MovementPhaseState _pre_Movement = new MovementPhaseState(_PRE_MOVEMENT);
        private static MovementPhaseState _permissive_Movement_Allowed = new MovementPhaseState(_PERMISSIVE_MOVEMENT_ALLOWED);
        private static MovementPhaseState _protected_Movement_Allowed = new MovementPhaseState(_PROTECTED_MOVEMENT_ALLOWED);
        private static MovementPhaseState _permissive_clearance = new MovementPhaseState(_PERMISSIVE_CLEARANCE);
        private static MovementPhaseState _protected_clearance = new MovementPhaseState(_PROTECTED_CLEARANCE);
        private static MovementPhaseState _caution_Conflicting_Traffic = new MovementPhaseState(_CAUTION_CONFLICTING_TRAFFIC);

        /// <summary>
        /// A shared decoder with no fields of its own; both of its Decode methods end in ValueOf,
        /// so they return the shared instances.
        /// </summary>
        public static readonly Decoder DECODER = new Decoder();

        static MovementPhaseState()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>
        /// Protected, so code outside the class and its subclasses gets instances through ValueOf
        /// or the named methods rather than constructing its own.
        /// </summary>
        protected MovementPhaseState(int value_) : base(value_)
        {
        }

        public static MovementPhaseState unavailable()
        {
            return _unavailable;
        }

        public static MovementPhaseState dark()
        {
            return _dark;
        }

        public static MovementPhaseState stop_Then_Proceed()
        {
            return _stop_Then_Proceed;
        }

        public static MovementPhaseState stop_And_Remain()
        {
            return _stop_And_Remain;
        }

        public static MovementPhaseState pre_Movement()
        {
            return _pre_Movement;
        }

        public static MovementPhaseState permissive_Movement_Allowed()
        {
            return _permissive_Movement_Allowed;
        }

        public static MovementPhaseState protected_Movement_Allowed()
        {
            return _protected_Movement_Allowed;
        }

        public static MovementPhaseState permissive_clearance()
        {
            return _permissive_clearance;
        }

        public static MovementPhaseState protected_clearance()
        {
            return _protected_clearance;
        }

        public static MovementPhaseState caution_Conflicting_Traffic()
        {
            return _caution_Conflicting_Traffic;
        }

        /// <summary>
        /// Maps a stored number to its shared instance; for example, ValueOf(5) returns the same
        /// object as permissive_Movement_Allowed(). Numbers outside 0 to 9 throw
        /// Asn1InvalidEnumException, including the -999 that ParseValue returns for an unknown
        /// name.
        /// </summary>
        public static MovementPhaseState ValueOf(int _value)
        {
            switch (_value) {
            case _UNAVAILABLE:
                return unavailable();
            case _DARK:
                return dark();
            case _STOP_THEN_PROCEED:
                return stop_Then_Proceed();
            case _STOP_AND_REMAIN:
                return stop_And_Remain();
            case _PRE_MOVEMENT:
                return pre_Movement();
            case _PERMISSIVE_MOVEMENT_ALLOWED:
                return permissive_Movement_Allowed();
            case _PROTECTED_MOVEMENT_ALLOWED:
                return protected_Movement_Allowed();
            case _PERMISSIVE_CLEARANCE:
                return permissive_clearance();
            case _PROTECTED_CLEARANCE:
                return protected_clearance();
            case _CAUTION_CONFLICTING_TRAFFIC:
                return caution_Conflicting_Traffic();
            default:
                throw new Asn1InvalidEnumException(_value);
            }
        }

        /// <summary>
        /// Decoding goes through this separate object because the constructor is protected and
        /// every result must be one of the shared instances.
        /// </summary>
        public class Decoder : Asn1PerDecoder, Asn1XerDecoder
        {
            public Asn1Type Decode(Asn1PerDecodeBuffer buffer)
            {
                return ValueOf(MovementPhaseState.DecodeEnumValue(buffer));
            }

            /// <summary>
            /// Expects the value as a child element named after it, so a wrapper containing an
            /// empty dark element gives dark(). With asGroup false, the reader starts on the outer
            /// start tag and ends past its end tag. With asGroup true, it starts on the named
            /// element itself and ends just past it.
            /// </summary>
            public Asn1Type Decode(XmlReader reader, bool asGroup)
            {
                if (!asGroup)
                {
                    // A self-closed outer element carries no value name and is rejected rather
                    // than mapped to a default.
                    if (reader.IsEmptyElement)
                    {
                        throw new Asn1Exception("unexpected empty element");
                    }
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                    // The outer element must contain a child element; an end tag straight away
                    // means no value was given.
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        throw new Asn1Exception("empty element content");
                    }
                }
                MovementPhaseState _value;
                String _elemName = reader.LocalName;
                // A named element written with an explicit end tag is accepted like a self-closed
                // one, but any child element inside it is rejected.
                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new Asn1Exception("non-empty element content");
                    }
                }
                // Only the outer element's end tag may follow the value, so a second value element
                // is rejected.
                if (!asGroup)
                {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new Asn1Exception("end of element content expected");
                    }
                }
                // Moves past the last node of this value before the name is looked up, so an
                // unknown name throws with the reader already advanced.
                reader.Read();
                int _value_ = MovementPhaseState.ParseValue(_elemName);
                _value = MovementPhaseState.ValueOf(_value_);
                return _value;
            }
        }

        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            // Read with the same constraint argument that Encode writes with, so the two stay
            // paired; the switch accepts only 0 to 9 and maps each to its stored value.
            int _val = (int)buffer.DecodeConsWholeNumber(10L);
            int _value_;
            switch (_val) {
            case 0:
                _value_ = MovementPhaseState._UNAVAILABLE;
                break;
            case 1:
                _value_ = MovementPhaseState._DARK;
                break;
            case 2:
                _value_ = MovementPhaseState._STOP_THEN_PROCEED;
                break;
            case 3:
                _value_ = MovementPhaseState._STOP_AND_REMAIN;
                break;
            case 4:
                _value_ = MovementPhaseState._PRE_MOVEMENT;
                break;
            case 5:
                _value_ = MovementPhaseState._PERMISSIVE_MOVEMENT_ALLOWED;
                break;
            case 6:
                _value_ = MovementPhaseState._PROTECTED_MOVEMENT_ALLOWED;
                break;
            case 7:
                _value_ = MovementPhaseState._PERMISSIVE_CLEARANCE;
                break;
            case 8:
                _value_ = MovementPhaseState._PROTECTED_CLEARANCE;
                break;
            case 9:
                _value_ = MovementPhaseState._CAUTION_CONFLICTING_TRAFFIC;
                break;
            default:
                throw new Asn1InvalidEnumException(_val);
            }
            buffer.TypeCode = (short)10;
            return _value_;
        }

        /// <summary>
        /// Reverse of DecodeEnumValue: each stored value maps to its index, and any other stored
        /// value throws before anything is written to the buffer.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int _val;
            switch (mValue) {
            case _UNAVAILABLE:
                _val = 0;
                break;
            case _DARK:
                _val = 1;
                break;
            case _STOP_THEN_PROCEED:
                _val = 2;
                break;
            case _STOP_AND_REMAIN:
                _val = 3;
                break;
            case _PRE_MOVEMENT:
                _val = 4;
                break;
            case _PERMISSIVE_MOVEMENT_ALLOWED:
                _val = 5;
                break;
            case _PROTECTED_MOVEMENT_ALLOWED:
                _val = 6;
                break;
            case _PERMISSIVE_CLEARANCE:
                _val = 7;
                break;
            case _PROTECTED_CLEARANCE:
                _val = 8;
                break;
            case _CAUTION_CONFLICTING_TRAFFIC:
                _val = 9;
                break;
            default:
                throw new Asn1InvalidEnumException(mValue);
            }
            buffer.EncodeConsWholeNumber(_val, 10L);
        }

        public override void Encode(Asn1XerEncoder buffer, String elemName)
        {
            // Rejects values outside 0 to 9 before any encoder call, so an invalid value leaves no
            // partial element behind.
            if (
                (base.Value != 0) &&
            (base.Value != 1) &&
            (base.Value != 2) &&
            (base.Value != 3) &&
            (base.Value != 4) &&
            (base.Value != 5) &&
            (base.Value != 6) &&
            (base.Value != 7) &&
            (base.Value != 8) &&
            (base.Value != 9) )
            {
                throw new Asn1InvalidEnumException(base.Value);
            }
            // A null element name falls back to the type name.
            if (elemName == null) {
                elemName = "MovementPhaseState";
            }
            // The names written here must match ParseValue's strings exactly, including case and
            // hyphens, or a value written to XML cannot be read back.
            switch (mValue) {
            case _UNAVAILABLE:
                buffer.EncodeNamedValue("unavailable", elemName);
                return;
            case _DARK:
                buffer.EncodeNamedValue("dark", elemName);
                return;
            case _STOP_THEN_PROCEED:
                buffer.EncodeNamedValue("stop-Then-Proceed", elemName);
                return;
            case _STOP_AND_REMAIN:
                buffer.EncodeNamedValue("stop-And-Remain", elemName);
                return;
            case _PRE_MOVEMENT:
                buffer.EncodeNamedValue("pre-Movement", elemName);
                return;
            case _PERMISSIVE_MOVEMENT_ALLOWED:
                buffer.EncodeNamedValue("permissive-Movement-Allowed", elemName);
                return;
            case _PROTECTED_MOVEMENT_ALLOWED:
                buffer.EncodeNamedValue("protected-Movement-Allowed", elemName);
                return;
            case _PERMISSIVE_CLEARANCE:
                buffer.EncodeNamedValue("permissive-clearance", elemName);
                return;
            case _PROTECTED_CLEARANCE:
                buffer.EncodeNamedValue("protected-clearance", elemName);
                return;
            case _CAUTION_CONFLICTING_TRAFFIC:
                buffer.EncodeNamedValue("caution-Conflicting-Traffic", elemName);
                return;
            default:
                base.Encode(buffer, elemName);
                return;
            }
        }

        /// <summary>
        /// Compares with string.Equals, which is ordinal and case-sensitive, so "Dark" or
        /// "stop-then-proceed" find no match. An unmatched name returns -999 rather than throwing,
        /// and the Decoder passes that to ValueOf, which then throws
        /// Asn1InvalidEnumException(-999). A null argument throws NullReferenceException at the
        /// first comparison.
        /// </summary>
        public static int ParseValue(string value_)
        {
            if (value_.Equals("unavailable"))
            {
                return MovementPhaseState._UNAVAILABLE;
            }
            if (value_.Equals("dark"))
            {
                return MovementPhaseState._DARK;
            }
            if (value_.Equals("stop-Then-Proceed"))
            {
                return MovementPhaseState._STOP_THEN_PROCEED;
            }
            if (value_.Equals("stop-And-Remain"))
            {
                return MovementPhaseState._STOP_AND_REMAIN;
            }
            if (value_.Equals("pre-Movement"))
            {
                return MovementPhaseState._PRE_MOVEMENT;
            }
            if (value_.Equals("permissive-Movement-Allowed"))
            {
                return MovementPhaseState._PERMISSIVE_MOVEMENT_ALLOWED;
            }
            if (value_.Equals("protected-Movement-Allowed"))
            {
                return MovementPhaseState._PROTECTED_MOVEMENT_ALLOWED;
            }
            if (value_.Equals("permissive-clearance"))
            {
                return MovementPhaseState._PERMISSIVE_CLEARANCE;
            }
            if (value_.Equals("protected-clearance"))
            {
                return MovementPhaseState._PROTECTED_CLEARANCE;
            }
            if (value_.Equals("caution-Conflicting-Traffic"))
            {
                return MovementPhaseState._CAUTION_CONFLICTING_TRAFFIC;
            }
            return -999;
        }
    }
}
