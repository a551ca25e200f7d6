/*
 * Holds an ordered list of IntersectionGeometry values and converts it to and from two ASN.1
 * forms: packed PER bits through the PER buffers, and XML through XmlReader and Asn1XerEncoder. In
 * each direction the list handles only the count and the order, and passes every item to
 * IntersectionGeometry's own Decode or Encode. Both forms limit the count to 1 through 32. For PER
 * the limit is given to the buffer before the length. The XML paths check elements.Length
 * themselves. The public elements array is the only state: decoders replace it and encoders read
 * it.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Collections.Generic;
using System.Xml;

namespace DSRC {


using Asn1MessageBufferBase = Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase;
using Asn1PerDecodeBuffer = Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer;
using Asn1PerEncodeBuffer = Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer;
using Asn1SeqOf = Com.Garlabex.Asn1.Runtime.Asn1SeqOf;
using Asn1Type = Com.Garlabex.Asn1.Runtime.Asn1Type;
using Asn1XerDecodeMethod = Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod;

public class IntersectionGeometryList : Com.Garlabex.Asn1.Runtime.Asn1SeqOf, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
{
public string AsnTypeName {

get {return "IntersectionGeometryList";}
}
static IntersectionGeometryList() {_SetKey2 (_DSRCValues._rtkey);}

/// <summary>
/// Leaves elements null. A Decode call or direct assignment must set it before getLength or either
/// Encode runs, because they read elements.Length.
/// </summary>
public IntersectionGeometryList()
{
  this.elements = null;
}

/// <summary>
/// Allocates numRecords empty slots. Each slot must be filled before encoding, because Encode calls
/// a method on every entry.
/// </summary>
public IntersectionGeometryList(int numRecords)
{
  this.elements = new IntersectionGeometry[numRecords];
}

public IntersectionGeometryList(DSRC.IntersectionGeometry[] elements_)
{
  this.elements = elements_;
}

public int getLength() { return this.elements.Length; }

public override Com.Garlabex.Asn1.Runtime.Asn1Type[] GetElementValues()
{
  // Array covariance converts the array by reference, so callers get the same storage as elements,
  // not a copy.
  Com.Garlabex.Asn1.Runtime.Asn1Type[] values = this.elements;
  return (values);
}

public override void  Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
{
  // The 1..32 bound must be set before DecodeLength so the length is read in the form the bound
  // allows. Under PER a count in 1..32 is sent as its offset from 1 in 5 bits, so 5 items arrive
  // as 4.
  buffer.SetSizeConstraint(1, 32);
  int _size1 = (int) buffer.DecodeLength();
  this.elements = new IntersectionGeometry[_size1];
  for (int _i1 = 0; _i1 < this.elements.Length; _i1++)
  {
    buffer.Context.EventDispatcher.StartElement ("elements",  _i1);
    // A new IntersectionGeometry is made for each slot and reads itself from the same buffer, so
    // items are consumed strictly in order.
    this.elements[_i1] = new IntersectionGeometry();
    this.elements[_i1].Decode(buffer);
    buffer.Context.EventDispatcher.EndElement ("elements",  _i1);
  }
}

public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
{
  // Same bound as Decode, set before EncodeLength so both sides use the same length form.
  buffer.SetSizeConstraint(1, 32);
  buffer.EncodeLength(this.elements.Length);
  for (int _i1 = 0; _i1 < this.elements.Length; _i1++)
  {
    buffer.Context.EventDispatcher.StartElement ("element",  _i1);
    this.elements[_i1].Encode(buffer);
    buffer.Context.EventDispatcher.EndElement ("element",  _i1);
  }
}

/// <summary>
/// Moves to the first node of the document, which must be a start tag, then decodes the list as a
/// standalone wrapped element.
/// </summary>
public void DecodeDocument(System.Xml.XmlReader reader)
{
  reader.Read();
  if (!reader.IsStartElement())
  {
    throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
  }
  this.Decode(reader, false);
}

/// <summary>
/// When asGroup is false, the reader sits on a wrapper start tag; it is stepped into here and its
/// end tag is consumed at the end. When asGroup is true, items are read from the current position
/// without a wrapper, and reading stops at the first element not named IntersectionGeometry.
/// </summary>
public void Decode(System.Xml.XmlReader reader, bool asGroup)
{
  // An empty wrapper such as <X/> goes to the else branch and gives zero items, which the final
  // size check rejects.
  if (asGroup || !reader.IsEmptyElement)
  {
    if (!asGroup)
    {
      reader.Read();
      reader.MoveToContent();
      if (reader.NodeType != XmlNodeType.Element &&
        reader.NodeType != XmlNodeType.EndElement)
      {
        throw new System.Xml.XmlException ("tag expected");
      }
    }
    System.Collections.Generic.List<IntersectionGeometry> aList = new System.Collections.Generic.List<IntersectionGeometry>();
    while (reader.NodeType == XmlNodeType.Element)
    {
      string elemName = reader.LocalName;
      if (elemName.Equals("IntersectionGeometry")) {
        DSRC.IntersectionGeometry anItem = new IntersectionGeometry();
        anItem.Decode(reader, false);
        // Skips whitespace and comments so the tag check sees the next real node after the item.
        reader.MoveToContent();
        if (reader.NodeType != XmlNodeType.Element &&
          reader.NodeType != XmlNodeType.EndElement)
        {
          throw new System.Xml.XmlException ("tag expected");
        }
        aList.Add(anItem);
      }
      else if (asGroup) {
        break;
      }
      else {
        throw new Asn1XmlUnexpElemExc(elemName);
      }
    }
    // Copies into an exactly sized array, so three IntersectionGeometry children give
    // elements.Length 3.
    this.elements = new IntersectionGeometry[aList.Count];
    aList.CopyTo(this.elements);
    if (!asGroup) {
      if (reader.NodeType == XmlNodeType.Element)
      {
        throw new Asn1XmlUnexpElemExc (reader.LocalName);
      }
      // Consumes the wrapper's end tag, leaving the caller's reader just after this list.
      reader.Read();
    }
  }
  else
  {
    this.elements = new IntersectionGeometry[0];
    reader.Read();
  }
  // Runs after both branches, so an empty wrapper or 33 items both throw Asn1ConsVioException
  // carrying the actual count.
  if ((this.elements.Length < 1) || (this.elements.Length > 32))
  {
    throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", this.elements.Length);
  }
}

public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName)
{
  // A null name makes the wrapper tag the type name.
  if (elemName == null) {
    elemName = "IntersectionGeometryList";
  }
  buffer.EncodeStartElement (elemName);
  buffer.IncrLevel();
  if ((this.elements.Length < 1) || (this.elements.Length > 32))
  {
    throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", this.elements.Length);
  }
  for (int _i1 = 0; _i1 < this.elements.Length; _i1++)
  {
    // Events name each item by index, e.g. elements[2], and pass -1 in the index argument.
    buffer.Context.EventDispatcher.StartElement ("elements[" + _i1.ToString() + "]", -1);
    // Each item is written under the fixed tag IntersectionGeometry, the only child name Decode
    // accepts.
    this.elements[_i1].Encode(buffer, "IntersectionGeometry");
    buffer.Context.EventDispatcher.EndElement ("elements[" + _i1.ToString() + "]", -1);
  }
  buffer.DecrLevel();
  buffer.EncodeEndElement (elemName);
}

/// <summary>
/// The items in wire order. Null until a constructor or Decode assigns it.
/// </summary>
public DSRC.IntersectionGeometry[] elements;
}

} //end namespace DSRC
