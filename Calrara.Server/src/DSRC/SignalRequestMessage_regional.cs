/*
 * Holds a SEQUENCE OF between one and four RegionalExtension entries and converts it to and from
 * PER and XML. The PER methods set a 1 to 4 size constraint on the buffer just before reading or
 * writing the count, and then process each entry in array order. The XML decoder gathers
 * RegionalExtension children into a list and checks the 1 to 4 bound only after the whole element
 * has been read. XML encode checks the bound after writing the start tag and before writing any
 * child.
 */
using Com.Garlabex.Asn1.Runtime;
using System.Collections.Generic;
using System.Xml;

namespace DSRC
{
    /// <summary>
    /// ASN.1 SEQUENCE OF  - Class SignalRequestMessage_regional
    /// </summary>
    public class SignalRequestMessage_regional : Asn1SeqOf, Asn1XerDecodeMethod
    {
        public SignalRequestMessage_regional()
        {
            // elements stays null until a decode or an assignment sets it; getLength and the
            // encoders dereference it, so they throw while it is null.
            elements = null;
        }
        public SignalRequestMessage_regional(int numRecords)
        {
            // Creates numRecords null slots, and every slot must be filled before encoding. Only
            // counts from 1 to 4 pass the encoders' constraints.
            elements = new RegionalExtension[numRecords];
        }
        static SignalRequestMessage_regional()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>Initialize Constructor</summary>
        public SignalRequestMessage_regional(RegionalExtension[] elements_)
        {
            elements = elements_;
        }

        public int getLength()
        {
            return elements.Length;
        }

        /// <summary>
        /// ASN.1 specified acessor method for ASN.1 defined type name
        /// </summary>
        public string AsnTypeName
        {
            get { return "SEQUENCE OF"; }
        }

        /// <returns>list of child elements</returns>
        public override Asn1Type[] GetElementValues()
        {
            // Returns the stored array itself, so any change a caller makes to its slots changes
            // this object.
            Asn1Type[] arr = elements;
            return arr;
        }

        /* Decodes a list of RegionalExtension from its basic PER encoding. */
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // The constraint must be set before DecodeLength so the count is read as the bounded 1
            // to 4 form, matching Encode's call.
            buffer.SetSizeConstraint(1, 4);
            var count = (int)buffer.DecodeLength();
            elements = new RegionalExtension[count];
            for (var i = 0; i < elements.Length; i++)
            {
                buffer.Context.EventDispatcher.StartElement("elements", i);
                elements[i] = new RegionalExtension();
                elements[i].Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("elements", i);
            }
        }
        // end decode()

        /* Encodes a list of RegionalExtension and writes it to the specified buffer. */
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // The same 1 to 4 constraint as Decode. The length is written from elements.Length, so
            // a null slot only fails when its Encode is called.
            buffer.SetSizeConstraint(1, 4);
            buffer.EncodeLength(elements.Length);
            for (var i = 0; i < elements.Length; i++)
            {
                buffer.Context.EventDispatcher.StartElement("element", i);
                elements[i].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("element", i);
            }
        }

        /* Decodes this type using the specified <c>XmlReader</c>. */
        public void DecodeDocument(XmlReader reader)
        {
            // Moves to the root element, requires a start tag, and then decodes it with asGroup
            // false so the wrapper is consumed.
            reader.Read();
            if (!reader.IsStartElement())
            {
                throw new Asn1Exception("start tag expected");
            }
            Decode(reader, false);
        }
        // end decode()

        /* Decodes this type from its XER encoding read using the specified
			<c>XmlReader</c>. */
        public void Decode(XmlReader reader, bool asGroup)
        {
            // A non-empty wrapper, or group mode, reads child elements. An empty wrapper yields
            // zero entries, which then fails the size check.
            if (asGroup || !reader.IsEmptyElement)
            {
                if (!asGroup)
                {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                var listOf_ = new List<RegionalExtension>();
                while (reader.NodeType == XmlNodeType.Element)
                {
                    var reader_LocalName = reader.LocalName;
                    // Only RegionalExtension children are accepted. In group mode another name
                    // ends the list, leaving that element for the enclosing decoder.
                    if (reader_LocalName.Equals("RegionalExtension"))
                    {
                        var entry = new RegionalExtension();
                        entry.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        {
                            throw new XmlException("tag expected");
                        }
                        listOf_.Add(entry);
                    }
                    else if (asGroup)
                    {
                        break;
                    }
                    else
                    {
                        throw new Asn1XmlUnexpElemExc(reader_LocalName);
                    }
                }
                elements = new RegionalExtension[listOf_.Count];
                listOf_.CopyTo(elements);
                if (!asGroup)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    reader.Read();
                }
            }
            else
            {
                // Empty XML tag
                elements = new RegionalExtension[0];
                reader.Read();
            }
            // The bound is checked after reading, so the reader has already moved past the element
            // when this throws. Example: five entries throw Asn1ConsVioException with 5.
            if (elements.Length < 1 || elements.Length > 4)
            {
                throw new Asn1ConsVioException("elements.Length", elements.Length);
            }
        }
        // end decode()

        /* Encodes this type using the specified <c>XmlWriter</c>. */
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (elemName == null)
            {
                // The default wrapper name is SEQUENCE_OF, because the XML element name cannot
                // contain a space.
                elemName = "SEQUENCE_OF";
            }
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            // The start tag has already been written, so a count outside 1 to 4 leaves an unclosed
            // element in the encoder.
            if (elements.Length < 1 || elements.Length > 4)
            {
                throw new Asn1ConsVioException("elements.Length", elements.Length);
            }
            for (var i = 0; i < elements.Length; i++)
            {
                buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
                elements[i].Encode(buffer, "RegionalExtension");
                buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }

        public RegionalExtension[] elements;
    }
    ;
}
