/*
 * Represents a closed enumeration of sixteen values, 0 to 15, and converts it between integers,
 * PER bits and XER names. One cached instance per value is built at class load and handed out by
 * the named accessors and by ValueOf, which throws for any other integer. PER reads and writes the
 * value as an index in a 16-value range with no extension bit. XER writes the value's name through
 * EncodeNamedValue and reads it back from an element's local name via ParseValue and ValueOf, so
 * decoded results are the shared instances.
 */
#pragma warning disable
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {
/// <summary>
/// Values run from 0 to 15 without gaps, so each value's PER index equals the value itself. Adding
/// or renumbering a value means changing DecodeEnumValue, both Encode methods, ParseValue and
/// ValueOf together, and widening the range of 16 used by the PER methods.
/// </summary>
public class RequestSubRole : Asn1Enumerated {

  /// <summary>
  /// These are the raw integers held in mValue, and the mapping methods below compare against these
  /// constants rather than against the cached instances.
  /// </summary>
  public const int _REQUESTSUBROLEUNKNOWN = 0;

  public const int _REQUESTSUBROLE1 = 1;

  public const int _REQUESTSUBROLE2 = 2;

  public const int _REQUESTSUBROLE3 = 3;

  public const int _REQUESTSUBROLE4 = 4;

  public const int _REQUESTSUBROLE5 = 5;

  public const int _REQUESTSUBROLE6 = 6;

  public const int _REQUESTSUBROLE7 = 7;

  public const int _REQUESTSUBROLE8 = 8;

  public const int _REQUESTSUBROLE9 = 9;

  public const int _REQUESTSUBROLE10 = 10;

  public const int _REQUESTSUBROLE11 = 11;

  public const int _REQUESTSUBROLE12 = 12;

  public const int _REQUESTSUBROLE13 = 13;

  public const int _REQUESTSUBROLE14 = 14;

  public const int _REQUESTSUBROLERESERVED = 15;

  /// <summary>
  /// Cached instances, one per value, are created by static field initialisers. Because the
  /// accessors and ValueOf return these fields, two decodes of the same value yield the same
  /// reference.
  /// </summary>
  private static RequestSubRole _requestSubRoleUnKnown = new RequestSubRole(_REQUESTSUBROLEUNKNOWN);

  private static RequestSubRole _requestSubRole1 = new RequestSubRole(_REQUESTSUBROLE1);

  private static RequestSubRole _requestSubRole2 = new RequestSubRole(_REQUESTSUBROLE2);

  private static RequestSubRole _requestSubRole3 = new RequestSubRole(_REQUESTSUBROLE3);

  private static RequestSubRole _requestSubRole4 = new RequestSubRole(_REQUESTSUBROLE4);

  private static RequestSubRole _requestSubRole5 = new RequestSubRole(_REQUESTSUBROLE5);

  private static RequestSubRole _requestSubRole6 = new RequestSubRole(_REQUESTSUBROLE6);

  private static RequestSubRole _requestSubRole7 = new RequestSubRole(_REQUESTSUBROLE7);

  private static RequestSubRole _requestSubRole8 = new RequestSubRole(_REQUESTSUBROLE8);

  private static RequestSubRole _requestSubRole9 = new RequestSubRole(_REQUESTSUBROLE9);

  private static RequestSubRole _requestSubRole10 = new RequestSubRole(_REQUESTSUBROLE10);

  private static RequestSubRole _requestSubRole11 = new RequestSubRole(_REQUESTSUBROLE11);

  private static RequestSubRole _requestSubRole12 = new RequestSubRole(_REQUESTSUBROLE12);

  private static RequestSubRole _requestSubRole13 = new RequestSubRole(_REQUESTSUBROLE13);

  private static RequestSubRole _requestSubRole14 = new RequestSubRole(_REQUESTSUBROLE14);

  private static RequestSubRole _requestSubRoleReserved = new RequestSubRole(_REQUESTSUBROLERESERVED);

  /// <summary>
  /// Decoder holds no fields, so this single instance can be reused for each decode.
  /// </summary>
  public readonly static Decoder DECODER = new Decoder();

  /// <summary>
  /// This is the same string the XER encoder uses as the element name when the caller passes null.
  /// </summary>
  public string AsnTypeName {
    get {
             return "RequestSubRole";
    }
  }

  /// <summary>
  /// Runs once before the first use of the class, after the static fields above are set, and passes
  /// _DSRCValues._rtkey to Asn1Type._SetKey2.
  /// </summary>
  static RequestSubRole() { 
     Asn1Type._SetKey2(_DSRCValues._rtkey);
  }


  /// <summary>
  /// The constructor is protected, so other code obtains values through the accessors or ValueOf
  /// instead of new. The integer is stored by the Asn1Enumerated base, where the methods below read
  /// it as mValue and Value.
  /// </summary>
  protected RequestSubRole(int value_) : base(value_) {}

  public static RequestSubRole requestSubRoleUnKnown() {
     return _requestSubRoleUnKnown; 
  }

  public static RequestSubRole requestSubRole1() {
     return _requestSubRole1; 
  }

  public static RequestSubRole requestSubRole2() {
     return _requestSubRole2; 
  }

  public static RequestSubRole requestSubRole3() {
     return _requestSubRole3; 
  }

  public static RequestSubRole requestSubRole4() {
     return _requestSubRole4; 
  }

  public static RequestSubRole requestSubRole5() {
     return _requestSubRole5; 
  }

  public static RequestSubRole requestSubRole6() {
     return _requestSubRole6; 
  }

  public static RequestSubRole requestSubRole7() {
     return _requestSubRole7; 
  }

  public static RequestSubRole requestSubRole8() {
     return _requestSubRole8; 
  }

  public static RequestSubRole requestSubRole9() {
     return _requestSubRole9; 
  }

  public static RequestSubRole requestSubRole10() {
     return _requestSubRole10; 
  }

  public static RequestSubRole requestSubRole11() {
     return _requestSubRole11; 
  }

  public static RequestSubRole requestSubRole12() {
     return _requestSubRole12; 
  }

  public static RequestSubRole requestSubRole13() {
     return _requestSubRole13; 
  }

  public static RequestSubRole requestSubRole14() {
     return _requestSubRole14; 
  }

  public static RequestSubRole requestSubRoleReserved() {
     return _requestSubRoleReserved; 
  }

  /// <summary>
  /// Maps an integer to its cached instance; ValueOf(7) returns the same object as
  /// requestSubRole7(). Any integer outside 0 to 15 throws Asn1InvalidEnumException, including the
  /// -999 that ParseValue returns for an unknown name, so a bad XER token ends as this exception.
  /// </summary>
  public static RequestSubRole ValueOf(int _value) 
    
  {
    switch (_value) {
      case _REQUESTSUBROLEUNKNOWN : return requestSubRoleUnKnown(); 
      case _REQUESTSUBROLE1 : return requestSubRole1(); 
      case _REQUESTSUBROLE2 : return requestSubRole2(); 
      case _REQUESTSUBROLE3 : return requestSubRole3(); 
      case _REQUESTSUBROLE4 : return requestSubRole4(); 
      case _REQUESTSUBROLE5 : return requestSubRole5(); 
      case _REQUESTSUBROLE6 : return requestSubRole6(); 
      case _REQUESTSUBROLE7 : return requestSubRole7(); 
      case _REQUESTSUBROLE8 : return requestSubRole8(); 
      case _REQUESTSUBROLE9 : return requestSubRole9(); 
      case _REQUESTSUBROLE10 : return requestSubRole10(); 
      case _REQUESTSUBROLE11 : return requestSubRole11(); 
      case _REQUESTSUBROLE12 : return requestSubRole12(); 
      case _REQUESTSUBROLE13 : return requestSubRole13(); 
      case _REQUESTSUBROLE14 : return requestSubRole14(); 
      case _REQUESTSUBROLERESERVED : return requestSubRoleReserved(); 
      default : throw new Asn1InvalidEnumException(_value);
    } 
  }

  /// <summary>
  /// Reads a constrained whole number over a range of 16, then maps the index to its value. Index
  /// and value coincide, so index 12 yields _REQUESTSUBROLE12, which is 12. No extension bit is
  /// read first, so the input must follow the layout of the PER Encode below.
  /// </summary>
  public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer) 
      {
    int enumIndex = (int)buffer.DecodeConsWholeNumber(16);
    int mappedVal;
    switch (enumIndex) {

      case 0 : 
        mappedVal = _REQUESTSUBROLEUNKNOWN; 
        break;
      case 1 : 
        mappedVal = _REQUESTSUBROLE1; 
        break;
      case 2 : 
        mappedVal = _REQUESTSUBROLE2; 
        break;
      case 3 : 
        mappedVal = _REQUESTSUBROLE3; 
        break;
      case 4 : 
        mappedVal = _REQUESTSUBROLE4; 
        break;
      case 5 : 
        mappedVal = _REQUESTSUBROLE5; 
        break;
      case 6 : 
        mappedVal = _REQUESTSUBROLE6; 
        break;
      case 7 : 
        mappedVal = _REQUESTSUBROLE7; 
        break;
      case 8 : 
        mappedVal = _REQUESTSUBROLE8; 
        break;
      case 9 : 
        mappedVal = _REQUESTSUBROLE9; 
        break;
      case 10 : 
        mappedVal = _REQUESTSUBROLE10; 
        break;
      case 11 : 
        mappedVal = _REQUESTSUBROLE11; 
        break;
      case 12 : 
        mappedVal = _REQUESTSUBROLE12; 
        break;
      case 13 : 
        mappedVal = _REQUESTSUBROLE13; 
        break;
      case 14 : 
        mappedVal = _REQUESTSUBROLE14; 
        break;
      case 15 : 
        mappedVal = _REQUESTSUBROLERESERVED; 
        break;
      // An index outside 0 to 15 is refused, and the exception carries the raw index.
      default : 
        throw new Asn1InvalidEnumException(enumIndex);
    }
    buffer.TypeCode = _REQUESTSUBROLE10;
    return mappedVal;
  }

  /// <summary>
  /// Inverse of DecodeEnumValue: the value becomes its index and is written in the same 16-value
  /// range, with no extension bit. For mValue 14 the index is 14, and DecodeEnumValue reads 14
  /// back. A value outside 0 to 15 throws before any write, so nothing reaches the buffer.
  /// </summary>
  public override void Encode(Asn1PerEncodeBuffer buffer) 
      {
    int enumIndex;
    switch (mValue) {

      case _REQUESTSUBROLEUNKNOWN : 
        enumIndex = 0; 
        break;
      case _REQUESTSUBROLE1 : 
        enumIndex = 1; 
        break;
      case _REQUESTSUBROLE2 : 
        enumIndex = 2; 
        break;
      case _REQUESTSUBROLE3 : 
        enumIndex = 3; 
        break;
      case _REQUESTSUBROLE4 : 
        enumIndex = 4; 
        break;
      case _REQUESTSUBROLE5 : 
        enumIndex = 5; 
        break;
      case _REQUESTSUBROLE6 : 
        enumIndex = 6; 
        break;
      case _REQUESTSUBROLE7 : 
        enumIndex = 7; 
        break;
      case _REQUESTSUBROLE8 : 
        enumIndex = 8; 
        break;
      case _REQUESTSUBROLE9 : 
        enumIndex = 9; 
        break;
      case _REQUESTSUBROLE10 : 
        enumIndex = 10; 
        break;
      // From here the constant itself serves as the index. Each constant equals its position, so
      // the result matches the literal form used above.
      case _REQUESTSUBROLE11 : 
        enumIndex = _REQUESTSUBROLE11; 
        break;
      case _REQUESTSUBROLE12 : 
        enumIndex = _REQUESTSUBROLE12; 
        break;
      case _REQUESTSUBROLE13 : 
        enumIndex = _REQUESTSUBROLE13; 
        break;
      case _REQUESTSUBROLE14 : 
        enumIndex = _REQUESTSUBROLE14; 
        break;
      case _REQUESTSUBROLERESERVED : 
        enumIndex = _REQUESTSUBROLERESERVED; 
        break;
      default : 
        throw new Asn1InvalidEnumException(mValue);
    }
    buffer.EncodeConsWholeNumber(enumIndex, 16);
  }

  /// <summary>
  /// The guard throws Asn1InvalidEnumException, with the value widened to long, for anything
  /// outside the sixteen constants, and it does so before any output is written.
  /// </summary>
  public override void Encode(Asn1XerEncoder buffer, String elemName) 
  {
    if ((Value != _REQUESTSUBROLEUNKNOWN) && (Value != _REQUESTSUBROLE1) && (Value != _REQUESTSUBROLE2) && (Value != _REQUESTSUBROLE3) && (Value != _REQUESTSUBROLE4) && (Value != _REQUESTSUBROLE5) && (Value != _REQUESTSUBROLE6) && (Value != _REQUESTSUBROLE7) && (Value != _REQUESTSUBROLE8) && (Value != _REQUESTSUBROLE9) && (Value != _REQUESTSUBROLE10) && (Value != _REQUESTSUBROLE11) && (Value != _REQUESTSUBROLE12) && (Value != _REQUESTSUBROLE13) && (Value != _REQUESTSUBROLE14) && (Value != _REQUESTSUBROLERESERVED)) {
      throw new Asn1InvalidEnumException((long)Value);
    }
    if (elemName == null)
      elemName = "RequestSubRole";
    // Each value is written by name. For example, 3 becomes requestSubRole3, the same string
    // ParseValue maps back to 3, so the two name lists must stay in step.
    if (mValue == _REQUESTSUBROLEUNKNOWN)
      buffer.EncodeNamedValue("requestSubRoleUnKnown", elemName);
    else
    if (mValue == _REQUESTSUBROLE1)
      buffer.EncodeNamedValue("requestSubRole1", elemName);
    else
    if (mValue == _REQUESTSUBROLE2)
      buffer.EncodeNamedValue("requestSubRole2", elemName);
    else
    if (mValue == _REQUESTSUBROLE3)
      buffer.EncodeNamedValue("requestSubRole3", elemName);
    else
    if (mValue == _REQUESTSUBROLE4)
      buffer.EncodeNamedValue("requestSubRole4", elemName);
    else
    if (mValue == _REQUESTSUBROLE5)
      buffer.EncodeNamedValue("requestSubRole5", elemName);
    else
    if (mValue == _REQUESTSUBROLE6)
      buffer.EncodeNamedValue("requestSubRole6", elemName);
    else
    if (mValue == _REQUESTSUBROLE7)
      buffer.EncodeNamedValue("requestSubRole7", elemName);
    else
    if (mValue == _REQUESTSUBROLE8)
      buffer.EncodeNamedValue("requestSubRole8", elemName);
    else
    if (mValue == _REQUESTSUBROLE9)
      buffer.EncodeNamedValue("requestSubRole9", elemName);
    else
    if (mValue == _REQUESTSUBROLE10)
      buffer.EncodeNamedValue("requestSubRole10", elemName);
    else
    if (mValue == _REQUESTSUBROLE11)
      buffer.EncodeNamedValue("requestSubRole11", elemName);
    else
    if (mValue == _REQUESTSUBROLE12)
      buffer.EncodeNamedValue("requestSubRole12", elemName);
    else
    if (mValue == _REQUESTSUBROLE13)
      buffer.EncodeNamedValue("requestSubRole13", elemName);
    else
    if (mValue == _REQUESTSUBROLE14)
      buffer.EncodeNamedValue("requestSubRole14", elemName);
    else
    if (mValue == _REQUESTSUBROLERESERVED)
      buffer.EncodeNamedValue("requestSubRoleReserved", elemName);
    else {
      base.Encode(buffer, elemName);
      return;
    }
  }

  /// <summary>
  /// Matches the name exactly and case-sensitively through String.Equals. An unknown name returns
  /// -999, which ValueOf rejects. A null argument throws from the first Equals call.
  /// </summary>
  public static int ParseValue(String value_) 
  {
    if (value_.Equals("requestSubRoleUnKnown"))
      return _REQUESTSUBROLEUNKNOWN;
    else
    if (value_.Equals("requestSubRole1"))
      return _REQUESTSUBROLE1;
    else
    if (value_.Equals("requestSubRole2"))
      return _REQUESTSUBROLE2;
    else
    if (value_.Equals("requestSubRole3"))
      return _REQUESTSUBROLE3;
    else
    if (value_.Equals("requestSubRole4"))
      return _REQUESTSUBROLE4;
    else
    if (value_.Equals("requestSubRole5"))
      return _REQUESTSUBROLE5;
    else
    if (value_.Equals("requestSubRole6"))
      return _REQUESTSUBROLE6;
    else
    if (value_.Equals("requestSubRole7"))
      return _REQUESTSUBROLE7;
    else
    if (value_.Equals("requestSubRole8"))
      return _REQUESTSUBROLE8;
    else
    if (value_.Equals("requestSubRole9"))
      return _REQUESTSUBROLE9;
    else
    if (value_.Equals("requestSubRole10"))
      return _REQUESTSUBROLE10;
    else
    if (value_.Equals("requestSubRole11"))
      return _REQUESTSUBROLE11;
    else
    if (value_.Equals("requestSubRole12"))
      return _REQUESTSUBROLE12;
    else
    if (value_.Equals("requestSubRole13"))
      return _REQUESTSUBROLE13;
    else
    if (value_.Equals("requestSubRole14"))
      return _REQUESTSUBROLE14;
    else
    if (value_.Equals("requestSubRoleReserved"))
      return _REQUESTSUBROLERESERVED;
    return -999;
  } 
    
  /// <summary>
  /// Implements both decoder interfaces so one object serves PER and XER reads; each path ends in
  /// ValueOf and returns a cached instance.
  /// </summary>
  public class Decoder : Asn1PerDecoder, Asn1XerDecoder
  {
    /// <summary>
    /// DecodeEnumValue turns bits into an integer, then ValueOf turns that integer into the shared
    /// instance.
    /// </summary>
    public Asn1Type Decode(Asn1PerDecodeBuffer buffer) 
         {
      return RequestSubRole.ValueOf(RequestSubRole.DecodeEnumValue(buffer));
    }

    /// <summary>
    /// With asGroup false the reader starts on the outer element, whose single empty child names
    /// the value; with asGroup true it starts on that child. For
    /// &lt;RequestSubRole&gt;&lt;requestSubRole2/&gt;&lt;/RequestSubRole&gt; with asGroup false,
    /// the reader steps into the child, takes requestSubRole2 as the token, checks that the outer
    /// end tag follows, reads past it and returns requestSubRole2().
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
        // After the outer start tag, text raises an XmlException, and an end tag means the outer
        // element held no child; only a child element passes both checks.
        if ((reader.NodeType != XmlNodeType.Element) &&
            (reader.NodeType != XmlNodeType.EndElement)) 
          throw new System.Xml.XmlException("tag expected");
        if (reader.NodeType != XmlNodeType.Element) 
          throw new Asn1Exception("empty element content");
      }
    
      RequestSubRole val;

      String tokenStr;
      // LocalName excludes any namespace prefix, so a prefixed child still matches the plain names
      // in ParseValue.
      tokenStr = reader.LocalName;
      // A child written as a start and end tag pair must be empty. MoveToContent skips whitespace
      // and comments, text raises an XmlException, and a nested element raises an Asn1Exception.
      if (! reader.IsEmptyElement) {
        reader.Read();
        reader.MoveToContent();
        if ((reader.NodeType != XmlNodeType.Element) &&
            (reader.NodeType != XmlNodeType.EndElement)) 
          throw new System.Xml.XmlException("tag expected");
        if (reader.NodeType != XmlNodeType.EndElement) 
          throw new Asn1Exception("non-empty element content");
      }
      // Reads past the child and requires the outer end tag next, so a second child is refused.
      if (! asGroup) {
        reader.Read();
        reader.MoveToContent();
        if ((reader.NodeType != XmlNodeType.Element) &&
            (reader.NodeType != XmlNodeType.EndElement)) 
          throw new System.Xml.XmlException("tag expected");
        if (reader.NodeType != XmlNodeType.EndElement) 
          throw new Asn1Exception("end of element content expected");
      }

      reader.Read();

      int enumVal;
      // The name is converted only after all tags are consumed, so an unknown token throws from
      // ValueOf with the reader already past the element.
      enumVal = RequestSubRole.ParseValue(tokenStr);
      
      val = RequestSubRole.ValueOf(enumVal);

      return val;
    }
  }
}

}
#pragma warning restore
