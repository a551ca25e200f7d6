/*
 * Holds an intersection reference made of an optional region and a required id, and converts it to
 * and from PER bits and XML. In PER one presence bit for region comes first, then region if that
 * bit is set, then id, and decoding reads in the same order. In XML the children must be an
 * optional region element followed by id, and each child decodes itself. Init clears both fields
 * at the start of each Decode, so a decoded object keeps nothing from earlier contents.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace DSRC {
using Asn1MessageBufferBase = Com.Garlabex.Asn1.Runtime.Asn1MessageBufferBase;
using Asn1MissingRequiredException = Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException;
using Asn1PerDecodeBuffer = Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer;
using Asn1PerEncodeBuffer = Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer;
using Asn1Seq = Com.Garlabex.Asn1.Runtime.Asn1Seq;
using Asn1Type = Com.Garlabex.Asn1.Runtime.Asn1Type;
using Asn1XerDecodeMethod = Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod;

public class IntersectionReferenceID : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
{
public string AsnTypeName {

get {return "IntersectionReferenceID";}
}
static IntersectionReferenceID() {_SetKey2 (_DSRCValues._rtkey);}

public IntersectionReferenceID() : base()
{
  Init();
}


public IntersectionReferenceID(DSRC.RoadRegulatorID region_, DSRC.IntersectionID id_) : base()
{
  this.region = region_;
  this.id = id_;
}

/// <summary>
/// Leaves region null, so PER writes a presence bit of 0 and XML output has no region child.
/// </summary>
public IntersectionReferenceID(DSRC.IntersectionID id_) : base()
        {
            this.id = id_;
        }


/// <summary>
/// Wraps raw numbers without a range check. For example, an id of 70000 is accepted here and
/// rejected when XML encoding checks it.
/// </summary>
public IntersectionReferenceID(long region_, long id_) : base()
{
  this.region = new RoadRegulatorID(region_);
  this.id = new IntersectionID(id_);
}


public IntersectionReferenceID(long id_) : base()
{

  this.id = new IntersectionID(id_);
}



public void Init()
{
  this.region = null;
  this.id = null;
}

public override int GetElementCount() { return 2; }

/// <summary>
/// Indexes follow the order of the fields. Any other index returns null, the same result as an
/// absent region.
/// </summary>
public override object GetElementValue(int index)
{
  switch (index)
  {
    case 0: return this.region;
    case 1: return this.id;
  }
  return null;
}

public override string GetElementName(int index)
{
  switch (index)
  {
    case 0: return "region";
    case 1: return "id";
  }
  return null;
}

public override void  Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
{
  Init();
  // The presence bit comes before all field data, so it must be read before region or id.
  bool regionPresent = buffer.DecodeBit("regionPresent");
  if (regionPresent) {
    buffer.Context.EventDispatcher.StartElement ("region", -1);
    this.region = new RoadRegulatorID();
    this.region.Decode(buffer);
    buffer.Context.EventDispatcher.EndElement ("region", -1);
  }
  else {
    this.region = null;
  }
  // id has no presence bit and is always read after the optional region.
  buffer.Context.EventDispatcher.StartElement ("id", -1);
  this.id = new IntersectionID();
  this.id.Decode(buffer);
  buffer.Context.EventDispatcher.EndElement ("id", -1);
}

public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
{
  /* store presence flags for optional/default elements */

  buffer.EncodeBit(this.region != null, null);

  /* encode each component */
  if (this.region != null) {
    // Writes region only when present, matching the bit just written.
    buffer.Context.EventDispatcher.StartElement ("region", -1);
    this.region.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement ("region", -1);
  }
  // A null id throws Asn1MissingRequiredException, after the presence bit and any region have
  // already been written to the buffer.
  if (this.id != null) {
    buffer.Context.EventDispatcher.StartElement ("id", -1);
    this.id.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement ("id", -1);
  } else {
    throw new Asn1MissingRequiredException ("id");
  }
}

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
/// Accepts region followed by id, or id alone. A different first child, region with no id after it,
/// or an empty element each throws.
/// </summary>
public void Decode(System.Xml.XmlReader reader, bool asGroup)
{
  Init();
  if (asGroup || !reader.IsEmptyElement)
  {
    String elemName = null;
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
    // elemName carries the current tag name forward, so the id check below sees the tag that
    // follows region when region was present.
    if (reader.NodeType == XmlNodeType.Element) {
      elemName = reader.LocalName;
      if (elemName.Equals("region")) {
      this.region = new RoadRegulatorID();
      this.region.Decode(reader, false);
      reader.MoveToContent();
      if (reader.NodeType != XmlNodeType.Element &&
        reader.NodeType != XmlNodeType.EndElement)
      {
        throw new System.Xml.XmlException ("tag expected");
      }
      if (reader.NodeType == XmlNodeType.Element) {
        elemName = reader.LocalName;
      }
      }
    }
    if (reader.NodeType == XmlNodeType.Element) {
      if (elemName.Equals("id")) {
      this.id = new IntersectionID();
      this.id.Decode(reader, false);
      reader.MoveToContent();
      if (reader.NodeType != XmlNodeType.Element &&
        reader.NodeType != XmlNodeType.EndElement)
      {
        throw new System.Xml.XmlException ("tag expected");
      }
      }
      else {
      throw new Asn1XmlUnexpElemExc(elemName);
      }
    }
    else {
      // Reached when the content ends before any id, e.g. a region child alone.
      throw new Asn1MissingRequiredException ("id");
    }
    if (!asGroup) {
      // A child after id, such as a second id, is rejected here.
      if (reader.NodeType == XmlNodeType.Element)
      {
        throw new Asn1XmlUnexpElemExc (reader.LocalName);
      }
      // Consumes the end tag of this element.
      reader.Read();
    }
  }
  else
  {
    throw new Asn1MissingRequiredException ("id");
  }
}

public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName)
{
  if (elemName == null) {
    elemName = "IntersectionReferenceID";
  }
  buffer.EncodeStartElement (elemName);
  buffer.IncrLevel();
  // region is written only when set, and before id, in the order Decode requires.
  if (this.region != null) {
      buffer.Context.EventDispatcher.StartElement ("region", -1);
    this.region.Encode(buffer, "region");
    buffer.Context.EventDispatcher.EndElement ("region", -1);
  }
  buffer.Context.EventDispatcher.StartElement ("id", -1);
  this.id.Encode(buffer, "id");
  buffer.Context.EventDispatcher.EndElement ("id", -1);
  buffer.DecrLevel();
  buffer.EncodeEndElement (elemName);
}

/// <summary>
/// Optional. Null means absent in both encodings.
/// </summary>
public RoadRegulatorID region;

/// <summary>
/// Required. PER Encode throws Asn1MissingRequiredException when it is null.
/// </summary>
public IntersectionID id;

}

} //end namespace DSRC
