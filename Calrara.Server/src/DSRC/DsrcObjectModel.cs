using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;
using System.Collections.Generic;
namespace DSRC {
/// <summary>
/// Integer restricted to the range 0..500, enforced on every binary and XML encode and decode.
/// </summary>
public class SpeedAdvice : Asn1Integer, Asn1XerDecodeMethod {

    public string AsnTypeName {
        get {
            return "SpeedAdvice";
        }
    }
      static SpeedAdvice() {
         Asn1Type._SetKey2(_DSRCValues._rtkey);
      }

    /** Creates an uninitialized SpeedAdvice. */
    public SpeedAdvice() : base () {}

    /** 
     * Creates a SpeedAdvice with the specified value.
     */
    public SpeedAdvice(long value_) : base (value_) {
    }

    /**
     * Decodes a SpeedAdvice from an aligned PER buffer.
     */
    public override void Decode(Asn1PerDecodeBuffer buffer) {
       // The bounds 0 and 500 give the packed size, so they must match on both the encode and
       // decode sides.
       base.Decode(buffer, 0L, 500L);
    }

    /**
     * Encodes a SpeedAdvice into an aligned PER buffer.
     */
    public override void Encode(Asn1PerEncodeBuffer buffer) {
       base.Encode(buffer, 0L, 500L);
    }

    /**
     * Decodes a SpeedAdvice XML document
     */
    public void DecodeDocument(XmlReader reader) {
        // The first Read moves to the first node of the document; it must be a start element or
        // decoding stops.
        reader.Read();
        if (!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        
        Decode(reader, false);
    }

    /**
     * Decodes a SpeedAdvice from an XML element.
     */
    public void Decode(XmlReader reader, bool asGroup) {


    string temp = reader.ReadElementContentAsString();
    DecodeXER(temp, null);
    // XML text is parsed before the range is checked, so a value such as 501 is read first and
    // then rejected.
    if ((mValue < 0) || (mValue > 500L))
      throw new Asn1ConsVioException("mValue", mValue);

    }

    /**
     * Encodes a SpeedAdvice to an XML stream or writer.
     */
    public override void Encode(Asn1XerEncoder buffer, string elemName) {
    // The range is checked before anything is written, so a value outside 0..500 produces no
    // output at all.
    if ((mValue < 0) || (mValue > 500L))
      throw new Asn1ConsVioException("mValue", mValue);

  base.Encode(buffer, elemName);
    }
}
}

namespace DSRC {
/// <summary>
/// Sequence of one to nine RegulatorySpeedLimit entries; the size limit is enforced on binary and
/// XML encode and decode.
/// </summary>
public class SpeedLimitList : Asn1SeqOf, Asn1XerDecodeMethod {
    
    /** An accessor for the array. */
    public RegulatorySpeedLimit[] elements;

    public string AsnTypeName {
        get {
            return "SpeedLimitList";
        }
    }
      static SpeedLimitList() {
         Asn1Type._SetKey2(_DSRCValues._rtkey);
      }

    /** Creates an uninitialized SpeedLimitList. */
    public SpeedLimitList() {
        elements = null;
    } 

    /** Creates a SpeedLimitList having the specified number of elements. */
    public SpeedLimitList(int numRecords) {
          elements = new RegulatorySpeedLimit[numRecords];
    } 
    
    /** 
     * Creates a SpeedLimitList with the specified array of values.
     */
    public SpeedLimitList(RegulatorySpeedLimit[] elements_)  {
        elements = elements_;
    }

    /// <summary>
    /// Throws NullReferenceException if the list was created with the parameterless constructor and
    /// never filled.
    /// </summary>
    public int getLength() { return elements.Length; }
    public override Asn1Type[] GetElementValues() {
         Asn1Type[] result_ = elements;
         return (result_);
    }

    /**
     * Decodes a SpeedLimitList from an aligned PER buffer.
     */
    public override void Decode(Asn1PerDecodeBuffer buffer) {
       // The size constraint has to be set before DecodeLength, because the length is read as a
       // constrained number between 1 and 9.
       buffer.SetSizeConstraint(1L, 9L);
       int size_ = (int)(buffer.DecodeLength());
       // A fresh array replaces any earlier contents, so decoding into a reused object discards
       // the old entries.
       elements = new RegulatorySpeedLimit[size_];  
     for (int i_ = 0; i_ < elements.Length; i_++) {
       buffer.Context.EventDispatcher.StartElement("elements", i_);
            elements[i_] = new RegulatorySpeedLimit();
            elements[i_].Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("elements", i_);
      }
    }

    /**
     * Encodes a SpeedLimitList into an aligned PER buffer.
     */
    public override void Encode(Asn1PerEncodeBuffer buffer) {
      
     // Must match the decoder's 1..9 constraint; the encoded length is checked against it.
     buffer.SetSizeConstraint(1L, 9L);
    buffer.EncodeLength(elements.Length);
    for (int i_ = 0; i_ < elements.Length; i_++) {
       buffer.Context.EventDispatcher.StartElement("element", i_);
            elements[i_].Encode(buffer);
        buffer.Context.EventDispatcher.EndElement("element", i_);
     }
    }

    /**
     * Decodes a SpeedLimitList XML document
     */
    public void DecodeDocument(XmlReader reader) {
        reader.Read();
        if (!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        
        Decode(reader, false);
    }

    /**
     * Decodes a SpeedLimitList from an XML element.
     */
    public void Decode(XmlReader reader, bool asGroup) {


    // An empty element such as <SpeedLimitList/> skips the loop below; elements is set to an
    // empty array, so the length check after it is what rejects an empty list.
    if (asGroup || !reader.IsEmptyElement) {
        if (!asGroup) {
            reader.Read();
            reader.MoveToContent();
            if ((reader.NodeType != XmlNodeType.Element) &&
                (reader.NodeType != XmlNodeType.EndElement))
                throw new XmlException("tag expected");
        }
        List<RegulatorySpeedLimit> list = new List<RegulatorySpeedLimit>();
        // Entries are collected until the reader is no longer on an element, which for a wrapped
        // list means its end tag.
        while (reader.NodeType == XmlNodeType.Element) {
            string tag = reader.LocalName;
            if (tag.Equals("RegulatorySpeedLimit")) {
                RegulatorySpeedLimit element = new RegulatorySpeedLimit();
                element.Decode(reader, false);

            // After each entry the reader is moved past whitespace and comments so the loop test
            // sees the next tag.
            reader.MoveToContent();
            if ((reader.NodeType != XmlNodeType.Element) &&
                (reader.NodeType != XmlNodeType.EndElement))
                throw new XmlException("tag expected");

                list.Add(element);
            }
            else {
                // In group mode a foreign tag marks the end of this list and belongs to the
                // caller; otherwise it is an error.
                if (asGroup)
                    break;
                throw new Asn1XmlUnexpElemExc(tag);
            }
        }
        elements = new RegulatorySpeedLimit[list.Count];
        list.CopyTo(elements);
        if (!asGroup) {
            // Not reached for a foreign tag outside group mode, since that already threw; this
            // consumes the wrapper's end tag.
            if (reader.NodeType == XmlNodeType.Element)
                throw new Asn1XmlUnexpElemExc(reader.LocalName);
            reader.Read();
        }
    }
    else {
        elements = new RegulatorySpeedLimit[0];
        reader.Read();
    }

    // Applied after parsing, so zero entries or more than nine, for example ten, raise a
    // constraint violation.
    if ((elements.Length < 1) || (elements.Length > 9))
      throw new Asn1ConsVioException("elements.Length", elements.Length);


    }

    /**
     * Encodes a SpeedLimitList to an XML stream or writer.
     */
    public override void Encode(Asn1XerEncoder buffer, string elemName) {


    if (elemName == null) { // No name was specified ...
        elemName = "SpeedLimitList"; // ... use the default
    }
    // The start tag is written before the size check, so a constraint failure leaves a partly
    // written element in the encoder.
    buffer.EncodeStartElement(elemName);
    ((Asn1XmlXerEncoder)buffer).IncrLevel();
    if ((elements.Length < 1) || (elements.Length > 9))
      throw new Asn1ConsVioException("elements.Length", elements.Length);

    for (int i_ = 0; i_ < elements.Length; i_++) {
       ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("elements[" + i_ + "]", -1);
           // Each entry is wrapped in an element named RegulatorySpeedLimit, which is the tag the
           // XML decoder looks for.
           elements[i_].Encode(buffer, "RegulatorySpeedLimit");
       ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("elements[" + i_ + "]", -1);
     }
    ((Asn1XmlXerEncoder)buffer).DecrLevel();
    buffer.EncodeEndElement(elemName);

    }
}
}

namespace DSRC {
/// <summary>
/// Enumeration with thirteen root values (0..12) plus an extension; each value has one shared
/// instance, so ValueOf returns the same object for equal numbers.
/// </summary>
public class SpeedLimitType : Asn1Enumerated {

    public const int _UNKNOWN = 0;
    public const int _MAXSPEEDINSCHOOLZONE = 1;
    public const int _MAXSPEEDINSCHOOLZONEWHENCHILDRENAREPRESENT = 2;
    public const int _MAXSPEEDINCONSTRUCTIONZONE = 3;
    public const int _VEHICLEMINSPEED = 4;
    public const int _VEHICLEMAXSPEED = 5;
    public const int _VEHICLENIGHTMAXSPEED = 6;
    public const int _TRUCKMINSPEED = 7;
    public const int _TRUCKMAXSPEED = 8;
    public const int _TRUCKNIGHTMAXSPEED = 9;
    public const int _VEHICLESWITHTRAILERSMINSPEED = 10;
    public const int _VEHICLESWITHTRAILERSMAXSPEED = 11;
    public const int _VEHICLESWITHTRAILERSNIGHTMAXSPEED = 12;
    /**
     * Constant representing unrecognized value(s)
     * encountered while decoding this enumerated value.
     */
    public const int __UNDEFINED = -999;

    private static SpeedLimitType _unknown = new SpeedLimitType(_UNKNOWN);
    private static SpeedLimitType _maxSpeedInSchoolZone = new SpeedLimitType(_MAXSPEEDINSCHOOLZONE);
    private static SpeedLimitType _maxSpeedInSchoolZoneWhenChildrenArePresent = new SpeedLimitType(_MAXSPEEDINSCHOOLZONEWHENCHILDRENAREPRESENT);
    private static SpeedLimitType _maxSpeedInConstructionZone = new SpeedLimitType(_MAXSPEEDINCONSTRUCTIONZONE);
    private static SpeedLimitType _vehicleMinSpeed = new SpeedLimitType(_VEHICLEMINSPEED);
    private static SpeedLimitType _vehicleMaxSpeed = new SpeedLimitType(_VEHICLEMAXSPEED);
    private static SpeedLimitType _vehicleNightMaxSpeed = new SpeedLimitType(_VEHICLENIGHTMAXSPEED);
    private static SpeedLimitType _truckMinSpeed = new SpeedLimitType(_TRUCKMINSPEED);
    private static SpeedLimitType _truckMaxSpeed = new SpeedLimitType(_TRUCKMAXSPEED);
    private static SpeedLimitType _truckNightMaxSpeed = new SpeedLimitType(_TRUCKNIGHTMAXSPEED);
    private static SpeedLimitType _vehiclesWithTrailersMinSpeed = new SpeedLimitType(_VEHICLESWITHTRAILERSMINSPEED);
    private static SpeedLimitType _vehiclesWithTrailersMaxSpeed = new SpeedLimitType(_VEHICLESWITHTRAILERSMAXSPEED);
    private static SpeedLimitType _vehiclesWithTrailersNightMaxSpeed = new SpeedLimitType(_VEHICLESWITHTRAILERSNIGHTMAXSPEED);
    private static SpeedLimitType __undefined = new SpeedLimitType(__UNDEFINED);
    public static readonly Decoder DECODER = new Decoder();
    public string AsnTypeName {
        get {
            return "SpeedLimitType";
        }
    }
      static SpeedLimitType() {
         Asn1Type._SetKey2(_DSRCValues._rtkey);
      }

    /** 
     * Constructs a enumerated value from a specified <code>int</code>.
     */
    protected SpeedLimitType(int value_) : base (value_) {}

    /**
     * Returns the enumerated value for SpeedLimitType::unknown.
     */
    public static SpeedLimitType unknown() {
        return _unknown;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::maxSpeedInSchoolZone.
     */
    public static SpeedLimitType maxSpeedInSchoolZone() {
        return _maxSpeedInSchoolZone;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::maxSpeedInSchoolZoneWhenChildrenArePresent.
     */
    public static SpeedLimitType maxSpeedInSchoolZoneWhenChildrenArePresent() {
        return _maxSpeedInSchoolZoneWhenChildrenArePresent;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::maxSpeedInConstructionZone.
     */
    public static SpeedLimitType maxSpeedInConstructionZone() {
        return _maxSpeedInConstructionZone;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::vehicleMinSpeed.
     */
    public static SpeedLimitType vehicleMinSpeed() {
        return _vehicleMinSpeed;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::vehicleMaxSpeed.
     */
    public static SpeedLimitType vehicleMaxSpeed() {
        return _vehicleMaxSpeed;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::vehicleNightMaxSpeed.
     */
    public static SpeedLimitType vehicleNightMaxSpeed() {
        return _vehicleNightMaxSpeed;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::truckMinSpeed.
     */
    public static SpeedLimitType truckMinSpeed() {
        return _truckMinSpeed;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::truckMaxSpeed.
     */
    public static SpeedLimitType truckMaxSpeed() {
        return _truckMaxSpeed;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::truckNightMaxSpeed.
     */
    public static SpeedLimitType truckNightMaxSpeed() {
        return _truckNightMaxSpeed;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::vehiclesWithTrailersMinSpeed.
     */
    public static SpeedLimitType vehiclesWithTrailersMinSpeed() {
        return _vehiclesWithTrailersMinSpeed;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::vehiclesWithTrailersMaxSpeed.
     */
    public static SpeedLimitType vehiclesWithTrailersMaxSpeed() {
        return _vehiclesWithTrailersMaxSpeed;
    }

    /**
     * Returns the enumerated value for SpeedLimitType::vehiclesWithTrailersNightMaxSpeed.
     */
    public static SpeedLimitType vehiclesWithTrailersNightMaxSpeed() {
        return _vehiclesWithTrailersNightMaxSpeed;
    }

    /**
     * Returns the enumerated value corresponding to no known value.
     */
    protected static SpeedLimitType __undefined_() {
        return __undefined;
    }

    /**
     * Returns the SpeedLimitType instance corresponding to the enumerated value.
     */
    public static SpeedLimitType ValueOf(int _value) {
        // Numbers outside 0..12 return the shared undefined instance instead of raising an error.
        switch (_value) {
          case _UNKNOWN:
            return (unknown());
          case _MAXSPEEDINSCHOOLZONE:
            return (maxSpeedInSchoolZone());
          case _MAXSPEEDINSCHOOLZONEWHENCHILDRENAREPRESENT:
            return (maxSpeedInSchoolZoneWhenChildrenArePresent());
          case _MAXSPEEDINCONSTRUCTIONZONE:
            return (maxSpeedInConstructionZone());
          case _VEHICLEMINSPEED:
            return (vehicleMinSpeed());
          case _VEHICLEMAXSPEED:
            return (vehicleMaxSpeed());
          case _VEHICLENIGHTMAXSPEED:
            return (vehicleNightMaxSpeed());
          case _TRUCKMINSPEED:
            return (truckMinSpeed());
          case _TRUCKMAXSPEED:
            return (truckMaxSpeed());
          case _TRUCKNIGHTMAXSPEED:
            return (truckNightMaxSpeed());
          case _VEHICLESWITHTRAILERSMINSPEED:
            return (vehiclesWithTrailersMinSpeed());
          case _VEHICLESWITHTRAILERSMAXSPEED:
            return (vehiclesWithTrailersMaxSpeed());
          case _VEHICLESWITHTRAILERSNIGHTMAXSPEED:
            return (vehiclesWithTrailersNightMaxSpeed());
            default:
              return (__undefined_());
        }
    }

    /**
     * A decoder that produces SpeedLimitType values.
     */
    public class Decoder : Asn1PerDecoder, Asn1XerDecoder {

         /**
          * Decode a SpeedLimitType value from
          * an aligned PER input stream.
          */
         public Asn1Type Decode(Asn1PerDecodeBuffer buffer) {
            return ValueOf(DecodeEnumValue(buffer));
         }

         /**
          * Decode a SpeedLimitType value from an XML element.
          */
         public Asn1Type Decode(XmlReader reader, bool asGroup) {


    // When not decoding as a group, the reader sits on the wrapping element and must step inside
    // it to reach the tag that names the value.
    if (!asGroup) {
        if (reader.IsEmptyElement)
            throw new Asn1Exception("unexpected empty element");

        reader.Read();
    reader.MoveToContent();
    if ((reader.NodeType != XmlNodeType.Element) &&
        (reader.NodeType != XmlNodeType.EndElement))
      throw new XmlException("tag expected");

        if (reader.NodeType != XmlNodeType.Element)
            throw new Asn1Exception("empty element content");
    }
    SpeedLimitType result;

    String tag = reader.LocalName;
    // A named value must be an empty element such as <truckMaxSpeed/>; any text or child content
    // is rejected.
    if (!reader.IsEmptyElement) {
        reader.Read();
    reader.MoveToContent();
    if ((reader.NodeType != XmlNodeType.Element) &&
        (reader.NodeType != XmlNodeType.EndElement))
      throw new XmlException("tag expected");

        if (reader.NodeType != XmlNodeType.EndElement)
            throw new Asn1Exception("non-empty element content");
    }
    
    // Outside group mode the wrapper's end tag must follow straight after the value tag, so a
    // second value inside one wrapper is rejected.
    if (!asGroup) {
        reader.Read();
    reader.MoveToContent();
    if ((reader.NodeType != XmlNodeType.Element) &&
        (reader.NodeType != XmlNodeType.EndElement))
      throw new XmlException("tag expected");

        if (reader.NodeType != XmlNodeType.EndElement)
            throw new Asn1Exception("end of element content expected");
    }

    reader.Read();

    // The element's own tag name carries the enumeration value, so the tag is read before the
    // reader moves past it.
    int value_ = ParseValue(tag);
    result = ValueOf(value_);

    return result;


         }
    }

    /**
     * Decode a SpeedLimitType value from
     * an aligned PER input stream.
     */
    public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer) {
      int val_;
      int decVal;
      bool ext_ = buffer.DecodeBit("extbit");
      if (ext_) {
        // An extension value is outside the root, so it is returned as __UNDEFINED instead of
        // failing here.
        val_ = buffer.DecodeSmallNonNegWholeNumber();
        decVal = __UNDEFINED;
      }
      else {
        // Root values are a constrained whole number with 13 possible values, 0 through 12; any
        // index outside that raises Asn1InvalidEnumException.
        val_ = (int)buffer.DecodeConsWholeNumber(13L);
        switch (val_) {
          case 0:
            decVal = _UNKNOWN;
            break;
          case 1:
            decVal = _MAXSPEEDINSCHOOLZONE;
            break;
          case 2:
            decVal = _MAXSPEEDINSCHOOLZONEWHENCHILDRENAREPRESENT;
            break;
          case 3:
            decVal = _MAXSPEEDINCONSTRUCTIONZONE;
            break;
          case 4:
            decVal = _VEHICLEMINSPEED;
            break;
          case 5:
            decVal = _VEHICLEMAXSPEED;
            break;
          case 6:
            decVal = _VEHICLENIGHTMAXSPEED;
            break;
          case 7:
            decVal = _TRUCKMINSPEED;
            break;
          case 8:
            decVal = _TRUCKMAXSPEED;
            break;
          case 9:
            decVal = _TRUCKNIGHTMAXSPEED;
            break;
          case 10:
            decVal = _VEHICLESWITHTRAILERSMINSPEED;
            break;
          case 11:
            decVal = _VEHICLESWITHTRAILERSMAXSPEED;
            break;
          case 12:
            decVal = _VEHICLESWITHTRAILERSNIGHTMAXSPEED;
            break;
          default:
            throw new Asn1InvalidEnumException(val_);
        }
    }
    // The type code recorded on the buffer is set after either branch, so it is the same constant
    // whether the value came from the root or from an extension.
    buffer.TypeCode = _VEHICLESWITHTRAILERSMINSPEED;
    return (decVal);
  }

    /**
     * Encodes a SpeedLimitType into an aligned PER buffer.
     */
    public override void Encode(Asn1PerEncodeBuffer buffer) {
          int val_;
          bool ext_ = false;
          switch (mValue) {
            case _UNKNOWN:
              val_ = (int)0; // Root enumeration
              break;
            case _MAXSPEEDINSCHOOLZONE:
              val_ = (int)1; // Root enumeration
              break;
            case _MAXSPEEDINSCHOOLZONEWHENCHILDRENAREPRESENT:
              val_ = (int)2; // Root enumeration
              break;
            case _MAXSPEEDINCONSTRUCTIONZONE:
              val_ = (int)3; // Root enumeration
              break;
            case _VEHICLEMINSPEED:
              val_ = (int)4; // Root enumeration
              break;
            case _VEHICLEMAXSPEED:
              val_ = (int)5; // Root enumeration
              break;
            case _VEHICLENIGHTMAXSPEED:
              val_ = (int)6; // Root enumeration
              break;
            case _TRUCKMINSPEED:
              val_ = (int)7; // Root enumeration
              break;
            case _TRUCKMAXSPEED:
              val_ = (int)8; // Root enumeration
              break;
            case _TRUCKNIGHTMAXSPEED:
              val_ = (int)9; // Root enumeration
              break;
            case _VEHICLESWITHTRAILERSMINSPEED:
              val_ = (int)10; // Root enumeration
              break;
            case _VEHICLESWITHTRAILERSMAXSPEED:
              val_ = (int)11; // Root enumeration
              break;
            case _VEHICLESWITHTRAILERSNIGHTMAXSPEED:
              val_ = (int)12; // Root enumeration
              break;
            // Any value outside the thirteen root values is written after a set extension bit as
            // a small non-negative whole number; __UNDEFINED (-999) has no encoding.
            default:
              if (mValue == __UNDEFINED)
                throw new Asn1InvalidEnumException(mValue);
              val_ = mValue;
              ext_ = true;
              break;
          }
          // The extension bit must come before the value, because DecodeEnumValue reads it first
          // to choose how the value that follows is decoded.
          buffer.EncodeBit(ext_, "extbit");
          if (ext_)
              buffer.EncodeSmallNonNegWholeNumber(val_);
          else
              buffer.EncodeConsWholeNumber(val_, 13L);      
    }

    /**
     * Encodes a SpeedLimitType to an XML stream or writer.
     */
    public override void Encode(Asn1XerEncoder buffer, string elemName) {

    if (elemName == null) { // No name was specified ...
        elemName = "SpeedLimitType"; // ... use the default
    }

    if (mValue == _UNKNOWN) {
        buffer.EncodeNamedValue("unknown", elemName);
        return;
    }
    if (mValue == _MAXSPEEDINSCHOOLZONE) {
        buffer.EncodeNamedValue("maxSpeedInSchoolZone", elemName);
        return;
    }
    if (mValue == _MAXSPEEDINSCHOOLZONEWHENCHILDRENAREPRESENT) {
        buffer.EncodeNamedValue("maxSpeedInSchoolZoneWhenChildrenArePresent", elemName);
        return;
    }
    if (mValue == _MAXSPEEDINCONSTRUCTIONZONE) {
        buffer.EncodeNamedValue("maxSpeedInConstructionZone", elemName);
        return;
    }
    if (mValue == _VEHICLEMINSPEED) {
        buffer.EncodeNamedValue("vehicleMinSpeed", elemName);
        return;
    }
    if (mValue == _VEHICLEMAXSPEED) {
        buffer.EncodeNamedValue("vehicleMaxSpeed", elemName);
        return;
    }
    if (mValue == _VEHICLENIGHTMAXSPEED) {
        buffer.EncodeNamedValue("vehicleNightMaxSpeed", elemName);
        return;
    }
    if (mValue == _TRUCKMINSPEED) {
        buffer.EncodeNamedValue("truckMinSpeed", elemName);
        return;
    }
    if (mValue == _TRUCKMAXSPEED) {
        buffer.EncodeNamedValue("truckMaxSpeed", elemName);
        return;
    }
    if (mValue == _TRUCKNIGHTMAXSPEED) {
        buffer.EncodeNamedValue("truckNightMaxSpeed", elemName);
        return;
    }
    if (mValue == _VEHICLESWITHTRAILERSMINSPEED) {
        buffer.EncodeNamedValue("vehiclesWithTrailersMinSpeed", elemName);
        return;
    }
    if (mValue == _VEHICLESWITHTRAILERSMAXSPEED) {
        buffer.EncodeNamedValue("vehiclesWithTrailersMaxSpeed", elemName);
        return;
    }
    if (mValue == _VEHICLESWITHTRAILERSNIGHTMAXSPEED) {
        buffer.EncodeNamedValue("vehiclesWithTrailersNightMaxSpeed", elemName);
        return;
    }
  // Only values that match no named constant reach the base encoder, so names are always written
  // for 0..12.
  base.Encode(buffer, elemName);
    }

    /** 
     * Parses the name of an SpeedLimitType enumeration value,
     * returning the corresponding <code>int</code> value.
     */
    public static int ParseValue(string value_) {
    if (value_.Equals("unknown")) {
        return _UNKNOWN;
    }
    if (value_.Equals("maxSpeedInSchoolZone")) {
        return _MAXSPEEDINSCHOOLZONE;
    }
    if (value_.Equals("maxSpeedInSchoolZoneWhenChildrenArePresent")) {
        return _MAXSPEEDINSCHOOLZONEWHENCHILDRENAREPRESENT;
    }
    if (value_.Equals("maxSpeedInConstructionZone")) {
        return _MAXSPEEDINCONSTRUCTIONZONE;
    }
    if (value_.Equals("vehicleMinSpeed")) {
        return _VEHICLEMINSPEED;
    }
    if (value_.Equals("vehicleMaxSpeed")) {
        return _VEHICLEMAXSPEED;
    }
    if (value_.Equals("vehicleNightMaxSpeed")) {
        return _VEHICLENIGHTMAXSPEED;
    }
    if (value_.Equals("truckMinSpeed")) {
        return _TRUCKMINSPEED;
    }
    if (value_.Equals("truckMaxSpeed")) {
        return _TRUCKMAXSPEED;
    }
    if (value_.Equals("truckNightMaxSpeed")) {
        return _TRUCKNIGHTMAXSPEED;
    }
    if (value_.Equals("vehiclesWithTrailersMinSpeed")) {
        return _VEHICLESWITHTRAILERSMINSPEED;
    }
    if (value_.Equals("vehiclesWithTrailersMaxSpeed")) {
        return _VEHICLESWITHTRAILERSMAXSPEED;
    }
    if (value_.Equals("vehiclesWithTrailersNightMaxSpeed")) {
        return _VEHICLESWITHTRAILERSNIGHTMAXSPEED;
    }
        // An unknown name yields __UNDEFINED, and ValueOf then maps it to the shared undefined
        // instance rather than throwing.
        return __UNDEFINED;    }
}
}

namespace DSRC {
/// <summary>
/// Octet string of exactly four bytes in both binary and XML forms.
/// </summary>
public class TemporaryID : Asn1OctetString, Asn1XerDecodeMethod {

    public string AsnTypeName {
        get {
            return "TemporaryID";
        }
    }
      static TemporaryID() {
         Asn1Type._SetKey2(_DSRCValues._rtkey);
      }

    /** Creates an uninitialized TemporaryID. */
    public TemporaryID() {
    }

    /** 
     * Creates a TemporaryID with the specified value.
     */
    public TemporaryID(byte[] data) : base (data) {
    }

    /** 
     * Creates a TemporaryID from a region of a byte array.
     */
    public TemporaryID(byte[] data, int offset, int nbytes) : base (data, offset, nbytes) {
    }

    /** 
     * Creates a TemporaryID with the specified value.
     */
    public TemporaryID(string value_) : base (value_) {
    }

    /**
     * Decodes a TemporaryID from an aligned PER buffer.
     */
    public override void Decode(Asn1PerDecodeBuffer buffer) {
       // Equal lower and upper bounds give a fixed size, so no length is encoded and exactly four
       // bytes are read.
       base.Decode(buffer, 4L, 4L);
    }

    /**
     * Encodes a TemporaryID into an aligned PER buffer.
     */
    public override void Encode(Asn1PerEncodeBuffer buffer) {
       base.Encode(buffer, 4L, 4L);
    }

    /**
     * Decodes a TemporaryID XML document
     */
    public void DecodeDocument(XmlReader reader) {
        reader.Read();
        if (!reader.IsStartElement())
            throw new Asn1Exception("start tag expected");
        
        Decode(reader, false);
    }

    /**
     * Decodes a TemporaryID from an XML element.
     */
    public void Decode(XmlReader reader, bool asGroup) {


    string temp = reader.ReadElementContentAsString();
    // Text is decoded before the length is checked, so three bytes, for example, are parsed first
    // and then rejected.
    DecodeXER(temp, null, false);
    if (Length != 4)
      throw new Asn1ConsVioException("Length", Length);

    }

    /**
     * Encodes a TemporaryID to an XML stream or writer.
     */
    public override void Encode(Asn1XerEncoder buffer, string elemName) {

    if (elemName == null) { // No name was specified ...
        elemName = "TemporaryID"; // ... use the default
    }
    // The length is checked before anything is written, so a wrong-sized value produces no output.
    if (Length != 4)
      throw new Asn1ConsVioException("Length", Length);

  base.Encode(buffer, elemName);
    }
}
}
