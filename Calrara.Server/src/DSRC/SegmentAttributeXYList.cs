/*
 * Holds a list of one to eight SegmentAttributeXY enumerated values and converts it to and from
 * PER bit buffers and XML. The PER paths set a size constraint of 1 to 8 before the length field
 * and code each element as an enumeration value. XML decoding treats each child element's local
 * name as a value and requires that child to be empty. The values are collected into a list and
 * then copied into the array. Both XML paths reject a count outside 1 to 8, and each element is
 * wrapped in start and end events on the buffer's dispatcher.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;
using System.Collections.Generic;

namespace DSRC
{
  public class SegmentAttributeXYList : Asn1SeqOf, Asn1XerDecodeMethod
  {
    /// <summary>
    /// Null after the parameterless constructor, so getLength, GetElementValues and every encoder
    /// need it assigned first; otherwise elements.Length throws a NullReferenceException.
    /// </summary>
    public SegmentAttributeXY[] elements;

    public string AsnTypeName
    {
      get { return "SegmentAttributeXYList"; }
    }

    static SegmentAttributeXYList ()
    {
      Asn1Type._SetKey2 (_DSRCValues._rtkey);
    }

    public SegmentAttributeXYList ()
    {
      elements = null;
    }

    /// <summary>
    /// Every slot starts null and must be filled before encoding, because each encoder calls Encode
    /// on every element.
    /// </summary>
    public SegmentAttributeXYList (int numRecords)
    {
      elements = new SegmentAttributeXY[numRecords];
    }

    public SegmentAttributeXYList (SegmentAttributeXY[] elements_)
    {
      elements = elements_;
    }

    public int getLength ()
    {
      return elements.Length;
    }

    public override Asn1Type[] GetElementValues ()
    {
      // The cast relies on array covariance and returns the same array object, not a copy.
      return (Asn1Type[])elements;
    }


    public override void Decode (Asn1PerDecodeBuffer buffer)
    {
      // Set before DecodeLength so the count is read under the same 1 to 8 bound that Encode
      // writes it with.
      buffer.SetSizeConstraint (1, 8);

      long length__ = buffer.DecodeLength ();
      elements = new SegmentAttributeXY[(int)length__];

      for (int i = 0; i < elements.Length; i++)
      {
        buffer.Context.EventDispatcher.StartElement ("elements", i);
        // Each element arrives as an enumeration index, which ValueOf turns into the matching
        // SegmentAttributeXY instance.
        int val__ = SegmentAttributeXY.DecodeEnumValue (buffer);
        elements[i] = SegmentAttributeXY.ValueOf (val__);
        buffer.Context.EventDispatcher.EndElement ("elements", i);
      }
    }

    public override void Encode (Asn1PerEncodeBuffer buffer)
    {
      buffer.SetSizeConstraint (1, 8);

      buffer.EncodeLength (elements.Length);
      for (int i = 0; i < elements.Length; i++)
      {
        buffer.Context.EventDispatcher.StartElement ("element", i);
        elements[i].Encode (buffer);
        buffer.Context.EventDispatcher.EndElement ("element", i);
      }
    }

    /// <summary>
    /// Read followed by IsStartElement skips to the first content node, which must be a start tag.
    /// That element is then decoded in non-group form.
    /// </summary>
    public void DecodeDocument (XmlReader reader)
    {
      reader.Read ();
      if (!reader.IsStartElement ())
      {
        throw new Asn1Exception ("start tag expected");
      }
      Decode (reader, false);
    }

    public void Decode (XmlReader reader, bool asGroup)
    {
      if (!reader.IsEmptyElement)
      {
        reader.Read ();
        reader.MoveToContent ();

        if (reader.NodeType != XmlNodeType.Element &&
            reader.NodeType != XmlNodeType.EndElement)
        {
          throw new XmlException ("tag expected");
        }

        // A list is used because the number of children is only known once the closing tag is
        // reached.
        List<SegmentAttributeXY> list__ = new List< SegmentAttributeXY>();

        while (reader.NodeType == XmlNodeType.Element)
        {
          string localName = reader.LocalName;
          if (!reader.IsEmptyElement)
          {
            reader.Read ();
            reader.MoveToContent ();
            if (reader.NodeType != XmlNodeType.Element &&
                reader.NodeType != XmlNodeType.EndElement)
            {
              throw new XmlException ("tag expected");
            }
            // After the child's start tag, only its end tag may follow, so <name></name> is
            // accepted like <name/> and any child element is rejected.
            if (reader.NodeType != XmlNodeType.EndElement)
            {
              throw new Asn1Exception ("non-empty element content");
            }
          }
          reader.Read ();
          // The child's local name is the value itself: ParseValue maps it to an index and ValueOf
          // maps the index to the instance.
          int val__ = SegmentAttributeXY.ParseValue (localName);
          SegmentAttributeXY tmp__ = SegmentAttributeXY.ValueOf (val__);
          reader.MoveToContent ();

          if (reader.NodeType != XmlNodeType.Element &&
              reader.NodeType != XmlNodeType.EndElement)
          {
            throw new XmlException ("tag expected");
          }
          list__.Add (tmp__);
        }
        elements = new SegmentAttributeXY[list__.Count];
        list__.CopyTo (elements);

        if (reader.NodeType == XmlNodeType.Element)
          throw new Asn1XmlUnexpElemExc (reader.LocalName);

        // Consumes the list's own closing tag, leaving the reader on whatever follows it.
        reader.Read ();
      }
      else
      {
        elements = new SegmentAttributeXY[0];
        reader.Read ();
      }

      // An empty <SegmentAttributeXYList/> gives an empty list, which the length check rejects.
      if (elements.Length < 1 || elements.Length > 8)
        throw new Asn1ConsVioException ("elements.Length",
                                       (long)elements.Length);
    }


    public override void Encode (Asn1XerEncoder buffer, string elemName)
    {
      if (elemName == null)
        elemName = "SegmentAttributeXYList";
      buffer.EncodeStartElement (elemName);
      buffer.IncrLevel();

      // This is the same 1 to 8 count rule that XML decoding enforces, so a list that encodes here
      // also decodes.
      if (elements.Length < 1 || elements.Length > 8)
        throw new Asn1ConsVioException ("elements.Length",
                                       (long)elements.Length);
      for (int i = 0; i < elements.Length; i++)
      {
        buffer.Context.EventDispatcher.StartElement ("elements[" + i + "]", -1);
        elements[i].Encode (buffer, "");
        buffer.Context.EventDispatcher.EndElement ("elements[" + i + "]", -1);
      }

      buffer.DecrLevel();
      buffer.EncodeEndElement (elemName);
    }
  }
}
