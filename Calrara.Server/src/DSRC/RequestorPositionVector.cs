/*
 * Holds a requestor's position vector: a required Position3D, an optional heading and speed, and a
 * slot for extension additions this type does not define. PER encoding writes three bits first
 * (extension flag, heading present, speed present), then the present fields in order. If the flag
 * is set, it writes a bitmap of extension additions followed by their open-type contents, and the
 * decoder reads them in the same order. XML decoding expects the children in the order position,
 * heading, speed and captures any later child elements whole as unknown extensions. Init clears
 * every field, and both decoders call it first.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;



namespace DSRC
{
  public class RequestorPositionVector : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
  {
    /// <summary>
    /// Required: PER encoding throws when it is null, and XML encoding calls it without a check.
    /// </summary>
    public DSRC.Position3D position;
    public DSRC.Angle heading;
    public DSRC.TransmissionAndSpeed speed;
    /// <summary>
    /// Stores extension additions by index as open types; null or an empty value list means there
    /// are none.
    /// </summary>
    public Com.Garlabex.Asn1.Runtime.Asn1OpenExt extElem1;

    public string AsnTypeName { get { return "RequestorPositionVector"; } }
    static RequestorPositionVector()
    {
      Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(DSRC._DSRCValues._rtkey);
    }

    // initialize with default values

    public RequestorPositionVector() 
    {
    
    Init();
    }

    // initialize with constructor values

    public RequestorPositionVector(
    DSRC.Position3D position_
    , DSRC.Angle heading_
    , DSRC.TransmissionAndSpeed speed_
)
    {
    position = position_;
    heading = heading_;
    speed = speed_;
    }
    /// <summary>
    /// Heading and speed stay null, which the encoders treat as absent.
    /// </summary>
    public RequestorPositionVector(
    DSRC.Position3D position_
)
    {
    position = position_;

    }
    public RequestorPositionVector(
    DSRC.Position3D position_
    , long heading_
    , DSRC.TransmissionAndSpeed speed_
)
    {
    position = position_;
    // Wraps the raw heading number in an Angle.
    heading = new DSRC.Angle(heading_);
    speed = speed_;
    }
    public void Init()
    {
      position = null;
      heading = null;
      speed = null;
      extElem1 = null;
    }

    public override int GetElementCount()
    {
      // Three named fields plus the extension slot.
      return 4;
    }


    public override object GetElementValue(int index)
    {
      switch (index)
      {
        case 0:
          return position;
        case 1:
          return heading;
        case 2:
          return speed;
        case 3:
          return extElem1;

        default:
          return null;
      }
    }

    public override String GetElementName(int index)
    {
      switch (index)
      {
        case 0:
          return "position";
        case 1:
          return "heading";
        case 2:
          return "speed";
        case 3:
          // The extension slot has no field name.
          return null;

        default:
          return null;
      }
    }


    // decode ------------------------------------------------------------------
    public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
    {
      // Clearing first stops fields missing from this message from keeping values from an earlier
      // decode on the same object.
      Init();

      // These three bits must be read in the same order Encode writes them.
      bool extbit = buffer.DecodeBit("extbit");
      bool headingPresent = buffer.DecodeBit("headingPresent");
      bool speedPresent = buffer.DecodeBit("speedPresent");

      buffer.Context.EventDispatcher.StartElement("position", -1);
      position = new DSRC.Position3D();
      position.Decode(buffer);
      buffer.Context.EventDispatcher.EndElement("position", -1);
	
      if (headingPresent)
      {
      buffer.Context.EventDispatcher.StartElement("heading", -1);
      heading = new DSRC.Angle();
      heading.Decode(buffer);
      buffer.Context.EventDispatcher.EndElement("heading", -1);
      }
      else
      {
        heading = null;
      }
	
      if (speedPresent)
      {
      buffer.Context.EventDispatcher.StartElement("speed", -1);
      speed = new DSRC.TransmissionAndSpeed();
      speed.Decode(buffer);
      buffer.Context.EventDispatcher.EndElement("speed", -1);
      }
      else
      {
        speed = null;
      }

      if (extbit)
      {
      // Number of extension additions announced, which is also the length of the presence bitmap.
      int num_bits = buffer.DecodeSmallLength();
      int k = 0; 
      long max_bits = buffer.BitOffset + num_bits;
      bool[] extbits = new bool[num_bits];

      // The whole bitmap is read before any content, because every presence bit comes before the
      // first open-type value.
      while (k < num_bits)
      {
        extbits[k++] = buffer.DecodeBit("unknown");
      }

      k = 0;
      if (k < num_bits)
      {
       Com.Garlabex.Asn1.Runtime.Asn1OpenType elemValue = null;
     extElem1 = new Asn1OpenExt();

      int elemIndex = 0;
      while (k < num_bits)
      {
        // A set bit decodes an open type into that index, and a clear bit stores null so indexes
        // stay aligned; a bitmap of 1,0,1 fills slots 0 and 2 and leaves slot 1 null.
        if (extbits[k])
        {
          buffer.Context.EventDispatcher.StartElement("...", -1);
          elemValue = extElem1.DecodeOpenType(buffer, true, elemIndex++);
          buffer.Context.EventDispatcher.EndElement("...", -1);
        }
        else
        {
          extElem1.SetOpenType(null, elemIndex++);
        }
        k++;
      }}
      }// if extbit
    } // Decode()


    public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
    {
      // The extension flag is set only when extElem1 holds at least one entry; otherwise no
      // extension section is written.
      bool extbit = (extElem1 != null && extElem1.mValue.Count != 0);

      buffer.EncodeBit(extbit, "extbit");
      // Presence bits come from null checks, so a null heading or speed is encoded as absent.
      buffer.EncodeBit(heading != null, null);
      buffer.EncodeBit(speed != null, null);

      if (position != null)
      {
      buffer.Context.EventDispatcher.StartElement("position", -1);
      position.Encode(buffer);
      buffer.Context.EventDispatcher.EndElement("position", -1);
      }
      else
        throw new Asn1MissingRequiredException("position");
	

      if (heading != null)
      {
      buffer.Context.EventDispatcher.StartElement("heading", -1);
      heading.Encode(buffer);
      buffer.Context.EventDispatcher.EndElement("heading", -1);
      }
 
      if (speed != null)
      {
      buffer.Context.EventDispatcher.StartElement("speed", -1);
      speed.Encode(buffer);
      buffer.Context.EventDispatcher.EndElement("speed", -1);
      }
      if (extbit)
      {
      int num_elements = 0;
      if (extElem1 != null)
        num_elements += extElem1.mValue.Count;

      // Count, then bitmap, then contents, matching the order the PER decoder reads them.
      buffer.EncodeSmallLength(num_elements);
      if (extElem1 != null && extElem1.mValue.Count > 0)
        extElem1.EncodeExtBits(buffer);
      if (extElem1 != null && extElem1.mValue.Count > 0)
        extElem1.Encode(buffer);
      }// if extbit
    }    // Encode()


    // decode XML ---------------------------------------------------
    public void DecodeDocument(XmlReader reader)
    {
      reader.Read();
      if (!reader.IsStartElement()) 
        throw new Asn1Exception("start tag expected");
      this.Decode(reader, false);
    }

    public void Decode(XmlReader reader, bool asGroup)
    {
  Init();
        // An empty wrapper element has no position child, so it goes to the final branch and
        // throws the missing-required error.
        if (asGroup || !reader.IsEmptyElement)
      {
      	string elemName = null;
      	if (!asGroup)
      	{
      	reader.Read();
  	reader.MoveToContent();
        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
          throw new XmlException("tag expected");
        }

  	// The first child must be position; any other name throws, and no child at all reports
  	// position as missing.
  	if(reader.NodeType == XmlNodeType.Element)
   	 {
     	 elemName = reader.LocalName;
if (elemName.Equals("position"))
{
position = new DSRC.Position3D();
position.Decode(reader, false);
reader.MoveToContent();
if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
  throw new XmlException("tag expected");
}
	    else throw new Asn1XmlUnexpElemExc(elemName);
    	  }
  	else throw new Asn1MissingRequiredException("position");


  	if (reader.NodeType == XmlNodeType.Element)
   	 {
     	 elemName = reader.LocalName;
if (elemName.Equals("heading"))
{
heading = new DSRC.Angle();
heading.Decode(reader, false);
reader.MoveToContent();
if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
  throw new XmlException("tag expected");
// elemName is updated so the speed check sees the element after heading; at an end tag it keeps
// "heading", and the speed branch is skipped.
if (reader.NodeType == XmlNodeType.Element)
 {
 elemName = reader.LocalName;
 }
}
// Reached with elemName from either position or heading, so speed may follow either one.
if (elemName.Equals("speed"))
{
speed = new DSRC.TransmissionAndSpeed();
speed.Decode(reader, false);
reader.MoveToContent();
if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
  throw new XmlException("tag expected");
if (reader.NodeType == XmlNodeType.Element)
 {
 elemName = reader.LocalName;
 }
}
    	} 
  
      int num_unknown_extns = 0;
      // Every remaining child element is captured as raw XML text into extElem1 slots 0, 1, 2 and
      // so on, so unknown extensions are kept rather than rejected.
      while (reader.NodeType == XmlNodeType.Element)
      {
      Com.Garlabex.Asn1.Runtime.Asn1OpenType unkn_asn1_element = new Com.Garlabex.Asn1.Runtime.Asn1OpenType();
      unkn_asn1_element.SetCharData(Com.Garlabex.Asn1.Runtime.Asn1XmlUtil.CaptureElement(reader, false, false), 
              3);
      reader.MoveToContent();
        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
          throw new XmlException("tag expected");

      if (extElem1 == null)
        extElem1 = new Asn1OpenExt();
      extElem1.SetOpenType(unkn_asn1_element, num_unknown_extns);
      num_unknown_extns++;
      } // while
        if (!asGroup)
  	{
        	if (reader.NodeType == XmlNodeType.Element)
          	throw new Asn1XmlUnexpElemExc(reader.LocalName);

        	// Consumes the wrapper's end tag.
        	reader.Read();
        	return;
  	}
      }                       // if (!asGroup ... )

      else
        throw new Asn1MissingRequiredException("position");

    } // Decode()

    public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, string elemName)
    {
     if (elemName == null)
        elemName = "RequestorPositionVector";
      buffer.EncodeStartElement(elemName);
      ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).IncrLevel();

      ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("position", -1);
      // Written with no null check, so position must be set before XML encoding.
      position.Encode(buffer, "position");
      ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("position", -1);
      if (heading != null)
      {
      ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("heading", -1);
      heading.Encode(buffer, "heading");
      ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("heading", -1);
      }
      if (speed != null)
      {
      ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("speed", -1);
      speed.Encode(buffer, "speed");
      ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("speed", -1);
      }
      // Extensions are written after the known fields, where the XML decoder expects unknown
      // trailing elements.
      if (extElem1 != null)
        extElem1.Encode(buffer);


      ((Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder)buffer).DecrLevel();
      buffer.EncodeEndElement(elemName);
    }
  } // end of class RequestorPositionVector
}
