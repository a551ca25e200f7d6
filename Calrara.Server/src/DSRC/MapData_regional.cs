/*
 * Holds a SEQUENCE OF RegionalExtension values that must have between 1 and 4 items, with PER and
 * XER encode and decode paths. The PER methods set the 1..4 size constraint on the buffer and then
 * read or write the count and each item in order. The XER decoder collects RegionalExtension child
 * elements into a list, copies them into the array, and checks the size afterward. The XER encoder
 * checks the size first and then writes each item under the tag "RegionalExtension". Every path
 * except the default constructor expects elements to be set.
 */
namespace DSRC
{
   using System;
   using System.Xml;
   using Com.Garlabex.Asn1.Runtime;

public class MapData_regional : Asn1SeqOf, Asn1XerDecodeMethod
{
    /// <summary>
    /// Null after the parameterless constructor, so getLength, GetElementValues and both Encode
    /// methods need it assigned first.
    /// </summary>
    public RegionalExtension[] elements;

    public string AsnTypeName
    {
        get { return ("SEQUENCE OF"); }
    }

    static MapData_regional()
    {
        Asn1Type._SetKey2(_DSRCValues._rtkey);
    }

    public MapData_regional()
    {
        elements = null;
    }

    /// <summary>
    /// Allocates numRecords empty slots; each must hold a RegionalExtension before Encode, which
    /// calls Encode on every slot.
    /// </summary>
    public MapData_regional(int numRecords)
    {
        elements = new RegionalExtension[numRecords];
    }

    public MapData_regional(RegionalExtension[] elements_)
    {
        elements = elements_;
    }

    public int getLength() { return elements.Length; }

    public override Asn1Type[] GetElementValues()
    {
        return elements;
    }

    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
        // The 1..4 constraint is set before DecodeLength so the count is read under that range;
        // Encode sets the same pair so both sides agree.
        buffer.SetSizeConstraint ((long)1, (long)4);
        long _size = buffer.DecodeLength ();
        elements = new RegionalExtension[(int)_size];	/* SEQUENCE OF */
        // Each item is built fresh and decoded in stream order, wrapped in start and end events
        // that carry its index.
        for (int _i = 0; _i < elements.Length; _i++) {
            buffer.Context.EventDispatcher.StartElement ("elements", _i);
            elements[_i] = new RegionalExtension();
            elements[_i].Decode(buffer);
            buffer.Context.EventDispatcher.EndElement ("elements", _i);
          }
    }

    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
        buffer.SetSizeConstraint ((long)1, (long)4);
        buffer.EncodeLength ((long)elements.Length);	/* SEQUENCE OF */
        for (int _i = 0; _i < elements.Length; _i++) {
            buffer.Context.EventDispatcher.StartElement ("element", _i);
            elements[_i].Encode(buffer);
            buffer.Context.EventDispatcher.EndElement ("element", _i);

          }
    }

    public void DecodeDocument(XmlReader reader)
    {
        reader.Read();
        /* check for start tag */
        if (!reader.IsStartElement()) {
            throw new Asn1Exception("start tag expected");
        }
        Decode(reader, false);
    }

    public void Decode(XmlReader reader, bool asGroup)
    {
        // An empty element such as <X/> takes the else branch, which yields zero items and then
        // fails the size check below.
        if (asGroup || !reader.IsEmptyElement) {
            // Outside group mode, this steps past the outer start tag to the first child.
            if (!asGroup) {
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element
                        && reader.NodeType != XmlNodeType.EndElement)
                {
                    throw new XmlException("tag expected");
                }
            }
            System.Collections.Generic.List<RegionalExtension> _L = new System.Collections.Generic.List<RegionalExtension>();
            // In group mode the loop stops at the first sibling with another name; otherwise any
            // child not named RegionalExtension throws.
            while (reader.NodeType == XmlNodeType.Element)
            {
                String _tag = reader.LocalName;
                if (_tag.Equals("RegionalExtension"))
                {
                    RegionalExtension _e = new RegionalExtension();
                    _e.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element
                            && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }

                    _L.Add(_e);
                }
                else if (asGroup)
                {
                    // Beginning of next component in an open type group
                    break;
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(_tag);
                }
            }
            elements = new RegionalExtension[_L.Count];
            _L.CopyTo(elements);
            if (!asGroup) {
                // After the children, the reader must sit on the outer end tag, which Read then
                // consumes.
                if (reader.NodeType == XmlNodeType.Element) {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                reader.Read();
            }
        } else {
            // skip empty outer tag
            elements = new RegionalExtension[0];
            reader.Read();
        }
        // With five RegionalExtension children, Length is 5, which is greater than 4, so this
        // throws; an empty element gives 0 and throws as well.
        if (elements.Length < 1 || elements.Length > 4)
        {
            throw new Asn1ConsVioException("elements.Length",
                    elements.Length);
        }
    }

    public override void Encode(Asn1XerEncoder buffer, String elemName)
    {
        if (elemName == null)
        {
            elemName = "SEQUENCE_OF";
        }
        buffer.EncodeStartElement(elemName);
        buffer.IncrLevel();
        /* check size constraint */
        if (elements.Length < 1 || elements.Length > 4)
        {
            throw new Asn1ConsVioException("elements.Length", elements.Length);
        }
        for (int _count = 0; _count < elements.Length; _count++)
        {
            buffer.Context.EventDispatcher.StartElement("elements[" + _count + "]", -1);
            elements[_count].Encode(buffer, "RegionalExtension");
            buffer.Context.EventDispatcher.EndElement("elements[" + _count + "]", -1);
        }
        buffer.DecrLevel();
        buffer.EncodeEndElement(elemName);
    }
}

}
