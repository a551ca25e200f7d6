/*
 * Holds ASN.1 value classes that encode and decode themselves in PER and XER through the runtime
 * base classes. Three fixed-size bit strings (two, seven and eight bits) and an integer limited to
 * 0..255 check their constraints around each XER pass, and they give their PER size or range
 * bounds to the inherited codec. EventHistory holds one to 23 EventPoint records and passes each
 * one, in order, to EventPoint's own codec. EventPoint is a three-field sequence whose middle
 * field is optional; PER marks its presence with a leading bit, and XER marks it by whether its
 * element appears. Each class registers the same runtime key in its static constructor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace Spatem {


/// <summary>
/// Bit string of exactly two bits; the two fields below are bit positions inside it, not values.
/// </summary>
public class EmergencyPriority : Asn1BitString, Asn1XerDecodeMethod {
    public static readonly int requestForRightOfWay =  0;
    public static readonly int requestForFreeCrossingAtATrafficLight =  1;
            
    /// <summary>
    /// Runs once before the type is first used; each instance constructor except the parameterless
    /// integer and sequence forms registers the same key again.
    /// </summary>
    static EmergencyPriority() {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            EmergencyPriority() {
        // One byte of storage is enough for both bits of this type.
        mValue = new byte[1];
        this[2] = false;
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);

    }

    /// <summary>
    /// Bit count is eight per byte, so a 1-byte array gives 8 bits, which then goes to the
    /// (numbits, data) constructor.
    /// </summary>
    public            EmergencyPriority(byte[] data) : this(data.Length * 8, data) {

    }

    public            EmergencyPriority(int numbits_, byte[] data) : base(numbits_, data) {
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            EmergencyPriority(bool[] bitValues) : base(bitValues) {
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            EmergencyPriority(string value_) : base(value_) {
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            EmergencyPriority(System.Collections.BitArray bitArray) : base(bitArray) {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    /// <summary>
    /// Minimum and maximum size are both 2, so PER treats the string as fixed-length and reads no
    /// length field for it.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer) {
        this.Decode(buffer, 2,  2);
    }

    /// <summary>
    /// Uses the same 2..2 bounds as Decode, so the encoded form matches what the decoder expects.
    /// </summary>
    public override void Encode(Asn1PerEncodeBuffer buffer) {
        this.Encode(buffer, 2,  2);
    }


    /// <summary>
    /// Moves the reader onto the first node and requires a start tag, then decodes the whole
    /// element as this value.
    /// </summary>
    public void DecodeDocument(XmlReader reader) {
        reader.Read();
        if(!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        Decode(reader, false);
    }

    /// <summary>
    /// Reads the element text as bits, then checks the length: a shorter value gets its last
    /// position (index 1) written as false, and a longer one throws. For example, text "1" has
    /// length 1, and Set(1, false) makes it "10".
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {
        string strTemp1 = reader.ReadElementContentAsString();
        DecodeXER(strTemp1, null);
        if (Length < 2)
            Set(1, false);
        else if (Length > 2)
            throw new Asn1ConsVioException("Length", (long)Length);
    }

    /// <summary>
    /// Applies the same pad-or-reject rule as XER decoding before writing, so a one-bit value is
    /// still written as two bits. A null element name falls back to the type name.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName) {
        if (null == elemName) elemName = "EmergencyPriority";

        if (Length < 2)
            Set(1, false);
        else if (Length > 2)
            throw new Asn1ConsVioException("Length", (long)Length);
        base.Encode(buffer, elemName);
    }

    /// <summary>
    /// Same text as the default XER element name used by Encode.
    /// </summary>
    public string AsnTypeName
    {
        get
        {
            return "EmergencyPriority";
        }
    }
}

} // Spatem




namespace Spatem {


/// <summary>
/// Integer whose legal range is 0..255; the three constants name sub-cause values inside that
/// range.
/// </summary>
public class EmergencyVehicleApproachingSubCauseCode : Asn1Integer, Asn1XerDecodeMethod {

    public const int unavailable =  0;
    public const int emergencyVehicleApproaching =  1;
    public const int prioritizedVehicleApproaching =  2;

    static EmergencyVehicleApproachingSubCauseCode() {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }



    public EmergencyVehicleApproachingSubCauseCode() {
    }

    public EmergencyVehicleApproachingSubCauseCode(long value_) : base(value_) {
    }

    /// <summary>
    /// The 0..255 bounds go to the PER integer codec; a range of 256 values fits in eight bits.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer) {
        this.Decode(buffer, 0,  255);
        
    }

    /// <summary>
    /// Must use the same bounds as Decode, or the two sides would read a field of a different
    /// width.
    /// </summary>
    public override void Encode(Asn1PerEncodeBuffer buffer) {
        this.Encode(buffer, 0,  255);
        
    }


    public void DecodeDocument(XmlReader reader)  {
        reader.Read();
        if(!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        Decode(reader, false);
    }

    /// <summary>
    /// The range is checked after parsing, because XER text can hold any integer. For example,
    /// "300" parses and then throws here.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup)  {
        string strTemp1 = reader.ReadElementContentAsString();
        DecodeXER(strTemp1, null);
        if (mValue < 0 || mValue > 255)
            throw new Asn1ConsVioException("mValue", mValue);
    }

    /// <summary>
    /// The range is checked before writing, so a value that is out of range when set through the
    /// constructor never reaches the output.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName)  {
        if (mValue < 0 || mValue > 255)
            throw new Asn1ConsVioException("mValue", mValue);
        base.Encode(buffer, elemName);
    }

    public string AsnTypeName
    {
        get
        {
            return "EmergencyVehicleApproachingSubCauseCode";
        }
    }
}

} // Spatem




namespace Spatem {


/// <summary>
/// Bit string of exactly seven bits; each constant is the bit position of one kind of energy
/// storage.
/// </summary>
public class EnergyStorageType : Asn1BitString, Asn1XerDecodeMethod {
    public static readonly int hydrogenStorage =  0;
    public static readonly int electricEnergyStorage =  1;
    public static readonly int liquidPropaneGas =  2;
    public static readonly int compressedNaturalGas =  3;
    public static readonly int diesel =  4;
    public static readonly int gasoline =  5;
    public static readonly int ammonia =  6;
            
    static EnergyStorageType() {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            EnergyStorageType() {
        // A single byte holds all seven bits.
        mValue = new byte[1];
        this[7] = false;
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);

    }

    /// <summary>
    /// Eight bits per byte: a 1-byte array passes numbits 8 to the next constructor.
    /// </summary>
    public            EnergyStorageType(byte[] data) : this(data.Length * 8, data) {

    }

    public            EnergyStorageType(int numbits_, byte[] data) : base(numbits_, data) {
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            EnergyStorageType(bool[] bitValues) : base(bitValues) {
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            EnergyStorageType(string value_) : base(value_) {
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            EnergyStorageType(System.Collections.BitArray bitArray) : base(bitArray) {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    /// <summary>
    /// Size bounds 7..7 fix the length in PER, so no length field is read.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer) {
        this.Decode(buffer, 7,  7);
    }

    /// <summary>
    /// Same fixed bounds as Decode.
    /// </summary>
    public override void Encode(Asn1PerEncodeBuffer buffer) {
        this.Encode(buffer, 7,  7);
    }


    public void DecodeDocument(XmlReader reader) {
        reader.Read();
        if(!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        Decode(reader, false);
    }

    /// <summary>
    /// A short value gets bit 6 written as false and a longer one throws. For example, a four-bit
    /// reading "1010" has length 4, and after Set(6, false) its length is 7.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {
        string strTemp1 = reader.ReadElementContentAsString();
        DecodeXER(strTemp1, null);
        if (Length < 7)
            Set(6, false);
        else if (Length > 7)
            throw new Asn1ConsVioException("Length", (long)Length);
    }

    /// <summary>
    /// Pads or rejects as in XER decoding before the base class writes the bits under elemName, or
    /// under the type name when elemName is null.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName) {
        if (null == elemName) elemName = "EnergyStorageType";

        if (Length < 7)
            Set(6, false);
        else if (Length > 7)
            throw new Asn1ConsVioException("Length", (long)Length);
        base.Encode(buffer, elemName);
    }

    public string AsnTypeName
    {
        get
        {
            return "EnergyStorageType";
        }
    }
}

} // Spatem




namespace Spatem {


/// <summary>
/// SEQUENCE OF EventPoint with 1 to 23 entries; both codecs read or fill the elements array.
/// </summary>
public class EventHistory : Asn1SeqOf, Asn1XerDecodeMethod {

    /// <summary>
    /// Stays null until a constructor or a decode assigns it; the encoders read its Length
    /// directly.
    /// </summary>
    public EventPoint[] elements = null;
    
    static EventHistory() {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public EventHistory() {
        elements = null;
    }

    public EventHistory(EventPoint[] elements_) {
        elements = elements_;
    }

    /// <summary>
    /// Every slot starts null and must be filled before encoding, because the encoders call methods
    /// on each element.
    /// </summary>
    public   EventHistory(int numRecords) {
        elements = new EventPoint[numRecords];
    }

    /// <summary>
    /// Count of entries, taken from the array itself.
    /// </summary>
    public int getLength() {
        return elements.Length;
    }

    /// <summary>
    /// Returns the same array under its base element type; an array reference conversion, so no
    /// copy is made.
    /// </summary>
    public override Asn1Type[] GetElementValues() {
        Asn1Type[] temp_elements = elements;
        return temp_elements;
    }


    /// <summary>
    /// The size bounds go on the buffer first, so DecodeLength reads a length field sized for
    /// 1..23. Each item is then decoded in stream order, with dispatcher events that carry its
    /// index around it.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer) {
        buffer.SetSizeConstraint(1, 23);

        int nSeqOfCount = (int)buffer.DecodeLength();
        elements = new EventPoint[nSeqOfCount];
        for (int elemsIx0 = 0; 
                elemsIx0 < elements.Length; ++elemsIx0) {
            buffer.Context.EventDispatcher.StartElement("elements", elemsIx0);
            elements[elemsIx0] = new EventPoint();
            (elements[elemsIx0]).Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("elements", elemsIx0);
        }
    }

    /// <summary>
    /// Mirrors PER decoding: set the constraint, write the count, then write the items in array
    /// order, the same order the decoder rebuilds them in.
    /// </summary>
    public override void Encode(Asn1PerEncodeBuffer buffer) {
        buffer.SetSizeConstraint(1, 23);

        buffer.EncodeLength(elements.Length);
        for (int elemsIx0 = 0; 
                elemsIx0 < elements.Length; ++elemsIx0) {
            buffer.Context.EventDispatcher.StartElement("element", elemsIx0);
            (elements[elemsIx0]).Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("element", elemsIx0);
        }
    }


    public void DecodeDocument(XmlReader reader) {
        reader.Read();
        if(!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        Decode(reader, false);
    }

    /// <summary>
    /// With asGroup true the items are read in place, with no wrapping element, and the loop stops
    /// at the first sibling not named EventPoint instead of throwing.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) 
    {
        // An empty element has no children to read, so elements is set to an empty array, which
        // the size check below rejects.
        if (!asGroup && reader.IsEmptyElement)
        {
            elements = new EventPoint[0];
            reader.Read();              /* read empty Record   */
        }
        else 
        {
            if (!asGroup) 
            {
                reader.Read();                      /* read start of SEQUENCE OF   */
                // Skips whitespace and comments, so the loop below starts on either the first
                // child tag or the closing tag.
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element &&
                    reader.NodeType != XmlNodeType.EndElement)
                    throw new XmlException("tag expected");
            }
            List<EventPoint> listOfElems = new List<EventPoint>();
            EventPoint thisElem;

            // Items go into a list, because their count is unknown until a non-element node
            // appears.
            while (reader.NodeType == XmlNodeType.Element) {
                string thisLocalName = reader.LocalName;
                if (thisLocalName.Equals("EventPoint")) {
                    thisElem  = new EventPoint();
                    ((EventPoint)thisElem).Decode(reader, false);
                    // After each item the reader must stand on the next child or the closing tag;
                    // text between items throws.
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element &&
                        reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    listOfElems.Add(thisElem);
                } 
                else if (asGroup) { break; }
                else throw new Asn1XmlUnexpElemExc(thisLocalName);
            } /* while */
            // The list becomes the array that the PER encoder and GetElementValues use.
            elements = new EventPoint[listOfElems.Count];
            listOfElems.CopyTo(elements);

            if (!asGroup)
            {
                /* expect the parent end element tag */
                if (reader.NodeType == XmlNodeType.Element) 
                {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                reader.Read(); /* read end of SEQUENCE OF */
            }
        }

        // The count is checked only after reading, so a list with too many items is fully parsed
        // before it fails. For example, 24 EventPoint children are all decoded and then throw.
        if (elements.Length < 1 || elements.Length > 23)
            throw new Asn1ConsVioException("elements.Length", (long)elements.Length );
        
    }

    public override void Encode(Asn1XerEncoder buffer, string elemName)  {
        if (null == elemName) elemName = "EventHistory";

        // The start tag and indent level are written before the size check, so a bad count throws
        // after output has begun.
        buffer.EncodeStartElement(elemName);
        ((Asn1XmlXerEncoder)buffer).IncrLevel();

         if (elements.Length < 1 || elements.Length > 23)
            throw new Asn1ConsVioException("elements.Length", (long)elements.Length );
        
        for (int idx0 = 0; idx0 < elements.Length; ++idx0) {
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("elements[" + idx0 + "]", -1);
            // Each item is written under the name EventPoint, the same name the XER decoder
            // matches.
            elements[idx0].Encode(buffer, "EventPoint");
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("elements[" + idx0 + "]", -1);
        }

        ((Asn1XmlXerEncoder)buffer).DecrLevel();
        buffer.EncodeEndElement(elemName);
    }

    public string AsnTypeName
    {
        get
        {
            return "EventHistory";
        }
    }
} 

} // Spatem



namespace Spatem {


/// <summary>
/// Sequence of a required position, an optional delta time and a required quality. Both encodings
/// use the field order given here.
/// </summary>
public class EventPoint : Asn1Seq, Asn1XerDecodeMethod {
    public DeltaReferencePosition eventPosition = null;
    public PathDeltaTime eventDeltaTime = null;
    public InformationQuality informationQuality = null;


    static EventPoint() {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            EventPoint() {
        Init();
    }

    /// <summary>
    /// Full form: all three components are set as passed.
    /// </summary>
    public            EventPoint(DeltaReferencePosition eventPosition_, PathDeltaTime eventDeltaTime_, InformationQuality informationQuality_) {
        eventPosition = eventPosition_;
        eventDeltaTime = eventDeltaTime_;
        informationQuality = informationQuality_;
    }

    /// <summary>
    /// Leaves eventDeltaTime null, which both encoders treat as the optional field being absent.
    /// </summary>
    public            EventPoint(DeltaReferencePosition eventPosition_, InformationQuality informationQuality_) {
        eventPosition = eventPosition_;
        informationQuality = informationQuality_;
    }

    /// <summary>
    /// Wraps raw numbers in their ASN.1 types; the position is still passed as an object.
    /// </summary>
    public            EventPoint(DeltaReferencePosition eventPosition_, long eventDeltaTime_, long informationQuality_) {
        eventPosition = eventPosition_;
        eventDeltaTime = new PathDeltaTime(eventDeltaTime_);
        informationQuality = new InformationQuality(informationQuality_);
    }

    public            EventPoint(DeltaReferencePosition eventPosition_, long informationQuality_) {
        eventPosition = eventPosition_;
        informationQuality = new InformationQuality(informationQuality_);
    }

    /// <summary>
    /// Clears every field. Both decoders call it first, so nothing from an earlier value survives.
    /// </summary>
    public void Init() {
        eventPosition = null;
        eventDeltaTime = null;
        informationQuality = null;
    }
    
    /// <summary>
    /// Three components, indexed 0..2 the same way by the two accessors below; any other index
    /// gives null.
    /// </summary>
    public override int GetElementCount() {
        return 3;
    }

    public override object GetElementValue(int index)  {
        switch (index) {
          case 0:
            return eventPosition;

          case 1:
            return eventDeltaTime;

          case 2:
            return informationQuality;

          default:
            return null;
        }
    }

    public override string GetElementName(int index) {
        switch (index) {
          case 0:
            return "eventPosition";

          case 1:
            return "eventDeltaTime";

          case 2:
            return "informationQuality";

          default:
            return null;
        }
    }


    /// <summary>
    /// PER places the presence bit for the one optional field ahead of all field contents, so it is
    /// read before eventPosition is decoded.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer) {
        Init();

        bool eventDeltaTimePresent = buffer.DecodeBit("eventDeltaTimePresent");

        buffer.Context.EventDispatcher.StartElement("eventPosition", -1);
        eventPosition = new DeltaReferencePosition();
        (eventPosition).Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("eventPosition", -1);
        if (eventDeltaTimePresent) {
            buffer.Context.EventDispatcher.StartElement("eventDeltaTime", -1);
            eventDeltaTime = new PathDeltaTime();
            (eventDeltaTime).Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("eventDeltaTime", -1);
        }
        else eventDeltaTime = null;


        buffer.Context.EventDispatcher.StartElement("informationQuality", -1);
        informationQuality = new InformationQuality();
        (informationQuality).Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("informationQuality", -1);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer) {
        // The presence bit is written from whether eventDeltaTime is non-null, matching the bit
        // that Decode reads first.
        buffer.EncodeBit(eventDeltaTime != null, null);

        // A missing required field throws Asn1MissingRequiredException, after the presence bit and
        // any earlier fields are already in the buffer.
        if (eventPosition != null) {
            buffer.Context.EventDispatcher.StartElement("eventPosition", -1);
            (eventPosition).Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("eventPosition", -1);
        }
        else 
            throw new Asn1MissingRequiredException("eventPosition");
        if (eventDeltaTime != null) {
            buffer.Context.EventDispatcher.StartElement("eventDeltaTime", -1);
            (eventDeltaTime).Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("eventDeltaTime", -1);
        }

        if (informationQuality != null) {
            buffer.Context.EventDispatcher.StartElement("informationQuality", -1);
            (informationQuality).Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("informationQuality", -1);
        }
        else 
            throw new Asn1MissingRequiredException("informationQuality");
    }

    public void DecodeDocument(XmlReader reader) {
        reader.Read();
        if(!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        Decode(reader, false);
    }

    public void Decode(XmlReader reader, bool asGroup)
    {
        string thisLocalName;

        Init();

        // An empty element cannot contain the required eventPosition, so it fails at once.
        if (!asGroup && reader.IsEmptyElement)
        {
            throw new Asn1MissingRequiredException("eventPosition");
        }
        else 
        {
            thisLocalName = null;
            if (!asGroup) 
            {
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element &&
                    reader.NodeType != XmlNodeType.EndElement)
                    throw new XmlException("tag expected");
            }

            // The first child must be eventPosition; any other name, or no child at all, throws.
            if (reader.NodeType == XmlNodeType.Element) {      /* DecodeOptionalLocalElement */
                thisLocalName = reader.LocalName;
                if (thisLocalName.Equals("eventPosition")) {
                    eventPosition = new DeltaReferencePosition();
                    ((DeltaReferencePosition)eventPosition).Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element &&
                        reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                } else 
                    throw new Asn1XmlUnexpElemExc(thisLocalName);
            } else 
                throw new Asn1MissingRequiredException("eventPosition");

            // The name read here is kept. If it is not eventDeltaTime, the optional field is left
            // null, and the same name is tested against informationQuality below.
            if (reader.NodeType == XmlNodeType.Element) {      /* DecodeOptionalLocalElement */
                thisLocalName = reader.LocalName;
                if (thisLocalName.Equals("eventDeltaTime")) {
                    eventDeltaTime = new PathDeltaTime();
                    ((PathDeltaTime)eventDeltaTime).Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element &&
                        reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    // Refreshes the name after eventDeltaTime, so the next check sees the element
                    // that follows it.
                    if (reader.NodeType == XmlNodeType.Element) { thisLocalName = reader.LocalName; }
                } 
            } 

            if (reader.NodeType == XmlNodeType.Element) {      /* DecodeOptionalLocalElement */
                if (thisLocalName.Equals("informationQuality")) {
                    informationQuality = new InformationQuality();
                    ((InformationQuality)informationQuality).Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element &&
                        reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                } else 
                    throw new Asn1XmlUnexpElemExc(thisLocalName);
            } else 
                throw new Asn1MissingRequiredException("informationQuality");

            // After the three children only the closing tag may follow; a fourth child element
            // throws.
            if (!asGroup)
            {
                /* expect the parent end element tag */
                if (reader.NodeType == XmlNodeType.Element) 
                {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                reader.Read(); /* read end of SEQUENCE element */
            }
        } 
    }

    /// <summary>
    /// Writes the children in sequence order inside one start and end tag pair, and leaves out
    /// eventDeltaTime when it is null.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName) {
        if (null == elemName) elemName = "EventPoint";

        buffer.EncodeStartElement(elemName);
        ((Asn1XmlXerEncoder)buffer).IncrLevel();

        ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("eventPosition", -1);
        eventPosition.Encode(buffer, "eventPosition");
        ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("eventPosition", -1);

        if (eventDeltaTime != null) {
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("eventDeltaTime", -1);
            ((PathDeltaTime)eventDeltaTime).Encode(buffer, "eventDeltaTime");
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("eventDeltaTime", -1);
        }

        ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("informationQuality", -1);
        informationQuality.Encode(buffer, "informationQuality");
        ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("informationQuality", -1);
        ((Asn1XmlXerEncoder)buffer).DecrLevel();
        buffer.EncodeEndElement(elemName);
    }

    public string AsnTypeName
    {
        get
        {
            return "EventPoint";
        }
    }
} // EventPoint

} // Spatem



namespace Spatem {


/// <summary>
/// Bit string of exactly eight bits; each constant is the bit position of one exterior light.
/// </summary>
public class ExteriorLights : Asn1BitString, Asn1XerDecodeMethod {
    public static readonly int lowBeamHeadlightsOn =  0;
    public static readonly int highBeamHeadlightsOn =  1;
    public static readonly int leftTurnSignalOn =  2;
    public static readonly int rightTurnSignalOn =  3;
    public static readonly int daytimeRunningLightsOn =  4;
    public static readonly int reverseLightOn =  5;
    public static readonly int fogLightOn =  6;
    public static readonly int parkingLightsOn =  7;
            
    static ExteriorLights() {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            ExteriorLights() {
        // A single byte holds all eight bits.
        mValue = new byte[1];
        this[8] = false;
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);

    }

    /// <summary>
    /// Eight bits per byte: a 1-byte array gives exactly this type's size.
    /// </summary>
    public            ExteriorLights(byte[] data) : this(data.Length * 8, data) {

    }

    public            ExteriorLights(int numbits_, byte[] data) : base(numbits_, data) {
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            ExteriorLights(bool[] bitValues) : base(bitValues) {
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            ExteriorLights(string value_) : base(value_) {
        trimZeroBits = true;

        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    public            ExteriorLights(System.Collections.BitArray bitArray) : base(bitArray) {
        _SetKey2(_ITS_ContainerValues._rtkey);
    }

    /// <summary>
    /// Size bounds 8..8 fix the length in PER, so no length field is read.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer) {
        this.Decode(buffer, 8,  8);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer) {
        this.Encode(buffer, 8,  8);
    }


    public void DecodeDocument(XmlReader reader) {
        reader.Read();
        if(!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        Decode(reader, false);
    }

    /// <summary>
    /// A short value gets bit 7 written as false and a longer one throws. For example, "101" has
    /// length 3, and after Set(7, false) its length is 8.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {
        string strTemp1 = reader.ReadElementContentAsString();
        DecodeXER(strTemp1, null);
        if (Length < 8)
            Set(7, false);
        else if (Length > 8)
            throw new Asn1ConsVioException("Length", (long)Length);
    }

    /// <summary>
    /// Pads or rejects as in XER decoding before writing. The element name defaults to
    /// ExteriorLights, the same text AsnTypeName returns.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName) {
        if (null == elemName) elemName = "ExteriorLights";

        if (Length < 8)
            Set(7, false);
        else if (Length > 8)
            throw new Asn1ConsVioException("Length", (long)Length);
        base.Encode(buffer, elemName);
    }

    public string AsnTypeName
    {
        get
        {
            return "ExteriorLights";
        }
    }
}

} // Spatem
