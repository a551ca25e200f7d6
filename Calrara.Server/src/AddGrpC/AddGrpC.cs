/*
 * Defines three extensible ASN.1 SEQUENCE types. Each converts its fields to and from two wire
 * forms: PER bits through Asn1PerEncodeBuffer and Asn1PerDecodeBuffer, and XML through XmlReader
 * and Asn1XerEncoder. Every type works the same way: Init clears the fields, the decoders fill the
 * root components in their declared order and then gather any extension additions into extElem1,
 * and the encoders write that same order back. A missing mandatory component is rejected with
 * Asn1MissingRequiredException. Each component is also bracketed by paired StartElement and
 * EndElement calls on buffer.Context.EventDispatcher.
 */
using System;

using Com.Garlabex.Asn1.Runtime;

namespace AddGrpC
{

/// <summary>
/// Sequence with one optional root component and an extension container; since nothing is
/// mandatory, an all-null instance encodes and decodes without error.
/// </summary>
public class MapData_addGrpC : Asn1Seq, Asn1XerDecodeMethod{
  public MapData_addGrpC() {
    Init();
  }
  /// <summary>
  /// Sets only the list and does not call Init; extElem1 keeps the C# default of null, so the
  /// instance has no extension additions.
  /// </summary>
  public MapData_addGrpC (SignalHeadLocationList signalHeadLocations_) {
    signalHeadLocations = signalHeadLocations_;
  }
  /// <summary>
  /// Every decode method calls this first, so a reused instance carries no values left from an
  /// earlier decode.
  /// </summary>
  public void Init() {
    signalHeadLocations = null;
    extElem1 = null;
  }
  /// <summary>
  /// The count includes the extension container at index 1, and GetElementName returns null for
  /// that index; callers walking elements must accept a null name there. Any index outside 0..1
  /// yields null from both lookups.
  /// </summary>
  public override int GetElementCount() { return 2; }
  public override Object GetElementValue (int index) {
    switch (index) {
    case 0:
      return signalHeadLocations;
    case 1:
      return extElem1;
    default:
      return null;
    }  }
  public override String GetElementName (int index) {
    switch (index) {
    case 0:
      return "signalHeadLocations";
    case 1:
      return null;
    default:
      return null;
    }  }
  /// <summary>
  /// Null means absent: PER encoding writes a false presence bit for it, and XML encoding omits the
  /// element.
  /// </summary>
  public SignalHeadLocationList signalHeadLocations;
  /// <summary>
  /// Holds extension additions by position in mValue. Null and an empty container are treated alike
  /// when PER encoding: neither sets the extension bit.
  /// </summary>
  public Asn1OpenExt extElem1;

  public string AsnTypeName {
    get { return "MapData-addGrpC"; }
  }

  /// <summary>
  /// The runtime runs a static constructor once, before the type is first used; it passes
  /// _AddGrpCValues._rtkey to Asn1Type._SetKey2, the same key all three types in this file pass.
  /// </summary>
  static MapData_addGrpC() {
    Asn1Type._SetKey2 (_AddGrpCValues._rtkey);
  }

  /// <summary>
  /// Reads fields in exactly the order Encode writes them: extension bit, presence bit, optional
  /// list, then extension additions. Reordering either method breaks the other.
  /// </summary>
  public override void Decode(Asn1PerDecodeBuffer buffer) {
    Init();

    // The extension bit is read first but acted on only after the root components, because PER
    // places extension additions after the root.
    bool ext = buffer.DecodeBit ("extbit");


    {/*signalHeadLocations*/
      // When this bit is false, the field stays null and no list bits are consumed, so the next
      // read starts at the extension data.
      bool signalHeadLocations_present = buffer.DecodeBit ("signalHeadLocationsPresent");
      if (signalHeadLocations_present) {
        buffer.Context.EventDispatcher.StartElement ("signalHeadLocations", -1);
        ((MapData_addGrpC)this).signalHeadLocations = new SignalHeadLocationList();
        ((MapData_addGrpC)this).signalHeadLocations.Decode (buffer);
        buffer.Context.EventDispatcher.EndElement ("signalHeadLocations", -1);
      }
      else {
        ((MapData_addGrpC)this).signalHeadLocations = null;
      }
    }

    if (ext) {
      // n is the number of addition positions; n presence bits follow it, then the values of the
      // present ones.
      int nLengthExtElem1=buffer.DecodeSmallLength();

      int ijExtElem1=0;
      long extElem1BitOffset=buffer.BitOffset+ nLengthExtElem1;
      // Each flag is stored before any value is read, because all presence bits come ahead of the
      // first value in the stream.
      bool[] extElem1Preamble = new bool[nLengthExtElem1];
      while (ijExtElem1 < nLengthExtElem1) {
        extElem1Preamble[ijExtElem1++] = buffer.DecodeBit ("unknown");
      }

      ijExtElem1 = 0;
      {  
        // With n equal to 0, extElem1 stays null, just as if no extension bit had been set.
        if (ijExtElem1 < nLengthExtElem1) {

        
        Asn1OpenType openType = null;
        {/*extElem1*/
          ((MapData_addGrpC)this).extElem1 = new Asn1OpenExt();
          int j=0;
          // Every position gets a slot, so slot indices match positions. For example, bits 1,0,1
          // decode values into slots 0 and 2 and set slot 1 to null.
          for (; ijExtElem1 < nLengthExtElem1; ijExtElem1++) {
            if (extElem1Preamble[ijExtElem1]) {
              buffer.Context.EventDispatcher.StartElement ("...", -1);
              openType = ((MapData_addGrpC)this).extElem1.DecodeOpenType (buffer, true, j++);
              buffer.Context.EventDispatcher.EndElement ("...", -1);
            }
            else {
                ((MapData_addGrpC)this).extElem1.SetOpenType (null, j++);
            }
          }
        }
        }
      }
    }

  }
  /// <summary>
  /// Writes the same sequence Decode reads; the extension bit depends only on whether extElem1
  /// holds at least one entry.
  /// </summary>
  public override void Encode(Asn1PerEncodeBuffer buffer) {
    bool ext = (extElem1!=null && extElem1.mValue.Count>0);
    buffer.EncodeBit(ext, "extbit");


    {/*signalHeadLocations*/
      // The presence bit goes before the list, at the spot where Decode expects it.
      buffer.EncodeBit(((MapData_addGrpC)this).signalHeadLocations != null, null);
      if (((MapData_addGrpC)this).signalHeadLocations != null) {
        buffer.Context.EventDispatcher.StartElement ("signalHeadLocations", -1);
        ((MapData_addGrpC)this).signalHeadLocations.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement ("signalHeadLocations", -1);
      }
    }

    if (ext) {

      // The count written is mValue.Count. With 2 entries, EncodeSmallLength(2) is followed by the
      // presence bits from EncodeExtBits and then the values from Encode, the same order Decode
      // reads them back in.
      int nLengthExtElem1=0;
      if(extElem1!=null) {
          nLengthExtElem1+=extElem1.mValue.Count;
      }
      buffer.EncodeSmallLength(nLengthExtElem1);

      if (extElem1!=null && extElem1.mValue.Count>0) {
        {/*extElem1*/
          extElem1.EncodeExtBits(buffer);
        }
      }

      if (extElem1!=null && extElem1.mValue.Count>0) {
        {/*extElem1*/
          extElem1.Encode(buffer);
        }
      }
    }
  }
  /// <summary>
  /// Entry point for a whole XML document. It advances to the first node, requires a start tag
  /// there, and decodes that element as this type, consuming its end tag.
  /// </summary>
  public void DecodeDocument (System.Xml.XmlReader reader) {
    reader.Read();
    if (!reader.IsStartElement()) {
      throw new Asn1Exception ("start tag expected");
    }
    Decode(reader, false);
  }

  /// <summary>
  /// With asGroup false, the reader must be on this type's own start tag, and the end tag is
  /// consumed at the close. With asGroup true, the reader is already on the first child and the
  /// enclosing end tag is left for the caller.
  /// </summary>
  public void Decode (System.Xml.XmlReader reader, bool asGroup) {
    Init ();

    // An empty element without asGroup is simply stepped past, leaving every field null; this is
    // valid because the only root component is optional.
    if (asGroup || !reader.IsEmptyElement) {
      String name=null;

      // Steps from the start tag to its first child or end tag; any text content there raises
      // XmlException.
      if (!asGroup) {
          reader.Read ();
          reader.MoveToContent ();
          if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType !=  System.Xml.XmlNodeType.EndElement) 
               throw new System.Xml.XmlException ("tag expected");
      }
      // The root component is matched by name only. If the first child has another name, nothing
      // is consumed here and the loop below takes it as an extension addition.
      if (reader.NodeType == System.Xml.XmlNodeType.Element) {
 

        name = reader.LocalName;


        if (name.Equals("signalHeadLocations")) {
          signalHeadLocations = new SignalHeadLocationList();
          signalHeadLocations.Decode (reader, false);
          // After the list's decoder returns, the reader is moved past whitespace so the next
          // child or end tag can be checked.
          reader.MoveToContent();
          if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
          throw new System.Xml.XmlException ("tag expected");

          if (reader.NodeType == System.Xml.XmlNodeType.Element) {
            name = reader.LocalName;
          }

        }

      }

      // Each remaining child element is captured whole and stored in extElem1 at indices 0, 1, 2
      // in document order. The loop stops at the first end tag.
      int extElem1Cnt = 0;
      for (; reader.NodeType == System.Xml.XmlNodeType.Element; ) {
        Asn1OpenType anyField = new Asn1OpenType();
        anyField.SetCharData (Asn1XmlUtil.CaptureElement (reader, false, false), 3);
        reader.MoveToContent();
        if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
          throw new System.Xml.XmlException ("tag expected");

        if (extElem1 == null)
          extElem1 = new Asn1OpenExt ();
        extElem1.SetOpenType (anyField, extElem1Cnt);
        extElem1Cnt++;
      }

      // Outside group mode this consumes the element's own end tag, leaving the caller on whatever
      // follows.
      if (!asGroup) {
        if (reader.NodeType == System.Xml.XmlNodeType.Element) {
          throw new Asn1XmlUnexpElemExc (reader.LocalName);
        }
        reader.Read ();
      }
    }
    else {
      reader.Read ();
    }
  }
  /// <summary>
  /// A null elemName falls back to the ASN.1 type name. The list is omitted when null, and the
  /// extension container is written whenever it is non-null, even if empty.
  /// </summary>
  public override void Encode(Asn1XerEncoder buffer, string elemName) {
    if (elemName == null) elemName = "MapData-addGrpC";
    buffer.EncodeStartElement (elemName);
    // IncrLevel and DecrLevel bracket the children and must stay paired around them.
    buffer.IncrLevel ();


    if (((MapData_addGrpC)this).signalHeadLocations != null) {
      buffer.Context.EventDispatcher.StartElement ("signalHeadLocations", -1);
      ((MapData_addGrpC)this).signalHeadLocations.Encode (buffer, "signalHeadLocations");
      buffer.Context.EventDispatcher.EndElement ("signalHeadLocations", -1);
    }

    if (extElem1!=null) {
      {/*extElem1*/
        ((MapData_addGrpC)this).extElem1.Encode (buffer);
      }

    }

    buffer.DecrLevel ();
    buffer.EncodeEndElement (elemName);
  }
}

/// <summary>
/// Sequence with one mandatory root component, altitude, plus an extension container; its encoding
/// paths match the first type except that altitude has no presence bit.
/// </summary>
public class Position3D_addGrpC : Asn1Seq, Asn1XerDecodeMethod{
  public Position3D_addGrpC() {
    Init();
  }
  /// <summary>
  /// Does not call Init; extElem1 keeps its default null.
  /// </summary>
  public Position3D_addGrpC (Spatem.Altitude altitude_) {
    altitude = altitude_;
  }
  /// <summary>
  /// Called at the start of every decode so no earlier values remain.
  /// </summary>
  public void Init() {
    altitude = null;
    extElem1 = null;
  }
  /// <summary>
  /// Index 1 is the unnamed extension container, whose name lookup returns null.
  /// </summary>
  public override int GetElementCount() { return 2; }
  public override Object GetElementValue (int index) {
    switch (index) {
    case 0:
      return altitude;
    case 1:
      return extElem1;
    default:
      return null;
    }  }
  public override String GetElementName (int index) {
    switch (index) {
    case 0:
      return "altitude";
    case 1:
      return null;
    default:
      return null;
    }  }
  /// <summary>
  /// Required. PER encoding throws Asn1MissingRequiredException when this is null, and XML encoding
  /// needs it set.
  /// </summary>
  public Spatem.Altitude altitude;
  public Asn1OpenExt extElem1;

  public string AsnTypeName {
    get { return "Position3D-addGrpC"; }
  }

  /// <summary>
  /// Registers the same runtime key as the other types, once before first use.
  /// </summary>
  static Position3D_addGrpC() {
    Asn1Type._SetKey2 (_AddGrpCValues._rtkey);
  }

  /// <summary>
  /// Because altitude is mandatory, no presence bit precedes it; it is decoded directly after the
  /// extension bit.
  /// </summary>
  public override void Decode(Asn1PerDecodeBuffer buffer) {
    Init();

    bool ext = buffer.DecodeBit ("extbit");


    {/*altitude*/
      buffer.Context.EventDispatcher.StartElement ("altitude", -1);
      ((Position3D_addGrpC)this).altitude = new Spatem.Altitude();
      ((Position3D_addGrpC)this).altitude.Decode (buffer);
      buffer.Context.EventDispatcher.EndElement ("altitude", -1);
    }

    if (ext) {
      // Addition handling matches the first type: a count, then one presence bit per position,
      // then the values of the present positions.
      int nLengthExtElem1=buffer.DecodeSmallLength();

      int ijExtElem1=0;
      long extElem1BitOffset=buffer.BitOffset+ nLengthExtElem1;
      bool[] extElem1Preamble = new bool[nLengthExtElem1];
      while (ijExtElem1 < nLengthExtElem1) {
        extElem1Preamble[ijExtElem1++] = buffer.DecodeBit ("unknown");
      }

      ijExtElem1 = 0;
      {  
        if (ijExtElem1 < nLengthExtElem1) {

        
        Asn1OpenType openType = null;
        {/*extElem1*/
          ((Position3D_addGrpC)this).extElem1 = new Asn1OpenExt();
          int j=0;
          // A false presence bit stores null at that slot, so slot j keeps lining up with position
          // j.
          for (; ijExtElem1 < nLengthExtElem1; ijExtElem1++) {
            if (extElem1Preamble[ijExtElem1]) {
              buffer.Context.EventDispatcher.StartElement ("...", -1);
              openType = ((Position3D_addGrpC)this).extElem1.DecodeOpenType (buffer, true, j++);
              buffer.Context.EventDispatcher.EndElement ("...", -1);
            }
            else {
                ((Position3D_addGrpC)this).extElem1.SetOpenType (null, j++);
            }
          }
        }
        }
      }
    }

  }
  /// <summary>
  /// The extension bit is written before altitude is checked, so a null altitude throws after that
  /// bit is already in the buffer.
  /// </summary>
  public override void Encode(Asn1PerEncodeBuffer buffer) {
    bool ext = (extElem1!=null && extElem1.mValue.Count>0);
    buffer.EncodeBit(ext, "extbit");


    {/*altitude*/
      if (((Position3D_addGrpC)this).altitude != null) {
        buffer.Context.EventDispatcher.StartElement ("altitude", -1);
        ((Position3D_addGrpC)this).altitude.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement ("altitude", -1);
      }
      else {
        throw new Asn1MissingRequiredException ("altitude");
      }
    }

    if (ext) {

      // The count comes from mValue.Count, and the presence bits and values follow in the order
      // Decode expects.
      int nLengthExtElem1=0;
      if(extElem1!=null) {
          nLengthExtElem1+=extElem1.mValue.Count;
      }
      buffer.EncodeSmallLength(nLengthExtElem1);

      if (extElem1!=null && extElem1.mValue.Count>0) {
        {/*extElem1*/
          extElem1.EncodeExtBits(buffer);
        }
      }

      if (extElem1!=null && extElem1.mValue.Count>0) {
        {/*extElem1*/
          extElem1.Encode(buffer);
        }
      }
    }
  }
  /// <summary>
  /// Reads to the first node, requires a start tag, and decodes it as a non-group element.
  /// </summary>
  public void DecodeDocument (System.Xml.XmlReader reader) {
    reader.Read();
    if (!reader.IsStartElement()) {
      throw new Asn1Exception ("start tag expected");
    }
    Decode(reader, false);
  }

  /// <summary>
  /// The first child must be altitude. A different name throws Asn1XmlUnexpElemExc, and an
  /// immediate end tag throws Asn1MissingRequiredException.
  /// </summary>
  public void Decode (System.Xml.XmlReader reader, bool asGroup) {
    Init ();

    if (asGroup || !reader.IsEmptyElement) {
      String name=null;

      if (!asGroup) {
          reader.Read ();
          reader.MoveToContent ();
          if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType !=  System.Xml.XmlNodeType.EndElement) 
               throw new System.Xml.XmlException ("tag expected");
      }
      if (reader.NodeType == System.Xml.XmlNodeType.Element) {
 

        name = reader.LocalName;


        if (name.Equals("altitude")) {
          altitude = new Spatem.Altitude();
          // The altitude decoder consumes its own element; MoveToContent then skips whitespace
          // before the next child or end tag.
          altitude.Decode (reader, false);
          reader.MoveToContent();
          if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
          throw new System.Xml.XmlException ("tag expected");
        }
        else {
          throw new Asn1XmlUnexpElemExc (name);
        }
      }
      else {
        throw new Asn1MissingRequiredException ("altitude");
      }

      // Any child elements after altitude become extension additions in document order, starting
      // at index 0.
      int extElem1Cnt = 0;
      for (; reader.NodeType == System.Xml.XmlNodeType.Element; ) {
        Asn1OpenType anyField = new Asn1OpenType();
        anyField.SetCharData (Asn1XmlUtil.CaptureElement (reader, false, false), 3);
        reader.MoveToContent();
        if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
          throw new System.Xml.XmlException ("tag expected");

        if (extElem1 == null)
          extElem1 = new Asn1OpenExt ();
        extElem1.SetOpenType (anyField, extElem1Cnt);
        extElem1Cnt++;
      }

      // Outside group mode this consumes the closing tag.
      if (!asGroup) {
        if (reader.NodeType == System.Xml.XmlNodeType.Element) {
          throw new Asn1XmlUnexpElemExc (reader.LocalName);
        }
        reader.Read ();
      }
    }
    else {
      // An empty element cannot carry the required altitude, so it is rejected.
      throw new Asn1MissingRequiredException ("altitude");
    }
  }
  /// <summary>
  /// Altitude is written without a null check here, so it must be set before calling. The extension
  /// container is written whenever it is non-null.
  /// </summary>
  public override void Encode(Asn1XerEncoder buffer, string elemName) {
    if (elemName == null) elemName = "Position3D-addGrpC";
    buffer.EncodeStartElement (elemName);
    buffer.IncrLevel ();


    buffer.Context.EventDispatcher.StartElement ("altitude", -1);
    ((Position3D_addGrpC)this).altitude.Encode (buffer, "altitude");
    buffer.Context.EventDispatcher.EndElement ("altitude", -1);

    if (extElem1!=null) {
      {/*extElem1*/
        ((Position3D_addGrpC)this).extElem1.Encode (buffer);
      }

    }

    buffer.DecrLevel ();
    buffer.EncodeEndElement (elemName);
  }
}

/// <summary>
/// Sequence with three mandatory root components in fixed order — stationID, priorState,
/// signalGroup — followed by an extension container.
/// </summary>
public class PrioritizationResponse : Asn1Seq, Asn1XerDecodeMethod{
  public PrioritizationResponse() {
    Init();
  }
  public PrioritizationResponse (Spatem.StationID stationID_, DSRC.PrioritizationResponseStatus priorState_, DSRC.SignalGroupID signalGroup_) {
    stationID = stationID_;
    priorState = priorState_;
    signalGroup = signalGroup_;
  }
  // alternative constructor to be used instead of above
  // uses native CLI types where appropriate for easy C# value assignment
  public PrioritizationResponse(
    long stationID_, 
    DSRC.PrioritizationResponseStatus priorState_, 
    long signalGroup_)
  : this (new Spatem.StationID (stationID_), 
    priorState_, 
    new DSRC.SignalGroupID(signalGroup_)) {}
  /// <summary>
  /// Resets all four fields; every decode path calls this first.
  /// </summary>
  public void Init() {
    stationID = null;
    priorState = null;
    signalGroup = null;
    extElem1 = null;
  }
  /// <summary>
  /// Indices 0 to 2 are the root components in wire order, index 3 is the unnamed extension
  /// container, and any other index yields null.
  /// </summary>
  public override int GetElementCount() { return 4; }
  public override Object GetElementValue (int index) {
    switch (index) {
    case 0:
      return stationID;
    case 1:
      return priorState;
    case 2:
      return signalGroup;
    case 3:
      return extElem1;
    default:
      return null;
    }  }
  public override String GetElementName (int index) {
    switch (index) {
    case 0:
      return "stationID";
    case 1:
      return "priorState";
    case 2:
      return "signalGroup";
    case 3:
      return null;
    default:
      return null;
    }  }
  public Spatem.StationID stationID;
  public DSRC.PrioritizationResponseStatus priorState;
  public DSRC.SignalGroupID signalGroup;
  public Asn1OpenExt extElem1;

  public string AsnTypeName {
    get { return "PrioritizationResponse"; }
  }

  /// <summary>
  /// Registers the shared runtime key once, before the type is first used.
  /// </summary>
  static PrioritizationResponse() {
    Asn1Type._SetKey2 (_AddGrpCValues._rtkey);
  }

  /// <summary>
  /// All three root components are mandatory, so none has a presence bit; they are read back to
  /// back after the extension bit, in declared order.
  /// </summary>
  public override void Decode(Asn1PerDecodeBuffer buffer) {
    Init();

    bool ext = buffer.DecodeBit ("extbit");


    {/*stationID*/
      buffer.Context.EventDispatcher.StartElement ("stationID", -1);
      ((PrioritizationResponse)this).stationID = new Spatem.StationID();
      ((PrioritizationResponse)this).stationID.Decode (buffer);
      buffer.Context.EventDispatcher.EndElement ("stationID", -1);
    }

    {/*priorState*/
      buffer.Context.EventDispatcher.StartElement ("priorState", -1);
      // The enumeration is read as an integer index, and ValueOf maps it to the matching
      // PrioritizationResponseStatus instance.
      int enumValue_priorState = DSRC.PrioritizationResponseStatus.DecodeEnumValue (buffer);
      ((PrioritizationResponse)this).priorState = DSRC.PrioritizationResponseStatus.ValueOf (enumValue_priorState);
      buffer.Context.EventDispatcher.EndElement ("priorState", -1);
    }

    {/*signalGroup*/
      buffer.Context.EventDispatcher.StartElement ("signalGroup", -1);
      ((PrioritizationResponse)this).signalGroup = new DSRC.SignalGroupID();
      ((PrioritizationResponse)this).signalGroup.Decode (buffer);
      buffer.Context.EventDispatcher.EndElement ("signalGroup", -1);
    }

    if (ext) {
      // Additions are read as in the other types: a count, presence bits, then the values of the
      // present positions.
      int nLengthExtElem1=buffer.DecodeSmallLength();

      int ijExtElem1=0;
      long extElem1BitOffset=buffer.BitOffset+ nLengthExtElem1;
      bool[] extElem1Preamble = new bool[nLengthExtElem1];
      while (ijExtElem1 < nLengthExtElem1) {
        extElem1Preamble[ijExtElem1++] = buffer.DecodeBit ("unknown");
      }

      ijExtElem1 = 0;
      {  
        if (ijExtElem1 < nLengthExtElem1) {

        
        Asn1OpenType openType = null;
        {/*extElem1*/
          ((PrioritizationResponse)this).extElem1 = new Asn1OpenExt();
          int j=0;
          for (; ijExtElem1 < nLengthExtElem1; ijExtElem1++) {
            if (extElem1Preamble[ijExtElem1]) {
              buffer.Context.EventDispatcher.StartElement ("...", -1);
              openType = ((PrioritizationResponse)this).extElem1.DecodeOpenType (buffer, true, j++);
              buffer.Context.EventDispatcher.EndElement ("...", -1);
            }
            else {
                ((PrioritizationResponse)this).extElem1.SetOpenType (null, j++);
            }
          }
        }
        }
      }
    }

  }
  /// <summary>
  /// Each required field is checked in wire order just before it is written. The first null raises
  /// Asn1MissingRequiredException naming that field, after the extension bit and any earlier fields
  /// are already in the buffer.
  /// </summary>
  public override void Encode(Asn1PerEncodeBuffer buffer) {
    bool ext = (extElem1!=null && extElem1.mValue.Count>0);
    buffer.EncodeBit(ext, "extbit");


    {/*stationID*/
      if (((PrioritizationResponse)this).stationID != null) {
        buffer.Context.EventDispatcher.StartElement ("stationID", -1);
        ((PrioritizationResponse)this).stationID.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement ("stationID", -1);
      }
      else {
        throw new Asn1MissingRequiredException ("stationID");
      }
    }

    {/*priorState*/
      if (((PrioritizationResponse)this).priorState != null) {
        buffer.Context.EventDispatcher.StartElement ("priorState", -1);
        ((PrioritizationResponse)this).priorState.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement ("priorState", -1);
      }
      else {
        throw new Asn1MissingRequiredException ("priorState");
      }
    }

    {/*signalGroup*/
      if (((PrioritizationResponse)this).signalGroup != null) {
        buffer.Context.EventDispatcher.StartElement ("signalGroup", -1);
        ((PrioritizationResponse)this).signalGroup.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement ("signalGroup", -1);
      }
      else {
        throw new Asn1MissingRequiredException ("signalGroup");
      }
    }

    if (ext) {

      // The count written equals mValue.Count, followed by the presence bits and then the values.
      int nLengthExtElem1=0;
      if(extElem1!=null) {
          nLengthExtElem1+=extElem1.mValue.Count;
      }
      buffer.EncodeSmallLength(nLengthExtElem1);

      if (extElem1!=null && extElem1.mValue.Count>0) {
        {/*extElem1*/
          extElem1.EncodeExtBits(buffer);
        }
      }

      if (extElem1!=null && extElem1.mValue.Count>0) {
        {/*extElem1*/
          extElem1.Encode(buffer);
        }
      }
    }
  }
  /// <summary>
  /// Reads to the first node, requires a start tag, and decodes it with the end tag consumed.
  /// </summary>
  public void DecodeDocument (System.Xml.XmlReader reader) {
    reader.Read();
    if (!reader.IsStartElement()) {
      throw new Asn1Exception ("start tag expected");
    }
    Decode(reader, false);
  }

  /// <summary>
  /// Children must appear in exact order. A wrong name at a required position throws
  /// Asn1XmlUnexpElemExc, and a missing one (an end tag reached early) throws
  /// Asn1MissingRequiredException naming the expected component.
  /// </summary>
  public void Decode (System.Xml.XmlReader reader, bool asGroup) {
    Init ();

    if (asGroup || !reader.IsEmptyElement) {
      String name=null;

      if (!asGroup) {
          reader.Read ();
          reader.MoveToContent ();
          if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType !=  System.Xml.XmlNodeType.EndElement) 
               throw new System.Xml.XmlException ("tag expected");
      }
      if (reader.NodeType == System.Xml.XmlNodeType.Element) {
 

        name = reader.LocalName;


        if (name.Equals("stationID")) {
          stationID = new Spatem.StationID();
          stationID.Decode (reader, false);
          reader.MoveToContent();
          if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
          throw new System.Xml.XmlException ("tag expected");
        }
        else {
          throw new Asn1XmlUnexpElemExc (name);
        }
      }
      else {
        throw new Asn1MissingRequiredException ("stationID");
      }

      if (reader.NodeType == System.Xml.XmlNodeType.Element) {
 
        name = reader.LocalName;


        // In XML the enumeration is written as a single empty child element whose name is the
        // identifier, such as <priorState><name/></priorState>.
        if (name.Equals("priorState")) {

          // The priorState element itself must not be empty, because it must contain the
          // identifier element.
          if (reader.IsEmptyElement) {
            throw new Asn1Exception("unexpected empty element");
          }
          reader.Read();

          reader.MoveToContent();
          if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
          throw new System.Xml.XmlException ("tag expected");
          // Text instead of an identifier element is rejected.
          if (reader.NodeType != System.Xml.XmlNodeType.Element) {
            throw new Asn1Exception ("empty element content");
          }
          // The identifier is taken from the child's tag name, not from any text.
          String s = reader.LocalName;
          // The identifier may be written as <name/> or as <name></name>; any content inside it
          // throws.
          if (!reader.IsEmptyElement) {
            reader.Read ();
            reader.MoveToContent();
            if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
            throw new System.Xml.XmlException ("tag expected");
            if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
              throw new Asn1Exception ("non-empty element content");
            }
          }

          // After the identifier only the end of priorState may follow, so a second identifier
          // element is rejected.
          reader.Read ();
          reader.MoveToContent();
          if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
          throw new System.Xml.XmlException ("tag expected");
          if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
            throw new Asn1Exception ("end of element content expected");
          }

          // Consumes the priorState end tag first, then maps the identifier through ParseValue to
          // an index and through ValueOf to the instance.
          reader.Read ();
          int i = DSRC.PrioritizationResponseStatus.ParseValue (s);
          ((PrioritizationResponse)this).priorState = DSRC.PrioritizationResponseStatus.ValueOf (i);
          reader.MoveToContent();
          if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
          throw new System.Xml.XmlException ("tag expected");
        }
        else {
          throw new Asn1XmlUnexpElemExc (name);
        }
      }
      else {
        throw new Asn1MissingRequiredException ("priorState");
      }

      if (reader.NodeType == System.Xml.XmlNodeType.Element) {
 

        name = reader.LocalName;


        if (name.Equals("signalGroup")) {
          signalGroup = new DSRC.SignalGroupID();
          signalGroup.Decode (reader, false);
          reader.MoveToContent();
          if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) 
          throw new System.Xml.XmlException ("tag expected");
        }
        else {
          throw new Asn1XmlUnexpElemExc (name);
        }
      }
      else {
        throw new Asn1MissingRequiredException ("signalGroup");
      }

      // Child elements after signalGroup are captured whole as extension additions, stored in
      // order from index 0.
      int extElem1Cnt = 0;
      for (; reader.NodeType == System.Xml.XmlNodeType.Element; ) {
        Asn1OpenType anyField = new Asn1OpenType();
        anyField.SetCharData (Asn1XmlUtil.CaptureElement (reader, false, false), 3);
        reader.MoveToContent();
        if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement)
          throw new System.Xml.XmlException ("tag expected");

        if (extElem1 == null)
          extElem1 = new Asn1OpenExt ();
        extElem1.SetOpenType (anyField, extElem1Cnt);
        extElem1Cnt++;
      }

      // Outside group mode this consumes the closing tag of the sequence.
      if (!asGroup) {
        if (reader.NodeType == System.Xml.XmlNodeType.Element) {
          throw new Asn1XmlUnexpElemExc (reader.LocalName);
        }
        reader.Read ();
      }
    }
    else {
      // An empty element lacks every required component; the error names stationID, the first of
      // them.
      throw new Asn1MissingRequiredException ("stationID");
    }
  }
  /// <summary>
  /// All three required fields are written without null checks, so each must be set before calling.
  /// The extension container is written whenever it is non-null.
  /// </summary>
  public override void Encode(Asn1XerEncoder buffer, string elemName) {
    if (elemName == null) elemName = "PrioritizationResponse";
    buffer.EncodeStartElement (elemName);
    buffer.IncrLevel ();


    buffer.Context.EventDispatcher.StartElement ("stationID", -1);
    ((PrioritizationResponse)this).stationID.Encode (buffer, "stationID");
    buffer.Context.EventDispatcher.EndElement ("stationID", -1);

    buffer.Context.EventDispatcher.StartElement ("priorState", -1);
    ((PrioritizationResponse)this).priorState.Encode (buffer, "priorState");
    buffer.Context.EventDispatcher.EndElement ("priorState", -1);

    buffer.Context.EventDispatcher.StartElement ("signalGroup", -1);
    ((PrioritizationResponse)this).signalGroup.Encode (buffer, "signalGroup");
    buffer.Context.EventDispatcher.EndElement ("signalGroup", -1);

    if (extElem1!=null) {
      {/*extElem1*/
        ((PrioritizationResponse)this).extElem1.Encode (buffer);
      }

    }

    buffer.DecrLevel ();
    buffer.EncodeEndElement (elemName);
  }
}

}
