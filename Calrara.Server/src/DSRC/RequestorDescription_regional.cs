/*
 * Holds a list of one to four RegionalExtension values and converts it to and from ASN.1 packed
 * encoding (PER) and XML. PER decoding reads an element count under a 1 to 4 size constraint and
 * then decodes that many items in order. PER encoding writes the count and then each item. XML
 * decoding gathers consecutive RegionalExtension child elements into a list before copying them
 * into the array. Both XML paths reject a count outside 1 to 4, and each item is bracketed by
 * start and end events on the context's event dispatcher.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;



namespace DSRC
{
  public class RequestorDescription_regional : Com.Garlabex.Asn1.Runtime.Asn1SeqOf, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
  {
    /// <summary>
    /// Null after the default constructor; getLength and both Encode methods read its Length, so it
    /// must be set before they are called.
    /// </summary>
    public DSRC.RegionalExtension[] elements;

    public string AsnTypeName { get { return "SEQUENCE OF"; } }
    /// <summary>
    /// Runs once per type, before any instance is used, and registers the shared runtime key.
    /// </summary>
    static RequestorDescription_regional()
    {
      Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(DSRC._DSRCValues._rtkey);
    }

    // initialize with default values

    public RequestorDescription_regional() 
    {
    elements = null;
    }
    // initialize with constructor values
    public RequestorDescription_regional(int numRecords)
    {
// Every slot starts null and must be filled before encoding, because both encoders call Encode on
// each slot.
elements = new DSRC.RegionalExtension[numRecords];
    }

    public RequestorDescription_regional(DSRC.RegionalExtension[] elements_)
    {
    elements = elements_;
    }

    public int getLength()
    {
        return elements.Length;
    }

    public override Com.Garlabex.Asn1.Runtime.Asn1Type[] GetElementValues()
    {
      // Array covariance lets the RegionalExtension array be returned as Asn1Type[]; callers get
      // the same array, so changes through it reach this object.
      Com.Garlabex.Asn1.Runtime.Asn1Type[] rtypes = elements;
      return rtypes;
    }

    // decode ------------------------------------------------------------------
    public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
    {
      // The constraint is set before DecodeLength so the count is read under the 1 to 4 range.
      buffer.SetSizeConstraint(1, 4);

      int tmp_num_elements = (int)buffer.DecodeLength();
      // Any previous contents are dropped; the array size comes from the stream.
      elements = new DSRC.RegionalExtension[tmp_num_elements];
      for (int i = 0; i < elements.Length; i++)
      {
        buffer.Context.EventDispatcher.StartElement("elements", i);
        elements[i] = new DSRC.RegionalExtension();
        elements[i].Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("elements", i);
      }
    }


    public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
    {
      buffer.SetSizeConstraint(1, 4);

      // The same 1 to 4 constraint as the decoder, and the count is written before the items so
      // the decoder knows how many follow.
      buffer.EncodeLength(elements.Length);
      for (int i = 0; i < elements.Length; i++)
      {
        buffer.Context.EventDispatcher.StartElement("element", i);
        elements[i].Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("element", i);
      }
    }


    // decode XML ---------------------------------------------------
    public void DecodeDocument(XmlReader reader)
    {
      // Read moves to the first node, and IsStartElement skips non-content nodes before checking
      // for a start tag.
      reader.Read();
      if (!reader.IsStartElement()) 
        throw new Asn1Exception("start tag expected");
      this.Decode(reader, false);
    }

    /// <summary>
    /// With asGroup true the items are read in place with no wrapper, and reading stops at the
    /// first other element, which is left for the caller; with asGroup false the reader must sit on
    /// the wrapper start tag, and both wrapper tags are consumed.
    /// </summary>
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

	System.Collections.Generic.List<RegionalExtension> elemList = new System.Collections.Generic.List<RegionalExtension>();
	// Ends at the first non-element node, which for a wrapped list is the wrapper's end tag.
	while (reader.NodeType == XmlNodeType.Element)
	{
	 string elemName = reader.LocalName;
if (elemName.Equals("RegionalExtension"))
{
DSRC.RegionalExtension elem = new DSRC.RegionalExtension();
elem.Decode(reader, false);
// Skips whitespace and comments so the check below sees the next real tag.
reader.MoveToContent();
if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
  throw new XmlException("tag expected");
elemList.Add(elem);
}
else if (asGroup)
{
break;
}
	  else throw new Asn1XmlUnexpElemExc(elemName);
	}
	// A list is used first because the number of items is known only once the loop ends.
	elements = new RegionalExtension[elemList.Count];
	elemList.CopyTo(elements);

	if (!asGroup)
  	{
        	if (reader.NodeType == XmlNodeType.Element)
          	throw new Asn1XmlUnexpElemExc(reader.LocalName);

        	// Consumes the wrapper's end tag.
        	reader.Read();
  	}

      }                       // if (!asGroup ... )

      else
      {
        // An empty wrapper such as <x/> yields zero items, and the range check below then throws.
        elements = new RegionalExtension[0];
        reader.Read();
      }


 // Checked after parsing, so zero items or five or more fail even when each item parsed.
 if (elements.Length < 1 || elements.Length > 4)
 throw new Asn1ConsVioException("elements.Length", elements.Length);


    } // Decode()

    public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, string elemName)
    {
     if (elemName == null)
        elemName = "SEQUENCE_OF";
      buffer.EncodeStartElement(elemName);
      ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).IncrLevel();

 // XML encoding enforces the 1 to 4 count itself, after the start tag has been written.
 if (elements.Length < 1 || elements.Length > 4)
 throw new Asn1ConsVioException("elements.Length", elements.Length);
      for (int i = 0; i < elements.Length; i++)
      {
        ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
	// Each item is written under the tag "RegionalExtension", the only name the XML decoder
	// accepts.
	elements[i].Encode(buffer, "RegionalExtension");
        ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
      }


      ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).DecrLevel();
      buffer.EncodeEndElement(elemName);
    }
  } // end of class RequestorDescription_regional
}
