/*
 * Represents an extensible enumeration with fourteen root values, 0 to 13, plus an undefined
 * instance holding -999. Cached instances are built at class load and returned by the accessors
 * and by ValueOf, which maps any unlisted integer to the undefined instance instead of throwing.
 * PER output is an extension bit followed by either a root index in a 14-value range or a small
 * number for a non-root value, and any extension decodes to -999. XER writes and reads values by
 * name, and an unknown name also decodes to the undefined instance, so unrecognised input reaches
 * callers as -999 rather than as an error.
 */
#pragma warning disable
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {
/// <summary>
/// Root values run from 0 to 13 without gaps, so each root value's PER index equals the value. A
/// new root value has to be added to DecodeEnumValue, both Encode methods, ParseValue and ValueOf,
/// and the range of 14 in the PER methods grows with it.
/// </summary>
public class RestrictionAppliesTo : Asn1Enumerated {

  public const int _NONE = 0;

  public const int _EQUIPPEDTRANSIT = 1;

  public const int _EQUIPPEDTAXIS = 2;

  public const int _EQUIPPEDOTHER = 3;

  public const int _EMISSIONCOMPLIANT = 4;

  public const int _EQUIPPEDBICYCLE = 5;

  public const int _WEIGHTCOMPLIANT = 6;

  public const int _HEIGHTCOMPLIANT = 7;

  public const int _PEDESTRIANS = 8;

  public const int _SLOWMOVINGPERSONS = 9;

  public const int _WHEELCHAIRUSERS = 10;

  public const int _VISUALDISABILITIES = 11;

  public const int _AUDIODISABILITIES = 12;

  public const int _OTHERUNKNOWNDISABILITIES = 13;

  /// <summary>
  /// Marks a value outside the root list. ValueOf, ParseValue and extension decoding produce it,
  /// and the PER encoder refuses to write it.
  /// </summary>
  public const int __UNDEFINED = -999;

  private static RestrictionAppliesTo _none = new RestrictionAppliesTo(_NONE);

  private static RestrictionAppliesTo _equippedTransit = new RestrictionAppliesTo(_EQUIPPEDTRANSIT);

  private static RestrictionAppliesTo _equippedTaxis = new RestrictionAppliesTo(_EQUIPPEDTAXIS);

  private static RestrictionAppliesTo _equippedOther = new RestrictionAppliesTo(_EQUIPPEDOTHER);

  private static RestrictionAppliesTo _emissionCompliant = new RestrictionAppliesTo(_EMISSIONCOMPLIANT);

  private static RestrictionAppliesTo _equippedBicycle = new RestrictionAppliesTo(_EQUIPPEDBICYCLE);

  private static RestrictionAppliesTo _weightCompliant = new RestrictionAppliesTo(_WEIGHTCOMPLIANT);

  private static RestrictionAppliesTo _heightCompliant = new RestrictionAppliesTo(_HEIGHTCOMPLIANT);

  private static RestrictionAppliesTo _pedestrians = new RestrictionAppliesTo(_PEDESTRIANS);

  private static RestrictionAppliesTo _slowMovingPersons = new RestrictionAppliesTo(_SLOWMOVINGPERSONS);

  private static RestrictionAppliesTo _wheelchairUsers = new RestrictionAppliesTo(_WHEELCHAIRUSERS);

  private static RestrictionAppliesTo _visualDisabilities = new RestrictionAppliesTo(_VISUALDISABILITIES);

  private static RestrictionAppliesTo _audioDisabilities = new RestrictionAppliesTo(_AUDIODISABILITIES);

  private static RestrictionAppliesTo _otherUnknownDisabilities = new RestrictionAppliesTo(_OTHERUNKNOWNDISABILITIES);

  /// <summary>
  /// There is one shared undefined instance, so unknown inputs map to the same object and callers
  /// can test for it by reference or by the value -999.
  /// </summary>
  private static RestrictionAppliesTo __undefined = new RestrictionAppliesTo(__UNDEFINED);

  public readonly static Decoder DECODER = new Decoder();

  public string AsnTypeName {
    get {
             return "RestrictionAppliesTo";
    }
  }

  /// <summary>
  /// Runs once before the first use of the class, after the static fields above are set, and passes
  /// _DSRCValues._rtkey to Asn1Type._SetKey2.
  /// </summary>
  static RestrictionAppliesTo() { 
     Asn1Type._SetKey2(_DSRCValues._rtkey);
  }


  /// <summary>
  /// The constructor is protected, so other code gets values from the accessors or ValueOf rather
  /// than new.
  /// </summary>
  protected RestrictionAppliesTo(int value_) : base(value_) {}

  public static RestrictionAppliesTo none() {
     return _none; 
  }

  public static RestrictionAppliesTo equippedTransit() {
     return _equippedTransit; 
  }

  public static RestrictionAppliesTo equippedTaxis() {
     return _equippedTaxis; 
  }

  public static RestrictionAppliesTo equippedOther() {
     return _equippedOther; 
  }

  public static RestrictionAppliesTo emissionCompliant() {
     return _emissionCompliant; 
  }

  public static RestrictionAppliesTo equippedBicycle() {
     return _equippedBicycle; 
  }

  public static RestrictionAppliesTo weightCompliant() {
     return _weightCompliant; 
  }

  public static RestrictionAppliesTo heightCompliant() {
     return _heightCompliant; 
  }

  public static RestrictionAppliesTo pedestrians() {
     return _pedestrians; 
  }

  public static RestrictionAppliesTo slowMovingPersons() {
     return _slowMovingPersons; 
  }

  public static RestrictionAppliesTo wheelchairUsers() {
     return _wheelchairUsers; 
  }

  public static RestrictionAppliesTo visualDisabilities() {
     return _visualDisabilities; 
  }

  public static RestrictionAppliesTo audioDisabilities() {
     return _audioDisabilities; 
  }

  public static RestrictionAppliesTo otherUnknownDisabilities() {
     return _otherUnknownDisabilities; 
  }

  /// <summary>
  /// This accessor is protected like the constructor, so outside code cannot ask for the undefined
  /// value by name; it arrives through ValueOf or decoding.
  /// </summary>
  protected static RestrictionAppliesTo __undefined_() {
     return __undefined; 
  }

  /// <summary>
  /// No integer throws here. ValueOf(10) returns wheelchairUsers(), while ValueOf(14) or
  /// ValueOf(-1) returns the undefined instance, whose value is -999, so the original integer is
  /// not kept.
  /// </summary>
  public static RestrictionAppliesTo ValueOf(int _value) 
    
  {
    switch (_value) {
      case _NONE : return none(); 
      case _EQUIPPEDTRANSIT : return equippedTransit(); 
      case _EQUIPPEDTAXIS : return equippedTaxis(); 
      case _EQUIPPEDOTHER : return equippedOther(); 
      case _EMISSIONCOMPLIANT : return emissionCompliant(); 
      case _EQUIPPEDBICYCLE : return equippedBicycle(); 
      case _WEIGHTCOMPLIANT : return weightCompliant(); 
      case _HEIGHTCOMPLIANT : return heightCompliant(); 
      case _PEDESTRIANS : return pedestrians(); 
      case _SLOWMOVINGPERSONS : return slowMovingPersons(); 
      case _WHEELCHAIRUSERS : return wheelchairUsers(); 
      case _VISUALDISABILITIES : return visualDisabilities(); 
      case _AUDIODISABILITIES : return audioDisabilities(); 
      case _OTHERUNKNOWNDISABILITIES : return otherUnknownDisabilities(); 
      default : return __undefined_();
    } 
  }

  /// <summary>
  /// Reads what the PER Encode below writes, in the same order: the extension bit, then either the
  /// root index or the extension number.
  /// </summary>
  public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer) 
      {
    int enumIndex;

    int mappedVal;
    // The extension bit is read first. When it is set, the number after it is a small non-negative
    // whole number, an extension index that maps to __UNDEFINED, rather than a bounded root index.
    bool isExt = buffer.DecodeBit("extbit");
    if (isExt) {
      int extVal = buffer.DecodeSmallNonNegWholeNumber();
      mappedVal = __UNDEFINED;
    }
    else {
      // On the root path the index comes from a range of 14 values, 0 to 13, and maps to the equal
      // value, so index 8 yields _PEDESTRIANS.
      enumIndex = (int)buffer.DecodeConsWholeNumber(14);
      switch (enumIndex) {

        case 0 : 
          mappedVal = _NONE; 
          break;
        case 1 : 
          mappedVal = _EQUIPPEDTRANSIT; 
          break;
        case 2 : 
          mappedVal = _EQUIPPEDTAXIS; 
          break;
        case 3 : 
          mappedVal = _EQUIPPEDOTHER; 
          break;
        case 4 : 
          mappedVal = _EMISSIONCOMPLIANT; 
          break;
        case 5 : 
          mappedVal = _EQUIPPEDBICYCLE; 
          break;
        case 6 : 
          mappedVal = _WEIGHTCOMPLIANT; 
          break;
        case 7 : 
          mappedVal = _HEIGHTCOMPLIANT; 
          break;
        case 8 : 
          mappedVal = _PEDESTRIANS; 
          break;
        case 9 : 
          mappedVal = _SLOWMOVINGPERSONS; 
          break;
        case 10 : 
          mappedVal = _WHEELCHAIRUSERS; 
          break;
        case 11 : 
          mappedVal = _VISUALDISABILITIES; 
          break;
        case 12 : 
          mappedVal = _AUDIODISABILITIES; 
          break;
        case 13 : 
          mappedVal = _OTHERUNKNOWNDISABILITIES; 
          break;
        // An index outside 0 to 13 is refused, and the exception carries the raw index.
        default : 
          throw new Asn1InvalidEnumException(enumIndex);
      }
    }
    buffer.TypeCode = _WHEELCHAIRUSERS;
    return mappedVal;
  }

  /// <summary>
  /// For example, _PEDESTRIANS writes the bit false and then index 8 in the 14-value range. A value
  /// that is neither a root value nor -999, such as 20, writes the bit true and then 20 as a small
  /// non-negative number, and DecodeEnumValue reads that back as -999, not 20.
  /// </summary>
  public override void Encode(Asn1PerEncodeBuffer buffer) 
      {
    int enumIndex;
    bool isExt = false;
    switch (mValue) {

      case _NONE : 
        enumIndex = 0; 
        break;
      case _EQUIPPEDTRANSIT : 
        enumIndex = 1; 
        break;
      case _EQUIPPEDTAXIS : 
        enumIndex = 2; 
        break;
      case _EQUIPPEDOTHER : 
        enumIndex = 3; 
        break;
      case _EMISSIONCOMPLIANT : 
        enumIndex = 4; 
        break;
      case _EQUIPPEDBICYCLE : 
        enumIndex = 5; 
        break;
      case _WEIGHTCOMPLIANT : 
        enumIndex = 6; 
        break;
      case _HEIGHTCOMPLIANT : 
        enumIndex = 7; 
        break;
      case _PEDESTRIANS : 
        enumIndex = 8; 
        break;
      case _SLOWMOVINGPERSONS : 
        enumIndex = 9; 
        break;
      // From here the constant itself serves as the index. Each constant equals its position, so
      // the result matches the literals above.
      case _WHEELCHAIRUSERS : 
        enumIndex = _WHEELCHAIRUSERS; 
        break;
      case _VISUALDISABILITIES : 
        enumIndex = _VISUALDISABILITIES; 
        break;
      case _AUDIODISABILITIES : 
        enumIndex = _AUDIODISABILITIES; 
        break;
      case _OTHERUNKNOWNDISABILITIES : 
        enumIndex = _OTHERUNKNOWNDISABILITIES; 
        break;
      default : 
        // A value outside the root set is written as an extension using its own number. The
        // undefined instance, -999, has no encoding.
        if (mValue == __UNDEFINED)
          throw new Asn1InvalidEnumException(mValue);
        enumIndex = mValue; 
        isExt = true;
        break;
    }
    // The bit is written for every value, root or not, because DecodeEnumValue reads it before
    // anything else.
    buffer.EncodeBit(isExt, "extbit");
    if (isExt) 
      buffer.EncodeSmallNonNegWholeNumber(enumIndex);
    else
      buffer.EncodeConsWholeNumber(enumIndex, 14);
  }

  /// <summary>
  /// There is no range check before the values are written by name. The undefined instance, or any
  /// value with no name in the chain, falls through to base.Encode; for example, _AUDIODISABILITIES
  /// is written as audioDisabilities.
  /// </summary>
  public override void Encode(Asn1XerEncoder buffer, String elemName) 
  {
    // A null element name falls back to the type name, matching AsnTypeName.
    if (elemName == null)
      elemName = "RestrictionAppliesTo";
    if (mValue == _NONE)
      buffer.EncodeNamedValue("none", elemName);
    else
    if (mValue == _EQUIPPEDTRANSIT)
      buffer.EncodeNamedValue("equippedTransit", elemName);
    else
    if (mValue == _EQUIPPEDTAXIS)
      buffer.EncodeNamedValue("equippedTaxis", elemName);
    else
    if (mValue == _EQUIPPEDOTHER)
      buffer.EncodeNamedValue("equippedOther", elemName);
    else
    if (mValue == _EMISSIONCOMPLIANT)
      buffer.EncodeNamedValue("emissionCompliant", elemName);
    else
    if (mValue == _EQUIPPEDBICYCLE)
      buffer.EncodeNamedValue("equippedBicycle", elemName);
    else
    if (mValue == _WEIGHTCOMPLIANT)
      buffer.EncodeNamedValue("weightCompliant", elemName);
    else
    if (mValue == _HEIGHTCOMPLIANT)
      buffer.EncodeNamedValue("heightCompliant", elemName);
    else
    if (mValue == _PEDESTRIANS)
      buffer.EncodeNamedValue("pedestrians", elemName);
    else
    if (mValue == _SLOWMOVINGPERSONS)
      buffer.EncodeNamedValue("slowMovingPersons", elemName);
    else
    if (mValue == _WHEELCHAIRUSERS)
      buffer.EncodeNamedValue("wheelchairUsers", elemName);
    else
    if (mValue == _VISUALDISABILITIES)
      buffer.EncodeNamedValue("visualDisabilities", elemName);
    else
    if (mValue == _AUDIODISABILITIES)
      buffer.EncodeNamedValue("audioDisabilities", elemName);
    else
    if (mValue == _OTHERUNKNOWNDISABILITIES)
      buffer.EncodeNamedValue("otherUnknownDisabilities", elemName);
    else {
      base.Encode(buffer, elemName);
      return;
    }
  }

  /// <summary>
  /// Matches the name exactly and case-sensitively through String.Equals. An unknown name yields
  /// -999, which ValueOf turns into the undefined instance, so XER decoding of an unrecognised name
  /// succeeds with -999 instead of failing. A null argument throws from the first Equals call.
  /// </summary>
  public static int ParseValue(String value_) 
  {
    if (value_.Equals("none"))
      return _NONE;
    else
    if (value_.Equals("equippedTransit"))
      return _EQUIPPEDTRANSIT;
    else
    if (value_.Equals("equippedTaxis"))
      return _EQUIPPEDTAXIS;
    else
    if (value_.Equals("equippedOther"))
      return _EQUIPPEDOTHER;
    else
    if (value_.Equals("emissionCompliant"))
      return _EMISSIONCOMPLIANT;
    else
    if (value_.Equals("equippedBicycle"))
      return _EQUIPPEDBICYCLE;
    else
    if (value_.Equals("weightCompliant"))
      return _WEIGHTCOMPLIANT;
    else
    if (value_.Equals("heightCompliant"))
      return _HEIGHTCOMPLIANT;
    else
    if (value_.Equals("pedestrians"))
      return _PEDESTRIANS;
    else
    if (value_.Equals("slowMovingPersons"))
      return _SLOWMOVINGPERSONS;
    else
    if (value_.Equals("wheelchairUsers"))
      return _WHEELCHAIRUSERS;
    else
    if (value_.Equals("visualDisabilities"))
      return _VISUALDISABILITIES;
    else
    if (value_.Equals("audioDisabilities"))
      return _AUDIODISABILITIES;
    else
    if (value_.Equals("otherUnknownDisabilities"))
      return _OTHERUNKNOWNDISABILITIES;
    return __UNDEFINED;
  } 
    
  public class Decoder : Asn1PerDecoder, Asn1XerDecoder
  {
    /// <summary>
    /// DecodeEnumValue produces the integer, which is -999 for any extension, and ValueOf turns it
    /// into the shared instance.
    /// </summary>
    public Asn1Type Decode(Asn1PerDecodeBuffer buffer) 
         {
      return RestrictionAppliesTo.ValueOf(RestrictionAppliesTo.DecodeEnumValue(buffer));
    }

    /// <summary>
    /// With asGroup false the reader starts on the outer element and steps into its single empty
    /// child; with asGroup true it starts on the child, whose local name is the token. For
    /// &lt;RestrictionAppliesTo&gt;&lt;pedestrians/&gt;&lt;/RestrictionAppliesTo&gt; the result is
    /// pedestrians(), and for an unknown child name it is the undefined instance.
    /// </summary>
    public Asn1Type Decode(XmlReader reader, bool asGroup)
         {
      // If type is being decoded as an element then read the start tag
      if (! asGroup) {
        // An empty outer element has no child to name a value, so it is rejected.
        if (reader.IsEmptyElement)
          throw new Asn1Exception("unexpected empty element");
        reader.Read();
        reader.MoveToContent();
        if ((reader.NodeType != XmlNodeType.Element) &&
            (reader.NodeType != XmlNodeType.EndElement)) 
          throw new System.Xml.XmlException("tag expected");
        if (reader.NodeType != XmlNodeType.Element) 
          throw new Asn1Exception("empty element content");
      }
    
      RestrictionAppliesTo val;

      String tokenStr;
      // LocalName excludes any namespace prefix before the name is matched.
      tokenStr = reader.LocalName;
      // A child with separate start and end tags must be empty: text raises an XmlException, and a
      // nested element raises an Asn1Exception.
      if (! reader.IsEmptyElement) {
        reader.Read();
        reader.MoveToContent();
        if ((reader.NodeType != XmlNodeType.Element) &&
            (reader.NodeType != XmlNodeType.EndElement)) 
          throw new System.Xml.XmlException("tag expected");
        if (reader.NodeType != XmlNodeType.EndElement) 
          throw new Asn1Exception("non-empty element content");
      }
      // Requires the outer end tag right after the child, so a second child is refused.
      if (! asGroup) {
        reader.Read();
        reader.MoveToContent();
        if ((reader.NodeType != XmlNodeType.Element) &&
            (reader.NodeType != XmlNodeType.EndElement)) 
          throw new System.Xml.XmlException("tag expected");
        if (reader.NodeType != XmlNodeType.EndElement) 
          throw new Asn1Exception("end of element content expected");
      }

      // Moves past the last consumed tag so the caller resumes at the following node.
      reader.Read();

      int enumVal;
      enumVal = RestrictionAppliesTo.ParseValue(tokenStr);
      
      val = RestrictionAppliesTo.ValueOf(enumVal);

      return val;
    }
  }
}

}
#pragma warning restore
