/*
 * Holds an ordered list of one to four RegionalExtension values and converts it to and from PER
 * bits and XML. In each direction the list handles only the count and the order, and each
 * RegionalExtension reads or writes itself. For PER the 1..4 bound goes to the buffer before the
 * length. The XML decode and encode check elements.Length against the same bound. The public
 * elements array is the only state.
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

public class IntersectionGeometry_regional : Com.Garlabex.Asn1.Runtime.Asn1SeqOf, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
{
public string AsnTypeName {

// Reports the generic name SEQUENCE OF rather than the class name.
get {return "SEQUENCE OF";}
}
static IntersectionGeometry_regional() {_SetKey2 (_DSRCValues._rtkey);}

/// <summary>
/// Leaves elements null. It must be assigned, directly or by a Decode call, before getLength or
/// either Encode reads its Length.
/// </summary>
public IntersectionGeometry_regional()
{
  this.elements = null;
}

/// <summary>
/// Allocates numRecords empty slots, which must all be filled before Encode calls a method on each.
/// </summary>
public IntersectionGeometry_regional(int numRecords)
{
  this.elements = new RegionalExtension[numRecords];
}

public IntersectionGeometry_regional(DSRC.RegionalExtension[] elements_)
{
  this.elements = elements_;
}

public int getLength() { return this.elements.Length; }

public override Com.Garlabex.Asn1.Runtime.Asn1Type[] GetElementValues()
{
  // Array covariance makes this the same array as elements, not a copy.
  Com.Garlabex.Asn1.Runtime.Asn1Type[] values = this.elements;
  return (values);
}

public override void  Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
{
  // Under PER a count in 1..4 is sent as its offset from 1 in 2 bits, so 3 extensions arrive as 2.
  // The bound must be set before DecodeLength reads that field.
  buffer.SetSizeConstraint(1, 4);
  int _size1 = (int) buffer.DecodeLength();
  this.elements = new RegionalExtension[_size1];
  for (int _i1 = 0; _i1 < this.elements.Length; _i1++)
  {
    buffer.Context.EventDispatcher.StartElement ("elements",  _i1);
    // Each new element reads itself from the shared buffer, so items are consumed strictly in
    // order.
    this.elements[_i1] = new RegionalExtension();
    this.elements[_i1].Decode(buffer);
    buffer.Context.EventDispatcher.EndElement ("elements",  _i1);
  }
}

public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
{
  // Matches the Decode bound so both sides use the same length form.
  buffer.SetSizeConstraint(1, 4);
  buffer.EncodeLength(this.elements.Length);
  for (int _i1 = 0; _i1 < this.elements.Length; _i1++)
  {
    buffer.Context.EventDispatcher.StartElement ("element",  _i1);
    this.elements[_i1].Encode(buffer);
    buffer.Context.EventDispatcher.EndElement ("element",  _i1);
  }
}

/// <summary>
/// Moves to the first node, which must be a start tag, then decodes the list as one wrapped
/// element.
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
/// When asGroup is false, the reader starts on the wrapper tag and ends just past its end tag. When
/// asGroup is true, there is no wrapper, and reading stops quietly at the first element not named
/// RegionalExtension.
/// </summary>
public void Decode(System.Xml.XmlReader reader, bool asGroup)
{
  // An empty wrapper like <X/> reaches the else branch with zero items, which the closing check
  // rejects.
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
    System.Collections.Generic.List<RegionalExtension> aList = new System.Collections.Generic.List<RegionalExtension>();
    while (reader.NodeType == XmlNodeType.Element)
    {
      string elemName = reader.LocalName;
      if (elemName.Equals("RegionalExtension")) {
        DSRC.RegionalExtension anItem = new RegionalExtension();
        anItem.Decode(reader, false);
        // Skips whitespace and comments so the next check sees the following tag.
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
    // Copies into an exactly sized array, e.g. two RegionalExtension children give Length 2.
    this.elements = new RegionalExtension[aList.Count];
    aList.CopyTo(this.elements);
    if (!asGroup) {
      if (reader.NodeType == XmlNodeType.Element)
      {
        throw new Asn1XmlUnexpElemExc (reader.LocalName);
      }
      // Consumes the wrapper end tag.
      reader.Read();
    }
  }
  else
  {
    this.elements = new RegionalExtension[0];
    reader.Read();
  }
  // Zero items or five or more throw Asn1ConsVioException with the count.
  if ((this.elements.Length < 1) || (this.elements.Length > 4))
  {
    throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", this.elements.Length);
  }
}

public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName)
{
  if (elemName == null) {
    // With no name given, the wrapper tag is SEQUENCE_OF, using an underscore because XML tag
    // names cannot contain a space.
    elemName = "SEQUENCE_OF";
  }
  buffer.EncodeStartElement (elemName);
  buffer.IncrLevel();
  if ((this.elements.Length < 1) || (this.elements.Length > 4))
  {
    throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", this.elements.Length);
  }
  for (int _i1 = 0; _i1 < this.elements.Length; _i1++)
  {
    buffer.Context.EventDispatcher.StartElement ("elements[" + _i1.ToString() + "]", -1);
    // Every item uses the tag RegionalExtension, the only child name Decode accepts.
    this.elements[_i1].Encode(buffer, "RegionalExtension");
    buffer.Context.EventDispatcher.EndElement ("elements[" + _i1.ToString() + "]", -1);
  }
  buffer.DecrLevel();
  buffer.EncodeEndElement (elemName);
}

public DSRC.RegionalExtension[] elements;
}

} //end namespace DSRC
