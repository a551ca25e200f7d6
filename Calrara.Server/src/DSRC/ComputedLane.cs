/*
 * Gives the ComputedLane ASN.1 SEQUENCE and its offsetXaxis CHOICE their PER (bit-packed) and XER
 * (XML) encoders and decoders. A ComputedLane holds three mandatory fields, four optional ones
 * where null means absent, and a slot for unknown extension additions. PER Decode and Encode must
 * agree on one wire order: an extension bit, four presence bits, the mandatory fields, the
 * optional fields whose bits are set, then the extension block. Both decoders call Init first, so
 * a reused instance keeps nothing from an earlier message. Each field is bracketed by a
 * StartElement/EndElement pair on the context's event dispatcher.
 */
using System;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
// ---------------------------------------------------------
//                       ComputedLane 
//
// A lane which is not mapped in a HD map and its map data is computed by
// using a reference lane in the HD map.
// ---------------------------------------------------------
public class ComputedLane : Asn1Seq, Asn1XerDecodeMethod {

  /// <summary>
  /// Mandatory in both encodings; PER Encode throws Asn1MissingRequiredException when it is null.
  /// </summary>
  public LaneID referenceLaneId;
  public ComputedLane_offsetXaxis offsetXaxis;
  public ComputedLane_offsetYaxis offsetYaxis;
  /// <summary>
  /// Optional like the three fields below it; a null value is written as a cleared presence bit in
  /// PER and as an omitted element in XER.
  /// </summary>
  public Angle rotateXY;
  public Scale_B12 scaleXaxis;
  public Scale_B12 scaleYaxis;
  public ComputedLane_regional regional;
  /// <summary>
  /// Collects extension additions this type does not know by name. It stays null unless a decoder
  /// meets extension data or a caller sets it.
  /// </summary>
  public Asn1OpenExt extElem1;

  /// <summary>
  /// Type name reported by the runtime; the XER encoder uses the same text as its default element
  /// name.
  /// </summary>
  public string AsnTypeName {
    get {
      return "ComputedLane";
    }
  }


/// <summary>
/// As a C# static constructor it runs once before the type is first used, passing the module's key
/// value to Asn1Type._SetKey2.
/// </summary>
static ComputedLane()
{
  Asn1Type._SetKey2(_DSRCValues._rtkey);
}

  public ComputedLane() {
    Init();
  }
  
  /// <summary>
  /// Sets all seven named fields and leaves extElem1 at its default null, so Encode writes no
  /// extension block.
  /// </summary>
  public ComputedLane(
    LaneID referenceLaneId_,
    ComputedLane_offsetXaxis offsetXaxis_,
    ComputedLane_offsetYaxis offsetYaxis_,
    Angle rotateXY_,
    Scale_B12 scaleXaxis_,
    Scale_B12 scaleYaxis_,
    ComputedLane_regional regional_) {
    this.referenceLaneId = referenceLaneId_;
    this.offsetXaxis = offsetXaxis_;
    this.offsetYaxis = offsetYaxis_;
    this.rotateXY = rotateXY_;
    this.scaleXaxis = scaleXaxis_;
    this.scaleYaxis = scaleYaxis_;
    this.regional = regional_;
  }
  /// <summary>
  /// Fills only the mandatory fields; the optional ones stay null and are left out when encoding.
  /// </summary>
  public ComputedLane(
    LaneID referenceLaneId_,
    ComputedLane_offsetXaxis offsetXaxis_,
    ComputedLane_offsetYaxis offsetYaxis_) {
    this.referenceLaneId = referenceLaneId_;
    this.offsetXaxis = offsetXaxis_;
    this.offsetYaxis = offsetYaxis_;
  }
  /// <summary>
  /// Overload that takes plain numbers and wraps each in its ASN.1 type. rotateXY, scaleXaxis and
  /// scaleYaxis are always built here, so all three become present optional fields.
  /// </summary>
  public ComputedLane(
    long referenceLaneId_,
    ComputedLane_offsetXaxis offsetXaxis_,
    ComputedLane_offsetYaxis offsetYaxis_,
    long rotateXY_,
    long scaleXaxis_,
    long scaleYaxis_,
    ComputedLane_regional regional_) {
    this.referenceLaneId = new LaneID(referenceLaneId_);
    this.offsetXaxis = offsetXaxis_;
    this.offsetYaxis = offsetYaxis_;
    this.rotateXY = new Angle(rotateXY_);
    this.scaleXaxis = new Scale_B12(scaleXaxis_);
    this.scaleYaxis = new Scale_B12(scaleYaxis_);
    this.regional = regional_;
  }
  /// <summary>
  /// Mandatory-only overload that builds the LaneID from a raw number.
  /// </summary>
  public ComputedLane(
    long referenceLaneId_,
    ComputedLane_offsetXaxis offsetXaxis_,
    ComputedLane_offsetYaxis offsetYaxis_) {
    this.referenceLaneId = new LaneID(referenceLaneId_);
    this.offsetXaxis = offsetXaxis_;
    this.offsetYaxis = offsetYaxis_;
  }
  /// <summary>
  /// Clears every field, extElem1 included, so a decoder starts from all-absent and only what it
  /// reads becomes set.
  /// </summary>
  public void Init() {
    referenceLaneId = null;
    offsetXaxis = null;
    offsetYaxis = null;
    rotateXY = null;
    scaleXaxis = null;
    scaleYaxis = null;
    regional = null;
    extElem1 = null;
  }
  
  /// <summary>
  /// Eight slots: the seven named fields plus the extension slot at index 7.
  /// </summary>
  public override int GetElementCount () {
    return (8);
  }

  /// <summary>
  /// Indices follow declaration and wire order; out-of-range indices yield null instead of
  /// throwing.
  /// </summary>
  public override object GetElementValue (int index) {
    switch (index) {
    case 0: return referenceLaneId;
    case 1: return offsetXaxis;
    case 2: return offsetYaxis;
    case 3: return rotateXY;
    case 4: return scaleXaxis;
    case 5: return scaleYaxis;
    case 6: return regional;
    case 7: return extElem1;
    default: return null;
   }
  }

  /// <summary>
  /// Index 7 has no name because the extension slot holds unnamed additions.
  /// </summary>
  public override string GetElementName (int index) {
    switch (index) {
    case 0: return "referenceLaneId";
    case 1: return "offsetXaxis";
    case 2: return "offsetYaxis";
    case 3: return "rotateXY";
    case 4: return "scaleXaxis";
    case 5: return "scaleYaxis";
    case 6: return "regional";
    case 7: return null;
    default: return null;
    } // end switch
  }

/// <summary>
/// Reads a PER-encoded ComputedLane. The five leading bits must be consumed before any field,
/// because they control which optional fields and extension data follow.
/// </summary>
public override void Decode (Asn1PerDecodeBuffer buffer) {
  bool extbit = false;
  bool rotateXYPresent = false;
  bool scaleXaxisPresent = false;
  bool scaleYaxisPresent = false;
  bool regionalPresent = false;

  Init();
  // Extension bit first, then presence bits for rotateXY, scaleXaxis, scaleYaxis and regional, the
  // same order Encode writes them.
  extbit = buffer.DecodeBit("extbit");
  rotateXYPresent = buffer.DecodeBit("rotateXYPresent");
  scaleXaxisPresent = buffer.DecodeBit("scaleXaxisPresent");
  scaleYaxisPresent = buffer.DecodeBit("scaleYaxisPresent");
  regionalPresent = buffer.DecodeBit("regionalPresent");

  {
    // The three mandatory fields carry no presence bit and are always read, in declaration order.
    buffer.Context.EventDispatcher.StartElement("referenceLaneId", -1);
    referenceLaneId = new LaneID();
    referenceLaneId.Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("referenceLaneId", -1);
  }

  {
    buffer.Context.EventDispatcher.StartElement("offsetXaxis", -1);
    offsetXaxis = new ComputedLane_offsetXaxis();
    offsetXaxis.Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("offsetXaxis", -1);
  }

  {
    buffer.Context.EventDispatcher.StartElement("offsetYaxis", -1);
    offsetYaxis = new ComputedLane_offsetYaxis();
    offsetYaxis.Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("offsetYaxis", -1);
  }

  // Each optional field is read only when its presence bit was set. Otherwise it stays null, and
  // the following field starts at the current bit position.
  if (rotateXYPresent) {
    buffer.Context.EventDispatcher.StartElement("rotateXY", -1);
    rotateXY = new Angle();
    rotateXY.Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("rotateXY", -1);
  }
  else rotateXY = null;

  if (scaleXaxisPresent) {
    buffer.Context.EventDispatcher.StartElement("scaleXaxis", -1);
    scaleXaxis = new Scale_B12();
    scaleXaxis.Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("scaleXaxis", -1);
  }
  else scaleXaxis = null;

  if (scaleYaxisPresent) {
    buffer.Context.EventDispatcher.StartElement("scaleYaxis", -1);
    scaleYaxis = new Scale_B12();
    scaleYaxis.Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("scaleYaxis", -1);
  }
  else scaleYaxis = null;

  if (regionalPresent) {
    buffer.Context.EventDispatcher.StartElement("regional", -1);
    regional = new ComputedLane_regional();
    regional.Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("regional", -1);
  }
  else regional = null;

  // Extension block: a small length n, then n presence bits, then one open type for each bit set.
  // For n = 3 with bits 1,0,1, slot 0 is decoded, slot 1 gets a null entry and slot 2 is decoded,
  // at sequence numbers 0, 1 and 2.
  if (extbit) {
    int extSmallLen = buffer.DecodeSmallLength();
    int i1 = 0;
    long msgEnd = buffer.BitOffset + extSmallLen;
    bool[] extbits1 = new bool[extSmallLen];

    // All n presence bits are read up front because the open-type values follow after the whole
    // bitmap.
    for (; i1 < extSmallLen; ) {
      extbits1[i1++] = buffer.DecodeBit("unknown");
    }
    // Resets the counter so the second pass walks the same n slots from the start; the guard skips
    // creating extElem1 when n is zero.
    i1 = 0;
    if (i1 < extSmallLen) {
      Asn1OpenType openType1 = null;
      extElem1 = new Asn1OpenExt ();
      int seqNum1 = 0;
  
      for (; i1 < extSmallLen; i1++) {
        if (extbits1[i1]) {
          buffer.Context.EventDispatcher.StartElement("...", -1);
          openType1 = extElem1.DecodeOpenType(buffer, true, seqNum1++);
          buffer.Context.EventDispatcher.EndElement("...", -1);
        }
        else {
          // Absent additions still take a sequence number, so slot positions stay aligned with the
          // bitmap.
          extElem1.SetOpenType(null, seqNum1++);
        }
      }
    }
  }
}

/// <summary>
/// Writes the PER form in the same order Decode reads it. The presence bits are written before the
/// mandatory-field checks, so a missing mandatory field throws after the header bits are already in
/// the buffer.
/// </summary>
public override void Encode (Asn1PerEncodeBuffer buffer) {
  bool extbit = false;

  // The extension bit is set only when extElem1 exists and holds at least one value; an empty
  // extElem1 encodes like none.
  extbit = ((extElem1 != null) && (extElem1.mValue.Count != 0));
  buffer.EncodeBit(extbit, "extbit");
  // Presence bits come straight from null checks, so setting an optional field to null is enough
  // to omit it.
  buffer.EncodeBit (rotateXY != null, null);
  buffer.EncodeBit (scaleXaxis != null, null);
  buffer.EncodeBit (scaleYaxis != null, null);
  buffer.EncodeBit (regional != null, null);

  // Unlike the optional fields, a null mandatory field aborts encoding with
  // Asn1MissingRequiredException naming the field.
  if (referenceLaneId != null) {
    buffer.Context.EventDispatcher.StartElement("referenceLaneId", -1);
    referenceLaneId.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("referenceLaneId", -1);
  }
  else {
    throw new Asn1MissingRequiredException("referenceLaneId");
  }

  if (offsetXaxis != null) {
    buffer.Context.EventDispatcher.StartElement("offsetXaxis", -1);
    offsetXaxis.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("offsetXaxis", -1);
  }
  else {
    throw new Asn1MissingRequiredException("offsetXaxis");
  }

  if (offsetYaxis != null) {
    buffer.Context.EventDispatcher.StartElement("offsetYaxis", -1);
    offsetYaxis.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("offsetYaxis", -1);
  }
  else {
    throw new Asn1MissingRequiredException("offsetYaxis");
  }

  if (rotateXY != null) {
    buffer.Context.EventDispatcher.StartElement("rotateXY", -1);
    rotateXY.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("rotateXY", -1);
  }

  if (scaleXaxis != null) {
    buffer.Context.EventDispatcher.StartElement("scaleXaxis", -1);
    scaleXaxis.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("scaleXaxis", -1);
  }

  if (scaleYaxis != null) {
    buffer.Context.EventDispatcher.StartElement("scaleYaxis", -1);
    scaleYaxis.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("scaleYaxis", -1);
  }

  if (regional != null) {
    buffer.Context.EventDispatcher.StartElement("regional", -1);
    regional.Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("regional", -1);
  }

  // Mirrors the decoder's extension layout: the value count as a small length, then the bitmap,
  // then the values. A count of 2 writes length 2, two presence bits, then the open types.
  if (extbit) {
    int extBits1 = 0;

    if (extElem1 != null) {
      extBits1 += extElem1.mValue.Count;
    }
  
    buffer.EncodeSmallLength(extBits1);
  
    if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
      extElem1.EncodeExtBits(buffer);
    }
  
    if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
      extElem1.Encode(buffer);
    }
  }
}

  /// <summary>
  /// Entry point for a whole XML document. It advances to the first node and requires it to be a
  /// start tag before decoding the ComputedLane element.
  /// </summary>
  public void DecodeDocument (System.Xml.XmlReader reader)  {
    reader.Read();
    if (!reader.IsStartElement()) {
      throw new Asn1Exception("start tag expected");
    }
    Decode(reader, false);
  }
  /// <summary>
  /// With asGroup false the reader must be on ComputedLane's own start tag, which this method
  /// consumes along with its end tag. With asGroup true the reader is already on the first child,
  /// and the surrounding tags are left to the caller.
  /// </summary>
  public void Decode (System.Xml.XmlReader reader, bool asGroup)  {
    Init();
    // An empty ComputedLane element cannot hold the mandatory referenceLaneId, so it is reported
    // as that field missing.
    if (!asGroup && reader.IsEmptyElement) {
      throw new Asn1MissingRequiredException ("referenceLaneId");
    }
    string localName = null;
    if (!asGroup) {
      reader.Read();
      reader.MoveToContent();
      if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
          (reader.NodeType != System.Xml.XmlNodeType.EndElement))
        throw new System.Xml.XmlException ("tag expected");
    }
    // Each mandatory child must come next in fixed order. Any other element name throws
    // Asn1XmlUnexpElemExc, and reaching an end tag instead throws Asn1MissingRequiredException for
    // that field.
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
      localName = reader.LocalName;
      if (localName.Equals("referenceLaneId")) {
        referenceLaneId = new LaneID();
        referenceLaneId.Decode(reader, false);
        reader.MoveToContent();
        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
            (reader.NodeType != System.Xml.XmlNodeType.EndElement))
          throw new System.Xml.XmlException ("tag expected");
      } // end if
      else {
        throw new Asn1XmlUnexpElemExc (localName);
      }
    } // end if
    else {
      throw new Asn1MissingRequiredException ("referenceLaneId");
    } // end else
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
      localName = reader.LocalName;
      if (localName.Equals("offsetXaxis")) {
        offsetXaxis = new ComputedLane_offsetXaxis();
        offsetXaxis.Decode(reader, false);
        reader.MoveToContent();
        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
            (reader.NodeType != System.Xml.XmlNodeType.EndElement))
          throw new System.Xml.XmlException ("tag expected");
      } // end if
      else {
        throw new Asn1XmlUnexpElemExc (localName);
      }
    } // end if
    else {
      throw new Asn1MissingRequiredException ("offsetXaxis");
    } // end else
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
      localName = reader.LocalName;
      if (localName.Equals("offsetYaxis")) {
        offsetYaxis = new ComputedLane_offsetYaxis();
        offsetYaxis.Decode(reader, false);
        reader.MoveToContent();
        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
            (reader.NodeType != System.Xml.XmlNodeType.EndElement))
          throw new System.Xml.XmlException ("tag expected");
      } // end if
      else {
        throw new Asn1XmlUnexpElemExc (localName);
      }
    } // end if
    else {
      throw new Asn1MissingRequiredException ("offsetYaxis");
    } // end else
    // Optional children are tried as a chain in schema order, and each one refreshes localName
    // only when another element follows. If regional comes before scaleXaxis, the earlier checks
    // are passed by, and the later scaleXaxis is picked up by the extension loop below.
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
      localName = reader.LocalName;
      if (localName.Equals("rotateXY")) {
        rotateXY = new Angle();
        rotateXY.Decode(reader, false);
        reader.MoveToContent();
        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
            (reader.NodeType != System.Xml.XmlNodeType.EndElement))
          throw new System.Xml.XmlException ("tag expected");
        if (reader.NodeType == System.Xml.XmlNodeType.Element) {
          localName = reader.LocalName;
        } // end if
      } // end if
      // When rotateXY was decoded and an end tag followed, localName is still "rotateXY", so this
      // check and the ones after it fail and decoding moves on.
      if (localName.Equals("scaleXaxis")) {
        scaleXaxis = new Scale_B12();
        scaleXaxis.Decode(reader, false);
        reader.MoveToContent();
        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
            (reader.NodeType != System.Xml.XmlNodeType.EndElement))
          throw new System.Xml.XmlException ("tag expected");
        if (reader.NodeType == System.Xml.XmlNodeType.Element) {
          localName = reader.LocalName;
        } // end if
      } // end if
      if (localName.Equals("scaleYaxis")) {
        scaleYaxis = new Scale_B12();
        scaleYaxis.Decode(reader, false);
        reader.MoveToContent();
        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
            (reader.NodeType != System.Xml.XmlNodeType.EndElement))
          throw new System.Xml.XmlException ("tag expected");
        if (reader.NodeType == System.Xml.XmlNodeType.Element) {
          localName = reader.LocalName;
        } // end if
      } // end if
      if (localName.Equals("regional")) {
        regional = new ComputedLane_regional();
        regional.Decode(reader, false);
        reader.MoveToContent();
        if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
            (reader.NodeType != System.Xml.XmlNodeType.EndElement))
          throw new System.Xml.XmlException ("tag expected");
        if (reader.NodeType == System.Xml.XmlNodeType.Element) {
          localName = reader.LocalName;
        } // end if
      } // end if
    } // end if
    int extSeqNum = 0;

    // Every element left after the known children is captured as raw XML text into an open type,
    // at sequence numbers 0, 1, 2 and so on.
    while (reader.NodeType == System.Xml.XmlNodeType.Element) {
      Asn1OpenType openType = new Asn1OpenType ();
      openType.SetCharData (Asn1XmlUtil.CaptureElement (reader, false, false), 3);
      reader.MoveToContent();
      if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
          (reader.NodeType != System.Xml.XmlNodeType.EndElement))
        throw new System.Xml.XmlException ("tag expected");
      // extElem1 is created lazily, so it stays null when the XML has no extra elements.
      if (extElem1 == null) {
        extElem1 = new Asn1OpenExt ();
      }
      extElem1.SetOpenType (openType, extSeqNum);
      extSeqNum++;
    }

    // In non-group mode anything other than the closing tag is rejected, and Read then consumes
    // ComputedLane's end tag.
    if (!asGroup) {
      if (reader.NodeType == System.Xml.XmlNodeType.Element) {
        throw new Asn1XmlUnexpElemExc (reader.LocalName);
      }
      reader.Read();
    } // end if
  }

  /// <summary>
  /// Writes the XER form, using "ComputedLane" as the element name when none is given. Children are
  /// nested one indentation level deeper and appear in the same order the XML decoder expects.
  /// </summary>
  public override void Encode (Asn1XerEncoder buffer, string elemName) {

    if (elemName == null) elemName = "ComputedLane";
    buffer.EncodeStartElement (elemName);
    buffer.IncrLevel ();
    {
      buffer.Context.EventDispatcher.StartElement("referenceLaneId", -1);
      referenceLaneId.Encode (buffer, "referenceLaneId");
      buffer.Context.EventDispatcher.EndElement("referenceLaneId", -1);
    }

    {
      buffer.Context.EventDispatcher.StartElement("offsetXaxis", -1);
      offsetXaxis.Encode (buffer, "offsetXaxis");
      buffer.Context.EventDispatcher.EndElement("offsetXaxis", -1);
    }

    {
      buffer.Context.EventDispatcher.StartElement("offsetYaxis", -1);
      offsetYaxis.Encode (buffer, "offsetYaxis");
      buffer.Context.EventDispatcher.EndElement("offsetYaxis", -1);
    }

    // Optional children are written only when non-null, matching the decoder's treatment of
    // missing elements as absent.
    if (rotateXY != null) {
      buffer.Context.EventDispatcher.StartElement("rotateXY", -1);
      rotateXY.Encode (buffer, "rotateXY");
      buffer.Context.EventDispatcher.EndElement("rotateXY", -1);
    } // end if

    if (scaleXaxis != null) {
      buffer.Context.EventDispatcher.StartElement("scaleXaxis", -1);
      scaleXaxis.Encode (buffer, "scaleXaxis");
      buffer.Context.EventDispatcher.EndElement("scaleXaxis", -1);
    } // end if

    if (scaleYaxis != null) {
      buffer.Context.EventDispatcher.StartElement("scaleYaxis", -1);
      scaleYaxis.Encode (buffer, "scaleYaxis");
      buffer.Context.EventDispatcher.EndElement("scaleYaxis", -1);
    } // end if

    if (regional != null) {
      buffer.Context.EventDispatcher.StartElement("regional", -1);
      regional.Encode (buffer, "regional");
      buffer.Context.EventDispatcher.EndElement("regional", -1);
    } // end if

    // Any extension content is written after all known children, where the decoder's extension
    // loop looks for it.
    if (extElem1 != null) {
      extElem1.Encode (buffer);
    }

    // Restores the indentation level raised after the start tag, before the closing tag is
    // written.
    buffer.DecrLevel();
    buffer.EncodeEndElement (elemName);
    }
}

// ---------------------------------------------------------
//                       ComputedLane_offsetXaxis 
// ---------------------------------------------------------
public class ComputedLane_offsetXaxis : Asn1Choice, Asn1XerDecodeMethod {

  /// <summary>
  /// Choice IDs are 1-based, while the PER index on the wire is 0-based, so small is index 0 and
  /// large is index 1.
  /// </summary>
  public const byte _SMALL = 1;
  public const byte _LARGE = 2;

  /// <summary>
  /// Reports the generic "CHOICE" name; the XER encoder also uses it when no element name is given.
  /// </summary>
  public string AsnTypeName {
    get {
      return "CHOICE";
    }
  }

static ComputedLane_offsetXaxis()
{
  Asn1Type._SetKey2(_DSRCValues._rtkey);
}

  public ComputedLane_offsetXaxis() {
  }
  
  /// <summary>
  /// Stores the alternative under the given ID without checking that the element's type matches
  /// that ID; a mismatch surfaces later as a cast failure in Encode.
  /// </summary>
  public ComputedLane_offsetXaxis(
    byte choiceId_,
    Asn1Type element_) {
     SetElement((int)choiceId_, element_);
  }

  /// <summary>
  /// Element name of the selected alternative, used for dispatcher events; any unset or unknown ID
  /// yields "UNDEFINED".
  /// </summary>
  public override String ElemName {
    get {
      switch (choiceID) {
      case _SMALL:
        return "small";
      case _LARGE:
        return "large";
      default:
        return "UNDEFINED";
      }
    }
  }

  /// <summary>
  /// Selects the small alternative and stores its value as the choice element; Set_large does the
  /// same for large.
  /// </summary>
  public void Set_small (DrivenLineOffsetSm value)
  {
    SetElement((int)_SMALL, value);
  }
  public void Set_large (DrivenLineOffsetLg value)
  {
    SetElement((int)_LARGE, value);
  }
  /// <summary>
  /// Reads a constrained index with two alternatives, builds the matching offset type and decodes
  /// it from the buffer.
  /// </summary>
  public override void Decode (Asn1PerDecodeBuffer buffer) {
     int idx = (int)buffer.DecodeConsWholeNumber(2, "index");
     // choiceID is set before StartElement because ElemName reads it to name the event.
     choiceID = idx+1;
     buffer.Context.EventDispatcher.StartElement(ElemName, -1);
     switch (idx) {
     case _SMALL-1:
       DrivenLineOffsetSm small = new DrivenLineOffsetSm();
       element = small;
       small.Decode(buffer);
       break;
     case _LARGE-1:
       DrivenLineOffsetLg large = new DrivenLineOffsetLg();
       element = large;
       large.Decode(buffer);
       break;
       // An index the switch does not handle throws Asn1InvalidChoiceOptionException instead of
       // leaving the choice half-set.
       default:
      throw new Asn1InvalidChoiceOptionException(buffer, idx);
     } // end switch
     buffer.Context.EventDispatcher.EndElement(ElemName, -1);
}

/// <summary>
/// Writes choiceID minus one as the index, so _LARGE (2) goes out as 1. The element is then cast to
/// the type that choiceID implies.
/// </summary>
public override void Encode (Asn1PerEncodeBuffer buffer) {
  buffer.EncodeConsWholeNumber((long)(choiceID-1), 2, "index");

  buffer.Context.EventDispatcher.StartElement(ElemName, -1);
  switch (choiceID) {
  case _SMALL:
    DrivenLineOffsetSm small = (DrivenLineOffsetSm) element;
    small.Encode(buffer);
    break;
  case _LARGE:
    DrivenLineOffsetLg large = (DrivenLineOffsetLg) element;
    large.Encode(buffer);
    break;
    default:
    throw new Asn1InvalidChoiceOptionException();
  } // end switch
  buffer.Context.EventDispatcher.EndElement(ElemName, -1);
}

  public void DecodeDocument (System.Xml.XmlReader reader)  {
    reader.Read();
    if (!reader.IsStartElement()) {
      throw new Asn1Exception("start tag expected");
    }
    Decode(reader, false);
  }
  /// <summary>
  /// Accepts exactly one child element named small or large and decodes it through the matching
  /// setter. An empty element, a missing child or any other name throws.
  /// </summary>
  public void Decode (System.Xml.XmlReader reader, bool asGroup)  {
    if (!asGroup && reader.IsEmptyElement) {
      throw new Asn1InvalidChoiceOptionException ();
    }
    if (!asGroup) {
      reader.Read();
      reader.MoveToContent();
      if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
          (reader.NodeType != System.Xml.XmlNodeType.EndElement))
        throw new System.Xml.XmlException ("tag expected");
    }
    string localName = null;
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
      localName = reader.LocalName;
      if (localName.Equals("small")) {
        DrivenLineOffsetSm small = new DrivenLineOffsetSm();
        small.Decode(reader, false);
        Set_small (small);
      }
      else if (localName.Equals("large")) {
        DrivenLineOffsetLg large = new DrivenLineOffsetLg();
        large.Decode(reader, false);
        Set_large (large);
      } else {
        throw new Asn1XmlUnexpElemExc (localName);
      }
      reader.MoveToContent();
      if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
          (reader.NodeType != System.Xml.XmlNodeType.EndElement))
        throw new System.Xml.XmlException ("tag expected");
    } else {
      throw new Asn1InvalidChoiceOptionException ();
    }
    // In non-group mode this consumes the choice's own end tag.
    if (!asGroup) {
      reader.Read();
    } // end if
  }

  /// <summary>
  /// Writes the chosen alternative as a child element named small or large.
  /// </summary>
  public override void Encode (Asn1XerEncoder buffer, string elemName) {

    // A null name falls back to "CHOICE", while an empty string suppresses the wrapper element, so
    // the alternative's tag is written directly in the parent.
    if (elemName == null) elemName = "CHOICE";
    if (elemName.Length > 0) {
      buffer.EncodeStartElement (elemName);
      buffer.IncrLevel();
    }
    switch (choiceID) {
    case _SMALL:
      DrivenLineOffsetSm small = (DrivenLineOffsetSm) GetElement();
      buffer.Context.EventDispatcher.StartElement("small", -1);
      small.Encode (buffer, "small");
      buffer.Context.EventDispatcher.EndElement("small", -1);
      break;
    case _LARGE:
      DrivenLineOffsetLg large = (DrivenLineOffsetLg) GetElement();
      buffer.Context.EventDispatcher.StartElement("large", -1);
      large.Encode (buffer, "large");
      buffer.Context.EventDispatcher.EndElement("large", -1);
      break;
    default:
      throw new Asn1InvalidChoiceOptionException ();
    } // end switch
    if (elemName.Length > 0) {
      buffer.DecrLevel();
      buffer.EncodeEndElement (elemName);
    }
  }
}

} // end of namespace DSRC
