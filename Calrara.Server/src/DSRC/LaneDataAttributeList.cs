/*
 * Holds one to eight LaneDataAttribute choices and converts the list to and from PER and XER. PER
 * writes a length under the 1 to 8 size constraint, followed by each choice's own PER encoding.
 * XML decoding reads each alternative tag directly under the list element, decoding every
 * LaneDataAttribute in group mode. XML encoding mirrors this by giving each choice an empty
 * element name, so no per-item wrapper is written. Both XML paths check the 1 to 8 bound.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneDataAttributeList: Asn1SeqOf, Asn1XerDecodeMethod {
    /// <summary>
    /// This is null after the parameterless constructor. getLength and the encoders dereference it,
    /// so it must be set first.
    /// </summary>
    public LaneDataAttribute[] elements;

    public string AsnTypeName { get { return "LaneDataAttributeList"; } }

// Constructors 

    static LaneDataAttributeList () {
        _SetKey2(_DSRCValues._rtkey);
    }

    public LaneDataAttributeList () {
        elements = null;
    }

    /// <summary>
    /// Allocates numRecords null slots, and each slot must be filled before encoding.
    /// </summary>
    public LaneDataAttributeList (int numRecords) {
        elements = new LaneDataAttribute [numRecords];
    }

    public LaneDataAttributeList (LaneDataAttribute[] elements_) {
        elements = elements_;
    }

    public int getLength () { return elements.Length ; }

    /// <summary>
    /// Returns the array itself rather than a copy. Through array covariance, storing anything but
    /// a LaneDataAttribute in the result throws ArrayTypeMismatchException.
    /// </summary>
    public override Asn1Type[] GetElementValues()
    {
        Asn1Type[] val = elements;
        return val;
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)
    {
        // The 1 to 8 bound is set before DecodeLength reads the count under it, and Encode sets
        // the same bound before writing.
        buffer.SetSizeConstraint(1, 8);
        int elementCount = (int)buffer.DecodeLength();
        
        elements = new LaneDataAttribute[elementCount];
        for (int i = 0; i < elements.Length; i++) {
            buffer.Context.EventDispatcher.StartElement("elements", i);

            elements[i] = new LaneDataAttribute();
            elements[i].Decode(buffer);

            buffer.Context.EventDispatcher.EndElement("elements", i);
        }
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)
    {
        buffer.SetSizeConstraint(1, 8);
        buffer.EncodeLength(elements.Length);
        for (int i = 0; i < elements.Length; i++) {
            buffer.Context.EventDispatcher.StartElement("element", i);

            elements[i].Encode(buffer);

            buffer.Context.EventDispatcher.EndElement("element", i);
        }
    }

    public void DecodeDocument (XmlReader reader)
    {
        reader.Read(); // move past XMLDecl and any PIs and comments
        if (!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        Decode(reader, false);
    }
    public void Decode (XmlReader reader, bool asGroup)
    {
        // An empty element produces an empty array, which the size check below then
        // rejects.
        if (!reader.IsEmptyElement)
        {
            /* read elements */
            reader.Read();
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element &&
                reader.NodeType != XmlNodeType.EndElement)
                throw new XmlException("tag expected");

            System.Collections.Generic.List<LaneDataAttribute> elemList_ = new System.Collections.Generic.List<LaneDataAttribute>();
            // Each child element is one choice alternative. The loop stops at the first
            // non-element node, normally the list's end tag.
            while (reader.NodeType == XmlNodeType.Element)
            {
                LaneDataAttribute elem_;
                elem_ = new LaneDataAttribute();
                // In group mode the reader is on the alternative tag itself, for example
                // laneAngle, not on a per-item wrapper.
                elem_.Decode(reader, true);

                reader.MoveToContent();
                if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
                {
                    throw new XmlException("tag expected");
                }

                elemList_.Add(elem_);
            }

            elements = new LaneDataAttribute[elemList_.Count];
            elemList_.CopyTo(elements);

            if (reader.NodeType == XmlNodeType.Element)
                throw new Asn1XmlUnexpElemExc(reader.LocalName);

            // Consumes the list's end tag.
            reader.Read();
        }
        else {
            elements = new LaneDataAttribute[0];
            reader.Read();
        }

            if ((elements.Length < 1) || (elements.Length > 8))
                throw new Asn1ConsVioException("elements.Length", elements.Length);

    }

    public override void Encode (Asn1XerEncoder buffer, String elemName)
    {
        if (elemName == null)
            elemName = "LaneDataAttributeList";

        buffer.EncodeStartElement(elemName);
        buffer.IncrLevel();

            // The count is checked after the start tag has been emitted but before any item is
            // written.
            if ((elements.Length < 1) || (elements.Length > 8))
                throw new Asn1ConsVioException("elements.Length", elements.Length);

            for (int i = 0; i < elements.Length; i++) {
                buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
                // Items are written without a wrapper, matching the group-mode read in Decode.
                elements[i].Encode(buffer, "");
                buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
            }

        buffer.DecrLevel();
        buffer.EncodeEndElement(elemName);
    }
}
}
