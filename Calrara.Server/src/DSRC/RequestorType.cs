/*
 * Holds one requestor-type record (a required role plus five optional fields and an open extension
 * slot) and converts it to and from the aligned PER bit form and an XML (XER) element form. The
 * PER path writes a preamble first: an extension flag and one presence bit per optional field. It
 * then writes the fields in declaration order, and finally any extension values behind a length
 * and a bitmap. Decode reads the same layout in the same order. The XML path walks child elements
 * in that same fixed order, treating any trailing unknown elements as captured extension content.
 * The generic GetElement* accessors expose the same seven slots by index for reflective tooling.
 */
namespace DSRC
{
    using Com.Garlabex.Asn1.Runtime;

    using System;

    using System.Xml;

    public class RequestorType : Asn1Seq, Asn1XerDecodeMethod
    {
        public string AsnTypeName
        {
            get
            {
                return "RequestorType";
            }
        }

        /// <summary>
        /// Runs once before the type is first used, handing a key from _DSRCValues to the base
        /// class through _SetKey2; instances rely on that call having happened.
        /// </summary>
        static RequestorType()
        {
            _SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>
        /// Starts with every field null, so role must be assigned before either Encode is called,
        /// or PER encoding throws.
        /// </summary>
        public RequestorType()
        {
            this.Init();
        }
        
        /// <summary>
        /// Sets all six named fields directly; extElem1 is left at its default null, so no
        /// extension values are encoded until the caller adds some.
        /// </summary>
        public RequestorType(BasicVehicleRole role_,
                             RequestSubRole subrole_,
                             RequestImportanceLevel request_,
                             Iso3833VehicleType iso3883_,
                             VehicleType hpmsType_,
                             RegionalExtension regional_)
        {
            this.role = role_;
            this.subrole = subrole_;
            this.request = request_;
            this.iso3883 = iso3883_;
            this.hpmsType = hpmsType_;
            this.regional = regional_;
        }

        /// <summary>
        /// Only the required role is set; every optional field stays null, so PER Encode writes all
        /// five presence bits as false and omits those fields.
        /// </summary>
        public RequestorType(BasicVehicleRole role_)
        {
            this.role = role_;
        }

        /// <summary>
        /// Same as the six-object constructor, except the iso3883 value arrives as a number and is
        /// wrapped in a new Iso3833VehicleType here.
        /// </summary>
        public RequestorType(BasicVehicleRole role_,
                             RequestSubRole subrole_,
                             RequestImportanceLevel request_,
                             long iso3883_,
                             VehicleType hpmsType_,
                             RegionalExtension regional_)
        {
            this.role = role_;
            this.subrole = subrole_;
            this.request = request_;
            this.iso3883 = new Iso3833VehicleType(iso3883_);
            this.hpmsType = hpmsType_;
            this.regional = regional_;
        }
        
        /// <summary>
        /// Required field: PER Encode throws Asn1MissingRequiredException when it is null, and both
        /// decoders fail if it is absent.
        /// </summary>
        public BasicVehicleRole role;
        /// <summary>
        /// Each optional field below uses null to mean absent; a non-null value sets its presence
        /// bit in the PER preamble and emits its element in XML.
        /// </summary>
        public RequestSubRole subrole;
        public RequestImportanceLevel request;
        public Iso3833VehicleType iso3883;
        public VehicleType hpmsType;
        public RegionalExtension regional;
        /// <summary>
        /// Holds extension values that follow the known fields, indexed by position; null or an
        /// empty mValue means the PER extension flag is written as false.
        /// </summary>
        public Asn1OpenExt extElem1;

        /// <summary>
        /// Both Decode overloads call this first, so a reused instance never keeps values from an
        /// earlier message when an optional field is missing from the new one.
        /// </summary>
        public void Init()
        {
            this.role = null;
            this.subrole = null;
            this.request = null;
            this.iso3883 = null;
            this.hpmsType = null;
            this.regional = null;
            this.extElem1 = null;
        }

        /// <summary>
        /// Counts the six named fields plus the extension slot, matching indexes 0 to 6 in the two
        /// accessors below.
        /// </summary>
        public override int GetElementCount()
        {
            return (7);
        }

        /// <summary>
        /// Index order matches field declaration order and the encoding order; any index outside 0
        /// to 6 yields null rather than throwing.
        /// </summary>
        public override object GetElementValue(int index)
        {
            switch (index)
            {
                case 0: return this.role;
                case 1: return this.subrole;
                case 2: return this.request;
                case 3: return this.iso3883;
                case 4: return this.hpmsType;
                case 5: return this.regional;
                case 6: return this.extElem1;
            }
            return (null);
        }

        /// <summary>
        /// The extension slot at index 6 has no element name, so callers get null for it just as
        /// for an out-of-range index.
        /// </summary>
        public override string GetElementName(int index)
        {
            switch (index)
            {
                case 0: return "role";
                case 1: return "subrole";
                case 2: return "request";
                case 3: return "iso3883";
                case 4: return "hpmsType";
                case 5: return "regional";
                case 6: return null;
            }
            return (null);
        }

        /// <summary>
        /// Reads the preamble bits before any field value, because the encoder writes them first:
        /// one extension flag, then presence bits for subrole, request, iso3883, hpmsType and
        /// regional in that order. For example, bits 0,1,0,0,0,1 mean no extensions, with subrole
        /// and regional present and the other optionals absent.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            this.Init();
            bool extbit = buffer.DecodeBit("extbit");
            bool subrolePresent = buffer.DecodeBit("subrolePresent");
            bool requestPresent = buffer.DecodeBit("requestPresent");
            bool iso3883Present = buffer.DecodeBit("iso3883Present");
            bool hpmsTypePresent = buffer.DecodeBit("hpmsTypePresent");
            bool regionalPresent = buffer.DecodeBit("regionalPresent");
            
            // Role has no presence bit because it is required; it is always the first value after
            // the preamble.
            buffer.Context.EventDispatcher.StartElement("role", -1);
            
            // Enumerations arrive as an index in the bit stream and are turned into the
            // enumeration object by ValueOf.
            int role_index = BasicVehicleRole.DecodeEnumValue(buffer);
            this.role = BasicVehicleRole.ValueOf(role_index);
            buffer.Context.EventDispatcher.EndElement("role", -1);
            
            if (subrolePresent)
            {
                buffer.Context.EventDispatcher.StartElement("subrole", -1);
                int subrole_index = RequestSubRole.DecodeEnumValue(buffer);
                this.subrole = RequestSubRole.ValueOf(subrole_index);
                buffer.Context.EventDispatcher.EndElement("subrole", -1);
            }
            else
            {
                this.subrole = null;
            }

            if (requestPresent)
            {
                buffer.Context.EventDispatcher.StartElement("request", -1);
                int request_index = RequestImportanceLevel.DecodeEnumValue(buffer);
                this.request = RequestImportanceLevel.ValueOf(request_index);
                buffer.Context.EventDispatcher.EndElement("request", -1);
            }
            else
            {
                this.request = null;
            }

            // This field and regional are composite types that read themselves from the buffer,
            // unlike the enumerated fields, which are decoded by index.
            if (iso3883Present)
            {
                buffer.Context.EventDispatcher.StartElement("iso3883", -1);
                this.iso3883 = new Iso3833VehicleType();
                this.iso3883.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("iso3883", -1);
            }
            else
            {
                this.iso3883 = null;
            }

            if (hpmsTypePresent)
            {
                buffer.Context.EventDispatcher.StartElement("hpmsType", -1);
                int hpmsType_index = VehicleType.DecodeEnumValue(buffer);
                this.hpmsType = VehicleType.ValueOf(hpmsType_index);
                buffer.Context.EventDispatcher.EndElement("hpmsType", -1);
            }
            else
            {
                this.hpmsType = null;
            }

            if (regionalPresent)
            {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                this.regional = new RegionalExtension();
                this.regional.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }
            else
            {
                this.regional = null;
            }

            // The extension area begins with a count and then a bitmap with one bit per extension
            // slot. Each set bit is followed by one open-type value, which is stored at that
            // slot's position in extElem1. A clear bit stores null at that position, so slot
            // indexes stay aligned with the bitmap. For example, count 3 with bits 1,0,1 reads two
            // values into slots 0 and 2 and leaves slot 1 null.
            if (extbit)
            {
                bool[] extBits;

                int num_bits = buffer.DecodeSmallLength();
                int i = 0;

                long endExtBits = buffer.BitOffset + num_bits;
                // All bitmap bits are read up front because the open-type values follow the whole
                // bitmap in the stream, not each bit.
                extBits = new bool[num_bits];
                while (i < num_bits)
                    extBits[i++] = buffer.DecodeBit("unknown");

                i = 0;
                if (i < num_bits)
                {
                    Asn1OpenType openType = null;
                    this.extElem1 = new Asn1OpenExt();
                    int open_type_index = 0;
                    for (; i < num_bits; i++)
                    {
                        if (extBits[i] == true)
                        {
                            buffer.Context.EventDispatcher.StartElement("...", -1);
                            openType = this.extElem1.DecodeOpenType(buffer, true, open_type_index++);

                            buffer.Context.EventDispatcher.EndElement("...", -1);
                        }
                        else
                        {
                            this.extElem1.SetOpenType(null, open_type_index++);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes the exact layout that the PER Decode reads; changing the order of any bit or
        /// field here must be mirrored there.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // The extension flag is set only when there is at least one stored extension value, so
            // an empty Asn1OpenExt encodes the same as null.
            bool extbit = ((this.extElem1 != null) && (this.extElem1.mValue.Count != 0));

            buffer.EncodeBit(extbit, "extbit");
            // Presence bits are derived purely from null checks, so they always agree with which
            // optional blocks are written below.
            buffer.EncodeBit((this.subrole != null), null);
            buffer.EncodeBit((this.request != null), null);
            buffer.EncodeBit((this.iso3883 != null), null);
            buffer.EncodeBit((this.hpmsType != null), null);
            buffer.EncodeBit((this.regional != null), null);
            
            // The preamble is already written when a null role is detected, so the exception
            // leaves the buffer partly filled.
            if (this.role != null)
            {
                buffer.Context.EventDispatcher.StartElement("role", -1);
                this.role.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("role", -1);
            }
            else
            {
                throw new Asn1MissingRequiredException("role");
            }

            if (this.subrole != null)
            {
                buffer.Context.EventDispatcher.StartElement("subrole", -1);
                this.subrole.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("subrole", -1);
            }

            if (this.request != null)
            {
                buffer.Context.EventDispatcher.StartElement("request", -1);
                this.request.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("request", -1);
            }

            if (this.iso3883 != null)
            {
                buffer.Context.EventDispatcher.StartElement("iso3883", -1);
                this.iso3883.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("iso3883", -1);
            }

            if (this.hpmsType != null)
            {
                buffer.Context.EventDispatcher.StartElement("hpmsType", -1);
                this.hpmsType.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("hpmsType", -1);
            }

            if (this.regional != null)
            {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                this.regional.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }

            // Mirrors the decoder: count first, then the bitmap from EncodeExtBits, then the
            // values. With two stored entries, EncodeSmallLength(2) is written, followed by their
            // bits and contents.
            if (extbit)
            {
                int num_bits = 0;

                if (this.extElem1 != null)
                {
                    num_bits += this.extElem1.mValue.Count;
                }

                buffer.EncodeSmallLength(num_bits);

                if ((this.extElem1 != null) && (this.extElem1.mValue.Count > 0) )
                {
                    this.extElem1.EncodeExtBits(buffer);
                }

                if ((this.extElem1 != null) && (this.extElem1.mValue.Count > 0))
                {
                    this.extElem1.Encode(buffer);
                }
            }
        }

        /// <summary>
        /// Entry point for a whole XML document: moves to the first node, requires it to be a start
        /// tag, then decodes it as the outer element.
        /// </summary>
        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");
            Decode(reader, false);
        }

        /// <summary>
        /// When asGroup is false the reader must sit on this type's own start tag; the method
        /// consumes it and its matching end tag. When asGroup is true the reader is already on the
        /// first child element and the caller handles the enclosing tags. Children are matched in
        /// fixed declaration order, and anything unrecognised after the known fields becomes
        /// extension content.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup)
        {
            string elementName;

            this.Init();
            // An empty outer element cannot contain the required role, so it is rejected before
            // reading further.
            if (!asGroup && reader.IsEmptyElement)
                throw new Asn1MissingRequiredException("role");

            if (!asGroup)
            {
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    throw new XmlException("tag expected");
            }

            // Role must be the first child element; a different element name or an immediate end
            // tag both fail here.
            if (reader.NodeType == XmlNodeType.Element)
            {
                elementName = reader.LocalName;
                // An enumerated value is written as an empty child element whose local name is the
                // value's identifier, for example <role><name/></role>; <name></name> with nothing
                // between the tags is accepted too.
                if (elementName.Equals("role"))
                {
                    if (reader.IsEmptyElement)
                        throw new Asn1Exception("unexpected empty element");

                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    if (reader.NodeType != XmlNodeType.Element)
                        throw new Asn1Exception("empty element content");

                    string role_string = reader.LocalName;

                    // The non-empty form must close immediately, otherwise it carries content that
                    // an enumeration cannot have.
                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                        if (reader.NodeType != XmlNodeType.EndElement)
                            throw new Asn1Exception("non-empty element content");
                    }

                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    if (reader.NodeType != XmlNodeType.EndElement)
                        throw new Asn1Exception("end of element content expected");
                    reader.Read();

                    // The identifier is only converted after the whole role element has been
                    // consumed; the reader now sits on the next sibling or the parent's end tag.
                    int ri = BasicVehicleRole.ParseValue(role_string);
                    this.role = BasicVehicleRole.ValueOf(ri);

                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                }
                else
                    throw new Asn1XmlUnexpElemExc(elementName);
            }
            else
                throw new Asn1MissingRequiredException("role");

            // The optional fields are tried one after another in declaration order. Each matched
            // block consumes its element and then refreshes elementName from the next sibling, so
            // the next check sees the following element. Out-of-order elements are not matched and
            // fall through to the extension loop below.
            if (reader.NodeType == XmlNodeType.Element)
            {
                elementName = reader.LocalName;
                if (elementName.Equals("subrole"))
                {
                    if (reader.IsEmptyElement)
                        throw new Asn1Exception("unexpected empty element");

                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    if (reader.NodeType != XmlNodeType.Element)
                        throw new Asn1Exception("empty element content");

                    string subrole_string = reader.LocalName;

                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                        if (reader.NodeType != XmlNodeType.EndElement)
                            throw new Asn1Exception("non-empty element content");
                    }

                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    if (reader.NodeType != XmlNodeType.EndElement)
                        throw new Asn1Exception("end of element content expected");
                    reader.Read();

                    int subrole_index = RequestSubRole.ParseValue(subrole_string);
                    this.subrole = RequestSubRole.ValueOf(subrole_index);

                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");

                    // At an end tag elementName keeps its old value, so none of the later name
                    // checks match and the optional chain ends.
                    if (reader.NodeType == XmlNodeType.Element)
                        elementName = reader.LocalName;
                }

                if (elementName.Equals("request"))
                {
                    if (reader.IsEmptyElement)
                        throw new Asn1Exception("unexpected empty element");

                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    if (reader.NodeType != XmlNodeType.Element)
                        throw new Asn1Exception("empty element content");

                    string request_string = reader.LocalName;

                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                        if (reader.NodeType != XmlNodeType.EndElement)
                            throw new Asn1Exception("non-empty element content");
                    }

                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    if (reader.NodeType != XmlNodeType.EndElement)
                        throw new Asn1Exception("end of element content expected");
                    reader.Read();

                    int request_index = RequestImportanceLevel.ParseValue(request_string);
                    this.request = RequestImportanceLevel.ValueOf(request_index);

                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");

                    if (reader.NodeType == XmlNodeType.Element)
                        elementName = reader.LocalName;
                }

                // Composite fields hand the reader to their own XML decoder positioned on their
                // start tag; afterwards the reader is moved to the next content node.
                if (elementName.Equals("iso3883"))
                {
                    this.iso3883 = new Iso3833VehicleType();
                    this.iso3883.Decode(reader, false);

                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");

                    if (reader.NodeType == XmlNodeType.Element)
                        elementName = reader.LocalName;
                }

                if (elementName.Equals("hpmsType"))
                {
                    if (reader.IsEmptyElement)
                        throw new Asn1Exception("unexpected empty element");

                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    if (reader.NodeType != XmlNodeType.Element)
                        throw new Asn1Exception("empty element content");

                    string hpmsType_string = reader.LocalName;

                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                        if (reader.NodeType != XmlNodeType.EndElement)
                            throw new Asn1Exception("non-empty element content");
                    }

                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    if (reader.NodeType != XmlNodeType.EndElement)
                        throw new Asn1Exception("end of element content expected");
                    reader.Read();

                    int hpmsType_index = VehicleType.ParseValue(hpmsType_string);
                    this.hpmsType = VehicleType.ValueOf(hpmsType_index);

                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");

                    if (reader.NodeType == XmlNodeType.Element)
                        elementName = reader.LocalName;
                }

                if (elementName.Equals("regional"))
                {
                    this.regional = new RegionalExtension();
                    this.regional.Decode(reader, false);

                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");

                    if (reader.NodeType == XmlNodeType.Element)
                        elementName = reader.LocalName;
                }

            }
            // Every remaining sibling element is captured as raw XML and stored as an open-type
            // extension at increasing positions 0, 1, 2 and so on. For example, two unknown
            // trailing elements fill extElem1 slots 0 and 1.
            int i = 0;
            while (reader.NodeType == XmlNodeType.Element)
            {
                Asn1OpenType openType = new Asn1OpenType();
                openType.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    throw new XmlException("tag expected");

                // The extension holder is only created when at least one unknown element exists,
                // so a message without extras leaves extElem1 null.
                if (this.extElem1 == null)
                    this.extElem1 = new Asn1OpenExt();

                this.extElem1.SetOpenType(openType, i);
                ++i;
            }

            // Consumes the outer end tag so the caller's reader continues after this element; in
            // group mode the caller does this instead.
            if (!asGroup)
            {
                if (reader.NodeType == XmlNodeType.Element)
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                reader.Read();
            }
        }

        /// <summary>
        /// Writes this record as one XML element named elemName, or the type name when none is
        /// given, with children in the same fixed order that the XML decoder expects. Role is
        /// written unconditionally, while null optional fields and a null extension holder are
        /// skipped.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (elemName == null) elemName = "RequestorType";
            buffer.EncodeStartElement(elemName);
            // Raises the nesting level for the children and lowers it again just before the
            // closing tag, so the two calls must stay paired.
            buffer.IncrLevel();

            buffer.Context.EventDispatcher.StartElement("role", -1);
            this.role.Encode(buffer, "role");
            buffer.Context.EventDispatcher.EndElement("role", -1);

            if (this.subrole != null)
            {
                buffer.Context.EventDispatcher.StartElement("subrole", -1);
                this.subrole.Encode(buffer, "subrole");
                buffer.Context.EventDispatcher.EndElement("subrole", -1);
            }

            if (this.request != null)
            {
                buffer.Context.EventDispatcher.StartElement("request", -1);
                this.request.Encode(buffer, "request");
                buffer.Context.EventDispatcher.EndElement("request", -1);
            }

            if (this.iso3883 != null)
            {
                buffer.Context.EventDispatcher.StartElement("iso3883", -1);
                this.iso3883.Encode(buffer, "iso3883");
                buffer.Context.EventDispatcher.EndElement("iso3883", -1);
            }

            if (this.hpmsType != null)
            {
                buffer.Context.EventDispatcher.StartElement("hpmsType", -1);
                this.hpmsType.Encode(buffer, "hpmsType");
                buffer.Context.EventDispatcher.EndElement("hpmsType", -1);
            }

            if (this.regional != null)
            {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                this.regional.Encode(buffer, "regional");
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }

            // Extension content is written after every known field, matching the XML decoder,
            // which treats trailing unknown elements as extensions.
            if (this.extElem1 != null)
                this.extElem1.Encode(buffer);

            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    };
}
