/*
 * Converts a set of ASN.1 types between C# objects and two wire forms: packed PER through
 * Asn1PerEncodeBuffer and Asn1PerDecodeBuffer, and XML through XmlReader and Asn1XerEncoder. The
 * fixed-range integer types hand their bounds to the Asn1Integer base for PER and check mValue
 * themselves around XML, while PathDeltaTime lets values outside its root range through an
 * extension bit. The bit-string type is held to two bits. The two sequence types pair an
 * acceleration value with an AccelerationConfidence and handle both fields in a fixed order,
 * wrapping each field step except XML decoding in StartElement/EndElement calls on the buffer
 * context's EventDispatcher. Each type's DecodeDocument is the entry point for a whole XML
 * document and passes control to Decode(reader, false).
 */
namespace Spatem
{
    using System;
    using Com.Garlabex.Asn1.Runtime;
    using Exception = Com.Garlabex.Asn1.Runtime.Asn1Exception;

    /// <summary>
    /// Sequence of two required fields, the value first and the confidence second; every encode and
    /// decode path below keeps that order.
    /// </summary>
    public class LateralAcceleration : Asn1Seq, Asn1XerDecodeMethod
    {
        /// <summary>
        /// Null until a constructor, a decode or the caller sets it; PER Encode throws
        /// Asn1MissingRequiredException while it is null.
        /// </summary>
        public LateralAccelerationValue lateralAccelerationValue;

        public AccelerationConfidence lateralAccelerationConfidence;

        /// <summary>
        /// Same string that XER Encode uses as the outer element name when it is called with a null
        /// elemName.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "LateralAcceleration";
            }
        }

        static LateralAcceleration()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Leaves both fields null through Init, so the object must be filled by a decode or by
        /// assignment before it can be encoded.
        /// </summary>
        public LateralAcceleration() { Init(); }

        public LateralAcceleration(LateralAccelerationValue lateralAccelerationValue_, AccelerationConfidence lateralAccelerationConfidence_)
        {
            this.lateralAccelerationValue = lateralAccelerationValue_;
            this.lateralAccelerationConfidence = lateralAccelerationConfidence_;
        }

        /// <summary>
        /// Wraps raw numbers in the field types; ranges are checked when encoding, where
        /// LateralAccelerationValue's XER Encode rejects 200 because it is above 161.
        /// </summary>
        public LateralAcceleration(long lateralAccelerationValue_, long lateralAccelerationConfidence_)
        {
            this.lateralAccelerationValue = new LateralAccelerationValue(lateralAccelerationValue_);
            this.lateralAccelerationConfidence = new AccelerationConfidence(lateralAccelerationConfidence_);
        }

        /// <summary>
        /// Both Decode overloads call this first, so fields from an earlier value never survive
        /// into a newly decoded one.
        /// </summary>
        public void Init()
        {
            this.lateralAccelerationValue = null;
            this.lateralAccelerationConfidence = null;
        }

        /// <summary>
        /// Matches the indexes GetElementValue and GetElementName answer: 0 is the value, 1 the
        /// confidence, and any other index gives null from both.
        /// </summary>
        public override int GetElementCount()
        {
            return 2;
        }

        public override object GetElementValue(int index)
        {
            switch (index) {
            case 0:
                return this.lateralAccelerationValue;
            case 1:
                return this.lateralAccelerationConfidence;
            default:
                return null;
            }
        }

        public override string GetElementName(int index)
        {
            switch (index) {
            case 0:
                 return "lateralAccelerationValue";
            case 1:
                 return "lateralAccelerationConfidence";
            default:
                 return null;
            }
        }

        /// <summary>
        /// Reads no bits of its own, only the two fields in order, so it must mirror Encode exactly
        /// or later fields in the stream would be misread.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            this.Init();
            buffer.Context.EventDispatcher.StartElement("lateralAccelerationValue", -1);
            this.lateralAccelerationValue = new LateralAccelerationValue();
            this.lateralAccelerationValue.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("lateralAccelerationValue", -1);
            buffer.Context.EventDispatcher.StartElement("lateralAccelerationConfidence", -1);
            this.lateralAccelerationConfidence = new AccelerationConfidence();
            this.lateralAccelerationConfidence.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("lateralAccelerationConfidence", -1);
        }

        /// <summary>
        /// Writes the value and then the confidence, the same order Decode reads them, and names
        /// the first null field it meets in the exception.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            if (this.lateralAccelerationValue != null) {
                buffer.Context.EventDispatcher.StartElement("lateralAccelerationValue", -1);
                this.lateralAccelerationValue.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("lateralAccelerationValue", -1);
            } else {
                throw new Asn1MissingRequiredException
                ("lateralAccelerationValue");
            }
            if (this.lateralAccelerationConfidence != null) {
                buffer.Context.EventDispatcher.StartElement("lateralAccelerationConfidence", -1);
                this.lateralAccelerationConfidence.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("lateralAccelerationConfidence", -1);
            } else {
                throw new Asn1MissingRequiredException
                ("lateralAccelerationConfidence");
            }
        }

        /// <summary>
        /// reader.Read moves onto the first node, and IsStartElement skips to content and requires
        /// a start tag there before Decode parses with the reader on the outer element.
        /// </summary>
        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// With asGroup false the reader sits on the element that encloses the two fields, and this
        /// method consumes it through its end tag; with asGroup true the reader is already on the
        /// first child and the closing tag is left to the caller.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            Init();
            // An empty outer element such as <LateralAcceleration/> has no children, so the first
            // required field is reported missing.
            if (!asGroup && reader.IsEmptyElement) {
                throw new Asn1MissingRequiredException("lateralAccelerationValue");
            }
            string elemName = null;
            if (!asGroup) {
                // Steps into the element's content; MoveToContent skips whitespace and comments,
                // leaving the reader on the first child tag or on the parent's end tag.
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                    throw new System.Xml.XmlException("tag expected");
                }
            }
            if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                elemName = reader.LocalName;
                // Children must come in declaration order: a first child with any other name is
                // reported as unexpected rather than searched past.
                if (elemName.Equals("lateralAccelerationValue")) {
                    this.lateralAccelerationValue = new LateralAccelerationValue();
                    // The child reads its text with ReadElementContentAsString, which leaves the
                    // reader past the child's end tag; MoveToContent then lands on the next tag.
                    this.lateralAccelerationValue.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                } else {
                    throw new Asn1XmlUnexpElemExc(elemName);
                }
            } else {
                // Reaching the end tag here means the element held no children at all.
                throw new Asn1MissingRequiredException("lateralAccelerationValue");
            }
            if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                elemName = reader.LocalName;
                // A value element followed directly by the parent's end tag falls to the else
                // branch and is reported as a missing confidence.
                if (elemName.Equals("lateralAccelerationConfidence")) {
                    this.lateralAccelerationConfidence = new AccelerationConfidence();
                    this.lateralAccelerationConfidence.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                } else {
                    throw new Asn1XmlUnexpElemExc(elemName);
                }
            } else {
                throw new Asn1MissingRequiredException("lateralAccelerationConfidence");
            }
            // Any element left after both fields is an extra child and is rejected; otherwise Read
            // consumes the outer end tag so the caller continues after it.
            if (!asGroup) {
                if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                reader.Read();
            }
        }

        /// <summary>
        /// Unlike PER Encode, this does no null checks: both fields are dereferenced directly, so
        /// both must be set before the call.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (null == elemName) {
                elemName = "LateralAcceleration";
            }
            buffer.EncodeStartElement(elemName);
            // IncrLevel and DecrLevel are paired around the children, and EncodeEndElement reuses
            // elemName so the closing tag matches the opening one.
            buffer.IncrLevel();
            buffer.Context.EventDispatcher.StartElement("lateralAccelerationValue", -1);
            this.lateralAccelerationValue.Encode(buffer, "lateralAccelerationValue");
            buffer.Context.EventDispatcher.EndElement("lateralAccelerationValue", -1);
            buffer.Context.EventDispatcher.StartElement("lateralAccelerationConfidence", -1);
            this.lateralAccelerationConfidence.Encode(buffer, "lateralAccelerationConfidence");
            buffer.Context.EventDispatcher.EndElement("lateralAccelerationConfidence", -1);
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }

    /// <summary>
    /// Integer bounded to -160..161 inclusive; the named unavailable value is the top bound itself,
    /// and -1 and 1 are the single steps on either side of zero.
    /// </summary>
    public class LateralAccelerationValue : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int pointOneMeterPerSecSquaredToRight = -1;

        public const int pointOneMeterPerSecSquaredToLeft = 1;

        /// <summary>
        /// Lies inside the bounds, so it passes every range check and encodes like any other value.
        /// </summary>
        public const int unavailable = 161;

        public string AsnTypeName
        {
            get
            {
                return "LateralAccelerationValue";
            }
        }

        static LateralAccelerationValue()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LateralAccelerationValue() : base() { }

        public LateralAccelerationValue(long value_) : base(value_) { }

        /// <summary>
        /// Gives the base the bounds for PER; a constrained whole number there travels as its
        /// offset from the lower bound, so -1 is sent as 159 and 161 as 321.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, -160, 161);
        }

        /// <summary>
        /// Must use the same bounds as Decode, or the two sides would disagree on every offset.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, -160, 161);
        }

        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// ReadElementContentAsString takes the element's text and moves past its end tag, and
        /// DecodeXER parses it into mValue. The range is checked only after parsing, so text "162"
        /// is read and then rejected with Asn1ConsVioException; asGroup is not consulted.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            string s = reader.ReadElementContentAsString();
            this.DecodeXER(s, null);
            if ((mValue < -160 || mValue > 161)) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
        }

        /// <summary>
        /// Checks before anything is written, so an out-of-range value such as -161 throws and
        /// leaves no partial element in the output.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if ((mValue < -160 || mValue > 161)) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
            base.Encode(buffer, elemName);
        }
    }

    /// <summary>
    /// Integer bounded to -900000000..900000001; unavailable is the top bound, and the constants of
    /// 10 and -10 mark one step north and south.
    /// </summary>
    public class Latitude : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int oneMicrodegreeSouth = -10;

        public const int oneMicrodegreeNorth = 10;

        public const int unavailable = 900000001;

        public string AsnTypeName
        {
            get
            {
                return "Latitude";
            }
        }

        static Latitude()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public Latitude() : base() { }

        public Latitude(long value_) : base(value_) { }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // The bounds cover 1800000002 values; under PER a value of 0 travels as its offset
            // 900000000.
            base.Decode(buffer, -900000000, 900000001);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, -900000000, 900000001);
        }

        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// Parses first, then bounds-checks, so 900000001 is kept and 900000002 throws
        /// Asn1ConsVioException.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            string s = reader.ReadElementContentAsString();
            this.DecodeXER(s, null);
            if ((mValue < -900000000 || mValue > 900000001)) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
        }

        /// <summary>
        /// Same bounds as the PER path, so anything XML accepts also encodes in PER.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if ((mValue < -900000000 || mValue > 900000001)) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
            base.Encode(buffer, elemName);
        }
    }

    /// <summary>
    /// Bit string of exactly two bits, whose named indexes pick bit 0 and bit 1.
    /// </summary>
    public class LightBarSirenInUse : Asn1BitString, Asn1XerDecodeMethod
    {
        public static readonly int lightBarActivated;

        public static readonly int sirenActivated;

        public string AsnTypeName
        {
            get
            {
                return "LightBarSirenInUse";
            }
        }

        /// <summary>
        /// Assigns the bit indexes before _SetKey2, in the same static constructor that runs once
        /// before the type is first used.
        /// </summary>
        static LightBarSirenInUse()
        {
            lightBarActivated = 0;
            sirenActivated = 1;
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LightBarSirenInUse()
        {
            // Starts from one zero byte as backing storage for the bits.
            mValue = new byte[1];
            this[2] = false;
            this.trimZeroBits = true;
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Counts every bit of data as significant by passing data.Length * 8, which gives 8 for a
        /// one-byte array.
        /// </summary>
        public LightBarSirenInUse(byte[] data) : this(data.Length * 8, data) { }

        public LightBarSirenInUse(int numbits_, byte[] data) : base(numbits_, data)
        {
            this.trimZeroBits = true;
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LightBarSirenInUse(bool[] bitValues) : base(bitValues)
        {
            this.trimZeroBits = true;
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LightBarSirenInUse(string value_) : base(value_)
        {
            this.trimZeroBits = true;
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LightBarSirenInUse(System.Collections.BitArray bitArray) : base(bitArray)
        {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Lower and upper size are both 2, fixing the PER form at two bits with no length of its
        /// own.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            base.Decode(buffer, 2, 2);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 2, 2);
        }

        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// A string shorter than two bits is accepted and bit 1 is written as clear, so input "1"
        /// ends with bit 0 set and bit 1 clear; more than two bits throws Asn1ConsVioException.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            string s = reader.ReadElementContentAsString();
            this.DecodeXER(s, null);
            int len = Length;
            if (len < 2) {
                Set(1, false);
                return ;
            }
            if (len > 2) {
                throw new Asn1ConsVioException("Length", len);
            }
        }

        /// <summary>
        /// Applies the same rule as XML decode, so encoding a shorter value changes the object by
        /// writing bit 1 as clear before output.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (null == elemName) {
                elemName = "LightBarSirenInUse";
            }
            int len = Length;
            if (len < 2) {
                Set(1, false);
            } else if (len > 2) {
                throw new Asn1ConsVioException("Length", Length);
            }
            base.Encode(buffer, elemName);
        }
    }

    /// <summary>
    /// Integer bounded to -1800000000..1800000001; unavailable is the top bound, and 10 and -10 are
    /// one step east and west.
    /// </summary>
    public class Longitude : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int oneMicrodegreeWest = -10;

        public const int oneMicrodegreeEast = 10;

        public const int unavailable = 1800000001;

        public string AsnTypeName
        {
            get
            {
                return "Longitude";
            }
        }

        static Longitude()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public Longitude() : base() { }

        public Longitude(long value_) : base(value_) { }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // The bounds cover 3600000002 values; under PER a value of 0 travels as its offset
            // 1800000000.
            base.Decode(buffer, -1800000000, 1800000001);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, -1800000000, 1800000001);
        }

        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// Parses, then bounds-checks, so -1800000001 is rejected even though it parses as a
        /// number.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            string s = reader.ReadElementContentAsString();
            this.DecodeXER(s, null);
            if ((mValue < -1800000000 || mValue > 1800000001)) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
        }

        /// <summary>
        /// Same bounds as PER, checked before any output is written.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if ((mValue < -1800000000 || mValue > 1800000001)) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
            base.Encode(buffer, elemName);
        }
    }

    /// <summary>
    /// Same shape as LateralAcceleration with its own field and element names; it shares
    /// AccelerationConfidence for the second field.
    /// </summary>
    public class LongitudinalAcceleration : Asn1Seq, Asn1XerDecodeMethod
    {
        /// <summary>
        /// Null until set; PER Encode refuses a null here before writing the confidence.
        /// </summary>
        public LongitudinalAccelerationValue longitudinalAccelerationValue;

        public AccelerationConfidence longitudinalAccelerationConfidence;

        public string AsnTypeName
        {
            get
            {
                return "LongitudinalAcceleration";
            }
        }

        static LongitudinalAcceleration()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LongitudinalAcceleration() { Init(); }

        public LongitudinalAcceleration(LongitudinalAccelerationValue longitudinalAccelerationValue_, AccelerationConfidence longitudinalAccelerationConfidence_)
        {
            this.longitudinalAccelerationValue = longitudinalAccelerationValue_;
            this.longitudinalAccelerationConfidence = longitudinalAccelerationConfidence_;
        }

        public LongitudinalAcceleration(long longitudinalAccelerationValue_, long longitudinalAccelerationConfidence_)
        {
            this.longitudinalAccelerationValue = new LongitudinalAccelerationValue(longitudinalAccelerationValue_);
            this.longitudinalAccelerationConfidence = new AccelerationConfidence(longitudinalAccelerationConfidence_);
        }

        /// <summary>
        /// Called at the start of both Decode overloads so no field from a previous decode remains.
        /// </summary>
        public void Init()
        {
            this.longitudinalAccelerationValue = null;
            this.longitudinalAccelerationConfidence = null;
        }

        public override int GetElementCount()
        {
            return 2;
        }

        public override object GetElementValue(int index)
        {
            switch (index) {
            case 0:
                return this.longitudinalAccelerationValue;
            case 1:
                return this.longitudinalAccelerationConfidence;
            default:
                return null;
            }
        }

        public override string GetElementName(int index)
        {
            switch (index) {
            case 0:
                 return "longitudinalAccelerationValue";
            case 1:
                 return "longitudinalAccelerationConfidence";
            default:
                 return null;
            }
        }

        /// <summary>
        /// Reads the value and then the confidence, mirroring Encode; swapping the order would
        /// misread both fields.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            this.Init();
            buffer.Context.EventDispatcher.StartElement("longitudinalAccelerationValue", -1);
            this.longitudinalAccelerationValue = new LongitudinalAccelerationValue();
            this.longitudinalAccelerationValue.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("longitudinalAccelerationValue", -1);
            buffer.Context.EventDispatcher.StartElement("longitudinalAccelerationConfidence", -1);
            this.longitudinalAccelerationConfidence = new AccelerationConfidence();
            this.longitudinalAccelerationConfidence.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("longitudinalAccelerationConfidence", -1);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // Each field is checked for null right before it is written, and a null field throws
            // Asn1MissingRequiredException with that field's name.
            if (this.longitudinalAccelerationValue != null) {
                buffer.Context.EventDispatcher.StartElement("longitudinalAccelerationValue", -1);
                this.longitudinalAccelerationValue.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("longitudinalAccelerationValue", -1);
            } else {
                throw new Asn1MissingRequiredException
                ("longitudinalAccelerationValue");
            }
            if (this.longitudinalAccelerationConfidence != null) {
                buffer.Context.EventDispatcher.StartElement("longitudinalAccelerationConfidence", -1);
                this.longitudinalAccelerationConfidence.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("longitudinalAccelerationConfidence", -1);
            } else {
                throw new Asn1MissingRequiredException
                ("longitudinalAccelerationConfidence");
            }
        }

        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// Same walk as LateralAcceleration's XML decode: children in fixed order, an unexpected
        /// name or an extra child rejected, and the outer end tag consumed only when asGroup is
        /// false.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            Init();
            if (!asGroup && reader.IsEmptyElement) {
                throw new Asn1MissingRequiredException("longitudinalAccelerationValue");
            }
            string elemName = null;
            if (!asGroup) {
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                    throw new System.Xml.XmlException("tag expected");
                }
            }
            if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                elemName = reader.LocalName;
                if (elemName.Equals("longitudinalAccelerationValue")) {
                    this.longitudinalAccelerationValue = new LongitudinalAccelerationValue();
                    this.longitudinalAccelerationValue.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                } else {
                    throw new Asn1XmlUnexpElemExc(elemName);
                }
            } else {
                // An end tag here, with no element at all, means the sequence was written with no
                // children.
                throw new Asn1MissingRequiredException("longitudinalAccelerationValue");
            }
            if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                elemName = reader.LocalName;
                if (elemName.Equals("longitudinalAccelerationConfidence")) {
                    this.longitudinalAccelerationConfidence = new AccelerationConfidence();
                    this.longitudinalAccelerationConfidence.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                } else {
                    throw new Asn1XmlUnexpElemExc(elemName);
                }
            } else {
                throw new Asn1MissingRequiredException("longitudinalAccelerationConfidence");
            }
            // Reading past the end tag only when not a group keeps the reader position the caller
            // expects in both modes.
            if (!asGroup) {
                if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                reader.Read();
            }
        }

        /// <summary>
        /// Both fields must be non-null, since each is dereferenced without a check.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (null == elemName) {
                elemName = "LongitudinalAcceleration";
            }
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            buffer.Context.EventDispatcher.StartElement("longitudinalAccelerationValue", -1);
            this.longitudinalAccelerationValue.Encode(buffer, "longitudinalAccelerationValue");
            buffer.Context.EventDispatcher.EndElement("longitudinalAccelerationValue", -1);
            buffer.Context.EventDispatcher.StartElement("longitudinalAccelerationConfidence", -1);
            this.longitudinalAccelerationConfidence.Encode(buffer, "longitudinalAccelerationConfidence");
            buffer.Context.EventDispatcher.EndElement("longitudinalAccelerationConfidence", -1);
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }

    /// <summary>
    /// Same bounds as LateralAccelerationValue, -160..161, with unavailable at the top bound 161.
    /// </summary>
    public class LongitudinalAccelerationValue : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int pointOneMeterPerSecSquaredBackward = -1;

        public const int pointOneMeterPerSecSquaredForward = 1;

        public const int unavailable = 161;

        public string AsnTypeName
        {
            get
            {
                return "LongitudinalAccelerationValue";
            }
        }

        static LongitudinalAccelerationValue()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public LongitudinalAccelerationValue() : base() { }

        public LongitudinalAccelerationValue(long value_) : base(value_) { }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Under PER the value 1 travels as offset 161.
            base.Decode(buffer, -160, 161);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, -160, 161);
        }

        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// Text outside -160..161, such as "-200", is parsed and then rejected.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            string s = reader.ReadElementContentAsString();
            this.DecodeXER(s, null);
            if ((mValue < -160 || mValue > 161)) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if ((mValue < -160 || mValue > 161)) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
            base.Encode(buffer, elemName);
        }
    }

    /// <summary>
    /// Integer bounded to 0..127, with unavailable at the top bound.
    /// </summary>
    public class NumberOfOccupants : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int oneOccupant = 1;

        public const int unavailable = 127;

        public string AsnTypeName
        {
            get
            {
                return "NumberOfOccupants";
            }
        }

        static NumberOfOccupants()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public NumberOfOccupants() : base() { }

        public NumberOfOccupants(long value_) : base(value_) { }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Because the lower bound is 0, the PER offset equals the value, so 5 travels as 5.
            base.Decode(buffer, 0, 127);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 0, 127);
        }

        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// Negative text such as "-1" parses but fails the range check.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            string s = reader.ReadElementContentAsString();
            this.DecodeXER(s, null);
            if ((mValue < 0 || mValue > 127)) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if ((mValue < 0 || mValue > 127)) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
            base.Encode(buffer, elemName);
        }
    }

    /// <summary>
    /// Extensible integer whose root range is 1..65535; values outside it still encode through the
    /// extension bit.
    /// </summary>
    public class PathDeltaTime : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int tenMilliSecondsInPast = 1;

        public string AsnTypeName
        {
            get
            {
                return "PathDeltaTime";
            }
        }

        static PathDeltaTime()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PathDeltaTime() : base() { }

        public PathDeltaTime(long value_) : base(value_) { }

        /// <summary>
        /// The leading extension bit selects the form: clear means a bounded value in 1..65535, set
        /// means a value read with no bounds.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            bool extbit = buffer.DecodeBit("extbit");
            if (!extbit) {
                base.Decode(buffer, 1, 65535);
                return ;
            }
            base.Decode(buffer);
        }

        /// <summary>
        /// The bit is clear only inside the root range: 100 is sent bounded as offset 99, while 0
        /// or 70000 sets the bit and is sent unbounded.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            bool extbit = false;
            if ((mValue >= 1 && mValue <= 65535)) {
                extbit = false;
            } else {
                extbit = true;
            }
            buffer.EncodeBit(extbit, "extbit");
            if (extbit) {
                base.Encode(buffer);
                return ;
            }
            base.Encode(buffer, 1, 65535);
        }

        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// Keeps any value DecodeXER parses, with no range check, matching PER Encode, which also
        /// accepts values outside the root range; asGroup is not consulted.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            string elemValue = reader.ReadElementContentAsString();
            this.DecodeXER(elemValue, null);
        }
    }
}
