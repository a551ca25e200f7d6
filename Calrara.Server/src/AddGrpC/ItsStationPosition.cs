/*
 * Carries a required station identifier with an optional lane, node offset point and time
 * reference, plus unknown extension additions, and converts it to and from PER bit buffers and
 * XML. PER decode first reads the extension bit and three presence bits. It then reads stationID
 * unconditionally, each present optional element in field order, and any additions; PER encode
 * writes the same layout. XML decode requires stationID as the first child and accepts the
 * optional children only in the order laneID, nodeXY, timeReference, capturing whatever child
 * elements follow as raw extension text.
 */
using System;

using Com.Garlabex.Asn1.Runtime;
using System.Xml;

using Spatem;
using DSRC;

#pragma warning disable 0108

namespace AddGrpC {

  public class ItsStationPosition : Asn1Seq, Asn1XerDecodeMethod {

    /* sequence element accessors */
    public Spatem.StationID stationID;
    /// <summary>
    /// laneID, nodeXY and timeReference are optional; null means absent and clears the matching
    /// presence bit on PER encode.
    /// </summary>
    public DSRC.LaneID laneID;
    public DSRC.NodeOffsetPointXY nodeXY;
    public TimeReference timeReference;
    public Asn1OpenExt extElem1;

    public string AsnTypeName {
      get { return "ItsStationPosition"; }
    }

    static ItsStationPosition() {
      // Runs once before the type is first used, so this call precedes any encode or decode.
      Asn1Type._SetKey2(_AddGrpCValues._rtkey);
    }

    /* constructors */
    public ItsStationPosition () {
      Init ();
    }

    /// <summary>
    /// Only the parameterless constructor calls Init; in the others, fields not passed in,
    /// including extElem1, keep their default null.
    /// </summary>
    public ItsStationPosition (Spatem.StationID stationID_, DSRC.LaneID laneID_, DSRC.NodeOffsetPointXY nodeXY_, TimeReference timeReference_) {
      this.stationID = stationID_;
      this.laneID = laneID_;
      this.nodeXY = nodeXY_;
      this.timeReference = timeReference_;
    }

    public ItsStationPosition (Spatem.StationID stationID_) {
      this.stationID = stationID_;
    }

    /// <summary>
    /// Wraps the raw long values in their element types; nodeXY is stored as passed.
    /// </summary>
    public ItsStationPosition (long stationID_, long laneID_, DSRC.NodeOffsetPointXY nodeXY_, long timeReference_) {
      this.stationID = new Spatem.StationID (stationID_);
      this.laneID = new DSRC.LaneID (laneID_) ;
      this.nodeXY = nodeXY_;
      this.timeReference = new TimeReference (timeReference_);
    }

    public ItsStationPosition (long stationID_) {
      this.stationID = new Spatem.StationID (stationID_) ;
    }

    public void Init()
    {
      this.stationID = null;
      this.laneID = null;
      this.nodeXY = null;
      this.timeReference = null;
      this.extElem1 = null;
    }

    /* Get the number of defined elements in this sequence. */
    public override int GetElementCount()
    {
      // Five includes extElem1 at index 4, which GetElementName leaves unnamed.
      return (5);
    }

    public override System.Object GetElementValue(int index)
    {
      switch (index) {
        case (0): return stationID;
        case (1): return laneID;
        case (2): return nodeXY;
        case (3): return timeReference;
        case (4): return extElem1;
      }
      return (null);
    }

    /* Get the name for an elment in this sequence. */
    public override string GetElementName(int index)
    {
      switch (index) {
        case (0): return ("stationID");
        case (1): return ("laneID");
        case (2): return ("nodeXY");
        case (3): return ("timeReference");
      }
      return (null);
    }

    /* sequence methods */
    /* decode */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
      Init();
      bool extbit = (bool)buffer.DecodeBit("extbit");
      // The three presence bits follow the extension bit in field order; stationID has no bit
      // because it is always present.
      bool laneIDPresent = (bool)buffer.DecodeBit("laneIDPresent");
      bool nodeXYPresent = (bool)buffer.DecodeBit("nodeXYPresent");
      bool timeReferencePresent = (bool)buffer.DecodeBit("timeReferencePresent");

      // decode stationID
      {
        buffer.Context.EventDispatcher.StartElement("stationID", -1);
        this.stationID = new Spatem.StationID();
        this.stationID.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("stationID", -1);
      }
      // decode laneID
      if (laneIDPresent) {
        buffer.Context.EventDispatcher.StartElement("laneID", -1);
        this.laneID = new DSRC.LaneID();
        this.laneID.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("laneID", -1);
      } else {
        this.laneID = null;
      }
      // decode nodeXY
      if (nodeXYPresent) {
        buffer.Context.EventDispatcher.StartElement("nodeXY", -1);
        this.nodeXY = new DSRC.NodeOffsetPointXY();
        this.nodeXY.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("nodeXY", -1);
      } else {
        this.nodeXY = null;
      }
      // decode timeReference
      if (timeReferencePresent) {
        buffer.Context.EventDispatcher.StartElement("timeReference", -1);
        this.timeReference = new TimeReference();
        this.timeReference.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("timeReference", -1);
      } else {
        this.timeReference = null;
      }
      /* handle extensions */
      if (extbit) {
        /* decode number of extension additions */
        int extLength = (int)buffer.DecodeSmallLength();
        int extBits = 0;
        long extEnd = buffer.BitOffset + extLength;
        // One presence bit per addition is read up front, before any addition value.
        bool[] isExtensionPresent = new bool[extLength];
        while (extBits < extLength) {
          isExtensionPresent[extBits++] = buffer.DecodeBit("unknown");
        }
        extBits = 0;
        if (extBits < extLength) {
          Asn1OpenType openType = null;
          this.extElem1 = new Asn1OpenExt();
          int extIndex =0;
          for (; extBits < extLength; extBits++) {
            if (isExtensionPresent[extBits]) {
              buffer.Context.EventDispatcher.StartElement("...", -1);
              openType = extElem1.DecodeOpenType(buffer, true, extIndex++);
              buffer.Context.EventDispatcher.EndElement("...", -1);
            } else {
              // Absent additions keep their index as null; for example, bits 0,1 leave slot 0 null
              // and decode slot 1.
              extElem1.SetOpenType(null, extIndex++);
            }
          }
        }
      }
    }

    /* encode */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
      // The extension bit is set only when extElem1 holds at least one slot.
      bool extbit = (this.extElem1 != null && this.extElem1.mValue.Count > 0);
      buffer.EncodeBit (extbit, "extbit");
      // Presence bits are written before any element value, in the same order Decode reads them.
      buffer.EncodeBit ((this.laneID != null), null);
      buffer.EncodeBit ((this.nodeXY != null), null);
      buffer.EncodeBit ((this.timeReference != null), null);
      // encode stationID
      if (this.stationID != null) {
        buffer.Context.EventDispatcher.StartElement("stationID", -1);
        this.stationID.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("stationID", -1);
      }
      else {
        // A null stationID throws Asn1MissingRequiredException after the preamble bits are already
        // in the buffer, so the buffer then holds a partial encoding.
        throw new Asn1MissingRequiredException ("stationID");
      }
      // encode laneID
      if (this.laneID != null) {
        buffer.Context.EventDispatcher.StartElement("laneID", -1);
        this.laneID.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("laneID", -1);
      }
      // encode nodeXY
      if (this.nodeXY != null) {
        buffer.Context.EventDispatcher.StartElement("nodeXY", -1);
        this.nodeXY.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("nodeXY", -1);
      }
      // encode timeReference
      if (this.timeReference != null) {
        buffer.Context.EventDispatcher.StartElement("timeReference", -1);
        this.timeReference.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("timeReference", -1);
      }
      /* handle extensions */
      if (extbit) {
        int extLength = 0;
        if (extElem1 != null) {
          extLength += extElem1.mValue.Count;
        }
        // Slot count, then bitmap, then values, matching the order of the extension part of
        // Decode.
        buffer.EncodeSmallLength(extLength);
        if (this.extElem1 != null && this.extElem1.mValue.Count > 0) {
          this.extElem1.EncodeExtBits(buffer);
        }
        if (this.extElem1 != null && this.extElem1.mValue.Count > 0) {
          this.extElem1.Encode(buffer);
        }
      }
    }

    /* xml decode */
    public void DecodeDocument (XmlReader reader)
    {
      // The reader must start before the document's first node; one Read must land on a start tag.
      reader.Read ();
      if (!reader.IsStartElement ()) {
		    throw new Asn1Exception ("start tag expected");
	    }
      Decode (reader, false);
    }

    /* Decode method that can be called recursively. */
    public void Decode (XmlReader reader, bool asGroup)
    {
      Init();
      bool isEmptyElement = reader.IsEmptyElement;
      // A self-closing element cannot contain the required stationID, so the reader moves past it
      // and decoding fails.
      if (!asGroup && isEmptyElement) {
          reader.Read();
          throw new Asn1MissingRequiredException("stationID");
      }
      string idStr = null;
      if (!asGroup) {
        reader.Read ();
        reader.MoveToContent ();
        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
          throw new XmlException ("tag expected");
        }
      }
      if (reader.NodeType == XmlNodeType.Element) {
        idStr = reader.LocalName;
        // The first child must be stationID; any other name throws Asn1XmlUnexpElemExc, and an
        // immediate end tag throws Asn1MissingRequiredException.
        if (idStr.Equals("stationID")) {
          this.stationID = new Spatem.StationID ();
          this.stationID.Decode (reader, false);
          reader.MoveToContent ();
          if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
            throw new XmlException ("tag expected");
          }
        }
        else {
          throw new Asn1XmlUnexpElemExc (idStr);
        }
      }
      else {
        throw new Asn1MissingRequiredException ("stationID");
      }
      if (reader.NodeType == XmlNodeType.Element) {
        idStr = reader.LocalName;
        // Optional children are tried in the order laneID, nodeXY, timeReference. idStr is
        // refreshed only when the reader stops on a new start tag, so after the parent's end tag
        // the later checks see the old name and match nothing.
        if (idStr.Equals("laneID")) {
          this.laneID = new DSRC.LaneID ();
          this.laneID.Decode (reader, false);
          reader.MoveToContent ();
          if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
            throw new XmlException ("tag expected");
          }
        if (reader.NodeType == XmlNodeType.Element) {
		idStr = reader.LocalName;
	}
        }
        // A child out of this order is not matched here: with stationID, timeReference, nodeXY,
        // the timeReference is decoded and the trailing nodeXY is captured by the extension loop.
        if (idStr.Equals("nodeXY")) {
          this.nodeXY = new DSRC.NodeOffsetPointXY ();
          this.nodeXY.Decode (reader, false);
          reader.MoveToContent ();
          if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
            throw new XmlException ("tag expected");
          }
        if (reader.NodeType == XmlNodeType.Element) {
		idStr = reader.LocalName;
	}
        }
        if (idStr.Equals("timeReference")) {
          this.timeReference = new TimeReference ();
          this.timeReference.Decode (reader, false);
          reader.MoveToContent ();
          if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
            throw new XmlException ("tag expected");
          }
          if (reader.NodeType == XmlNodeType.Element) {
		        idStr = reader.LocalName;
	        }
        }
      }
      int extIndex = 0;
      // Every remaining child element, whatever its name, becomes an extension slot holding its
      // captured text; two unknown children fill slots 0 and 1.
      while (reader.NodeType == XmlNodeType.Element) {
        /* decode an extension element */

        /* extension element to open type */
        Asn1OpenType open_c = new Asn1OpenType ();
        open_c.SetCharData (Asn1XmlUtil.CaptureElement (reader, false, false), 3);
        reader.MoveToContent ();
        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
          throw new XmlException ("tag expected");
        }
        if (this.extElem1 == null) { 
          this.extElem1 = new Asn1OpenExt ();
        }
        this.extElem1.SetOpenType (open_c, extIndex);
        extIndex++;
      }
      if (!asGroup) {
        if (reader.NodeType == XmlNodeType.Element) {
          throw new Asn1XmlUnexpElemExc (reader.LocalName);
        }
        reader.Read();
      }
    }

    /* encode */
    public override void Encode(Asn1XerEncoder buffer, string elemName)
    {
      if (elemName == null) { elemName = "ItsStationPosition"; }
      buffer.EncodeStartElement(elemName);
      buffer.IncrLevel();
      // stationID is always written as the first child, where XML decode requires it.
      buffer.Context.EventDispatcher.StartElement("stationID", -1);
      this.stationID.Encode(buffer, "stationID");
      buffer.Context.EventDispatcher.EndElement("stationID", -1);
      if (this.laneID != null) {
        buffer.Context.EventDispatcher.StartElement("laneID", -1);
        this.laneID.Encode(buffer, "laneID");
        buffer.Context.EventDispatcher.EndElement("laneID", -1);
      }
      if (this.nodeXY != null) {
        buffer.Context.EventDispatcher.StartElement("nodeXY", -1);
        this.nodeXY.Encode(buffer, "nodeXY");
        buffer.Context.EventDispatcher.EndElement("nodeXY", -1);
      }
      if (this.timeReference != null) {
        buffer.Context.EventDispatcher.StartElement("timeReference", -1);
        this.timeReference.Encode(buffer, "timeReference");
        buffer.Context.EventDispatcher.EndElement("timeReference", -1);
      }
      // Extension slots follow the known elements, where XML decode collects them.
      if (this.extElem1 != null) {
        this.extElem1.Encode(buffer);
      }
      buffer.DecrLevel();
      buffer.EncodeEndElement(elemName);
    }
  }
}
