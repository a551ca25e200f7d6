/*
 * SteeringWheelAngle holds two required children, a SteeringWheelAngleValue and a
 * SteeringWheelAngleConfidence, and converts them to and from PER bits and XER XML. PER decode and
 * encode handle the children in fixed order, value first and confidence second, and write nothing
 * else around them. XER decode walks the reader one element at a time and requires both child tags
 * in that exact order. XER encode wraps both children in an outer element named by the caller or
 * by the type name. Each child step is bracketed by StartElement and EndElement events on the
 * buffer's context dispatcher, and Init clears both fields before every decode.
 */
using Com.Garlabex.Asn1.Runtime;
namespace Spatem
{
    /// <summary>
    /// Sequence definition
    /// </summary>
    public class SteeringWheelAngle : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
    {
        /// <summary>
        /// Class field
        /// </summary>
        public SteeringWheelAngleValue steeringWheelAngleValue;
        /// <summary>
        /// Class field
        /// </summary>
        public SteeringWheelAngleConfidence steeringWheelAngleConfidence;
        /// <summary>
        ///  Gets the ASN.1 type name, as it appears in the ASN.1 source declaration.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "SteeringWheelAngle";
            }
        }
        /// <summary>
        /// Runs once before the type is first used and hands the shared runtime key held by
        /// _ITS_ContainerValues to the base-class setter, as the other types in this namespace also
        /// do.
        /// </summary>
        static SteeringWheelAngle()
        {
            SteeringWheelAngle._SetKey2(_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SteeringWheelAngle()
        {
            // Both fields start out null, so PER encoding throws Asn1MissingRequiredException
            // until both fields are assigned.
            Init();
        }
        /// <summary>
        /// Value Constructor
        /// </summary>
        /// <param name="steeringWheelAngleValue_">
        /// SteeringWheelAngleValue
        /// </param>
        /// <param name="steeringWheelAngleConfidence_">
        /// SteeringWheelAngleConfidence
        /// </param>
        public SteeringWheelAngle(SteeringWheelAngleValue steeringWheelAngleValue_, SteeringWheelAngleConfidence steeringWheelAngleConfidence_)
        {
            // The objects passed in are stored as they are, with no null or range check; a null is
            // only caught by PER encoding.
            this.steeringWheelAngleValue = steeringWheelAngleValue_;
            this.steeringWheelAngleConfidence = steeringWheelAngleConfidence_;
        }
        /// <summary>
        /// Value Constructor
        /// </summary>
        /// <param name="steeringWheelAngleValue_">
        /// SteeringWheelAngleValue
        /// </param>
        /// <param name="steeringWheelAngleConfidence_">
        /// SteeringWheelAngleConfidence
        /// </param>
        public SteeringWheelAngle(long steeringWheelAngleValue_, long steeringWheelAngleConfidence_)
        {
            // Wraps raw numbers without checking ranges, so new SteeringWheelAngle(600, 1)
            // constructs, but XER encoding of the value throws Asn1ConsVioException because 600 is
            // above its upper bound of 512.
            this.steeringWheelAngleValue = new SteeringWheelAngleValue(steeringWheelAngleValue_);
            this.steeringWheelAngleConfidence = new SteeringWheelAngleConfidence(steeringWheelAngleConfidence_);
        }
        /// <summary>
        /// Initialization Method
        /// </summary>
        public void Init()
        {
            // Resets the instance to the empty state that both decode paths start from.
            steeringWheelAngleValue = null;
            steeringWheelAngleConfidence = null;
        }
        /// <summary>
        /// GetElementcCount Method
        /// </summary>
        public override int GetElementCount()
        {
            // Must agree with the indices 0 and 1 handled by GetElementValue and GetElementName.
            return 2;
        }
        /// <summary>
        /// Method to set value of the element present at given index.
        /// </summary>
        public override object GetElementValue(int index)
        {
            // The index order matches the wire order, value then confidence; any other index
            // returns null instead of throwing.
            switch (index)
            {
                case 0:
                    return steeringWheelAngleValue;
                case 1:
                    return steeringWheelAngleConfidence;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Method to get name of the child element present at given index.
        /// </summary>
        /// <param name="index">
        /// Index of the child element, whose name is required.
        /// <return>
        /// Name of the child element
        /// </return>
        /// </param>
        public override string GetElementName(int index)
        {
            // These names are the same strings that XER decode matches and XER encode writes as
            // child tags.
            switch (index)
            {
                case 0:
                    return "steeringWheelAngleValue";
                case 1:
                    return "steeringWheelAngleConfidence";
                default:
                    return null;
            }
        }
        /// <summary>
        ///  Method to decode ASN.1 encoded data for sequence
        /// </summary>
        /// <param name="buffer">
        /// Decode Buffer
        /// </param>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            // Clearing first means that if a child decode throws partway, the unread field stays
            // null instead of keeping data from an earlier decode of this instance.
            Init();
            ((Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase) buffer).Context.EventDispatcher.StartElement(
            "steeringWheelAngleValue",
            -1);
            // A fresh child is decoded with its own bounds of -511 to 512.
            steeringWheelAngleValue = new SteeringWheelAngleValue();
            ((Com.Garlabex.Asn1.Runtime.Asn1Type) this.steeringWheelAngleValue).Decode(buffer);
            ((Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase) buffer).Context.EventDispatcher.EndElement(
            "steeringWheelAngleValue",
            -1);
            ((Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase) buffer).Context.EventDispatcher.StartElement(
            "steeringWheelAngleConfidence",
            -1);
            // The confidence bits follow the value bits directly, so swapping these two steps
            // would misread every message.
            steeringWheelAngleConfidence = new SteeringWheelAngleConfidence();
            ((Com.Garlabex.Asn1.Runtime.Asn1Type) this.steeringWheelAngleConfidence).Decode(buffer);
            ((Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase) buffer).Context.EventDispatcher.EndElement(
            "steeringWheelAngleConfidence",
            -1);
        }
        /// <summary>
        /// Method to encode data to ASN.1 PER format
        /// </summary>
        /// <param name="buffer">
        /// Encode Buffer
        /// </param>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            // The cast to object forces a plain reference comparison with null, bypassing any
            // equality operator the child type might define.
            if ((object)this.steeringWheelAngleValue != null) {
                ((Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase) buffer).Context.EventDispatcher.StartElement(
            "steeringWheelAngleValue",
            -1);
                ((Com.Garlabex.Asn1.Runtime.Asn1Type) this.steeringWheelAngleValue).Encode(buffer);
                ((Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase) buffer).Context.EventDispatcher.EndElement(
            "steeringWheelAngleValue",
            -1);
            }
            else {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException(
                "steeringWheelAngleValue");
            }
            // If this check fails, the value field has already been written to the buffer, so the
            // exception leaves a partly filled buffer behind.
            if ((object)this.steeringWheelAngleConfidence != null) {
                ((Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase) buffer).Context.EventDispatcher.StartElement(
            "steeringWheelAngleConfidence",
            -1);
                ((Com.Garlabex.Asn1.Runtime.Asn1Type) this.steeringWheelAngleConfidence).Encode(buffer);
                ((Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase) buffer).Context.EventDispatcher.EndElement(
            "steeringWheelAngleConfidence",
            -1);
            }
            else {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException(
                "steeringWheelAngleConfidence");
            }
        }
        /// <summary>
        /// SEQUENCE XER Decode Method
        /// </summary>
        /// <param name="reader">
        /// XmlReader to parse
        /// </param>
        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            // Moves from the document start onto its first node. IsStartElement then skips
            // whitespace and checks that this node is an opening tag.
            reader.Read();
            if ( ! reader.IsStartElement())
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
            }
            // Passing false tells Decode that the reader sits on the outer SteeringWheelAngle
            // element and that Decode must consume that element's closing tag too.
            Decode(reader, false);
        }
        /// <summary>
        /// SEQUENCE XER Decode Method
        /// </summary>
        /// <param name="reader">
        /// XmlReader to parse
        /// </param>
        /// <param name="asGroup">
        /// decoding as group
        /// </param>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            Init();
            // A self-closing outer element has no children, so it falls through to the else branch
            // and is reported as missing its value.
            if (asGroup || ! reader.IsEmptyElement)
            {
                System.String token_ = null;
                if (!asGroup)
                {
                    // Steps past the outer start tag; MoveToContent skips whitespace so the reader
                    // lands on the first child tag or on the closing tag.
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element &&
                        reader.NodeType != System.Xml.XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
                // If the reader is already on an end tag, there is no first child and the value is
                // reported missing.
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    token_ = reader.LocalName;
                    // Order is strict: an input whose first child is steeringWheelAngleConfidence
                    // is rejected as an unexpected element.
                    if (token_.Equals("steeringWheelAngleValue"))
                    {
                        this.steeringWheelAngleValue = new SteeringWheelAngleValue();
                        // The child reads its whole element through ReadElementContentAsString,
                        // which leaves the reader just past the child's end tag.
                        this.steeringWheelAngleValue.Decode(reader, false);
                        // Skips whitespace between child tags so the checks below see the next
                        // real tag.
                        reader.MoveToContent();
                        if (reader.NodeType != System.Xml.XmlNodeType.Element &&
                        reader.NodeType != System.Xml.XmlNodeType.EndElement)
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }
                    }
                    else
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(token_);
                    }
                }
                else
                {
                    throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("steeringWheelAngleValue");
                }
                // The confidence child must follow the value immediately; reaching the outer end
                // tag here means it is missing.
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    token_ = reader.LocalName;
                    if (token_.Equals("steeringWheelAngleConfidence"))
                    {
                        this.steeringWheelAngleConfidence = new SteeringWheelAngleConfidence();
                        this.steeringWheelAngleConfidence.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != System.Xml.XmlNodeType.Element &&
                        reader.NodeType != System.Xml.XmlNodeType.EndElement)
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }
                    }
                    else
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(token_);
                    }
                }
                else
                {
                    throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("steeringWheelAngleConfidence");
                }
                // Only in non-group mode does this method own the outer closing tag; in group mode
                // the caller handles it.
                if (!asGroup)
                {
                    // A third child element after the confidence is rejected instead of being
                    // skipped.
                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    // Consumes the outer end tag so the caller continues from the next sibling.
                    reader.Read();
                }
            }
            else
            {
                // Required element is missing.
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("steeringWheelAngleValue");
            }
        }
        ///<summary>
        /// XERCoder for SEQUENCE
        ///</summary>
        ///<param name="buffer">
        /// Encode Buffer
        ///</param>
        ///<param name="elemName">
        /// Element name to use for encoding. If null then
        /// the type name is used as the element name.
        ///</param>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, System.String elemName)
        {
            // A null element name falls back to the ASN.1 type name, which makes the outer tag
            // SteeringWheelAngle.
            if (elemName == null) 
            {
                elemName = "SteeringWheelAngle";
            }
            // IncrLevel here and DecrLevel before the closing tag must stay paired around the
            // children.
            buffer.EncodeStartElement(elemName);
            ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder) buffer).IncrLevel();
            ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder) buffer).Context.EventDispatcher.StartElement(
            "steeringWheelAngleValue",
            -1);
            // Children are written in the same order and under the same tag names that XER decode
            // expects.
            this.steeringWheelAngleValue.Encode(buffer, "steeringWheelAngleValue");
            ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder) buffer).Context.EventDispatcher.EndElement("steeringWheelAngleValue"
            ,
            -1);
            ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder) buffer).Context.EventDispatcher.StartElement(
            "steeringWheelAngleConfidence",
            -1);
            // Written second so that the strict order check in XER decode accepts the output.
            this.steeringWheelAngleConfidence.Encode(buffer, "steeringWheelAngleConfidence");
            ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder) buffer).Context.EventDispatcher.EndElement(
            "steeringWheelAngleConfidence",
            -1);
            ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder) buffer).DecrLevel();
            // Closes with the same name used to open, including when that name came from the
            // fallback.
            buffer.EncodeEndElement(elemName);
        }
    }
}
