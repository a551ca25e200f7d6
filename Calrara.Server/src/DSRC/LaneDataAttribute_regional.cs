/*
 * Holds one to four RegionalExtension values for the regional alternative of LaneDataAttribute and
 * converts them to and from PER and XER. PER writes a count under the 1 to 4 size constraint,
 * followed by each element. XML decoding expects every item in a RegionalExtension tag. On its own
 * it rejects any other tag, while in group mode an unknown tag ends the list and is left for the
 * caller. Both XML paths enforce the 1 to 4 count.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
public class LaneDataAttribute_regional: Asn1SeqOf, Asn1XerDecodeMethod {
    /// <summary>
    /// This is null after the parameterless constructor, so set it before calling getLength or
    /// encoding.
    /// </summary>
    public RegionalExtension[] elements;

    /// <summary>
    /// Reports the generic ASN.1 kind as the type name, not a named type.
    /// </summary>
    public string AsnTypeName { get { return "SEQUENCE OF"; } }

// Constructors 

    static LaneDataAttribute_regional () {
        _SetKey2(_DSRCValues._rtkey);
    }

    public LaneDataAttribute_regional () {
        elements = null;
    }

    public LaneDataAttribute_regional (int numRecords) {
        elements = new RegionalExtension [numRecords];
    }

    public LaneDataAttribute_regional (RegionalExtension[] elements_) {
        elements = elements_;
    }

    public int getLength () { return elements.Length ; }

    public override Asn1Type[] GetElementValues()
    {
        Asn1Type[] val = elements;
        return val;
    }

    public override void Decode (Asn1PerDecodeBuffer buffer)
    {
        // The count is read under a 1 to 4 bound; an encoded count of 3 leads to three
        // RegionalExtension decodes.
        buffer.SetSizeConstraint(1, 4);
        int elementCount = (int)buffer.DecodeLength();
        
        elements = new RegionalExtension[elementCount];
        for (int i = 0; i < elements.Length; i++) {
            buffer.Context.EventDispatcher.StartElement("elements", i);

            elements[i] = new RegionalExtension();
            elements[i].Decode(buffer);

            buffer.Context.EventDispatcher.EndElement("elements", i);
        }
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)
    {
        buffer.SetSizeConstraint(1, 4);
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
    /// <summary>
    /// With asGroup false, the reader is on the list's own element, which is entered and left here.
    /// With asGroup true, the reader is already on the first item, and the enclosing end tag is
    /// left for the caller.
    /// </summary>
    public void Decode (XmlReader reader, bool asGroup)
    {
        // An empty element yields an empty array, and the size check that follows then rejects it.
        if (asGroup == false && reader.IsEmptyElement == true)
        {
            /* move past [undecoded] empty elements */
            elements = new RegionalExtension[0];
            reader.Read();
        }
        else {
            if (asGroup == false) {
                reader.Read();    /* move to next tag */
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element &&
                    reader.NodeType != XmlNodeType.EndElement)
                    throw new XmlException("tag expected");
            }

            /* read elements */
            System.Collections.Generic.List<RegionalExtension> elemList_ = new System.Collections.Generic.List<RegionalExtension>();
            // Collects items until a non-element node, normally the end tag, or in group mode
            // until a tag other than RegionalExtension.
            while (reader.NodeType == XmlNodeType.Element) {
                RegionalExtension elem_;
                String tag = reader.LocalName;
                if (tag.Equals("RegionalExtension")) {
                    elem_ = new RegionalExtension();
                    // Each item decodes its own RegionalExtension element, after which the reader
                    // must be on a tag.
                    elem_.Decode(reader, false);

                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) &&
                        (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else {
                    // In group mode a foreign tag belongs to the enclosing content, so the list
                    // ends without consuming it.
                    if (asGroup == true) break;
                    throw new Asn1XmlUnexpElemExc(tag);
                }
                elemList_.Add(elem_);
            }

            elements = new RegionalExtension[elemList_.Count];
            elemList_.CopyTo(elements);

            if (asGroup == false) {
                if (reader.NodeType == XmlNodeType.Element)
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);

                reader.Read();
            }
        }

            // This check runs in both modes, so a group with no matching items also throws.
            if ((elements.Length < 1) || (elements.Length > 4))
                throw new Asn1ConsVioException("elements.Length", elements.Length);

    }

    public override void Encode (Asn1XerEncoder buffer, String elemName)
    {
        // A null elemName falls back to SEQUENCE_OF, the type name with its space replaced so it
        // is a valid XML name.
        if (elemName == null)
            elemName = "SEQUENCE_OF";

        buffer.EncodeStartElement(elemName);
        buffer.IncrLevel();

            if ((elements.Length < 1) || (elements.Length > 4))
                throw new Asn1ConsVioException("elements.Length", elements.Length);

            for (int i = 0; i < elements.Length; i++) {
                buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
                // Items are always written as RegionalExtension elements, the only tag Decode
                // accepts.
                elements[i].Encode(buffer, "RegionalExtension");
                buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
            }

        buffer.DecrLevel();
        buffer.EncodeEndElement(elemName);
    }
}
}
