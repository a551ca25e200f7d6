/*
 * Holds a list of 1 to 16 MovementEvent items and converts it to and from PER and XER. The PER
 * path sets the size constraint on the buffer before the length is read or written, and then
 * handles each item through MovementEvent's own methods. The XER path collects <MovementEvent>
 * children until a non-element node is reached, then checks the count against the same 1 to 16
 * range.
 */
using System;
using System.Collections;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class MovementEventList : Asn1SeqOf, Asn1XerDecodeMethod
{
    /// <summary>
    /// Can be null after the parameterless constructor; getLength and both encoders read
    /// elements.Length directly.
    /// </summary>
    public MovementEvent[] elements;
    public string AsnTypeName { get { return "MovementEventList"; } }
    static MovementEventList()
    {
        _SetKey2(_DSRCValues._rtkey);
    }

    public MovementEventList() { elements = null; }
    /// <summary>
    /// Creates numRecords null slots that the caller must fill before encoding, because each item
    /// is encoded without a null check.
    /// </summary>
    public MovementEventList (int numRecords)
    {
        elements = new MovementEvent[numRecords];
    }
    public MovementEventList(MovementEvent[] elements_)
    {
        elements = elements_;
    }
    public int getLength() { return elements.Length; }

    public override Asn1Type[] GetElementValues() { return elements; }

    public override void Decode (Asn1PerDecodeBuffer buffer)
    {
        // The constraint must be set before DecodeLength, which reads the item count within 1 to
        // 16.
        buffer.SetSizeConstraint(1, 16);
        int _num = (int)buffer.DecodeLength();

        elements = new MovementEvent[_num];
        

        for (int i = 0; i < elements.Length; i++) {
            buffer.Context.EventDispatcher.StartElement("elements", i);
            elements[i] = new MovementEvent();
            elements[i].Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("elements", i);
        }
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)
    {
        // Matches the constraint used in Decode, so the length is encoded in the same form that
        // Decode expects to read.
        buffer.SetSizeConstraint(1, 16);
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
    /// With asGroup true, the first element that is not MovementEvent ends the list and is left for
    /// the caller. With asGroup false, such an element throws Asn1XmlUnexpElemExc.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup)
    {
        // An empty element yields a zero-length array. That array then fails the size check at the
        // end, so an empty list is rejected, not accepted.
        if ((!asGroup) && reader.IsEmptyElement) {
            elements = new MovementEvent[0];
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
                if (elemName.Equals("MovementEvent")) {
                    MovementEvent element = new MovementEvent();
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

            elements = new MovementEvent[listTmp.Count];
            listTmp.CopyTo(elements);

            if (!asGroup) {
                if (reader.NodeType == XmlNodeType.Element)
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                // position XmlReader after end tag
                reader.Read();
            }
        }

        // The size check runs after parsing on every path. For example, 17 children parse
        // successfully and then throw Asn1ConsVioException with the count 17.
        if (elements.Length < 1 ||
            elements.Length > 16) {
            throw new Asn1ConsVioException("elements.Length", elements.Length);
        }
    }

    public override void Encode (Asn1XerEncoder buffer, string elemName)
    {
        if (elemName == null) elemName = "MovementEventList";
        buffer.EncodeStartElement(elemName);
        
        buffer.IncrLevel();

        // The count is checked before any item is written.
        if (elements.Length < 1 ||
            elements.Length > 16) {
            throw new Asn1ConsVioException("elements.Length", elements.Length);
        }
        for (int i = 0; i < elements.Length; i++) {
            buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
            elements[i].Encode(buffer, "MovementEvent");
            buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
        }
        

        buffer.DecrLevel();
        buffer.EncodeEndElement(elemName);
    }

}

}
