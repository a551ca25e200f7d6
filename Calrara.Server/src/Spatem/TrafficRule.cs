/*
 * Maps a four-value extensible enumerated type to shared instances and encodes it in PER and XML
 * form. One static instance exists per root value plus one for the -999 sentinel, and ValueOf
 * turns any integer into one of them. In PER, DecodeEnumValue reads an extension bit and then
 * either a root index or an extension number, and Decoder passes the result through ValueOf. In
 * XML, Decoder takes the value's name from a child element's local name and resolves it through
 * ParseValue and then ValueOf. The two Encode overrides mirror these paths, and XML values outside
 * the root fall back to the base encoder.
 */
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace Spatem
{
    public class TrafficRule : Asn1Enumerated
    {
        /// <summary>
        /// These constants serve both as the stored values and as the PER root indices, because
        /// each value equals its index (0 to 3).
        /// </summary>
        public const int _NOPASSING = 0;
        public const int _NOPASSINGFORTRUCKS = 1;
        public const int _PASSTORIGHT = 2;
        public const int _PASSTOLEFT = 3;
        /// <summary>
        /// ValueOf, ParseValue and the extension path of DecodeEnumValue all return this sentinel
        /// for anything they cannot map to a root value.
        /// </summary>
        public const int __UNDEFINED = -999;
        /// <summary>
        /// Instances are shared, so two ValueOf calls with the same root value return the same
        /// object.
        /// </summary>
        private static TrafficRule _noPassing = new TrafficRule(_NOPASSING);
        private static TrafficRule _noPassingForTrucks = new TrafficRule(_NOPASSINGFORTRUCKS);
        private static TrafficRule _passToRight = new TrafficRule(_PASSTORIGHT);
        private static TrafficRule _passToLeft = new TrafficRule(_PASSTOLEFT);
        private static TrafficRule __undefined = new TrafficRule(__UNDEFINED);
        /// <summary>
        /// The new modifier hides the base type's DECODER field, and this instance handles both PER
        /// and XML decoding for this type.
        /// </summary>
        public new static readonly Decoder DECODER = new Decoder ();

        /** See {@link Asn1Object#getAsnTypeName} */
        public string AsnTypeName
        {
            get
            {
                return "TrafficRule"; 
            }
        }


        static TrafficRule()
        {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// The constructor is protected, so outside code gets instances only through the static
        /// accessors and ValueOf.
        /// </summary>
        protected TrafficRule (int value_) : base (value_) {  }

        public static TrafficRule noPassing()
        { 
            return _noPassing; 
        }

        public static TrafficRule noPassingForTrucks()
        { 
            return _noPassingForTrucks; 
        }

        public static TrafficRule passToRight()
        { 
            return _passToRight; 
        }

        public static TrafficRule passToLeft()
        { 
            return _passToLeft; 
        }

        protected static TrafficRule __undefined_()
        { 
            return __undefined; 
        }

        /** Converts a value to an instance. */
        public static TrafficRule ValueOf (int _value)
        {
            // For example, ValueOf(2) returns the shared passToRight instance, while ValueOf(7)
            // returns the undefined instance, so the original number is lost after conversion.
            switch(_value)
            {
                case _NOPASSING:
                    return noPassing();
                case _NOPASSINGFORTRUCKS:
                    return noPassingForTrucks();
                case _PASSTORIGHT:
                    return passToRight();
                case _PASSTOLEFT:
                    return passToLeft();
                default:
                    return __undefined_();
            }
        }

        /// <summary>Decodes and returns an enumerated value using the specified PER decoder.</summary>
        ///
        /// <param name="buffer">PER decode buffer to use.</param>
        public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer)
        {
            int _val, _val_;

            /* Decode extension bit */ 
            bool extbit = buffer.DecodeBit ("extbit");
            // With the extension bit set, the extension index is read as a small non-negative
            // number and the value is reported as undefined.
            if (extbit)
            {
                _val = buffer.DecodeSmallNonNegWholeNumber ();
                _val_ = __UNDEFINED;
            }
            else
            {
                // The root index is a constrained whole number bounded by 4. The default case
                // throws for any decoded index that names no root value.
                _val = (int)buffer.DecodeConsWholeNumber((long)4);

                switch (_val)
                {
                    case (int)0:
                        _val_ = _NOPASSING;
                        break;
                    case (int)1:
                        _val_ = _NOPASSINGFORTRUCKS;
                        break;
                    case (int)2:
                        _val_ = _PASSTORIGHT;
                        break;
                    case (int)3:
                        _val_ = _PASSTOLEFT;
                        break;
                    default:
                        throw new Asn1InvalidEnumException ((long)_val); 
                }
            }
            // TypeCode is set on both paths; 10 is the ASN.1 universal tag number for ENUMERATED.
            buffer.TypeCode = 10;
            return _val_; 
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int _idx;
            bool extbit = false;

            // For example, passToLeft (3) is written as extension bit 0 and then 3 as a
            // constrained number, while a stored 5 is written as extension bit 1 and then 5 as a
            // small non-negative number.
            switch (mValue)
            {
                case _NOPASSING:
                    _idx = (int)0;
                    break;
                case _NOPASSINGFORTRUCKS:
                    _idx = (int)1;
                    break;
                case _PASSTORIGHT:
                    _idx = (int)2;
                    break;
                case _PASSTOLEFT:
                    _idx = (int)3;
                    break;
                default:
                    // A value outside the root is sent on the extension path with the value
                    // itself as the number. The -999 sentinel has no encoding.
                    if (mValue == __UNDEFINED)
                    {
                        throw new Asn1InvalidEnumException ((long)mValue);
                    }
                    _idx = (int)mValue;
                    extbit = true;
                    break;
            }
            buffer.EncodeBit(extbit, "extbit");
            if (extbit)
            {
                buffer.EncodeSmallNonNegWholeNumber(_idx);
            }
            else
            {
                // This uses the same bound of 4 as DecodeEnumValue, so the encoder and decoder
                // agree on the index width.
                buffer.EncodeConsWholeNumber ((long)_idx, (long)4);
            }
        }

        /** Encodes this enumerated value using the specified XER encoder. */
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // A null element name falls back to the type name. Each root value is written by its
            // name, and any other value goes to the base encoder.
            if (elemName == null) elemName = "TrafficRule";
            if (mValue == _NOPASSING)
            {
                buffer.EncodeNamedValue("noPassing", elemName);
                return;
            }
            if (mValue == _NOPASSINGFORTRUCKS)
            {
                buffer.EncodeNamedValue("noPassingForTrucks", elemName);
                return;
            }
            if (mValue == _PASSTORIGHT)
            {
                buffer.EncodeNamedValue("passToRight", elemName);
                return;
            }
            if (mValue == _PASSTOLEFT)
            {
                buffer.EncodeNamedValue("passToLeft", elemName);
                return;
            }

            base.Encode(buffer, elemName);
        }

        /** See {@link Asn1Enumerated#parseValue}. */
        public static int ParseValue (string value_)
        {
            // Matching is exact and case-sensitive. A null argument throws a
            // NullReferenceException because Equals is called on it.
            if (value_.Equals ("noPassing"))
            {
                return _NOPASSING; 
            }
            if (value_.Equals ("noPassingForTrucks"))
            {
                return _NOPASSINGFORTRUCKS; 
            }
            if (value_.Equals ("passToRight"))
            {
                return _PASSTORIGHT; 
            }
            if (value_.Equals ("passToLeft"))
            {
                return _PASSTOLEFT; 
            }

            return __UNDEFINED;
        }

        public class Decoder : Asn1PerDecoder, Asn1XerDecoder
        {
            /// <summary>
            /// This is the PER path, so an unknown extension value arrives as the undefined
            /// instance rather than as an exception.
            /// </summary>
            public Asn1Type Decode(Asn1PerDecodeBuffer buffer)
            {
                return ValueOf (DecodeEnumValue (buffer));
            }

            public Asn1Type Decode(XmlReader reader, bool asGroup)
            {
                // Outside group mode the reader sits on the wrapper element, which must be
                // non-empty and whose first child must be an element, as in
                // <TrafficRule><passToRight/></TrafficRule>.
                if(!asGroup)
                {
                    if(reader.IsEmptyElement)
                    {
                        throw new Asn1Exception ("unexpected empty element");
                    }

                    reader.Read();
                    reader.MoveToContent();

                    if(reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    if(reader.NodeType != XmlNodeType.Element)
                    {
                        throw new Asn1Exception ("empty element content");
                    }
                }

                /* Decode enumeration value */ 

                TrafficRule _dret;
                // The value is carried by the child element's local name, so it is captured before
                // the reader moves past that element.
                string _enum = reader.LocalName;
                // The non-self-closing form <passToRight></passToRight> is also accepted, but only
                // if nothing lies between its tags.
                if(!reader.IsEmptyElement)
                {
                    reader.Read();
                    reader.MoveToContent();

                    if(reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    if(reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new Asn1Exception ("non-empty element content");
                    }
                }
                // In non-group mode, the wrapper's end tag must follow the value element directly.
                if (!asGroup)
                {
                    reader.Read();
                    reader.MoveToContent();

                    if(reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    if(reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new Asn1Exception ("end of element content expected");
                    }
                }
                // This final Read consumes the last end tag, leaving the reader on the node after
                // this value for the caller.
                reader.Read ();  


                // An unrecognised name yields the undefined instance instead of an exception,
                // unlike the PER root path, which throws for a bad index.
                int _val = ParseValue (_enum);
                _dret = ValueOf (_val);

                return _dret;
            }

        }
    }
}
