using Com.Garlabex.Asn1.Runtime;
using System;
using System.Xml;
namespace Spatem
{
    /// <summary>
    /// The possible values for enumerated
    /// </summary>
	public class StationarySince: Com.Garlabex.Asn1.Runtime.Asn1Enumerated
	{
        /// <summary>
        /// Enumerated class Decoder
        /// </summary>
        public class Decoder : Com.Garlabex.Asn1.Runtime.Asn1PerDecoder,
        Com.Garlabex.Asn1.Runtime.Asn1XerDecoder
        {

            /// <summary>
            /// Method to decode ASN.1 encoded data for 
            /// extension enumerated
            /// </summary>
            /// <param name="buffer">
            /// Decode Buffer
            /// </param>
            public Com.Garlabex.Asn1.Runtime.Asn1Type Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
            {
                // Maps the decoded index to one of the four shared instances; an index outside
                // 0..3 has already thrown in DecodeEnumValue.
                StationarySince oval = StationarySince.ValueOf(StationarySince.DecodeEnumValue(buffer));
                return oval;
            }
            /// <summary>
            ///  XER Decode method
            /// </summary>
            /// <param name="reader">
            /// XmlReader to parse
            /// </param>
            /// <param name="asGroup">
            /// true if type is being decoded as an element group
            /// </param>
            public Asn1Type Decode(System.Xml.XmlReader reader, bool asGroup)
            {
                // When decoding as a group the reader is already positioned on the named-value
                // element; otherwise it is on the wrapper element and must step into it first.
                if (!asGroup)
                {
                    if (reader.IsEmptyElement)
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("unexpected empty element");
                    }
                    else
                    {
                        // The wrapper must contain exactly one child element naming the value,
                        // such as lessThan2Minutes; text content or an immediate end tag is
                        // rejected.
                        reader.Read();
                        reader.MoveToContent();
                        if (reader.NodeType != System.Xml.XmlNodeType.Element &&
                            reader.NodeType != System.Xml.XmlNodeType.EndElement)
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        else if (reader.NodeType != System.Xml.XmlNodeType.Element)
                        {
                            throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("empty element content");
                        }
                    }
                }
                StationarySince oval;
                // The enumerated value is carried by the child element's name, not by text, so the
                // name is captured before the reader moves on.
                System.String token = reader.LocalName;
                // A named value written with open and close tags must hold nothing between them.
                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element &&
                        reader.NodeType != System.Xml.XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    else if (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("non-empty element content");
                    }
                }
                // Outside group mode the wrapper's end tag must follow directly; a second value
                // element is an error.
                if (!asGroup)
                {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element &&
                        reader.NodeType != System.Xml.XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    else if (reader.NodeType != System.Xml.XmlNodeType.EndElement)
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("end of element content expected");
                    }
                }
                reader.Read();
                int enumValue;
                // An unknown name gives -999, which ValueOf rejects with an invalid enum
                // exception, so unknown tokens never yield an instance.
                enumValue = StationarySince.ParseValue(token);
                oval = StationarySince.ValueOf(enumValue);
                return oval;
            }
        }
        /// <summary>
        /// Value = 0
        /// </summary>
        public const int _LESSTHAN1MINUTE = 0;
        /// <summary>
        /// Value = 1
        /// </summary>
        public const int _LESSTHAN2MINUTES = 1;
        /// <summary>
        /// Value = 2
        /// </summary>
        public const int _LESSTHAN15MINUTES = 2;
        /// <summary>
        /// Value = 3
        /// </summary>
        public const int _EQUALORGREATER15MINUTES = 3;
        /// <summary>
        /// Start
        /// </summary>
        private static StationarySince _lessThan1Minute = new StationarySince(0);
        /// <summary>
        /// Start1
        /// </summary>
        private static StationarySince _lessThan2Minutes = new StationarySince(1);
        /// <summary>
        /// Start
        /// </summary>
        private static StationarySince _lessThan15Minutes = new StationarySince(2);
        /// <summary>
        /// Start1
        /// </summary>
        private static StationarySince _equalOrGreater15Minutes = new StationarySince(3);
        /// <summary>
        /// Create enumerated type
        /// </summary>
        public static readonly Decoder
        DECODER = new Decoder();
        /// <summary>
        /// Gets the ASN.1 type name, as it appears in the ASN.1 source declaration.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "StationarySince";
            }
        }
        static StationarySince()
        {
            StationarySince._SetKey2(_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Empty Constructor for Enumerated
        /// </summary>
        protected StationarySince(int value_) : base(value_)
        {
        }
        /// <summary>
        /// Start: Static method to create a new instance.
        /// <return>
        /// new instance of StationarySince.
        /// </return>
        /// </summary>
        public static StationarySince lessThan1Minute()
        {
            return ((StationarySince) StationarySince._lessThan1Minute);
        }
        /// <summary>
        /// Start: Static method to create a new instance.
        /// <return>
        /// new instance of StationarySince.
        /// </return>
        /// </summary>
        public static StationarySince lessThan2Minutes()
        {
            return ((StationarySince) StationarySince._lessThan2Minutes);
        }
        /// <summary>
        /// Start: Static method to create a new instance.
        /// <return>
        /// new instance of StationarySince.
        /// </return>
        /// </summary>
        public static StationarySince lessThan15Minutes()
        {
            return ((StationarySince) StationarySince._lessThan15Minutes);
        }
        /// <summary>
        /// Start: Static method to create a new instance.
        /// <return>
        /// new instance of StationarySince.
        /// </return>
        /// </summary>
        public static StationarySince equalOrGreater15Minutes()
        {
            return ((StationarySince) StationarySince._equalOrGreater15Minutes);
        }
        /// <summary>
        /// Method ValueOf for the enumerated value
        /// </summary>
        /// <param name="_value">
        /// int _value
        /// </param>
        /// <return>
        /// StationarySince
        /// </return>
        public static StationarySince ValueOf(int _value)
        {
            switch (_value)
            {
                case 0:
                    return StationarySince.lessThan1Minute();
                case 1:
                    return StationarySince.lessThan2Minutes();
                case 2:
                    return StationarySince.lessThan15Minutes();
                case 3:
                    return StationarySince.equalOrGreater15Minutes();
                default:
                    throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException((long) _value);
            }
        }
        /// <summary>
        /// Method for decoding enumerated value
        /// </summary>
        /// <param name="buffer">
        /// Asn1PerDecodeBuffer
        /// </param>
        /// <return>
        /// int 
        /// </return>
        public static int DecodeEnumValue(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            // A constraint of 4 alternatives means the index occupies two bits on the wire; the
            // switch still rejects anything outside 0..3.
            int result = (int) buffer.DecodeConsWholeNumber(4);
            int retVal;
            switch (result)
            {
                case 0:
                    retVal = 0;
                    break;
                case 1:
                    retVal = 1;
                    break;
                case 2:
                    retVal = 2;
                    break;
                case 3:
                    retVal = 3;
                    break;
                default:
                    throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException((long) result);
            }
            ((Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase) buffer).TypeCode = (short) (10);
            return retVal;
        }
        /// <summary>
        /// Method to encode data to ASN.1 PER format for 
        /// normal enumeration
        /// </summary>
        /// <param name="buffer">
        /// Encode Buffer
        /// </param>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            int result;
            switch (mValue)
            {
                case 0:
                    result = 0;
                    break;
                case 1:
                    result = 1;
                    break;
                case 2:
                    result = 2;
                    break;
                case 3:
                    result = 3;
                    break;
                default:
                    throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException((long) mValue);
            }
            // Writes the index as a whole number with 4 possible values, matching the width read
            // in DecodeEnumValue.
            buffer.EncodeConsWholeNumber((long) result, 4);
        }
        ///<summary>
        /// XER Encode for Enumerated Type
        /// </summary>
        /// <param name="buffer">
        /// Encode Buffer
        ///</param>
        ///<param name="elemName">
        /// Encoding token
        ///</param>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, System.String elemName)
        {
            // Invalid values are rejected before any XML is written.
            if (base.Value != 0 && base.Value != 1 && base.Value != 2 &&
            base.Value != 3) 
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException((long) base.Value);
            }
            // With no element name supplied, the type name is used as the wrapper element.
            if (elemName == null) 
            {
                elemName = "StationarySince";
            }
            if (mValue == 0) 
            {
                buffer.EncodeNamedValue("lessThan1Minute", elemName);
                return;
            }
            if (mValue == 1) 
            {
                buffer.EncodeNamedValue("lessThan2Minutes", elemName);
                return;
            }
            if (mValue == 2) 
            {
                buffer.EncodeNamedValue("lessThan15Minutes", elemName);
                return;
            }
            if (mValue == 3) 
            {
                buffer.EncodeNamedValue("equalOrGreater15Minutes", elemName);
                return;
            }
            base.Encode(buffer, elemName);
        }
        /// <summary>
        /// XER parse token
        /// </summary>
        /// <param name="value_">
        /// String to parse
        /// </param>
        /// <return>
        /// int
        /// </return>
        public static int ParseValue(System.String value_)
        {
            if (value_.Equals("lessThan1Minute")) 
            {
                return 0;
            }
            if (value_.Equals("lessThan2Minutes")) 
            {
                return 1;
            }
            if (value_.Equals("lessThan15Minutes")) 
            {
                return 2;
            }
            if (value_.Equals("equalOrGreater15Minutes")) 
            {
                return 3;
            }
            // -999 marks an unrecognised token; matching is exact and case-sensitive.
            return -999;
        }
	}
}
