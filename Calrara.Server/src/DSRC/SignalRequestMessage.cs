/*
 * Holds one SignalRequestMessage SEQUENCE and converts it to and from two forms: PER bits through
 * Asn1PerDecodeBuffer and Asn1PerEncodeBuffer, and XML through XmlReader and Asn1XerEncoder.
 * second and requestor are required. timeStamp, sequenceNumber, requests and regional are
 * optional, and in PER each is announced by a presence bit written before any field content. The
 * PER decoder and the XML decoder both call Init first, so values from an earlier decode never
 * carry over. Extension additions the type does not name are kept in extElem1 as open types, so
 * they can be written out again.
 */
using Com.Garlabex.Asn1.Runtime;
using System;
using System.Xml;

namespace DSRC
{
    /// <summary>
    /// ASN.1 SEQUENCE  - Class SignalRequestMessage
    /// </summary>
    public class SignalRequestMessage : Asn1Seq, Asn1XerDecodeMethod
    {
        public SignalRequestMessage()
        {
            // Init leaves every field null, including the required second and requestor, so Encode
            // throws until both are set.
            Init();
        }
        static SignalRequestMessage()
        {
            // Runs once, before the type is first used, and passes _DSRCValues._rtkey to
            // Asn1Type._SetKey2; SignalRequestMessage_regional makes the same call.
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }
        /// <summary>Full argument constructor</summary>
        public SignalRequestMessage(MinuteOfTheYear timeStamp_, DSecond second_, MsgCount sequenceNumber_, SignalRequestList requests_, RequestorDescription requestor_, SignalRequestMessage_regional regional_)
        {
            // This constructor does not call Init; extElem1 keeps its C# default of null, so a
            // message built here encodes with the extension bit clear.
            timeStamp = timeStamp_;
            second = second_;
            sequenceNumber = sequenceNumber_;
            requests = requests_;
            requestor = requestor_;
            regional = regional_;
        }

        /// <summary>Constructor for use with optional elements that are NULL</summary>
        public SignalRequestMessage(DSecond second_, RequestorDescription requestor_)
        {
            // The four optional fields stay null, so PER Encode writes 0 for each of their
            // presence bits and XML Encode omits their elements.
            second = second_;
            requestor = requestor_;
        }

        /// <summary>Full argument constructor including primitive types</summary>
        public SignalRequestMessage(Int64 timeStamp_, Int64 second_, Int64 sequenceNumber_, SignalRequestList requests_, RequestorDescription requestor_, SignalRequestMessage_regional regional_)
        {
            // Wraps the three Int64 values in their wrapper types; requests, requestor and
            // regional are stored as given and may be null.
            timeStamp = new MinuteOfTheYear(timeStamp_);
            second = new DSecond(second_);
            sequenceNumber = new MsgCount(sequenceNumber_);
            requests = requests_;
            requestor = requestor_;
            regional = regional_;
        }

        /// <summary>Constructor for use with optional elements that are NULL and primitive type longs</summary>
        public SignalRequestMessage(Int64 second_, RequestorDescription requestor_)
        {
            // Only second is wrapped; the optional fields stay null and requestor must still be
            // non-null before encoding.
            second = new DSecond(second_);
            requestor = requestor_;
        }

        /// <summary>
        /// Method to initialize SignalRequestMessage to default values
        /// </summary>
        public void Init()
        {
            timeStamp = null;
            second = null;
            sequenceNumber = null;
            requests = null;
            requestor = null;
            regional = null;
            extElem1 = null;
        }

        /// <returns>the number of elements defined in this 'Seq'</returns>
        public override Int32 GetElementCount()
        {
            // The count includes extElem1 as a seventh slot at index 6, which GetElementValue
            // returns and GetElementName names as null.
            return 7;
        }

        /// <summary>Method to retrieve the value of a specified element</summary>
        /// <param name="index">Index of element, starting at 0</param>
        /// <returns>Element at index</returns>
        public override Object GetElementValue(Int32 index)
        {
            // Indexes follow declaration order, which is also the order the encoders write fields;
            // an index outside 0 to 6 returns null rather than throwing.
            switch (index)
            {
                case 0: return timeStamp;
                case 1: return second;
                case 2: return sequenceNumber;
                case 3: return requests;
                case 4: return requestor;
                case 5: return regional;
                case 6: return extElem1;
                default: return null;
            }
        }

        /// <summary>Method to retrieve the name of a specified element</summary>
        /// <param name="index">Index of element, starting at 0</param>
        /// <returns>Name of element at index</returns>
        public override String GetElementName(Int32 index)
        {
            switch (index)
            {
                case 0: return "timeStamp";
                case 1: return "second";
                case 2: return "sequenceNumber";
                case 3: return "requests";
                case 4: return "requestor";
                case 5: return "regional";
                // The extension slot has no schema name, so it reports null just like an
                // out-of-range index.
                case 6: return null;
                default: return null;
            }
        }

        /// <summary>
        /// ASN.1 specified acessor method for ASN.1 defined type name
        /// </summary>
        public String AsnTypeName
        {
            get { return "SignalRequestMessage"; }
        }


        /// <summary>
        /// PER decode method for ASN.1 type SignalRequestMessage
        /// </summary>
        /// <param name="buffer">Buffer containing message to decode</param>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Clearing first matters when an object is decoded more than once: an optional field
            // whose presence bit is 0 would otherwise keep the value from the previous message.
            Init();
            // The preamble is read in a fixed order: the extension bit, then one presence bit each
            // for timeStamp, sequenceNumber, requests and regional. It must match the order Encode
            // writes them. Example: with timeStamp and regional present and no extensions the bits
            // are 0,1,0,0,1. Required fields get no bit.
            bool extbit = buffer.DecodeBit("extbit");
            bool timeStampPresent = buffer.DecodeBit("timeStampPresent");
            bool sequenceNumberPresent = buffer.DecodeBit("sequenceNumberPresent");
            bool requestsPresent = buffer.DecodeBit("requestsPresent");
            bool regionalPresent = buffer.DecodeBit("regionalPresent");
            if (timeStampPresent)
            {
                buffer.Context.EventDispatcher.StartElement("timeStamp", -1);
                timeStamp = new MinuteOfTheYear();
                timeStamp.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("timeStamp", -1);
            }
            else
            {
                timeStamp = null;
            }
            // second is required, so it is decoded with no presence test. It sits between
            // timeStamp and sequenceNumber because PER fields follow schema order.
            buffer.Context.EventDispatcher.StartElement("second", -1);
            second = new DSecond();
            second.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("second", -1);
            if (sequenceNumberPresent)
            {
                buffer.Context.EventDispatcher.StartElement("sequenceNumber", -1);
                sequenceNumber = new MsgCount();
                sequenceNumber.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("sequenceNumber", -1);
            }
            else
            {
                sequenceNumber = null;
            }
            if (requestsPresent)
            {
                buffer.Context.EventDispatcher.StartElement("requests", -1);
                requests = new SignalRequestList();
                requests.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("requests", -1);
            }
            else
            {
                requests = null;
            }
            // requestor is required as well and is decoded unconditionally, after requests and
            // before regional.
            buffer.Context.EventDispatcher.StartElement("requestor", -1);
            requestor = new RequestorDescription();
            requestor.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("requestor", -1);
            if (regionalPresent)
            {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                regional = new SignalRequestMessage_regional();
                regional.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }
            else
            {
                regional = null;
            }
            if (extbit)
            {
                // When the extension bit is set, a small length gives the number of addition
                // slots. One presence bit per slot follows before any addition content.
                Int32 extSetLength = buffer.DecodeSmallLength();
                Int32 i = 0;
                Int64 endBuf = buffer.BitOffset + extSetLength;
                Boolean[] isPresent = new Boolean[extSetLength];
                while (i < extSetLength)
                {
                    isPresent[i++] = buffer.DecodeBit("unknown");
                }
                i = 0;
                // i was just reset to 0, so this block runs whenever at least one slot was
                // announced, and a new Asn1OpenExt collects the slots.
                if (i < extSetLength)
                {
                    Asn1OpenType openType = null;
                    extElem1 = new Asn1OpenExt();
                    Int32 j = 0;
                    for (; i < extSetLength; i++)
                    {
                        // A present slot is decoded as an open type at position j, and an absent
                        // one is stored as null. This keeps positions aligned with the bits.
                        // Example: bits 1,0,1 give an open type at 0, null at 1 and an open type
                        // at 2.
                        if (isPresent[i])
                        {
                            buffer.Context.EventDispatcher.StartElement("...", -1);
                            openType = extElem1.DecodeOpenType(buffer, true, j++);
                            buffer.Context.EventDispatcher.EndElement("...", -1);
                        }
                        else
                        {
                            extElem1.SetOpenType(null, j++);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// PER encode method for ASN.1 type SignalRequestMessage
        /// </summary>
        /// <param name="buffer">Buffer to contain encoded message</param>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // The extension bit is set only when extElem1 holds at least one value, so an empty
            // Asn1OpenExt encodes as if there were no extensions.
            Boolean extbit = extElem1 != null && extElem1.mValue.Count > 0;
            buffer.EncodeBit(extbit, "extbit");
            // Presence bits are written in the same order Decode reads them: timeStamp,
            // sequenceNumber, requests, regional.
            buffer.EncodeBit(timeStamp != null, null);
            buffer.EncodeBit(sequenceNumber != null, null);
            buffer.EncodeBit(requests != null, null);
            buffer.EncodeBit(regional != null, null);
            if (timeStamp != null)
            {
                buffer.Context.EventDispatcher.StartElement("timeStamp", -1);
                timeStamp.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("timeStamp", -1);
            }
            if (second != null)
            {
                buffer.Context.EventDispatcher.StartElement("second", -1);
                second.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("second", -1);
            }
            else
            {
                // By this point the preamble bits and any timeStamp are already in the buffer, so
                // the exception leaves a partial encoding behind.
                throw new Asn1MissingRequiredException("second");
            }
            if (sequenceNumber != null)
            {
                buffer.Context.EventDispatcher.StartElement("sequenceNumber", -1);
                sequenceNumber.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("sequenceNumber", -1);
            }
            if (requests != null)
            {
                buffer.Context.EventDispatcher.StartElement("requests", -1);
                requests.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("requests", -1);
            }
            if (requestor != null)
            {
                buffer.Context.EventDispatcher.StartElement("requestor", -1);
                requestor.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("requestor", -1);
            }
            else
            {
                // As with second, the bits and fields before requestor are already written when
                // this throws.
                throw new Asn1MissingRequiredException("requestor");
            }
            if (regional != null)
            {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                regional.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }
            if (extbit)
            {
                // The length field is the number of entries in extElem1.mValue. EncodeExtBits then
                // writes the per-slot presence bits and Encode writes the additions, in the same
                // order Decode reads them.
                Int32 nextElem = 0;
                if (extElem1 != null)
                {
                    nextElem += extElem1.mValue.Count;
                }
                buffer.EncodeSmallLength(nextElem);
                if (extElem1 != null && extElem1.mValue.Count > 0)
                {
                    extElem1.EncodeExtBits(buffer);
                }
                if (extElem1 != null && extElem1.mValue.Count > 0)
                {
                    extElem1.Encode(buffer);
                }
            }
        }

        /// <summary>
        /// Decode method for ASN.1 type SignalRequestMessage
        /// </summary>
        /// <param name="reader">XML reader from which to decode</param>
        public void DecodeDocument(XmlReader reader)
        {
            // Advances once to reach the root element and requires a start tag there. It then
            // decodes with asGroup false, so the wrapping element itself is consumed.
            reader.Read();
            if (!reader.IsStartElement())
            {
                throw new Asn1Exception("start tag expected");
            }
            this.Decode(reader, false);
        }
        // end DecodeDocument()
        /// <summary>
        /// XML decode method for ASN.1 type SignalRequestMessage
        /// </summary>
        /// <param name="reader">XML reader from which to decode</param>
        /// <param name="asGroup">True, if substituting for a content group</param>
        public void Decode(XmlReader reader, bool asGroup)
        {
            // Init runs before the empty-element test, so even a rejected document leaves every
            // field null.
            Init();
            // An empty wrapper element cannot contain the required second, so it is rejected at
            // once as missing that field.
            if (!asGroup && reader.IsEmptyElement)
            {
                throw new Asn1MissingRequiredException("second");
            }
            else
            {
                String reader_LocalName = null;
                if (!asGroup)
                {
                    // Steps inside the wrapper start tag. MoveToContent skips whitespace and
                    // comments, and any other content between child tags, such as text, is an
                    // error.
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                // Children must appear in schema order. An optional child is consumed only if the
                // current name matches; otherwise the name is carried forward to the next check.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    reader_LocalName = reader.LocalName;
                    /* read element timeStamp */
                    if (reader_LocalName.Equals("timeStamp"))
                    {
                        timeStamp = new MinuteOfTheYear();
                        timeStamp.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        {
                            throw new XmlException("tag expected");
                        }
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            // The name is refreshed only when another element follows. At an end
                            // tag the later checks find no element, and the missing required
                            // fields raise Asn1MissingRequiredException.
                            reader_LocalName = reader.LocalName;
                        }
                    }
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    /* read element second */
                    if (reader_LocalName.Equals("second"))
                    {
                        second = new DSecond();
                        second.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        {
                            throw new XmlException("tag expected");
                        }
                    }
                    else
                    {
                        throw new Asn1XmlUnexpElemExc(reader_LocalName);
                    }
                }
                else
                {
                    throw new Asn1MissingRequiredException("second");
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // sequenceNumber and requests are both optional. Each check reuses the name
                    // the previous step left, so either or both may be absent.
                    reader_LocalName = reader.LocalName;
                    /* read element sequenceNumber */
                    if (reader_LocalName.Equals("sequenceNumber"))
                    {
                        sequenceNumber = new MsgCount();
                        sequenceNumber.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        {
                            throw new XmlException("tag expected");
                        }
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            reader_LocalName = reader.LocalName;
                        }
                    }

                    /* read element requests */
                    if (reader_LocalName.Equals("requests"))
                    {
                        requests = new SignalRequestList();
                        requests.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        {
                            throw new XmlException("tag expected");
                        }
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            reader_LocalName = reader.LocalName;
                        }
                    }
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    /* read element requestor */
                    if (reader_LocalName.Equals("requestor"))
                    {
                        requestor = new RequestorDescription();
                        requestor.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        {
                            throw new XmlException("tag expected");
                        }
                    }
                    else
                    {
                        throw new Asn1XmlUnexpElemExc(reader_LocalName);
                    }
                }
                else
                {
                    // Reaching the end tag before requestor means the required field is absent.
                    throw new Asn1MissingRequiredException("requestor");
                }
                if (reader.NodeType == XmlNodeType.Element)
                {
                    reader_LocalName = reader.LocalName;
                    /* read element regional */
                    if (reader_LocalName.Equals("regional"))
                    {
                        regional = new SignalRequestMessage_regional();
                        regional.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        {
                            throw new XmlException("tag expected");
                        }
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            reader_LocalName = reader.LocalName;
                        }
                    }
                }
                // Any elements left after regional are captured whole as open types and stored in
                // extElem1 in document order from slot 0. Example: two unknown trailing elements
                // fill slots 0 and 1.
                Int32 extElems = 0;
                while (reader.NodeType == XmlNodeType.Element)
                {
                    Asn1OpenType xmlOpenType = new Asn1OpenType();
                    xmlOpenType.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                    if (extElem1 == null)
                    {
                        extElem1 = new Asn1OpenExt();
                    }
                    extElem1.SetOpenType(xmlOpenType, extElems++);
                }
                // Outside group mode the closing tag is consumed, so the caller resumes after this
                // element; in group mode the reader stays put for the enclosing decoder.
                if (!asGroup)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    reader.Read();
                }
            }
        }
        // end Decode()
        /// <summary>
        /// XML encode method for ASN.1 type SignalRequestMessage
        /// </summary>
        /// <param name="buffer">Buffer to contain encoded document</param>
        /// <param name="elemName">Element name to use when tagging encoded snippet</param>
        public override void Encode(Asn1XerEncoder buffer, String elemName)
        {
            // A null name falls back to the type name as the wrapping element.
            if (elemName == null)
            {
                elemName = "SignalRequestMessage";
            }
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            if (timeStamp != null)
            {
                buffer.Context.EventDispatcher.StartElement("timeStamp", -1);
                timeStamp.Encode(buffer, "timeStamp");
                buffer.Context.EventDispatcher.EndElement("timeStamp", -1);
            }
            // Unlike PER Encode, this method does not null-check second or requestor; calling
            // Encode on a null field throws NullReferenceException instead of
            // Asn1MissingRequiredException.
            buffer.Context.EventDispatcher.StartElement("second", -1);
            second.Encode(buffer, "second");
            buffer.Context.EventDispatcher.EndElement("second", -1);
            if (sequenceNumber != null)
            {
                buffer.Context.EventDispatcher.StartElement("sequenceNumber", -1);
                sequenceNumber.Encode(buffer, "sequenceNumber");
                buffer.Context.EventDispatcher.EndElement("sequenceNumber", -1);
            }
            if (requests != null)
            {
                buffer.Context.EventDispatcher.StartElement("requests", -1);
                requests.Encode(buffer, "requests");
                buffer.Context.EventDispatcher.EndElement("requests", -1);
            }
            buffer.Context.EventDispatcher.StartElement("requestor", -1);
            requestor.Encode(buffer, "requestor");
            buffer.Context.EventDispatcher.EndElement("requestor", -1);
            if (regional != null)
            {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                regional.Encode(buffer, "regional");
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }
            // Extension content is written after regional, the same place where the XML decoder
            // collects trailing unknown elements.
            if (extElem1 != null)
            {
                extElem1.Encode(buffer);
            }
            // DecrLevel undoes the IncrLevel above before the closing tag is written.
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
        // end Encode()
        public MinuteOfTheYear timeStamp;
        /// <summary>
        /// Required: PER Encode throws when it is null, and both decoders always set it or throw.
        /// </summary>
        public DSecond second;
        public MsgCount sequenceNumber;
        public SignalRequestList requests;
        /// <summary>
        /// Required, with the same rules as second.
        /// </summary>
        public RequestorDescription requestor;
        public SignalRequestMessage_regional regional;
        /// <summary>
        /// Holds extension additions the type does not name, in slot order; null when there are
        /// none.
        /// </summary>
        public Asn1OpenExt extElem1;
    }
    ;
}
