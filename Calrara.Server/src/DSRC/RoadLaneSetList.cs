namespace DSRC
{
    using Com.Garlabex.Asn1.Runtime;
    using System.Xml;
    using System.Collections.Generic;
    using System;

    /// <summary>Generated from ASN.1 module "DSRC", starting at text line 1.</summary>
    /// <seealso cref="DSRC._DSRCValues" />
    /// <remarks>Generated from ASN.1 SEQUENCE-OF definition that starts at text
    /// line 423, column 1.</remarks>
    public class RoadLaneSetList : Asn1SeqOf, Asn1XerDecodeMethod
    {
        /// <summary>Annotated ASN.1 Specification text</summary>
        /// <remarks>ASN.1 Source Text:
        /// <code>
        /// 
        /// RoadLaneSetList ::= SEQUENCE (SIZE(1..255)) OF GenericLane
        /// 
        /// </code></remarks>
        public string AsnTypeName
        {
            get { return "RoadLaneSetList"; }
        }


        public GenericLane[] elements;



        /// <summary>Constructor</summary>
        static RoadLaneSetList()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>Constructor</summary>
        public RoadLaneSetList()
        {

            elements = null;
        }

        /// <summary>Constructor</summary>
        public RoadLaneSetList(int numRecords)
        {
            // Slots start null; each one must be assigned a GenericLane before Encode.
            elements = new GenericLane[numRecords];
        }

        /// <summary>Constructor</summary>
        public RoadLaneSetList(GenericLane[] elements_)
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
                // The bounds of 1 to 255 must be set before DecodeLength so the count is read as a
                // constrained length; reordering them would change how the count bits are read.
                buffer.SetSizeConstraint(1, 255);
                int size0 = (int)buffer.DecodeLength();
                elements = new GenericLane[size0];
                for (int idx0 = 0;
                        idx0 < elements.Length;
                        idx0++)
                {
                    buffer.Context.EventDispatcher.StartElement("elements", idx0);
                    elements[idx0] = new GenericLane();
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
                // Encoding uses the same 1 to 255 bounds as decoding so both sides agree on the
                // length field; the array length itself is not checked before it is written.
                buffer.SetSizeConstraint(1, 255);
                buffer.EncodeLength(elements.Length);
                for (int idx0 = 0;
                        idx0 < elements.Length;
                        idx0++)
                {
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
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                }

                List<GenericLane> localList = new List<GenericLane>();
                while (reader.NodeType == XmlNodeType.Element)
                {
                    string name = reader.LocalName;
                    if (name.Equals("GenericLane"))
                    {
                        GenericLane element = new GenericLane();
                        element.Decode(reader, false);
                        // After each GenericLane the reader may sit on whitespace; MoveToContent
                        // moves it to the next tag so the loop condition can test it.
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
                elements = new GenericLane[localList.Count];
                localList.CopyTo(elements);
                if (!asGroup)
                {
                    // An element with a different name is rejected here rather than being left for
                    // the parent to read.
                    if (reader.NodeType == XmlNodeType.Element)
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    reader.Read();
                }
            }
            else
            {
                elements = new GenericLane[0];
                reader.Read();
            }
            // An empty list element passes through the else branch with no entries, so it fails
            // here; the limit of 255 matches the PER size bound.
            if (elements.Length < 1 || elements.Length > 255)
                throw new Asn1ConsVioException("elements.Length", elements.Length);
        }

        /// <summary>Xer encodes an instance of this type.</summary>
        /// <param name="buffer">XER Encoding output stream</param>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (null == elemName) elemName = "RoadLaneSetList";
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            // The start tag is already written when this throws, so the output stream is left
            // incomplete on a bad count.
            if (elements.Length < 1 || elements.Length > 255)
                throw new Asn1ConsVioException("elements.Length", elements.Length);
            for (int idx0 = 0;
                    idx0 < elements.Length;
                    idx0++)
            {
                buffer.Context.EventDispatcher.StartElement("elements[" + idx0 + "]", -1);
                ((Asn1Type)elements[idx0]).Encode(buffer, "GenericLane");
                buffer.Context.EventDispatcher.EndElement("elements[" + idx0 + "]", -1);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }
}
