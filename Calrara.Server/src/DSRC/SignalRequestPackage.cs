/*
 * Converts a signal request package, and two lists of regional extensions, between objects and two
 * encodings: a PER bit buffer and XML read with XmlReader and written with Asn1XerEncoder.
 * SignalRequestPackage has one required request, four optional members and an extension container.
 * Its PER methods write or read the extension bit and four presence bits first, then the members
 * in a fixed order, then any extension additions, and Decode must mirror Encode step for step. The
 * two _regional classes each hold 1 to 4 RegionalExtension values and enforce that range. Every
 * member is bracketed by StartElement/EndElement calls on buffer.Context.EventDispatcher.
 */
using System;
using System.Net.Sockets;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
    /// <summary>
    /// A sequence with one required member, four optional members and an extension container. Index
    /// order 0 to 5 is the same in GetElementValue and GetElementName, and it is the order in which
    /// both encoders write the members.
    /// </summary>
    public class SignalRequestPackage : Asn1Seq, Asn1XerDecodeMethod
    {
        /// <summary>
        /// Required. PER Encode throws Asn1MissingRequiredException when this is null, and XML
        /// decode rejects input whose first child is not a request element.
        /// </summary>
        public SignalRequest request;
        /// <summary>
        /// Optional, as are second, duration and regional: null means absent, and PER Encode
        /// derives each presence bit from a null check.
        /// </summary>
        public MinuteOfTheYear minute;
        public DSecond second;
        public DSecond duration;
        public SignalRequestPackage_regional regional;
        /// <summary>
        /// Holds extension additions that are carried as open types. Decoding fills it only when
        /// extra content is present, and PER Encode sets the extension bit only when it holds at
        /// least one value.
        /// </summary>
        public Asn1OpenExt extElem1;

        public string AsnTypeName { get { return "SignalRequestPackage"; } }
        /// <summary>
        /// Passes _DSRCValues._rtkey to Asn1Type._SetKey2 once, before the type is first used.
        /// </summary>
        static SignalRequestPackage()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>
        /// Goes through Init, so every member, including the extension container, starts out null.
        /// </summary>
        public SignalRequestPackage()
        {
            Init();
        }

        /// <summary>
        /// Leaves extElem1 null, so an object built this way encodes with no extension additions.
        /// </summary>
        public SignalRequestPackage(SignalRequest request_, MinuteOfTheYear minute_, DSecond second_, DSecond duration_, SignalRequestPackage_regional regional_)
        {
            request = request_;
            minute = minute_;
            second = second_;
            duration = duration_;
            regional = regional_;
        }

        /// <summary>
        /// Only the required member is set, so Encode writes four false presence bits and no
        /// optional members.
        /// </summary>
        public SignalRequestPackage(SignalRequest request_)
        {
            request = request_;
        }

        /// <summary>
        /// Wraps the raw numbers in their value types. For example, duration_ = 500 becomes new
        /// DSecond(500), and all three optional numeric members are then always present.
        /// </summary>
        public SignalRequestPackage(SignalRequest request_, long minute_, long second_, long duration_, SignalRequestPackage_regional regional_)
        {
            request = request_;
            minute = new MinuteOfTheYear(minute_);
            second = new DSecond(second_);
            duration = new DSecond(duration_);
            regional = regional_;
        }

        /// <summary>
        /// Both decoders call this first, so a reused instance keeps no members from an earlier
        /// decode.
        /// </summary>
        public void Init()
        {
            request = null;
            minute = null;
            second = null;
            duration = null;
            regional = null;
            extElem1 = null;
        }

        /// <summary>
        /// Counts the extension container as a sixth element alongside the five named members.
        /// </summary>
        public override int GetElementCount()
        {
            return 6;
        }

        /// <summary>
        /// Returns the member for each index, or null for any index outside 0 to 5.
        /// </summary>
        public override Object GetElementValue(int index)
        {
            switch (index)
            {
                case 0: return request;
                case 1: return minute;
                case 2: return second;
                case 3: return duration;
                case 4: return regional;
                case 5: return extElem1;
                default: return null;
            }
        }
        public override String GetElementName(int index)
        {
            switch (index)
            {
                case 0: return "request";
                case 1: return "minute";
                case 2: return "second";
                case 3: return "duration";
                case 4: return "regional";
                // The extension slot has no element name.
                case 5: return null;
                default: return null;
            }
        }


        /// <summary>
        /// The read order must match Encode exactly: extension bit, presence bits for minute,
        /// second, duration and regional, then request, the present optional members, and finally
        /// the extension additions.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            Init();
            // The extension bit comes before the presence bits, as Encode writes it. It only says
            // whether additions follow the root members.
            bool extBit = buffer.DecodeBit("extbit");

            // Read in member order. Each bit decides below whether that member is decoded or left
            // null.
            bool minutePresentFlag = buffer.DecodeBit("minutePresent");
            bool secondPresentFlag = buffer.DecodeBit("secondPresent");
            bool durationPresentFlag = buffer.DecodeBit("durationPresent");
            bool regionalPresentFlag = buffer.DecodeBit("regionalPresent");

            // The request has no presence bit and is always decoded, because it is required.
            buffer.Context.EventDispatcher.StartElement("request", -1);
            request = new SignalRequest();
            request.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("request", -1);

            // An absent member stays null. This else branch repeats the reset already done by
            // Init.
            if (minutePresentFlag)
            {
                buffer.Context.EventDispatcher.StartElement("minute", -1);
                minute = new MinuteOfTheYear();
                minute.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("minute", -1);
            }
            else
            {
                minute = null;
            }

            if (secondPresentFlag)
            {
                buffer.Context.EventDispatcher.StartElement("second", -1);
                second = new DSecond();
                second.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("second", -1);
            }
            else
            {
                second = null;
            }

            if (durationPresentFlag)
            {
                buffer.Context.EventDispatcher.StartElement("duration", -1);
                duration = new DSecond();
                duration.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("duration", -1);
            }
            else
            {
                duration = null;
            }

            if (regionalPresentFlag)
            {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                regional = new SignalRequestPackage_regional();
                regional.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }
            else
            {
                regional = null;
            }

            // The extension part is a small length n, then n bits each marking whether the
            // addition at that position is present, then one open type for each set bit.
            if (extBit)
            {
                int extLength = buffer.DecodeSmallLength();

                int extBitNum = 0;
                long startBit = buffer.BitOffset + extLength;
                // Example: extLength 3 with bits 1,0,1 gives an open type decoded at slot 0, null
                // at slot 1 and an open type at slot 2.
                bool[] extNums = new bool[extLength];
                while (extBitNum < extLength)
                {
                    extNums[extBitNum++] = buffer.DecodeBit("unknown");
                }
                // Resets the counter so the same bits are walked again, this time to decode the
                // values. With extLength 0 nothing follows and extElem1 stays null.
                extBitNum = 0;

                if (extBitNum < extLength)
                {
                    Asn1OpenType openType = null;
                    extElem1 = new Asn1OpenExt();
                    int i = 0;
                    for (; extBitNum < extLength; extBitNum++)
                    {
                        if (extNums[extBitNum])
                        {
                            buffer.Context.EventDispatcher.StartElement("...", -1);
                            // The index i advances for every bit, set or not, so the slot
                            // positions in extElem1 match the bit positions.
                            openType = extElem1.DecodeOpenType(buffer, true, i++);
                            buffer.Context.EventDispatcher.EndElement("...", -1);
                        }
                        else
                        {
                            extElem1.SetOpenType((Asn1OpenType)null, i++);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes in the order Decode reads: extension bit, four presence bits, request, present
        /// optional members, then the extension additions.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {

            // An Asn1OpenExt with no values counts as no extension, so decoding such output yields
            // a null extElem1.
            bool extBit = (extElem1 != null && extElem1.mValue.Count > 0);
            buffer.EncodeBit(extBit, "extbit");

            // Presence bits for minute, second, duration and regional, in the same order Decode
            // reads them.
            buffer.EncodeBit(this.minute != null, null);
            buffer.EncodeBit(this.second != null, null);
            buffer.EncodeBit(this.duration != null, null);
            buffer.EncodeBit(this.regional != null, null);

            // This check runs after the five leading bits are already in the buffer, so the
            // exception leaves the buffer partly written.
            if (request != null)
            {
                buffer.Context.EventDispatcher.StartElement("request", -1);
                request.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("request", -1);
            }
            else
            {
                throw new Asn1MissingRequiredException("request");
            }

            if (this.minute != null)
            {
                buffer.Context.EventDispatcher.StartElement("minute", -1);
                minute.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("minute", -1);
            }


            if (this.second != null)
            {
                buffer.Context.EventDispatcher.StartElement("second", -1);
                second.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("second", -1);
            }


            if (this.duration != null)
            {
                buffer.Context.EventDispatcher.StartElement("duration", -1);
                duration.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("duration", -1);
            }


            if (this.regional != null)
            {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                regional.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }

            // Writes the count of additions and then one bit per addition. For example, 2 values
            // give length 2 followed by two bits.
            if (extBit)
            {
                int num = 0;
                if (extElem1 != null) { num += extElem1.mValue.Count; }


                buffer.EncodeSmallLength(num);

                if (extElem1 != null && extElem1.mValue.Count > 0)
                {
                    extElem1.EncodeExtBits(buffer);
                }

            }
            // The open type values go only after all the bits, because Decode reads every bit
            // before it decodes any value.
            if (extBit)
            {
                if (extElem1 != null && extElem1.mValue.Count > 0)
                {
                    extElem1.Encode(buffer);
                }
            }
        }

        /// <summary>
        /// Reads to the first node, requires it to be a start tag, and decodes it as a standalone
        /// element.
        /// </summary>
        public void DecodeDocument(System.Xml.XmlReader reader)
        {

            reader.Read();

            if (!reader.IsStartElement())
            {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);
        }

        /// <summary>
        /// With asGroup true, the members are read from the current position. There is no
        /// empty-element check, no skipping of an enclosing start tag and no consuming of an end
        /// tag, so the caller owns the enclosing element.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            Init();
            // An empty element cannot contain the required request.
            if (!asGroup && (reader.IsEmptyElement))
            {
                throw new Asn1MissingRequiredException("request");
            }

            String XMLTag = null;

            if (!asGroup)
            {
                // Steps past this element's start tag. MoveToContent then skips whitespace and
                // comments to reach the first child or the end tag.
                reader.Read();
                reader.MoveToContent();
                if ((reader.NodeType != XmlNodeType.Element) &&
               (reader.NodeType != XmlNodeType.EndElement))
                {
                    throw new System.Xml.XmlException("tag expected");
                }
            }
            // The first child must be request. Any other element is an unexpected element, and an
            // immediate end tag means the required member is missing.
            if (reader.NodeType == XmlNodeType.Element)
            {
                XMLTag = reader.LocalName;
                if (XMLTag.Equals("request"))
                {
                    request = new SignalRequest();
                    request.Decode(reader, false);
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) &&
                    (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(XMLTag);
                }
            }
            else
            {
                throw new Asn1MissingRequiredException("request");
            }
            // Optional members are only recognised in the order minute, second, duration,
            // regional. Each match updates XMLTag to the next element name, or null at an end tag.
            // Example: request, second, regional decodes second and regional and leaves the others
            // null. A known name that appears out of order falls through to the extension loop
            // below.
            if (reader.NodeType == XmlNodeType.Element)
            {
                XMLTag = reader.LocalName;
                if (XMLTag.Equals("minute"))
                {
                    minute = new MinuteOfTheYear();
                    minute.Decode(reader, false);
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) &&
                    (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    XMLTag = (reader.NodeType == XmlNodeType.Element) ? reader.LocalName : null;
                }
                if (XMLTag != null && XMLTag.Equals("second"))
                {
                    second = new DSecond();
                    second.Decode(reader, false);
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) &&
                    (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    XMLTag = (reader.NodeType == XmlNodeType.Element) ? reader.LocalName : null;
                }
                if (XMLTag != null && XMLTag.Equals("duration"))
                {
                    duration = new DSecond();
                    duration.Decode(reader, false);
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) &&
                    (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    XMLTag = (reader.NodeType == XmlNodeType.Element) ? reader.LocalName : null;
                }
                if (XMLTag != null && XMLTag.Equals("regional"))
                {
                    regional = new SignalRequestPackage_regional();
                    regional.Decode(reader, false);
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) &&
                    (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
            }
            int extIndex = 0;
            // Every element left before the end tag is stored as an extension addition, at indexes
            // 0, 1, 2 in document order.
            while (reader.NodeType == XmlNodeType.Element)
            {
                Asn1OpenType extElem1Value = new Asn1OpenType();
                // Captures the whole element as character data instead of decoding it into a typed
                // member.
                extElem1Value.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
                reader.MoveToContent();
                if ((reader.NodeType != XmlNodeType.Element) &&
                    (reader.NodeType != XmlNodeType.EndElement))
                {
                    throw new System.Xml.XmlException("tag expected");
                }
                // Created only when there is a first extra element, so input without extra
                // elements leaves extElem1 null and XER Encode writes nothing for it.
                if (extElem1 == null)
                {
                    extElem1 = new Asn1OpenExt();
                }
                extElem1.SetOpenType(extElem1Value, extIndex);
                extIndex++;
                
            }
            if (!asGroup)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                // Consumes this element's end tag, leaving the reader on the node after the
                // package.
                reader.Read();
            }
        }

        /// <summary>
        /// Writes child elements in the order the XML decoder expects, with "SignalRequestPackage"
        /// as the element name when none is given. The IncrLevel/DecrLevel pair brackets the nested
        /// content.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, String elemName)
        {
            if (elemName == null)
            {
                elemName = "SignalRequestPackage";
            }
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();

            buffer.Context.EventDispatcher.StartElement("request", -1);
            request.Encode(buffer, "request");
            buffer.Context.EventDispatcher.EndElement("request", -1);

            if (this.minute != null)
            {
                buffer.Context.EventDispatcher.StartElement("minute", -1);
                minute.Encode(buffer, "minute");
                buffer.Context.EventDispatcher.EndElement("minute", -1);
            }


            if (this.second != null)
            {
                buffer.Context.EventDispatcher.StartElement("second", -1);
                second.Encode(buffer, "second");
                buffer.Context.EventDispatcher.EndElement("second", -1);
            }


            if (this.duration != null)
            {
                buffer.Context.EventDispatcher.StartElement("duration", -1);
                duration.Encode(buffer, "duration");
                buffer.Context.EventDispatcher.EndElement("duration", -1);
            }


            if (this.regional != null)
            {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                regional.Encode(buffer, "regional");
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }

            // Extension content is written after regional, where the decoder collects trailing
            // elements as extensions.
            if (extElem1 != null)
            {
                extElem1.Encode(buffer);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }

    /// <summary>
    /// A list of RegionalExtension values whose length must lie from 1 to 4. Both PER methods set
    /// that size constraint, and both XML methods check it.
    /// </summary>
    public class SignalRequestPackage_regional : Asn1SeqOf, Asn1XerDecodeMethod
    {
        /// <summary>
        /// Null after the parameterless constructor. It must be set to a filled array before any
        /// Encode, because each Encode reads its Length and encodes every entry.
        /// </summary>
        public RegionalExtension[] elements;

        public string AsnTypeName { get { return "SEQUENCE OF"; } }
        static SignalRequestPackage_regional()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        public SignalRequestPackage_regional()
        {
            elements = null;
        }

        /// <summary>
        /// Creates numRecords empty slots. Each slot must be filled before encoding, since Encode
        /// calls Encode on every element.
        /// </summary>
        public SignalRequestPackage_regional(int numRecords)
        {
            elements = new RegionalExtension[numRecords];
        }

        public SignalRequestPackage_regional(RegionalExtension[] elements_)
        {
            elements = elements_;
        }

        public int getLength()
        {
            return elements.Length;
        }

        /// <summary>
        /// Returns the same array, typed as Asn1Type[] through array covariance, so storing a
        /// non-RegionalExtension through the result throws ArrayTypeMismatchException.
        /// </summary>
        public override Asn1Type[] GetElementValues()
        {
            Asn1Type[] rv = elements;
            return rv;
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // The constraint is set before the length is read, as Encode sets it before writing,
            // so both sides handle the count under the same 1 to 4 bounds.
            buffer.SetSizeConstraint(1L, 4L);
            int lenbuf = (int)buffer.DecodeLength();
            this.elements = new RegionalExtension[lenbuf];
            for (int elementsCounter = 0; elementsCounter < this.elements.Length; elementsCounter++)
            {
                buffer.Context.EventDispatcher.StartElement("elements", elementsCounter);
                elements[elementsCounter] = new RegionalExtension();
                elements[elementsCounter].Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("elements", elementsCounter);
            }
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            buffer.SetSizeConstraint(1L, 4L);
            // Every element is encoded in turn, so a null slot fails here.
            buffer.EncodeLength(this.elements.Length);
            for (int elementsCounter = 0; elementsCounter < this.elements.Length; elementsCounter++)
            {
                buffer.Context.EventDispatcher.StartElement("element", elementsCounter);
                this.elements[elementsCounter].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("element", elementsCounter);
            }
        }

        public void DecodeDocument(System.Xml.XmlReader reader)
        {

            reader.Read();

            if (!reader.IsStartElement())
            {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);
        }

        /// <summary>
        /// In group mode, collecting stops at the first element not named RegionalExtension and
        /// leaves it for the caller. In standalone mode, such an element throws
        /// Asn1XmlUnexpElemExc.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            // An empty element produces an empty elements array here, which the size check below
            // rejects.
            if (!asGroup && (reader.IsEmptyElement))
            {
                this.elements = new RegionalExtension[0];
                reader.Read();
            }
            else
            {
                if (!asGroup)
                {
                    reader.Read();
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) &&
                   (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
                // The count is not known until the end tag, so elements are gathered in a list and
                // copied into a fixed array afterwards.
                System.Collections.Generic.List<RegionalExtension> __tmpList = new System.Collections.Generic.List<RegionalExtension>();
                while (reader.NodeType == XmlNodeType.Element)
                {
                    String XMLTag = reader.LocalName;
                    if (XMLTag.Equals("RegionalExtension"))
                    {
                        RegionalExtension __tmpElmt = new RegionalExtension();
                        __tmpElmt.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) &&
                        (reader.NodeType != XmlNodeType.EndElement))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        __tmpList.Add(__tmpElmt);
                        
                    }
                    else
                    {
                        if (asGroup)
                        {
                            break;
                        }
                        else throw new Asn1XmlUnexpElemExc(XMLTag);
                    }
                }
                this.elements = new RegionalExtension[__tmpList.Count];
                __tmpList.CopyTo(this.elements);
                if (!asGroup)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    // Consumes the list's own end tag when it was decoded as a standalone element.
                    reader.Read();
                }
            }
            // Example: five RegionalExtension children are all decoded first, then this throws
            // Asn1ConsVioException with the value 5.
            if ((elements.Length < 1) || (elements.Length > 4))
            {
                throw new Asn1ConsVioException("elements.Length", this.elements.Length);
            }
        }

        /// <summary>
        /// The size check runs after the start tag is written, so a violation leaves a start tag in
        /// the output. Each entry is written as a "RegionalExtension" element, the name the decoder
        /// accepts.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, String elemName)
        {
            if (elemName == null)
            {
                elemName = "SEQUENCE_OF";
            }
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            if ((elements.Length < 1) || (elements.Length > 4))
            {
                throw new Asn1ConsVioException("elements.Length", this.elements.Length);
            }

            for (int i = 0; i < this.elements.Length; i++)
            {
                buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
                this.elements[i].Encode(buffer, "RegionalExtension");
                buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);

        }
    }

    /// <summary>
    /// A separate list type with the same structure and the same 1 to 4 size rule as
    /// SignalRequestPackage_regional, for regional extensions of a SignalRequest.
    /// </summary>
    public class SignalRequest_regional : Asn1SeqOf, Asn1XerDecodeMethod
    {
        public RegionalExtension[] elements;

        public string AsnTypeName { get { return "SEQUENCE OF"; } }
        /// <summary>
        /// Passes the same runtime key to Asn1Type._SetKey2 before the type is first used.
        /// </summary>
        static SignalRequest_regional()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        public SignalRequest_regional()
        {
            elements = null;
        }

        /// <summary>
        /// Slots start null and must be filled before any Encode call.
        /// </summary>
        public SignalRequest_regional(int numRecords)
        {
            elements = new RegionalExtension[numRecords];
        }

        public SignalRequest_regional(RegionalExtension[] elements_)
        {
            elements = elements_;
        }

        public int getLength()
        {
            return elements.Length;
        }

        /// <summary>
        /// Returns the array itself typed as Asn1Type[], not a copy.
        /// </summary>
        public override Asn1Type[] GetElementValues()
        {
            Asn1Type[] rv = elements;
            return rv;
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // The PER length is read under the 1 to 4 size constraint, and each element is then
            // decoded in turn.
            buffer.SetSizeConstraint(1L, 4L);
            int lenbuf = (int)buffer.DecodeLength();
            this.elements = new RegionalExtension[lenbuf];
            for (int elementsCounter = 0; elementsCounter < this.elements.Length; elementsCounter++)
            {
                buffer.Context.EventDispatcher.StartElement("elements", elementsCounter);
                elements[elementsCounter] = new RegionalExtension();
                elements[elementsCounter].Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("elements", elementsCounter);
            }
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // The same constraint is set before the length is written, so that Decode reads the
            // count under identical bounds.
            buffer.SetSizeConstraint(1L, 4L);
            buffer.EncodeLength(this.elements.Length);
            for (int elementsCounter = 0; elementsCounter < this.elements.Length; elementsCounter++)
            {
                buffer.Context.EventDispatcher.StartElement("element", elementsCounter);
                this.elements[elementsCounter].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("element", elementsCounter);
            }
        }

        public void DecodeDocument(System.Xml.XmlReader reader)
        {

            reader.Read();

            if (!reader.IsStartElement())
            {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);
        }

        /// <summary>
        /// An empty element yields a zero-length array, which the final size check rejects. In
        /// group mode, collection stops at the first element with another name.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            if (!asGroup && (reader.IsEmptyElement))
            {
                this.elements = new RegionalExtension[0];
                reader.Read();
            }
            else
            {
                if (!asGroup)
                {
                    reader.Read();
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) &&
                   (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
                System.Collections.Generic.List<RegionalExtension> __tmpList = new System.Collections.Generic.List<RegionalExtension>();
                while (reader.NodeType == XmlNodeType.Element)
                {
                    String XMLTag = reader.LocalName;
                    if (XMLTag.Equals("RegionalExtension"))
                    {
                        RegionalExtension __tmpElmt = new RegionalExtension();
                        __tmpElmt.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) &&
                        (reader.NodeType != XmlNodeType.EndElement))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        __tmpList.Add(__tmpElmt);
                        
                    }
                    else
                    {
                        if (asGroup)
                        {
                            break;
                        }
                        else throw new Asn1XmlUnexpElemExc(XMLTag);
                    }
                }
                // Copies the collected elements into a fixed array of exactly the decoded count.
                this.elements = new RegionalExtension[__tmpList.Count];
                __tmpList.CopyTo(this.elements);
                if (!asGroup)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    reader.Read();
                }
            }
            // Checked after decoding, so input with zero or more than four entries fails only once
            // the whole list has been read.
            if ((elements.Length < 1) || (elements.Length > 4))
            {
                throw new Asn1ConsVioException("elements.Length", this.elements.Length);
            }
        }

        public override void Encode(Asn1XerEncoder buffer, String elemName)
        {
            if (elemName == null)
            {
                elemName = "SEQUENCE_OF";
            }
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            // Runs after the start tag is written, and rejects a list of zero or more than four
            // entries.
            if ((elements.Length < 1) || (elements.Length > 4))
            {
                throw new Asn1ConsVioException("elements.Length", this.elements.Length);
            }

            for (int i = 0; i < this.elements.Length; i++)
            {
                buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
                this.elements[i].Encode(buffer, "RegionalExtension");
                buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);

        }
    }
}
