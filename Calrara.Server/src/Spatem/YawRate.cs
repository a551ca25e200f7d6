/*
 * Holds a yaw rate as a required value followed by a required confidence, and converts it to and
 * from PER (through bit buffers) and XER (through an XmlReader or an XER encoder). Every path
 * handles the value first and the confidence second. The PER paths and the XER encoder wrap each
 * field in StartElement and EndElement events on the buffer's context dispatcher. Init resets both
 * fields, and each decoder calls it before building new field objects. The element-count, name and
 * value methods expose the fields by index to the generic Asn1Seq.ToString.
 */
namespace Spatem
{
    using Com.Garlabex.Asn1.Runtime;
    using System;
    using System.Xml;

    /// <summary>
    /// Sequence of two required fields, in this order; both encoders throw or fail if either is
    /// null.
    /// </summary>
    public class YawRate : Asn1Seq, Asn1XerDecodeMethod
    {
        public YawRateValue yawRateValue;
        public YawRateConfidence yawRateConfidence;

        static YawRate()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// The default constructor leaves both fields null, so the object must be filled or decoded
        /// before encoding.
        /// </summary>
        public YawRate()
        {
            this.Init();
        }

        public YawRate(YawRateValue yawRateValue_, YawRateConfidence yawRateConfidence_)
        {
            this.yawRateValue = yawRateValue_;
            this.yawRateConfidence = yawRateConfidence_;
        }

        /// <summary>
        /// Wraps the raw number in a new YawRateValue, and the confidence is stored as given.
        /// </summary>
        public YawRate(long yawRateValue_, YawRateConfidence yawRateConfidence_)
        {
            this.yawRateValue = new YawRateValue(yawRateValue_);
            this.yawRateConfidence = yawRateConfidence_;
        }

        /// <summary>
        /// Called by the default constructor and by both decoders, so a field that was not decoded
        /// is always null rather than stale.
        /// </summary>
        public void Init()
        {
            this.yawRateValue = null;
            this.yawRateConfidence = null;
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Clears both fields first, so a failed decode never leaves values from a previous
            // message.
            this.Init();
            ((Asn1MessageBufferBase) buffer).Context.EventDispatcher.StartElement("yawRateValue", -1);
            // A fresh instance is decoded, so a YawRateValue that a caller kept from an earlier
            // decode is not overwritten.
            this.yawRateValue = new YawRateValue();
            this.yawRateValue.Decode(buffer);
            ((Asn1MessageBufferBase) buffer).Context.EventDispatcher.EndElement("yawRateValue", -1);
            ((Asn1MessageBufferBase) buffer).Context.EventDispatcher.StartElement("yawRateConfidence", -1);
            // The confidence is decoded inline instead of through YawRateConfidence.Decoder, but
            // uses the same 4-bit PER rule.
            int num = YawRateConfidence.DecodeEnumValue(buffer);
            // Turns the decoded index into a YawRateConfidence instance, the same conversion the
            // XML path uses after ParseValue.
            this.yawRateConfidence = YawRateConfidence.ValueOf(num);
            ((Asn1MessageBufferBase) buffer).Context.EventDispatcher.EndElement("yawRateConfidence", -1);
        }

        /// <summary>
        /// Read moves to the first node, and IsStartElement skips any declaration, whitespace or
        /// comments to reach the root. The root's name is never checked, so any start tag is taken
        /// as the YawRate wrapper.
        /// </summary>
        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement())
            {
                throw new Asn1Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// With asGroup set, the reader must already be on the first child, and the wrapper's start
        /// and end tags belong to the caller, so neither is read here.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup)
        {
            string localName;
            this.Init();
            // An empty <YawRate/> has no required children, so it fails at once.
            if (!asGroup && reader.IsEmptyElement)
            {
                throw new Asn1MissingRequiredException("yawRateValue");
            }
            if (!asGroup)
            {
                // Steps from the wrapper's start tag into its content, and MoveToContent then
                // skips whitespace to the first child or to the closing tag.
                reader.Read();
                reader.MoveToContent();
                if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
                {
                    throw new XmlException("tag expected");
                }
            }
            // Children must appear in schema order; a confidence before the value is reported as
            // an unexpected element.
            if (reader.NodeType == XmlNodeType.Element)
            {
                localName = reader.LocalName;
                if (localName.Equals("yawRateValue"))
                {
                    this.yawRateValue = new YawRateValue();
                    this.yawRateValue.Decode(reader, false);
                    // Skips whitespace so the next check sees the following tag.
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(localName);
                }
            }
            else
            {
                // The reader is on an end tag, meaning the wrapper closed with no children.
                throw new Asn1MissingRequiredException("yawRateValue");
            }
            if (reader.NodeType == XmlNodeType.Element)
            {
                localName = reader.LocalName;
                if (localName.Equals("yawRateConfidence"))
                {
                    // The confidence is written as an element that wraps one empty element named
                    // by the identifier, for example <yawRateConfidence><x/></yawRateConfidence>.
                    // A self-closing <yawRateConfidence/> has no identifier.
                    if (reader.IsEmptyElement)
                    {
                        throw new Asn1Exception("unexpected empty element");
                    }
                    reader.Read();
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new XmlException("tag expected");
                    }
                    // An end tag here means <yawRateConfidence></yawRateConfidence> with no
                    // identifier element inside.
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        throw new Asn1Exception("empty element content");
                    }
                    string str2 = reader.LocalName;
                    // The identifier may be written as <x/> or as <x></x>. In the second form the
                    // next node has to be its end tag, so text or a child inside it is rejected.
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
                    reader.Read();
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new XmlException("tag expected");
                    }
                    // Only one identifier is allowed, so a second element inside the confidence
                    // fails here.
                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new Asn1Exception("end of element content expected");
                    }
                    // Consumes the closing yawRateConfidence tag before the identifier is
                    // converted.
                    reader.Read();
                    // An unknown identifier gives -999, which ValueOf rejects with an exception.
                    int num = YawRateConfidence.ParseValue(str2);
                    this.yawRateConfidence = YawRateConfidence.ValueOf(num);
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(localName);
                }
            }
            else
            {
                // The wrapper ended after the value, so the confidence is absent.
                throw new Asn1MissingRequiredException("yawRateConfidence");
            }
            if (!asGroup)
            {
                // Any third child element is an error; the end tag is then consumed.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                // Consumes the wrapper's end tag. In group mode that tag belongs to the caller and
                // is left alone.
                reader.Read();
            }
        }

        /// <summary>
        /// Fields are written in declaration order with no presence bits, since both are required.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // The null test comes first, so a missing field throws before any StartElement event
            // is sent for it.
            if (this.yawRateValue != null)
            {
                ((Asn1MessageBufferBase) buffer).Context.EventDispatcher.StartElement("yawRateValue", -1);
                this.yawRateValue.Encode(buffer);
                ((Asn1MessageBufferBase) buffer).Context.EventDispatcher.EndElement("yawRateValue", -1);
            }
            else
            {
                throw new Asn1MissingRequiredException("yawRateValue");
            }
            if (this.yawRateConfidence != null)
            {
                ((Asn1MessageBufferBase) buffer).Context.EventDispatcher.StartElement("yawRateConfidence", -1);
                this.yawRateConfidence.Encode(buffer);
                ((Asn1MessageBufferBase) buffer).Context.EventDispatcher.EndElement("yawRateConfidence", -1);
            }
            else
            {
                throw new Asn1MissingRequiredException("yawRateConfidence");
            }
        }

        /// <summary>
        /// Unlike the PER encoder, this one has no null check, so a missing field raises
        /// NullReferenceException instead of the missing-required exception.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (elemName == null)
            {
                elemName = "YawRate";
            }
            // Opens the wrapper under the given or default name, and the matching end tag below
            // uses the same name.
            buffer.EncodeStartElement(elemName);
            ((Asn1XmlXerEncoder) buffer).IncrLevel();
            ((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.StartElement("yawRateValue", -1);
            // Child element names are fixed to the field names, whatever wrapper name was passed
            // in.
            this.yawRateValue.Encode(buffer, "yawRateValue");
            ((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.EndElement("yawRateValue", -1);
            ((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.StartElement("yawRateConfidence", -1);
            this.yawRateConfidence.Encode(buffer, "yawRateConfidence");
            ((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.EndElement("yawRateConfidence", -1);
            ((Asn1XmlXerEncoder) buffer).DecrLevel();
            buffer.EncodeEndElement(elemName);
        }

        /// <summary>
        /// The element count and the index order below must match the declared field order.
        /// </summary>
        public override int GetElementCount()
        {
            return 2;
        }

        /// <summary>
        /// Any index other than 0 or 1 yields null. Asn1Seq.ToString skips null values, so a
        /// YawRate with an unset field prints only the other one, for example { yawRateValue = ...
        /// }.
        /// </summary>
        public override object GetElementValue(int index)
        {
            switch (index)
            {
                case 0:
                    return this.yawRateValue;

                case 1:
                    return this.yawRateConfidence;
            }
            return null;
        }

        public override string GetElementName(int index)
        {
            switch (index)
            {
                case 0:
                    return "yawRateValue";

                case 1:
                    return "yawRateConfidence";
            }
            return null;
        }

        /// <summary>
        /// Matches the default wrapper name the XER encoder uses when elemName is null.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "YawRate";
            }
        }
    }
}
