/*
 * Holds the regional extension list of a MovementEvent: 1 to 4 RegionalExtension items, converted
 * to and from PER and XER. The PER path sets a 1 to 4 size constraint on the buffer before the
 * length is read or written, then handles each item through RegionalExtension's own methods. The
 * XER path gathers <RegionalExtension> children and checks the count afterwards.
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class MovementEvent_regional : Asn1SeqOf, Asn1XerDecodeMethod
{
    /// <summary>
    /// Can be null after the parameterless constructor; getLength and both encoders read
    /// elements.Length without a null check.
    /// </summary>
    public RegionalExtension[] elements;
    public string AsnTypeName { get { return "SEQUENCE OF"; } }
    static MovementEvent_regional()
    {
        _SetKey2(_DSRCValues._rtkey);
    }

    public MovementEvent_regional() { elements = null; }
    /// <summary>
    /// Creates numRecords null slots that must be filled before encoding, because each item's
    /// Encode is called directly.
    /// </summary>
    public MovementEvent_regional (int numRecords)
    {
        elements = new RegionalExtension[numRecords];
    }
    public MovementEvent_regional(RegionalExtension[] elements_)
    {
        elements = elements_;
    }
    public int getLength() { return elements.Length; }

    public override Asn1Type[] GetElementValues() { return elements; }

    public override void Decode (Asn1PerDecodeBuffer buffer)
    {
        // The constraint must be set before DecodeLength so the count is read in the form bounded
        // to 1 to 4.
        buffer.SetSizeConstraint(1, 4);
        int _num = (int)buffer.DecodeLength();

        elements = new RegionalExtension[_num];
        

        for (int i = 0; i < elements.Length; i++) {
            buffer.Context.EventDispatcher.StartElement("elements", i);
            elements[i] = new RegionalExtension();
            elements[i].Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("elements", i);
        }
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)
    {
        // Uses the same bounds as Decode, so the encoded length matches what the decoder expects.
        buffer.SetSizeConstraint(1, 4);
        buffer.EncodeLength(elements.Length);
        for (int i = 0; i < elements.Length; i++) {
            buffer.Context.EventDispatcher.StartElement("element", i);
            elements[i].Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("element", i);
        }
    }

    public void DecodeDocument(XmlReader reader)
    {
        reader.Read();
        if (!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");

        Decode(reader, false);
    }

    /// <summary>
    /// With asGroup true, the first non-RegionalExtension element ends the list and is left for the
    /// caller. With asGroup false, such an element throws Asn1XmlUnexpElemExc.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup)
    {
        // An empty element gives a zero-length array, which the final size check then rejects.
        if ((!asGroup) && reader.IsEmptyElement) {
            elements = new RegionalExtension[0];
            reader.Read();
        } else {
            if (!asGroup) {
                // position XMLReader at start tag
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    throw new XmlException("tag expected");
            }

            ArrayList listTmp = new ArrayList();
            while (reader.NodeType == XmlNodeType.Element) {
                string elemName = reader.LocalName;
                if (elemName.Equals("RegionalExtension")) {
                    RegionalExtension element = new RegionalExtension();
                    element.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");

                    listTmp.Add(element);
                } else {
                    if (asGroup)
                        break;
                    throw new Asn1XmlUnexpElemExc(elemName);
                }
            }

            elements = new RegionalExtension[listTmp.Count];
            listTmp.CopyTo(elements);

            if (!asGroup) {
                if (reader.NodeType == XmlNodeType.Element)
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                // position XmlReader after end tag
                reader.Read();
            }
        }

        // Runs after parsing on every path. For example, five RegionalExtension children parse and
        // then throw Asn1ConsVioException with the count 5.
        if (elements.Length < 1 ||
            elements.Length > 4) {
            throw new Asn1ConsVioException("elements.Length", elements.Length);
        }
    }

    public override void Encode (Asn1XerEncoder buffer, string elemName)
    {
        // This type has no name of its own, so it uses a fixed default tag when the caller passes
        // null.
        if (elemName == null) elemName = "SEQUENCE_OF";
        buffer.EncodeStartElement(elemName);
        
        buffer.IncrLevel();

        if (elements.Length < 1 ||
            elements.Length > 4) {
            throw new Asn1ConsVioException("elements.Length", elements.Length);
        }
        for (int i = 0; i < elements.Length; i++) {
            buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
            elements[i].Encode(buffer, "RegionalExtension");
            buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
        }
        

        buffer.DecrLevel();
        buffer.EncodeEndElement(elemName);
    }

}

}
