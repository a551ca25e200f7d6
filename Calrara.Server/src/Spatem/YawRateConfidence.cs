/*
 * ASN.1 enumerated type for yaw-rate confidence with nine codes, 0 to 8, each backed by one static
 * instance created at type initialization. ValueOf maps a code to that instance, so decoded values
 * are the same objects the named accessors return. PER encoding writes the code as a constrained
 * whole number with 9 possibilities; XER encoding writes the value's name through
 * EncodeNamedValue. The nested Decoder reverses both: it reads an index or an element name,
 * converts it with DecodeEnumValue or ParseValue, then hands the code to ValueOf. Codes, PER
 * indices, XML names and ParseValue results must stay aligned across all these methods.
 */
namespace Spatem
{
    using Com.Garlabex.Asn1.Runtime;
    using System;
    using System.Xml;

    public class YawRateConfidence : Asn1Enumerated
    {
        /// <summary>
        /// Codes used as mValue; they equal the PER index and the ValueOf cases, so reordering or
        /// inserting one means updating every switch and name table below.
        /// </summary>
        public const int _DEGSEC_000_01 = 0;
        public const int _DEGSEC_000_05 = 1;
        public const int _DEGSEC_000_10 = 2;
        public const int _DEGSEC_001_00 = 3;
        public const int _DEGSEC_005_00 = 4;
        public const int _DEGSEC_010_00 = 5;
        public const int _DEGSEC_100_00 = 6;
        public const int _OUTOFRANGE = 7;
        public const int _UNAVAILABLE = 8;
        /// <summary>
        /// One instance per code, built when the type initializes; callers receive these through
        /// the accessors and ValueOf instead of new objects.
        /// </summary>
        private static YawRateConfidence _degSec_000_01 = new YawRateConfidence(0);
        private static YawRateConfidence _degSec_000_05 = new YawRateConfidence(1);
        private static YawRateConfidence _degSec_000_10 = new YawRateConfidence(2);
        private static YawRateConfidence _degSec_001_00 = new YawRateConfidence(3);
        private static YawRateConfidence _degSec_005_00 = new YawRateConfidence(4);
        private static YawRateConfidence _degSec_010_00 = new YawRateConfidence(5);
        private static YawRateConfidence _degSec_100_00 = new YawRateConfidence(6);
        private static YawRateConfidence _outOfRange = new YawRateConfidence(7);
        private static YawRateConfidence _unavailable = new YawRateConfidence(8);
        /// <summary>
        /// Single decoder exposed for callers; it holds no state, and both of its Decode methods
        /// return the instances above.
        /// </summary>
        public static readonly Decoder DECODER = new Decoder();

        static YawRateConfidence()
        {
            // Runs after the field initializers above have built the instances, handing the shared
            // _ITS_ContainerValues array to the runtime.
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Protected, so code outside the type and its subclasses obtains values through the
        /// accessors or ValueOf rather than constructing them.
        /// </summary>
        protected YawRateConfidence(int value_) : base(value_)
        {
        }

        /// <summary>
        /// Each accessor returns its stored instance, so repeated calls give the same object.
        /// </summary>
        public static YawRateConfidence degSec_000_01()
        {
            return _degSec_000_01;
        }

        public static YawRateConfidence degSec_000_05()
        {
            return _degSec_000_05;
        }

        public static YawRateConfidence degSec_000_10()
        {
            return _degSec_000_10;
        }

        public static YawRateConfidence degSec_001_00()
        {
            return _degSec_001_00;
        }

        public static YawRateConfidence degSec_005_00()
        {
            return _degSec_005_00;
        }

        public static YawRateConfidence degSec_010_00()
        {
            return _degSec_010_00;
        }

        public static YawRateConfidence degSec_100_00()
        {
            return _degSec_100_00;
        }

        public static YawRateConfidence outOfRange()
        {
            return _outOfRange;
        }

        public static YawRateConfidence unavailable()
        {
            return _unavailable;
        }

        /// <summary>
        /// Maps codes 0 to 8 onto the stored instances, for example 7 gives outOfRange(). Any other
        /// number, including the -999 that ParseValue returns for an unknown name, throws
        /// Asn1InvalidEnumException.
        /// </summary>
        public static YawRateConfidence ValueOf(int _value)
        {
            switch (_value)
            {
                case 0:
                    return degSec_000_01();

                case 1:
                    return degSec_000_05();

                case 2:
                    return degSec_000_10();

                case 3:
                    return degSec_001_00();

                case 4:
                    return degSec_005_00();

                case 5:
                    return degSec_010_00();

                case 6:
                    return degSec_100_00();

                case 7:
                    return outOfRange();

                case 8:
                    return unavailable();
            }
            throw new Asn1InvalidEnumException((long) _value);
        }

        /// <summary>
        /// Reads an index constrained to 9 possibilities, so 0 to 8, and maps it onto the code;
        /// index and code are equal in every case, so 4 decodes to 4, degSec_005_00. Anything else
        /// the buffer yields throws before the buffer is touched further.
        /// </summary>
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            int num = (int) buffer.DecodeConsWholeNumber(9L);
            int num2 = 0;
            switch (num)
            {
                case 0:
                    num2 = 0;
                    break;

                case 1:
                    num2 = 1;
                    break;

                case 2:
                    num2 = 2;
                    break;

                case 3:
                    num2 = 3;
                    break;

                case 4:
                    num2 = 4;
                    break;

                case 5:
                    num2 = 5;
                    break;

                case 6:
                    num2 = 6;
                    break;

                case 7:
                    num2 = 7;
                    break;

                case 8:
                    num2 = 8;
                    break;

                default:
                    throw new Asn1InvalidEnumException((long) num);
            }
            // TypeCode is set only after a valid index; an invalid one has already thrown above.
            buffer.TypeCode = 10;
            return num2;
        }

        /// <summary>
        /// Mirror of DecodeEnumValue: mValue 0 to 8 becomes the same index written with a range of
        /// 9, so 6 (degSec_100_00) writes index 6; any other mValue throws before anything is
        /// written.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int num = 0;
            switch (this.mValue)
            {
                case 0:
                    num = 0;
                    break;

                case 1:
                    num = 1;
                    break;

                case 2:
                    num = 2;
                    break;

                case 3:
                    num = 3;
                    break;

                case 4:
                    num = 4;
                    break;

                case 5:
                    num = 5;
                    break;

                case 6:
                    num = 6;
                    break;

                case 7:
                    num = 7;
                    break;

                case 8:
                    num = 8;
                    break;

                default:
                    throw new Asn1InvalidEnumException((long) this.mValue);
            }
            buffer.EncodeConsWholeNumber((long) num, 9L);
        }

        /// <summary>
        /// Rejects any value outside 0 to 8 first, then writes the name for mValue; a null elemName
        /// falls back to YawRateConfidence.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (((base.Value != 0) && (base.Value != 1)) && ((base.Value != 2) && (base.Value != 3)) && ((((base.Value != 4) && (base.Value != 5)) && ((base.Value != 6) && (base.Value != 7))) && (base.Value != 8)))
            {
                throw new Asn1InvalidEnumException((long) base.Value);
            }
            if (elemName == null)
            {
                elemName = "YawRateConfidence";
            }
            // These names must match ParseValue exactly, character for character, or XML written
            // here will not decode back to the same code.
            if (this.mValue == 0)
            {
                buffer.EncodeNamedValue("degSec-000-01", elemName);
            }
            else if (this.mValue == 1)
            {
                buffer.EncodeNamedValue("degSec-000-05", elemName);
            }
            else if (this.mValue == 2)
            {
                buffer.EncodeNamedValue("degSec-000-10", elemName);
            }
            else if (this.mValue == 3)
            {
                buffer.EncodeNamedValue("degSec-001-00", elemName);
            }
            else if (this.mValue == 4)
            {
                buffer.EncodeNamedValue("degSec-005-00", elemName);
            }
            else if (this.mValue == 5)
            {
                buffer.EncodeNamedValue("degSec-010-00", elemName);
            }
            else if (this.mValue == 6)
            {
                buffer.EncodeNamedValue("degSec-100-00", elemName);
            }
            else if (this.mValue == 7)
            {
                buffer.EncodeNamedValue("outOfRange", elemName);
            }
            else if (this.mValue == 8)
            {
                buffer.EncodeNamedValue("unavailable", elemName);
            }
            else
            {
                base.Encode(buffer, elemName);
            }
        }

        /// <summary>
        /// Inverse of the XER names: an exact, case-sensitive match returns 0 to 8, and any other
        /// text returns -999, which ValueOf then rejects. A null value_ throws
        /// NullReferenceException at the first Equals call.
        /// </summary>
        public static int ParseValue(string value_)
        {
            if (value_.Equals("degSec-000-01"))
            {
                return 0;
            }
            if (value_.Equals("degSec-000-05"))
            {
                return 1;
            }
            if (value_.Equals("degSec-000-10"))
            {
                return 2;
            }
            if (value_.Equals("degSec-001-00"))
            {
                return 3;
            }
            if (value_.Equals("degSec-005-00"))
            {
                return 4;
            }
            if (value_.Equals("degSec-010-00"))
            {
                return 5;
            }
            if (value_.Equals("degSec-100-00"))
            {
                return 6;
            }
            if (value_.Equals("outOfRange"))
            {
                return 7;
            }
            if (value_.Equals("unavailable"))
            {
                return 8;
            }
            return -999;
        }

        public string AsnTypeName
        {
            get
            {
                return "YawRateConfidence";
            }
        }

        /// <summary>
        /// Returns Asn1Type, so callers cast the result back to YawRateConfidence.
        /// </summary>
        public class Decoder : Asn1PerDecoder, Asn1XerDecoder
        {
            public Asn1Type Decode(Asn1PerDecodeBuffer buffer)
            {
                return YawRateConfidence.ValueOf(YawRateConfidence.DecodeEnumValue(buffer));
            }

            /// <summary>
            /// Reads the XER form in which the value is an empty child element whose local name is
            /// the value name; a wrapper holding an empty unavailable element yields 8. With
            /// asGroup false the reader starts on the wrapper and its start and end tags are
            /// consumed too; with asGroup true the reader must already sit on the value element.
            /// </summary>
            public Asn1Type Decode(XmlReader reader, bool asGroup)
            {
                if (!asGroup)
                {
                    // An empty wrapper has no value element, so it is rejected before the reader
                    // moves.
                    if (reader.IsEmptyElement)
                    {
                        throw new Asn1Exception("unexpected empty element");
                    }
                    reader.Read();
                    reader.MoveToContent();
                    // MoveToContent skips whitespace, so text here is an XmlException; landing on
                    // the wrapper's end tag means no value element was given.
                    if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new XmlException("tag expected");
                    }
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        throw new Asn1Exception("empty element content");
                    }
                }
                // The name is captured now because the Read calls below move the reader off this
                // element.
                string localName = reader.LocalName;
                // Both a self-closed and an open-then-closed value element are accepted, but the
                // latter must be empty: text throws XmlException and a child element throws
                // Asn1Exception.
                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new XmlException("tag expected");
                    }
                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new Asn1Exception("non-empty element content");
                    }
                }
                // Outside group mode the wrapper's end tag must follow the value element directly,
                // so a second value element throws.
                if (!asGroup)
                {
                    reader.Read();
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new XmlException("tag expected");
                    }
                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new Asn1Exception("end of element content expected");
                    }
                }
                // Steps past the last end tag consumed, leaving the reader on the following node
                // for the caller.
                reader.Read();
                // An unknown name becomes -999 and ValueOf throws Asn1InvalidEnumException, so a
                // bad name fails only after its XML has been consumed.
                int num = YawRateConfidence.ParseValue(localName);
                return YawRateConfidence.ValueOf(num);
            }
        }
    }
}
