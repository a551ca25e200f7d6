/*
 * Holds a signal request record of six named members plus an open extension slot, and converts it
 * to and from two ASN.1 encodings: a packed bit form through Asn1PerDecodeBuffer and
 * Asn1PerEncodeBuffer, and an XML form read with XmlReader and written with Asn1XerEncoder. Each
 * decoder first calls Init to clear every field, then fills id, requestID, requestType and
 * inBoundLane in that fixed order, then the two optional members, then any extension data into
 * extElem1. The encoders walk the same order, and each nested value encodes itself into the shared
 * buffer. Around members the code signals StartElement and EndElement on the buffer context's
 * event dispatcher with the member name. GetElementCount, GetElementValue and GetElementName
 * expose the same seven slots by index.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {
#region SignalRequest

  /// <summary>
  /// Fields are public and may be set directly; the PER encoder requires id, requestID, requestType
  /// and inBoundLane, while outBoundLane, regional and extElem1 may stay null.
  /// </summary>
  public class SignalRequest : Asn1Seq, Asn1XerDecodeMethod {

    public IntersectionReferenceID id;
    public RequestID requestID;
    public PriorityRequestType requestType;
    public IntersectionAccessPoint inBoundLane;
    /// <summary>
    /// Optional; null means absent, which the PER encoder records with a zero presence bit and the
    /// XML encoder by leaving out the element.
    /// </summary>
    public IntersectionAccessPoint outBoundLane;
    /// <summary>
    /// Optional like outBoundLane, with its own presence bit in the PER preamble.
    /// </summary>
    public SignalRequest_regional regional;
    /// <summary>
    /// Extension additions held as open types by index; the PER encoder writes them only when the
    /// collection is non-empty, while the XML encoder writes them whenever the object is non-null.
    /// </summary>
    public Asn1OpenExt extElem1;

    /// <summary>
    /// Declared with new, so it hides rather than overrides the base member: code holding this
    /// object through a base type reads the base property, not this name.
    /// </summary>
    public new string AsnTypeName {
      get { return "SignalRequest"; }
    }


    /// <summary>
    /// Runs once before the type is first used and hands the runtime the key value from
    /// _DSRCValues.
    /// </summary>
    static SignalRequest () {
      Asn1Type._SetKey2(_DSRCValues._rtkey);
    }


    /// <summary>
    /// Leaves every member null; set at least the four required members before encoding.
    /// </summary>
    public SignalRequest () {
      Init();
    }


    /// <summary>
    /// Stores the given references as they are, without checks; extElem1 stays null.
    /// </summary>
    public SignalRequest (
      IntersectionReferenceID id_,
      RequestID requestID_,
      PriorityRequestType requestType_,
      IntersectionAccessPoint inBoundLane_,
      IntersectionAccessPoint outBoundLane_,
      SignalRequest_regional regional_) {

      id = id_;
      requestID = requestID_;
      requestType = requestType_;
      inBoundLane = inBoundLane_;
      outBoundLane = outBoundLane_;
      regional = regional_;
    }

    /// <summary>
    /// Omits both optional members, which remain null so both encoders treat them as absent.
    /// </summary>
    public SignalRequest (
      IntersectionReferenceID id_,
      RequestID requestID_,
      PriorityRequestType requestType_,
      IntersectionAccessPoint inBoundLane_) {

      id = id_;
      requestID = requestID_;
      requestType = requestType_;
      inBoundLane = inBoundLane_;
    }

    /// <summary>
    /// Same as the full form, but wraps the numeric request identifier in a new RequestID.
    /// </summary>
    public SignalRequest (
      IntersectionReferenceID id_,
      long requestID_,
      PriorityRequestType requestType_,
      IntersectionAccessPoint inBoundLane_,
      IntersectionAccessPoint outBoundLane_,
      SignalRequest_regional regional_) {

      id = id_;
      requestID = new RequestID(requestID_);
      requestType = requestType_;
      inBoundLane = inBoundLane_;
      outBoundLane = outBoundLane_;
      regional = regional_;
    }

    /// <summary>
    /// Short form with a numeric request identifier; outBoundLane, regional and extElem1 stay null.
    /// </summary>
    public SignalRequest (
      IntersectionReferenceID id_,
      long requestID_,
      PriorityRequestType requestType_,
      IntersectionAccessPoint inBoundLane_) {

      id = id_;
      requestID = new RequestID(requestID_);
      requestType = requestType_;
      inBoundLane = inBoundLane_;
    }


    /// <summary>
    /// Both decoders call this first, so a reused instance never keeps optional members or
    /// extensions from an earlier message.
    /// </summary>
    public void Init () {
      this.id = null;
      this.requestID = null;
      this.requestType = null;
      this.inBoundLane = null;
      this.outBoundLane = null;
      this.regional = null;
      this.extElem1 = null;
    }


    /// <summary>
    /// Seven counts the extension slot as well as the six named members.
    /// </summary>
    public override int GetElementCount () {
      return (7);
    }


    public override object GetElementValue (int index) {
      switch (index) {
        case 0 :
          return id;
        case 1 :
          return requestID;
        case 2 :
          return requestType;
        case 3 :
          return inBoundLane;
        case 4 :
          return outBoundLane;
        case 5 :
          return regional;
        case 6 :
          return extElem1;
        default :
          return null;
      }
    }


    public override string GetElementName (int index) {
      switch (index) {
        case 0 :
          return "id";
        case 1 :
          return "requestID";
        case 2 :
          return "requestType";
        case 3 :
          return "inBoundLane";
        case 4 :
          return "outBoundLane";
        case 5 :
          return "regional";
        // The extension slot has no element name, so index 6 yields null just like an out-of-range
        // index.
        case 6 :
          return null;
        default :
          return null;
      }
    }


/*  per-encoding  */

    public override void Decode (Asn1PerDecodeBuffer buffer) {
      Init();

      // The preamble is read in the order the encoder wrote it: extension flag, then a presence
      // bit for outBoundLane, then one for regional; reading them in any other order would shift
      // every later field.
      bool extbits = buffer.DecodeBit("extbit");

      bool outBoundLanePresent = buffer.DecodeBit("outBoundLanePresent");

      bool regionalPresent = buffer.DecodeBit("regionalPresent");

      buffer.Context.EventDispatcher.StartElement("id", -1);
      this.id = new IntersectionReferenceID();
      this.id.Decode(buffer);
      buffer.Context.EventDispatcher.EndElement("id", -1);


      buffer.Context.EventDispatcher.StartElement("requestID", -1);
      this.requestID = new RequestID();
      this.requestID.Decode(buffer);
      buffer.Context.EventDispatcher.EndElement("requestID", -1);


      buffer.Context.EventDispatcher.StartElement("requestType", -1);
      // The enumeration is read as an index and then mapped to its PriorityRequestType value.
      int decodeRequestTypeTemp0 = PriorityRequestType.DecodeEnumValue(buffer);
      this.requestType = PriorityRequestType.ValueOf(decodeRequestTypeTemp0);
      buffer.Context.EventDispatcher.EndElement("requestType", -1);


      buffer.Context.EventDispatcher.StartElement("inBoundLane", -1);
      this.inBoundLane = new IntersectionAccessPoint();
      this.inBoundLane.Decode(buffer);
      buffer.Context.EventDispatcher.EndElement("inBoundLane", -1);


      // When the presence bit was zero the member occupies no bits in the stream, so nothing is
      // read for it.
      if (outBoundLanePresent) {
        buffer.Context.EventDispatcher.StartElement("outBoundLane", -1);
        this.outBoundLane = new IntersectionAccessPoint();
        this.outBoundLane.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("outBoundLane", -1);

      }
      else {
        this.outBoundLane = null;
      }

      if (regionalPresent) {
        buffer.Context.EventDispatcher.StartElement("regional", -1);
        this.regional = new SignalRequest_regional();
        this.regional.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("regional", -1);

      }
      else {
        this.regional = null;
      }

      if (extbits) {
        // The count of extension additions comes first, then one bit per addition saying whether
        // it is present; all those bits are read before any addition's content.
        int numberOfMissingExtensions1 = buffer.DecodeSmallLength();
        // Decode the extension bits
        long mPos1 = buffer.BitOffset + numberOfMissingExtensions1;
        bool[] extensions1 = new bool[numberOfMissingExtensions1];
        int extbitIndex1 = 0;
        while (extbitIndex1 < numberOfMissingExtensions1) {
          extensions1[extbitIndex1++] = buffer.DecodeBit("unknown");
        }
        extbitIndex1 = 0;

        // Decode each extension component element
        if (extbitIndex1 < numberOfMissingExtensions1) {
            Asn1OpenType oupe1 = null;
            extElem1 = new Asn1OpenExt();
            int openTypeIndex1 = 0;
            for ( ; (extbitIndex1 < numberOfMissingExtensions1); ++extbitIndex1)
            {
                // Each present addition is read as an open type at the next index, and an absent
                // one gets a null entry so indexes keep their positions; bits 1, 0, 1 give entries
                // 0 and 2 filled and entry 1 null.
                if (extensions1[extbitIndex1])
                {
                   buffer.Context.EventDispatcher.StartElement("...", -1);
                    oupe1 = extElem1.DecodeOpenType(buffer, true, openTypeIndex1++);
                   buffer.Context.EventDispatcher.EndElement("...", -1);
                }
                else
                {
                    extElem1.SetOpenType(null, openTypeIndex1++);
                }
            }
        }
      }
    }

    public override void Encode (Asn1PerEncodeBuffer buffer) {

      // The extension flag is set only when extElem1 exists and holds at least one entry; an empty
      // collection encodes as if there were no extensions.
      bool extbits = (extElem1 != null) && (extElem1.mValue.Count != 0);

      buffer.EncodeBit(extbits, "extbit");

      // Example: outBoundLane set, regional null and no extensions give the preamble bits 0, 1, 0.
      if (outBoundLane != null) {
        buffer.EncodeBit(true, null);
      }
      else {
        buffer.EncodeBit(false, null);

      }
      if (regional != null) {
        buffer.EncodeBit(true, null);
      }
      else {
        buffer.EncodeBit(false, null);

      }
      // A null required member throws Asn1MissingRequiredException; by then the three preamble
      // bits are already in the buffer.
      if (id != null) {
        buffer.Context.EventDispatcher.StartElement("id", -1);
        this.id.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("id", -1);

      }
      else {
        throw new Asn1MissingRequiredException("id");
      }

      if (requestID != null) {
        buffer.Context.EventDispatcher.StartElement("requestID", -1);
        this.requestID.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("requestID", -1);

      }
      else {
        throw new Asn1MissingRequiredException("requestID");
      }

      if (requestType != null) {
        buffer.Context.EventDispatcher.StartElement("requestType", -1);
        this.requestType.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("requestType", -1);

      }
      else {
        throw new Asn1MissingRequiredException("requestType");
      }

      if (inBoundLane != null) {
        buffer.Context.EventDispatcher.StartElement("inBoundLane", -1);
        this.inBoundLane.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("inBoundLane", -1);

      }
      else {
        throw new Asn1MissingRequiredException("inBoundLane");
      }

      // An absent optional member writes nothing here, since the preamble already records that it
      // is missing.
      if (outBoundLane != null) {
        buffer.Context.EventDispatcher.StartElement("outBoundLane", -1);
        this.outBoundLane.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("outBoundLane", -1);

      }

      if (regional != null) {
        buffer.Context.EventDispatcher.StartElement("regional", -1);
        this.regional.Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("regional", -1);

      }

      if (extbits) {
        {
            int numOfDefinedExtns1 = 0;
            if (extElem1 != null)
            {
              numOfDefinedExtns1 += extElem1.mValue.Count;
            }
            // Writes the number of additions, then their presence bits, then their contents,
            // matching the decoder's three reading steps.
            buffer.EncodeSmallLength(numOfDefinedExtns1);
        }
        if ((extElem1 != null) && (extElem1.mValue.Count > 0))
        {
          extElem1.EncodeExtBits(buffer);
        }

        if ((extElem1 != null) && (extElem1.mValue.Count > 0))
        {
          extElem1.Encode(buffer);
        }
      }
    }

/*  end per-encoding  */


    /**
     * XER decoder
     */


    /** 
     * Decode the first tag for the given Xml reader. This method
     * is used by the XER decoder to wrap an ASN.1 message in an
     * Xml document. 
     */
    public void DecodeDocument(XmlReader reader) {
      // Advances to the first node of the document; anything other than a start element there is
      // rejected.
      reader.Read();

      if (!reader.IsStartElement())
        throw new Asn1Exception("start tag expected");

      Decode(reader, false);
    }


    /**
     * Decode the specified Xml reader. If <code>asGroup</code> is true,
     * then the Xml reader was advanced by an enclosing element and the first, 
     * and subsequent tags from this element are decoded by the method. Otherwise, 
     * the method will advance the reader and parse the Xml input as the first 
     * element.
     *
     * @param reader   XmlReader
     * @param asGroup  <code>true</code> if decoding immediately within a tag
     */
    public void Decode(XmlReader reader, bool asGroup) {

      Init();

      // An empty element outside a group has no room for the required id, so it is rejected with
      // the missing-id error in the else branch.
      if (asGroup || !reader.IsEmptyElement) {
        string name = null;
        // When asGroup is true the caller has already placed the reader on the first child, so no
        // start tag is consumed here.
        if ( !asGroup ){
          // move past the start tag
          reader.Read();
          reader.MoveToContent();
          if ((reader.NodeType != XmlNodeType.Element) &&
              (reader.NodeType != XmlNodeType.EndElement))
            throw new XmlException("tag expected");
        }


     // decode element #0

        if (reader.NodeType == XmlNodeType.Element) {
          name = reader.LocalName;
          if (name.Equals("id")) {
            this.id = new IntersectionReferenceID();
            this.id.Decode(reader, false /* as group */);

            reader.MoveToContent();
            if ((reader.NodeType != XmlNodeType.Element) &&
                (reader.NodeType != XmlNodeType.EndElement))
              throw new XmlException("tag expected");
          }
          else
            throw new Asn1XmlUnexpElemExc(name);
        }
        else
          throw new Asn1MissingRequiredException("id");
    // decode element #1

        if (reader.NodeType == XmlNodeType.Element) {
          name = reader.LocalName;
          if (name.Equals("requestID")) {
            this.requestID = new RequestID();
            this.requestID.Decode(reader, false /* as group */);

            reader.MoveToContent();
            if ((reader.NodeType != XmlNodeType.Element) &&
                (reader.NodeType != XmlNodeType.EndElement))
              throw new XmlException("tag expected");
          }
          else
            throw new Asn1XmlUnexpElemExc(name);
        }
        else
          throw new Asn1MissingRequiredException("requestID");
    // decode element #2

        if (reader.NodeType == XmlNodeType.Element) {
          name = reader.LocalName;
          if (name.Equals("requestType")) {
            // The enumeration is written as a child element whose local name is the value, as in
            // <requestType><someValue/></requestType>, so the wrapper may not be empty and the
            // child may hold no content.
            if (reader.IsEmptyElement)
              throw new Asn1Exception("unexpected empty element");

            reader.Read();
            reader.MoveToContent();
            if ((reader.NodeType != XmlNodeType.Element) &&
                (reader.NodeType != XmlNodeType.EndElement))
              throw new XmlException("tag expected");
            if (reader.NodeType != XmlNodeType.Element)
              throw new Asn1Exception("empty element content");

            string enumDecvar5 = reader.LocalName;
            if (!reader.IsEmptyElement) {
              reader.Read();
              reader.MoveToContent();
              if ((reader.NodeType != XmlNodeType.Element) &&
                  (reader.NodeType != XmlNodeType.EndElement))
                throw new XmlException("tag expected");
              if (reader.NodeType != XmlNodeType.EndElement)
                throw new Asn1Exception("non-empty element content");
            }

            // Move past the '</' element.
            reader.Read();
            reader.MoveToContent();
            if ((reader.NodeType != XmlNodeType.Element) &&
                (reader.NodeType != XmlNodeType.EndElement))
              throw new XmlException("tag expected");
            if ((reader.NodeType != XmlNodeType.EndElement))
              throw new Asn1Exception("end of element content expected");

            // move past the end tag
            reader.Read();
            // The name is converted only after both tags are consumed; ParseValue maps the
            // captured local name to a number and ValueOf maps that to the enumeration value.
            int decodedEnum6 = PriorityRequestType.ParseValue(enumDecvar5);
            this.requestType = PriorityRequestType.ValueOf(decodedEnum6);
            reader.MoveToContent();
            if ((reader.NodeType != XmlNodeType.Element) &&
                (reader.NodeType != XmlNodeType.EndElement))
              throw new XmlException("tag expected");
          }
          else
            throw new Asn1XmlUnexpElemExc(name);
        }
        else
          throw new Asn1MissingRequiredException("requestType");
    // decode element #3

        if (reader.NodeType == XmlNodeType.Element) {
          name = reader.LocalName;
          if (name.Equals("inBoundLane")) {
            this.inBoundLane = new IntersectionAccessPoint();
            this.inBoundLane.Decode(reader, false /* as group */);

            reader.MoveToContent();
            if ((reader.NodeType != XmlNodeType.Element) &&
                (reader.NodeType != XmlNodeType.EndElement))
              throw new XmlException("tag expected");
          }
          else
            throw new Asn1XmlUnexpElemExc(name);
        }
        else
          throw new Asn1MissingRequiredException("inBoundLane");
    // decode element #4

        if (reader.NodeType == XmlNodeType.Element) {
          name = reader.LocalName;
          if (name.Equals("outBoundLane")) {
            this.outBoundLane = new IntersectionAccessPoint();
            this.outBoundLane.Decode(reader, false /* as group */);

            reader.MoveToContent();
            if ((reader.NodeType != XmlNodeType.Element) &&
                (reader.NodeType != XmlNodeType.EndElement))
              throw new XmlException("tag expected");

            // name is refreshed so the regional test looks at the element after outBoundLane; when
            // outBoundLane is absent, name still holds the current element read just above.
            if (reader.NodeType == XmlNodeType.Element)
              name = reader.LocalName;
          }

    // decode element #5

          if (reader.NodeType == XmlNodeType.Element && name.Equals("regional")) {
            this.regional = new SignalRequest_regional();
            this.regional.Decode(reader, false /* as group */);

            reader.MoveToContent();
            if ((reader.NodeType != XmlNodeType.Element) &&
                (reader.NodeType != XmlNodeType.EndElement))
              throw new XmlException("tag expected");
            if (reader.NodeType == XmlNodeType.Element)
              name = reader.LocalName;
          }
        }
    // decode extensions

        int openTypeIndex2 = 0;
        // Every remaining child element, whatever its name, is captured whole as character data
        // and stored as the next open type, starting at index 0.
        while (reader.NodeType == XmlNodeType.Element) {
          Asn1OpenType oupe7 = new Asn1OpenType();
          oupe7.SetCharData(Asn1XmlUtil.CaptureElement(reader, false /* not inGroup */, false), 3);

          reader.MoveToContent();
          if ((reader.NodeType != XmlNodeType.Element) &&
              (reader.NodeType != XmlNodeType.EndElement))
            throw new XmlException("tag expected");


          if (extElem1 == null)
            extElem1 = new Asn1OpenExt();
          extElem1.SetOpenType(oupe7, openTypeIndex2);

          openTypeIndex2++;
        }
        // check for end tag. if not asGroup, at end of document tag
        if (!asGroup) {
          // Outside a group the reader must now be on this record's end tag, which is consumed;
          // inside a group the caller handles the end tag.
          if (reader.NodeType == XmlNodeType.Element)
            throw new Asn1XmlUnexpElemExc(reader.LocalName);

          reader.Read();
        }
      }
      else{
        throw new Asn1MissingRequiredException("id");
      }
    }

    
    /* End of XER decoder */


    /**
     * XER encoder
     */

    public override void Encode (Asn1XerEncoder buffer, string elemName) {
      // A null element name falls back to the type name for the enclosing tag.
      if (elemName == null)
        elemName = "SignalRequest";

      buffer.EncodeStartElement(elemName);

      buffer.IncrLevel();

    // encoding element #0

        buffer.Context.EventDispatcher.StartElement("id", -1);
        // Required members are encoded without a null check here, so all four must be set before
        // calling this method.
        this.id.Encode(buffer, "id");
        buffer.Context.EventDispatcher.EndElement("id", -1);


    // encoding element #1

        buffer.Context.EventDispatcher.StartElement("requestID", -1);
        this.requestID.Encode(buffer, "requestID");
        buffer.Context.EventDispatcher.EndElement("requestID", -1);


    // encoding element #2

        buffer.Context.EventDispatcher.StartElement("requestType", -1);
        this.requestType.Encode(buffer, "requestType");
        buffer.Context.EventDispatcher.EndElement("requestType", -1);


    // encoding element #3

        buffer.Context.EventDispatcher.StartElement("inBoundLane", -1);
        this.inBoundLane.Encode(buffer, "inBoundLane");
        buffer.Context.EventDispatcher.EndElement("inBoundLane", -1);


    // encoding element #4

      if (outBoundLane != null) {
        // An absent optional member produces no element at all.
        buffer.Context.EventDispatcher.StartElement("outBoundLane", -1);
        this.outBoundLane.Encode(buffer, "outBoundLane");
        buffer.Context.EventDispatcher.EndElement("outBoundLane", -1);

      }

    // encoding element #5

      if (regional != null) {
        buffer.Context.EventDispatcher.StartElement("regional", -1);
        this.regional.Encode(buffer, "regional");
        buffer.Context.EventDispatcher.EndElement("regional", -1);

      }

    // extension elements encoding

      if ( extElem1 != null ) {
        // This runs whenever extElem1 is non-null, even if it holds no entries.
        this.extElem1.Encode(buffer);
      }

      // IncrLevel and DecrLevel are paired around the members, so this record's start and end tags
      // sit at the same level.
      buffer.DecrLevel();

      buffer.EncodeEndElement(elemName);
    }

  } // SignalRequest

#endregion SignalRequest


} // DSRC
