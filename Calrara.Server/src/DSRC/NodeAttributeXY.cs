/*
 * Models a twelve-value extensible enumeration as shared singleton instances, one per named
 * constant plus an undefined marker, and converts it to and from packed binary (PER) and XML
 * (XER). Binary decoding runs through DecodeEnumValue, which turns the wire index into a constant,
 * and then ValueOf, which maps that constant to its singleton. The nested Decoder wires these two
 * steps together. XML decoding reads the option's element name and passes it to ParseValue, then
 * to ValueOf. Extension values and unrecognised XML names come back as the undefined singleton
 * rather than an error, while out-of-range root indexes and encoding the undefined marker throw.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
[Serializable]
public class NodeAttributeXY : Asn1Enumerated {
  /// <summary>
  /// Each constant is both the stored value and the root index on the wire: Encode writes the same
  /// number and DecodeEnumValue reads it back, so 0..11 map straight across.
  /// </summary>
  public const int   _RESERVED = 0;
  public const int   _STOPLINE = 1;
  public const int   _ROUNDEDCAPSTYLEA = 2;
  public const int   _ROUNDEDCAPSTYLEB = 3;
  public const int   _MERGEPOINT = 4;
  public const int   _DIVERGEPOINT = 5;
  public const int   _DOWNSTREAMSTOPLINE = 6;
  public const int   _DOWNSTREAMSTARTNODE = 7;
  public const int   _CLOSEDTOTRAFFIC = 8;
  public const int   _SAFEISLAND = 9;
  public const int   _CURBPRESENTATSTEPOFF = 10;
  public const int   _HYDRANTPRESENT = 11;

  /// <summary>
  /// Marker for a value with no named constant; ValueOf, ParseValue and the extension branch of
  /// DecodeEnumValue all produce it, and PER Encode throws on it.
  /// </summary>
  public const int __UNDEFINED = -999;

  /// <summary>
  /// Cached instances built once in the static constructor; the accessor methods and ValueOf hand
  /// out these same objects, so two results for the same constant are the same reference.
  /// </summary>
  private static NodeAttributeXY _reserved;
  private static NodeAttributeXY _stopLine;
  private static NodeAttributeXY _roundedCapStyleA;
  private static NodeAttributeXY _roundedCapStyleB;
  private static NodeAttributeXY _mergePoint;
  private static NodeAttributeXY _divergePoint;
  private static NodeAttributeXY _downstreamStopLine;
  private static NodeAttributeXY _downstreamStartNode;
  private static NodeAttributeXY _closedToTraffic;
  private static NodeAttributeXY _safeIsland;
  private static NodeAttributeXY _curbPresentAtStepOff;
  private static NodeAttributeXY _hydrantPresent;
  private static NodeAttributeXY __undefined;

  public static readonly Decoder DECODER;

  /// <summary>
  /// Builds every singleton, including the undefined one, and the shared Decoder, then passes
  /// _DSRCValues._rtkey to Asn1Type._SetKey2, the same call the choice type below also makes in its
  /// static constructor.
  /// </summary>
  static /* constructor */ NodeAttributeXY() {
    _reserved = new NodeAttributeXY(_RESERVED);
    _stopLine = new NodeAttributeXY(_STOPLINE);
    _roundedCapStyleA = new NodeAttributeXY(_ROUNDEDCAPSTYLEA);
    _roundedCapStyleB = new NodeAttributeXY(_ROUNDEDCAPSTYLEB);
    _mergePoint = new NodeAttributeXY(_MERGEPOINT);
    _divergePoint = new NodeAttributeXY(_DIVERGEPOINT);
    _downstreamStopLine = new NodeAttributeXY(_DOWNSTREAMSTOPLINE);
    _downstreamStartNode = new NodeAttributeXY(_DOWNSTREAMSTARTNODE);
    _closedToTraffic = new NodeAttributeXY(_CLOSEDTOTRAFFIC);
    _safeIsland = new NodeAttributeXY(_SAFEISLAND);
    _curbPresentAtStepOff = new NodeAttributeXY(_CURBPRESENTATSTEPOFF);
    _hydrantPresent = new NodeAttributeXY(_HYDRANTPRESENT);
    __undefined = new NodeAttributeXY(__UNDEFINED);
    DECODER = new Decoder();

    Asn1Type._SetKey2(_DSRCValues._rtkey);
  }

  public new string AsnTypeName {
    get {
      return "NodeAttributeXY";
    }
  }

  /// <summary>
  /// Protected, so only this class and subclasses create instances; other callers get values
  /// through the named accessors or ValueOf.
  /// </summary>
  protected NodeAttributeXY (int value_) : base (value_) {
  }

  public static NodeAttributeXY reserved () {
    return _reserved;
  }

  public static NodeAttributeXY stopLine () {
    return _stopLine;
  }

  public static NodeAttributeXY roundedCapStyleA () {
    return _roundedCapStyleA;
  }

  public static NodeAttributeXY roundedCapStyleB () {
    return _roundedCapStyleB;
  }

  public static NodeAttributeXY mergePoint () {
    return _mergePoint;
  }

  public static NodeAttributeXY divergePoint () {
    return _divergePoint;
  }

  public static NodeAttributeXY downstreamStopLine () {
    return _downstreamStopLine;
  }

  public static NodeAttributeXY downstreamStartNode () {
    return _downstreamStartNode;
  }

  public static NodeAttributeXY closedToTraffic () {
    return _closedToTraffic;
  }

  public static NodeAttributeXY safeIsland () {
    return _safeIsland;
  }

  public static NodeAttributeXY curbPresentAtStepOff () {
    return _curbPresentAtStepOff;
  }

  public static NodeAttributeXY hydrantPresent () {
    return _hydrantPresent;
  }

  /// <summary>
  /// Protected accessor for the undefined singleton, used as the fallback of ValueOf.
  /// </summary>
  protected static NodeAttributeXY __undefined_ () {
    return __undefined;
  }

  /// <summary>
  /// Maps an integer to its singleton; any value outside 0..11, for example -999 or 12, returns the
  /// undefined instance instead of throwing, so an unknown value is not reported as an error here.
  /// </summary>
  public static NodeAttributeXY ValueOf (int _value) {
    switch (_value) {
    case 0:
      return reserved ();
    case 1:
      return stopLine ();
    case 2:
      return roundedCapStyleA ();
    case 3:
      return roundedCapStyleB ();
    case 4:
      return mergePoint ();
    case 5:
      return divergePoint ();
    case 6:
      return downstreamStopLine ();
    case 7:
      return downstreamStartNode ();
    case 8:
      return closedToTraffic ();
    case 9:
      return safeIsland ();
    case _CURBPRESENTATSTEPOFF:
      return curbPresentAtStepOff ();
    case _HYDRANTPRESENT:
      return hydrantPresent ();
    }

    return __undefined_ ();
  }

  /// <summary>
  /// Reads one enumerated value from a PER buffer and returns its constant, not an instance; a
  /// leading bit selects the root form or the extension form.
  /// </summary>
  public static int DecodeEnumValue
(Asn1PerDecodeBuffer buffer) {
    int index;
    int val;
    bool extbit;

    extbit = buffer.DecodeBit("extbit");

    if (extbit == true) {
      // Extension values decode as __UNDEFINED, with no table check, so an unknown later
      // addition still decodes without error.
      index = buffer.DecodeSmallNonNegWholeNumber();
      val = __UNDEFINED;
    }
    else {

      // Root values are a constrained whole number over 12 possible values; index 9, for example,
      // comes back as _SAFEISLAND (9).
      index = (int)buffer.DecodeConsWholeNumber ( 12 );

      switch (index) {
      case 0:
        val = _RESERVED;
        break;
      case 1:
        val = _STOPLINE;
        break;
      case 2:
        val = _ROUNDEDCAPSTYLEA;
        break;
      case 3:
        val = _ROUNDEDCAPSTYLEB;
        break;
      case 4:
        val = _MERGEPOINT;
        break;
      case 5:
        val = _DIVERGEPOINT;
        break;
      case 6:
        val = _DOWNSTREAMSTOPLINE;
        break;
      case 7:
        val = _DOWNSTREAMSTARTNODE;
        break;
      case 8:
        val = _CLOSEDTOTRAFFIC;
        break;
      case 9:
        val = _SAFEISLAND;
        break;
      case 10:
        val = _CURBPRESENTATSTEPOFF;
        break;
      case 11:
        val = _HYDRANTPRESENT;
        break;
      // Any root index outside 0..11 is rejected with Asn1InvalidEnumException instead of being
      // mapped to the undefined marker.
      default:

        throw new Asn1InvalidEnumException ( 
                    index);
      }

    }

    buffer.TypeCode = (short) _CURBPRESENTATSTEPOFF;

    return val;
  }

  /// <summary>
  /// Writes the stored value as PER, with the extension bit first and then the index. For mValue 10
  /// (_CURBPRESENTATSTEPOFF) the bit is false and 10 is written as a constrained number over 12
  /// values, which is the inverse of the root branch in DecodeEnumValue.
  /// </summary>
  public override void Encode(
     Asn1PerEncodeBuffer buffer) {
    int val;
    bool extbit = false;

    switch (mValue) {
    case _RESERVED:
      val = 0;
      break;
    case _STOPLINE:
      val = 1;
      break;
    case _ROUNDEDCAPSTYLEA:
      val = 2;
      break;
    case _ROUNDEDCAPSTYLEB:
      val = 3;
      break;
    case _MERGEPOINT:
      val = 4;
      break;
    case _DIVERGEPOINT:
      val = 5;
      break;
    case _DOWNSTREAMSTOPLINE:
      val = 6;
      break;
    case _DOWNSTREAMSTARTNODE:
      val = 7;
      break;
    case _CLOSEDTOTRAFFIC:
      val = 8;
      break;
    case _SAFEISLAND:
      val = 9;
      break;
    case _CURBPRESENTATSTEPOFF:
      val = 10;
      break;
    case _HYDRANTPRESENT:
      val = 11;
      break;
    default:
      // The undefined marker has no encoding; any other value goes into the small non-negative
      // number encoder unchanged.
      if (mValue == __UNDEFINED)
        throw new Asn1InvalidEnumException(mValue);
      val = mValue;
      extbit = true;
      break;
    }

    // The bit must come before the index because DecodeEnumValue reads it first to choose which
    // number form follows.
    buffer.EncodeBit(extbit, "extbit");

    if (extbit == true) {
      buffer.EncodeSmallNonNegWholeNumber ( val );
    } 
    else {
      buffer.EncodeConsWholeNumber ( val, 12 );
    }
  }

  /// <summary>
  /// Writes the value as XML by its option name under elemName, which defaults to NodeAttributeXY
  /// when null; values without a name, including the undefined marker, go to the base class
  /// encoder.
  /// </summary>
  public override void Encode(Asn1XerEncoder buffer, string elemName) {
    if (elemName == null) {
      elemName = "NodeAttributeXY";
    }

    switch (mValue) {
    case _RESERVED:
      buffer.EncodeNamedValue("reserved", elemName);
      break;
    case _STOPLINE:
      buffer.EncodeNamedValue("stopLine", elemName);
      break;
    case _ROUNDEDCAPSTYLEA:
      buffer.EncodeNamedValue("roundedCapStyleA", elemName);
      break;
    case _ROUNDEDCAPSTYLEB:
      buffer.EncodeNamedValue("roundedCapStyleB", elemName);
      break;
    case _MERGEPOINT:
      buffer.EncodeNamedValue("mergePoint", elemName);
      break;
    case _DIVERGEPOINT:
      buffer.EncodeNamedValue("divergePoint", elemName);
      break;
    case _DOWNSTREAMSTOPLINE:
      buffer.EncodeNamedValue("downstreamStopLine", elemName);
      break;
    case _DOWNSTREAMSTARTNODE:
      buffer.EncodeNamedValue("downstreamStartNode", elemName);
      break;
    case _CLOSEDTOTRAFFIC:
      buffer.EncodeNamedValue("closedToTraffic", elemName);
      break;
    case _SAFEISLAND:
      buffer.EncodeNamedValue("safeIsland", elemName);
      break;
    case _CURBPRESENTATSTEPOFF:
      buffer.EncodeNamedValue("curbPresentAtStepOff", elemName);
      break;
    case _HYDRANTPRESENT:
      buffer.EncodeNamedValue("hydrantPresent", elemName);
      break;
    default:
      base.Encode(buffer, elemName);
      break;
    }
  }

  /// <summary>
  /// Matches an option name exactly and case-sensitively, so "StopLine" returns __UNDEFINED, as
  /// does any other unlisted name. A null argument throws NullReferenceException from the first
  /// Equals call.
  /// </summary>
  public static int ParseValue(string value_) {
    if(value_.Equals("reserved")) {
      return _RESERVED;
    }

    if(value_.Equals("stopLine")) {
      return _STOPLINE;
    }

    if(value_.Equals("roundedCapStyleA")) {
      return _ROUNDEDCAPSTYLEA;
    }

    if(value_.Equals("roundedCapStyleB")) {
      return _ROUNDEDCAPSTYLEB;
    }

    if(value_.Equals("mergePoint")) {
      return _MERGEPOINT;
    }

    if(value_.Equals("divergePoint")) {
      return _DIVERGEPOINT;
    }

    if(value_.Equals("downstreamStopLine")) {
      return _DOWNSTREAMSTOPLINE;
    }

    if(value_.Equals("downstreamStartNode")) {
      return _DOWNSTREAMSTARTNODE;
    }

    if(value_.Equals("closedToTraffic")) {
      return _CLOSEDTOTRAFFIC;
    }

    if(value_.Equals("safeIsland")) {
      return _SAFEISLAND;
    }

    if(value_.Equals("curbPresentAtStepOff")) {
      return _CURBPRESENTATSTEPOFF;
    }

    if(value_.Equals("hydrantPresent")) {
      return _HYDRANTPRESENT;
    }

    return __UNDEFINED;
  }

  /// <summary>
  /// Holds no state; each method only reads the given buffer or reader and returns one of the
  /// shared singletons.
  /// </summary>
  public class Decoder : Asn1PerDecoder, 
               Asn1XerDecoder
  {
    public Asn1Type Decode (
      Asn1PerDecodeBuffer buffer) {
      // Decodes the constant first, then turns it into the shared instance; an extension value
      // becomes the undefined singleton.
      return NodeAttributeXY.ValueOf ( NodeAttributeXY.DecodeEnumValue ( buffer ) );
    }



  /// <summary>
  /// With asGroup false, reads the form
  /// &lt;NodeAttributeXY&gt;&lt;stopLine/&gt;&lt;/NodeAttributeXY&gt;, starting on the outer start
  /// tag; with asGroup true, the reader is already on the option element itself. The option may be
  /// written empty or with an immediately following end tag, but text or child elements inside it
  /// throw. Afterwards the reader sits past everything consumed.
  /// </summary>
  public Asn1Type Decode (XmlReader reader, bool asGroup)
  {   

    // position on the start tag 
    if (asGroup == false) {
       // check for empty element 
      if (reader.IsEmptyElement == true) {
         // An empty outer element carries no option to read, so it is rejected rather than decoded
         // as some default.
         throw new Asn1Exception("unexpected empty element");
      }
      else {
        reader.Read(); // read start tag
           reader.MoveToContent();

           if (reader.NodeType != XmlNodeType.Element && 
               reader.NodeType != XmlNodeType.EndElement) {
             throw new XmlException (
               "tag expected");
           }
           else if (reader.NodeType != XmlNodeType.Element) {
          throw new Asn1Exception (
             "empty element content");
        }
      }
    }


     // The option is carried by the element's local name, not by its text, so the name is saved
     // before the reader moves on.
     String tagValue = reader.LocalName;

     if (reader.IsEmptyElement == false) {
       reader.Read();  // read end tag
       reader.MoveToContent();

       if (reader.NodeType != XmlNodeType.Element && 
           reader.NodeType != XmlNodeType.EndElement) {
         throw new XmlException (
           "tag expected");
       }
       else if (reader.NodeType != XmlNodeType.EndElement) {
      throw new Asn1Exception (
         "non-empty element content");
        }
     }


    // next should be end or end of sequence/choice that
    // contains this element

    if (asGroup == false) {
      // In the wrapped form the outer element must close right after the option; a second option
      // element throws.
      reader.Read();
       reader.MoveToContent();

       if (reader.NodeType != XmlNodeType.Element && 
           reader.NodeType != XmlNodeType.EndElement) {
         throw new XmlException (
           "tag expected");
       }
       else if (reader.NodeType != XmlNodeType.EndElement) {
      throw new Asn1Exception (
         "end of element content expected");
        }
    }

    // Moves past the outer end tag, or past the option element in the group form, leaving the
    // caller's reader on whatever follows.
    reader.Read();  // read end tag or whatever is next

    NodeAttributeXY val;
    // An unrecognised name yields the undefined singleton rather than an exception.
    int index = ParseValue(tagValue);
    val = NodeAttributeXY.ValueOf(index);
    return val;
  } // Decode
  }

}

}
