/*
 * Maps the ConnectionManeuverAssist-addGrpC ASN.1 sequence, with two optional components and an
 * extension container, onto a class that encodes and decodes both PER bit buffers and XML (XER).
 * The PER pair first writes or reads a preamble of one extension bit and two presence bits, then
 * the present components, then any extensions, and Encode and Decode must keep exactly that order.
 * The XML pair walks child elements in declared order and skips absent ones, and the decoder
 * gathers any further elements into extElem1 as open types. GetElementCount, GetElementValue and
 * GetElementName expose the components by position.
 */
namespace AddGrpC
{
    using System;
    using System.Xml;
    using Com.Garlabex.Asn1.Runtime;

    public class ConnectionManeuverAssist_addGrpC : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
    {
        public ItsStationPositionList itsStationPositions;
        public DSRC.NodeOffsetPointXY rsuGNSSOffset;
        /// <summary>
        /// Holds extension additions by position; stays null when there are none, and PER Encode
        /// sets the extension bit only when this holds at least one entry.
        /// </summary>
        public Com.Garlabex.Asn1.Runtime.Asn1OpenExt extElem1;

        public string AsnTypeName
        {
            get
            {
                return "ConnectionManeuverAssist-addGrpC";
            }
        }

        /// <summary>
        /// A static constructor runs once before the first instance or static member is used, so
        /// the module's _rtkey is handed to the runtime before any encode or decode.
        /// </summary>
        static ConnectionManeuverAssist_addGrpC()
        {
            Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_AddGrpCValues._rtkey);
        }

        /// <summary>
        /// Calls Init so every field, the extension container included, starts out null.
        /// </summary>
        public ConnectionManeuverAssist_addGrpC()
        {
            this.Init();
        }

        /// <summary>
        /// Sets both components but leaves extElem1 at its default null, so an object built this
        /// way encodes with the extension bit clear.
        /// </summary>
        public ConnectionManeuverAssist_addGrpC(ItsStationPositionList itsStationPositions_, DSRC.NodeOffsetPointXY rsuGNSSOffset_)
        {
            this.itsStationPositions = itsStationPositions_;
            this.rsuGNSSOffset = rsuGNSSOffset_;
        }

        public void Init()
        {
            this.itsStationPositions = null;
            this.rsuGNSSOffset = null;
            this.extElem1 = null;
        }

        /// <summary>
        /// The count of 3 includes the extension slot, so it matches indices 0 to 2 in
        /// GetElementValue.
        /// </summary>
        public override int GetElementCount()
        {
            return 3;
        }

        public override object GetElementValue(int index)
        {
            switch (index)
            {
                case 0:
                    return this.itsStationPositions;
                case 1:
                    return this.rsuGNSSOffset;
                case 2:
                    return this.extElem1;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Only indices 0 and 1 have names; index 2, the extension slot, yields null here even
        /// though GetElementValue returns extElem1 for it.
        /// </summary>
        public override string GetElementName(int index)
        {
            switch (index)
            {
                case 0:
                    return "itsStationPositions";
                case 1:
                    return "rsuGNSSOffset";
                default:
                    return null;
            }
        }

        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            // Clears every field first, so reusing the object for a new decode keeps nothing from
            // the previous one.
            this.Init();
            // The preamble is read before any component value: the extension bit first, then one
            // presence bit per optional component in declared order, mirroring Encode.
            bool extbit = buffer.DecodeBit("extbit");
            bool itsStationPositionsPresent = buffer.DecodeBit("itsStationPositionsPresent");
            bool rsuGNSSOffsetPresent = buffer.DecodeBit("rsuGNSSOffsetPresent");
            if (itsStationPositionsPresent)
            {
                buffer.Context.EventDispatcher.StartElement("itsStationPositions", -1);
                this.itsStationPositions = new ItsStationPositionList();
                this.itsStationPositions.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("itsStationPositions", -1);
            }
            else
            {
                this.itsStationPositions = null;
            }
            if (rsuGNSSOffsetPresent)
            {
                buffer.Context.EventDispatcher.StartElement("rsuGNSSOffset", -1);
                this.rsuGNSSOffset = new DSRC.NodeOffsetPointXY();
                this.rsuGNSSOffset.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("rsuGNSSOffset", -1);
            }
            else
            {
                this.rsuGNSSOffset = null;
            }
            // Extensions follow the root components: first a count, then one presence bit per
            // extension, then the open-type values for the present ones only.
            if (extbit)
            {
                // For example, a count of 2 followed by bits 1 and 0 decodes one open type into
                // slot 0 and stores null in slot 1.
                int extCount = buffer.DecodeSmallLength();
                bool[] extPresent = new bool[extCount];
                for (int i = 0; i < extCount; i++)
                {
                    extPresent[i] = buffer.DecodeBit("unknown");
                }
                // With a count of 0, extElem1 stays null, just as when the extension bit is clear.
                if (extCount > 0)
                {
                    this.extElem1 = new Com.Garlabex.Asn1.Runtime.Asn1OpenExt();
                    for (int i = 0; i < extCount; i++)
                    {
                        if (extPresent[i])
                        {
                            buffer.Context.EventDispatcher.StartElement("...", -1);
                            this.extElem1.DecodeOpenType(buffer, true, i);
                            buffer.Context.EventDispatcher.EndElement("...", -1);
                        }
                        else
                        {
                            // Absent extensions still get a null entry, so every later extension
                            // keeps the index that its presence bit gave it.
                            this.extElem1.SetOpenType((Com.Garlabex.Asn1.Runtime.Asn1OpenType)null, i);
                        }
                    }
                }
            }
        }

        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            // The extension bit is set only for a non-empty container, so an empty Asn1OpenExt
            // encodes exactly like null.
            bool extbit = ((this.extElem1 != null) && (this.extElem1.mValue.Count != 0));
            buffer.EncodeBit(extbit, "extbit");
            // The presence bits are written before any component, in the order Decode reads them;
            // a null component yields a 0 bit and nothing else.
            buffer.EncodeBit((this.itsStationPositions != null), (String)null);
            buffer.EncodeBit((this.rsuGNSSOffset != null), (String)null);
            if ((this.itsStationPositions != null))
            {
                buffer.Context.EventDispatcher.StartElement("itsStationPositions", -1);
                this.itsStationPositions.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("itsStationPositions", -1);
            }
            if ((this.rsuGNSSOffset != null))
            {
                buffer.Context.EventDispatcher.StartElement("rsuGNSSOffset", -1);
                this.rsuGNSSOffset.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("rsuGNSSOffset", -1);
            }
            // The extension part is written as count, then presence bits, then values, which is
            // the order Decode reads them in.
            if (extbit)
            {
                int extCount = 0;
                if ((this.extElem1 != null))
                {
                    extCount += this.extElem1.mValue.Count;
                }
                buffer.EncodeSmallLength(extCount);
                if (((this.extElem1 != null) && (this.extElem1.mValue.Count > 0)))
                {
                    this.extElem1.EncodeExtBits(buffer);
                }
                if (((this.extElem1 != null) && (this.extElem1.mValue.Count > 0)))
                {
                    this.extElem1.Encode(buffer);
                }
            }
        }

        /// <summary>
        /// XmlReader.IsStartElement calls MoveToContent, so a leading declaration or whitespace is
        /// skipped before the check that the root is a start tag.
        /// </summary>
        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();
            if ((reader.IsStartElement() == false))
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
            }
            Decode(reader, false);
        }

        /// <summary>
        /// With asGroup false the reader must sit on this type's own start tag; with asGroup true
        /// it must already be on the first child, and no wrapper tag is read or consumed.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup)
        {
            this.Init();
            // An empty element such as <X/> has no children, so the else branch just steps past it
            // and all fields stay null.
            if ((asGroup || (reader.IsEmptyElement == false)))
            {
                String localName = null;
                if ((asGroup == false))
                {
                    // Moves off the wrapper start tag; MoveToContent then skips whitespace and
                    // comments so the next node must be the first child or the end tag.
                    reader.Read();
                    reader.MoveToContent();
                    if (((reader.NodeType != XmlNodeType.Element)
                                && (reader.NodeType != XmlNodeType.EndElement)))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
                if ((reader.NodeType == XmlNodeType.Element))
                {
                    localName = reader.LocalName;
                    // Both components are optional and matched by name in declared order, so a
                    // first child with another name skips straight to the checks that follow.
                    if (localName.Equals("itsStationPositions"))
                    {
                        this.itsStationPositions = new ItsStationPositionList();
                        this.itsStationPositions.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != XmlNodeType.Element)
                                    && (reader.NodeType != XmlNodeType.EndElement)))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        if ((reader.NodeType == XmlNodeType.Element))
                        {
                            // When the reader has reached the end tag, localName keeps
                            // "itsStationPositions", so the rsuGNSSOffset check below fails as
                            // needed.
                            localName = reader.LocalName;
                        }
                    }
                    if (localName.Equals("rsuGNSSOffset"))
                    {
                        this.rsuGNSSOffset = new DSRC.NodeOffsetPointXY();
                        this.rsuGNSSOffset.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != XmlNodeType.Element)
                                    && (reader.NodeType != XmlNodeType.EndElement)))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }
                    }
                }
                // Every element still left is captured whole as an open type and stored at
                // increasing indexes from 0 in document order.
                int extIndex = 0;
                while ((reader.NodeType == XmlNodeType.Element))
                {
                    Com.Garlabex.Asn1.Runtime.Asn1OpenType openType = new Com.Garlabex.Asn1.Runtime.Asn1OpenType();
                    openType.SetCharData(Com.Garlabex.Asn1.Runtime.Asn1XmlUtil.CaptureElement(reader, false, false), 3);
                    reader.MoveToContent();
                    if (((reader.NodeType != XmlNodeType.Element)
                                && (reader.NodeType != XmlNodeType.EndElement)))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    if ((this.extElem1 == null))
                    {
                        this.extElem1 = new Com.Garlabex.Asn1.Runtime.Asn1OpenExt();
                    }
                    this.extElem1.SetOpenType(openType, extIndex);
                    extIndex++;
                }
                if ((asGroup == false))
                {
                    if ((reader.NodeType == XmlNodeType.Element))
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    // Steps past this element's end tag so the caller's reader is on whatever
                    // follows.
                    reader.Read();
                }
            }
            else
            {
                // Consumes the empty element itself.
                reader.Read();
            }
        }

        /// <summary>
        /// A null elemName falls back to the ASN.1 type name; null components are left out, and
        /// extensions are written after the components inside the same element.
        /// </summary>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName)
        {
            if ((elemName == null))
            {
                elemName = "ConnectionManeuverAssist-addGrpC";
            }
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            if ((this.itsStationPositions != null))
            {
                buffer.Context.EventDispatcher.StartElement("itsStationPositions", -1);
                this.itsStationPositions.Encode(buffer, "itsStationPositions");
                buffer.Context.EventDispatcher.EndElement("itsStationPositions", -1);
            }
            if ((this.rsuGNSSOffset != null))
            {
                buffer.Context.EventDispatcher.StartElement("rsuGNSSOffset", -1);
                this.rsuGNSSOffset.Encode(buffer, "rsuGNSSOffset");
                buffer.Context.EventDispatcher.EndElement("rsuGNSSOffset", -1);
            }
            if ((this.extElem1 != null))
            {
                this.extElem1.Encode(buffer);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }
}
