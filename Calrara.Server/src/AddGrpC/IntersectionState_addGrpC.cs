/*
 * Holds the single optional element activePrioritizations of IntersectionState-addGrpC plus any
 * unknown extension additions, and converts them to and from PER bit buffers and XML. Every decode
 * starts with Init, so no field from an earlier use survives. PER decode reads the extension bit,
 * then the presence bit, then the element, then the additions. PER encode writes the same layout.
 * XML decode matches the named child first and captures every later child element as raw text in
 * extElem1, which XML encode writes back after the element.
 */
using System;

using Com.Garlabex.Asn1.Runtime;
using System.Xml;

using Spatem;
using DSRC;

#pragma warning disable 0108

namespace AddGrpC {

  public class IntersectionState_addGrpC : Asn1Seq, Asn1XerDecodeMethod {

    /* sequence element accessors */
    public PrioritizationResponseList activePrioritizations;
    /// <summary>
    /// Extension additions, one slot per index; null means none were seen, and an object with no
    /// slots here encodes with the extension bit clear.
    /// </summary>
    public Asn1OpenExt extElem1;

    public string AsnTypeName {
      get { return "IntersectionState-addGrpC"; }
    }

    static IntersectionState_addGrpC() {
      // A static constructor runs once, before the first instance or static member of the type is
      // used, so this call precedes any encode or decode.
      Asn1Type._SetKey2(_AddGrpCValues._rtkey);
    }

    /* constructors */
    public IntersectionState_addGrpC () {
      Init ();
    }

    /// <summary>
    /// Leaves extElem1 at its default null and does not call Init, so an object built here encodes
    /// with the extension bit clear.
    /// </summary>
    public IntersectionState_addGrpC (PrioritizationResponseList activePrioritizations_) {
      this.activePrioritizations = activePrioritizations_;
    }

    public void Init()
    {
      this.activePrioritizations = null;
      this.extElem1 = null;
    }

    /* Get the number of defined elements in this sequence. */
    public override int GetElementCount()
    {
      // The count includes extElem1 at index 1, for which GetElementName returns null.
      return (2);
    }

    public override System.Object GetElementValue(int index)
    {
      switch (index) {
        case (0): return activePrioritizations;
        case (1): return extElem1;
      }
      return (null);
    }

    /* Get the name for an elment in this sequence. */
    public override string GetElementName(int index)
    {
      switch (index) {
        case (0): return ("activePrioritizations");
      }
      return (null);
    }

    /* sequence methods */
    /* decode */
    public override void Decode(Asn1PerDecodeBuffer buffer)
    {
      Init();
      // The extension bit precedes the presence bit in the preamble, the same order Encode writes
      // them.
      bool extbit = (bool)buffer.DecodeBit("extbit");
      bool activePrioritizationsPresent = buffer.DecodeBit("activePrioritizationsPresent");

      // decode activePrioritizations
      if (activePrioritizationsPresent) {
        buffer.Context.EventDispatcher.StartElement("activePrioritizations", -1);
        this.activePrioritizations = new PrioritizationResponseList();
        this.activePrioritizations.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("activePrioritizations", -1);
      } else {
        this.activePrioritizations = null;
      }
      /* handle extensions */
      if (extbit) {
        /* decode number of extension additions */
        int extLength = (int)buffer.DecodeSmallLength();
        int extBits = 0;
        long extEnd = buffer.BitOffset + extLength;
        // All addition presence bits are read before any addition value, since the encoder writes
        // the whole bitmap first.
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
              // An absent addition still takes its index, as null, so slots line up with the
              // bitmap: extLength 3 with bits 1,0,1 decodes slots 0 and 2 and leaves slot 1 null.
              extElem1.SetOpenType(null, extIndex++);
            }
          }
        }
      }
    }

    /* encode */
    public override void Encode(Asn1PerEncodeBuffer buffer)
    {
      // An extElem1 with no slots counts as absent, so the extension bit is clear and no extension
      // data follows.
      bool extbit = (this.extElem1 != null && this.extElem1.mValue.Count > 0);
      buffer.EncodeBit (extbit, "extbit");
      buffer.EncodeBit ((this.activePrioritizations != null), null);
      // encode activePrioritizations
      if (this.activePrioritizations != null) {
        buffer.Context.EventDispatcher.StartElement("activePrioritizations", -1);
        this.activePrioritizations.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("activePrioritizations", -1);
      }
      /* handle extensions */
      if (extbit) {
        int extLength = 0;
        if (extElem1 != null) {
          extLength += extElem1.mValue.Count;
        }
        // The slot count goes first, then EncodeExtBits and Encode emit the bitmap and the values
        // in the order Decode reads them.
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
      reader.Read ();
      if (!reader.IsStartElement ()) {
		    throw new Asn1Exception ("start tag expected");
	    }
      // The reader must start before the document's first node; after one Read it has to sit on a
      // start tag or Asn1Exception is thrown.
      Decode (reader, false);
    }

    /* Decode method that can be called recursively. */
    public void Decode (XmlReader reader, bool asGroup)
    {
      Init();
      bool isEmptyElement = reader.IsEmptyElement;
      // A self-closing element has no children, so all fields stay null and the reader just moves
      // past it.
      if (!asGroup && isEmptyElement) {
          reader.Read();
          return;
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
        // A first child with another name is not rejected here; it falls through to the extension
        // loop below.
        if (idStr.Equals("activePrioritizations")) {
          this.activePrioritizations = new PrioritizationResponseList ();
          this.activePrioritizations.Decode (reader, false);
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
      while (reader.NodeType == XmlNodeType.Element) {
        /* decode an extension element */

        /* extension element to open type */
        Asn1OpenType open_c = new Asn1OpenType ();
        // CaptureElement takes the whole current child as text and advances the reader; the loop
        // ends when the parent's end tag is reached.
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
      if (elemName == null) { elemName = "IntersectionState-addGrpC"; }
      buffer.EncodeStartElement(elemName);
      buffer.IncrLevel();
      if (this.activePrioritizations != null) {
        buffer.Context.EventDispatcher.StartElement("activePrioritizations", -1);
        this.activePrioritizations.Encode(buffer, "activePrioritizations");
        buffer.Context.EventDispatcher.EndElement("activePrioritizations", -1);
      }
      // Extension slots are written after the known element, where XML decode looks for them.
      if (this.extElem1 != null) {
        this.extElem1.Encode(buffer);
      }
      buffer.DecrLevel();
      buffer.EncodeEndElement(elemName);
    }
  }
}
