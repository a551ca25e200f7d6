namespace DSRC
{
    using Com.Garlabex.Asn1.Runtime;
    using System.Xml;
    using System.Collections.Generic;
    using System;

    /// <summary>Generated from ASN.1 module "DSRC", starting at text line 1.</summary>
    /// <seealso cref="DSRC._DSRCValues" />
    /// <remarks>Generated from ASN.1 SEQUENCE-OF definition that starts at text
    /// line 850, column 1.</remarks>
    public class RestrictionUserType_regional : Asn1SeqOf, Asn1XerDecodeMethod
    {
        /// <summary>Annotated ASN.1 Specification text</summary>
        /// <remarks>ASN.1 Source Text:
        /// <code>
        /// 
        /// RestrictionUserType-regional ::= SEQUENCE (SIZE(1..4), ...) OF RegionalExtension {
        /// regionId  RegionId,
        /// regExtValue  RegionalExtension { 
        /// REGION-EXT.&amp;Type({RestrictionClassID-Regional})
        /// } 
        /// }-- &lt;&lt; gotten from BAP(for motorcycles only)
        /// 
        /// </code></remarks>
        public string AsnTypeName
        {
            get { return "SEQUENCE OF"; }
        }


        public RegionalExtension[] elements;



        /// <summary>Constructor</summary>
        static RestrictionUserType_regional()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>Constructor</summary>
        public RestrictionUserType_regional()
        {

            // Elements stays null until a decode or an assignment, so getLength and the encoders
            // fail on a default-constructed instance.
            elements = null;
        }

        /// <summary>Constructor</summary>
        public RestrictionUserType_regional(int numRecords)
        {
            // The array holds numRecords null slots that must be filled before encoding.
            elements = new RegionalExtension[numRecords];
        }

        /// <summary>Constructor</summary>
        public RestrictionUserType_regional(RegionalExtension[] elements_)
        {
            elements = elements_;

        }
        public int getLength()
        {
            return elements.Length;
        }

        /// <summary>Provides access to constraints in parent ASN.1 types</summary>
        public override Asn1Type[] GetElementValues()
        {
            var values = elements;
            return values;
        }

        /// <summary>Decodes this instance</summary>
        /// <param name="buffer">PER message buffer containing data to be decoded</param>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {

            {
                // The size bounds must be set before DecodeLength, since it reads the count as a
                // constrained length of 1 to 4; a count outside that range is rejected by the
                // runtime rather than producing an array.
                buffer.SetSizeConstraint(1, 4);
                int size0 = (int)buffer.DecodeLength();
                elements = new RegionalExtension[size0];
                for (int idx0 = 0;
                        idx0 < elements.Length;
                        idx0++)
                {
                    buffer.Context.EventDispatcher.StartElement("elements", idx0);
                    elements[idx0] = new RegionalExtension();
                    ((Asn1Type)elements[idx0]).Decode(buffer);
                    buffer.Context.EventDispatcher.EndElement("elements", idx0);
                }
            }
        }

        /// <summary>Encodes this instance</summary>
        /// <param name="buffer">PER message buffer for encoding output</param>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {

            {
                // The same 1 to 4 bounds must be set before EncodeLength so the count is written
                // in the form Decode expects; an array with zero or more than four entries is not
                // checked here.
                buffer.SetSizeConstraint(1, 4);
                buffer.EncodeLength(elements.Length);
                for (int idx0 = 0;
                        idx0 < elements.Length;
                        idx0++)
                {
                    // Encode reports events named "element" while Decode reports "elements"; a
                    // listener matching on the name sees them differently.
                    buffer.Context.EventDispatcher.StartElement("element", idx0);
                    ((Asn1Type)elements[idx0]).Encode(buffer);
                    buffer.Context.EventDispatcher.EndElement("element", idx0);
                }
            }
        }  // Encode

        /// <summary>Decodes an instance of this class from an XML document.</summary>
        /// <param name="reader">.NET XmlReader instance housing the ASN.1 value to be
        /// decoded</param>
        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");
            this.Decode(reader, false);
        }


        /// <summary>Called by a parent element to decode member values of this
        /// instance.</summary>
        /// <param name="reader">.NET XmlReader instance housing the ASN.1 value to be
        /// decoded</param>
        /// <param name="asGroup">When false, this instance will be treated as a model
        /// group; that is, the next element in the XML document will be decoded into
        /// this instance.</param>
        public void Decode(XmlReader reader, bool asGroup)
        {
            if (asGroup || !reader.IsEmptyElement)
            {
                if (!asGroup)
                {
                    // Reading past the start tag leaves the reader on the first child, or on the
                    // end tag when the list has no entries, which then fails the count check
                    // below.
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                }

                List<RegionalExtension> localList = new List<RegionalExtension>();
                while (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.LocalName;
                    if (name.Equals("RegionalExtension"))
                    {
                        RegionalExtension element = new RegionalExtension();
                        element.Decode(reader, false);
                        // Each child decode leaves the reader just past its end tag; MoveToContent
                        // skips whitespace so the loop test sees the next element or the parent's
                        // end tag.
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                        localList.Add(element);
                    }
                    else if (asGroup)
                        break;
                    else
                        throw new Asn1XmlUnexpElemExc(name);
                }
                elements = new RegionalExtension[localList.Count];
                localList.CopyTo(elements);
                if (!asGroup)
                {
                    // When not decoding as a group, any element other than RegionalExtension left
                    // at this point is rejected rather than ignored.
                    if (reader.NodeType == XmlNodeType.Element)
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    // This consumes the closing tag of the list itself, so the caller resumes
                    // after it.
                    reader.Read();
                }
            }
            else
            {
                elements = new RegionalExtension[0];
                reader.Read();
            }
            // The count check runs after the element loop, so an empty element or an empty list
            // fails here; a list of five or more items fails only after all of them have been
            // read.
            if (elements.Length < 1 || elements.Length > 4)
                throw new Asn1ConsVioException("elements.Length", elements.Length);
        }

        /// <summary>Xer encodes an instance of this type.</summary>
        /// <param name="buffer">XER Encoding output stream</param>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // A null element name falls back to the generic SEQUENCE_OF tag, not the type's own
            // name.
            if (null == elemName) elemName = "SEQUENCE_OF";
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            // The bound is checked after the start tag is written, so a bad count leaves a partial
            // start element in the output.
            if (elements.Length < 1 || elements.Length > 4)
                throw new Asn1ConsVioException("elements.Length", elements.Length);
            for (int idx0 = 0;
                    idx0 < elements.Length;
                    idx0++)
            {
                buffer.Context.EventDispatcher.StartElement("elements[" + idx0 + "]", -1);
                ((Asn1Type)elements[idx0]).Encode(buffer, "RegionalExtension");
                buffer.Context.EventDispatcher.EndElement("elements[" + idx0 + "]", -1);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }
}
