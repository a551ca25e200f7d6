/*
 * Encodes and decodes four ASN.1 types in both PER bit form and XML (XER) form: an extensible
 * enumeration with sixteen root values, two range-limited integers and a boolean. Each type wraps
 * a runtime base class and passes its own bounds or index mapping to the base encode and decode
 * calls. The XML paths check the bounds themselves after parsing or before writing. VehicleType
 * keeps one shared instance per value and maps between stored values, PER indices and XML names
 * through parallel switches and if-chains. Each of the four coded types has a static constructor
 * that hands the shared key array in _DSRCValues to Asn1Type._SetKey2.
 */
using System;
using System.Text;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {
/// <summary>
/// Stored values 0–15 form the enumeration root and equal their PER indices, so the switches below
/// map each number to itself; __UNDEFINED marks input that matched no root value.
/// </summary>
public class VehicleType : Asn1Enumerated
{
	#region Public constants
	public const int _NONE                       = 0;
	public const int _UNKNOWN                    = 1;
	public const int _SPECIAL                    = 2;
	public const int _MOTO                       = 3;
	public const int _CAR                        = 4;
	public const int _CAROTHER                   = 5;
	public const int _BUS                        = 6;
	public const int _AXLECNT2                   = 7;
	public const int _AXLECNT3                   = 8;
	public const int _AXLECNT4                   = 9;
	public const int _AXLECNT4TRAILER            = 10;
	public const int _AXLECNT5TRAILER            = 11;
	public const int _AXLECNT6TRAILER            = 12;
	public const int _AXLECNT5MULTITRAILER       = 13;
	public const int _AXLECNT6MULTITRAILER       = 14;
	public const int _AXLECNT7MULTITRAILER       = 15;
	#endregion

	#region Undefined value constant
	/// <summary>
	/// Sentinel returned by ParseValue and by the extension path of DecodeEnumValue; ValueOf turns
	/// it into the shared __undefined instance, and PER Encode refuses to write it.
	/// </summary>
	public const int __UNDEFINED                 = -999;
	#endregion

	#region Public static methods
	/// <summary>
	/// Each accessor returns the same static instance on every call rather than a new object.
	/// </summary>
	public static VehicleType none ()
	  { return _none; }
	public static VehicleType unknown ()
	  { return _unknown; }
	public static VehicleType special ()
	  { return _special; }
	public static VehicleType moto ()
	  { return _moto; }
	public static VehicleType car ()
	  { return _car; }
	public static VehicleType carOther ()
	  { return _carOther; }
	public static VehicleType bus ()
	  { return _bus; }
	public static VehicleType axleCnt2 ()
	  { return _axleCnt2; }
	public static VehicleType axleCnt3 ()
	  { return _axleCnt3; }
	public static VehicleType axleCnt4 ()
	  { return _axleCnt4; }
	public static VehicleType axleCnt4Trailer ()
	  { return _axleCnt4Trailer; }
	public static VehicleType axleCnt5Trailer ()
	  { return _axleCnt5Trailer; }
	public static VehicleType axleCnt6Trailer ()
	  { return _axleCnt6Trailer; }
	public static VehicleType axleCnt5MultiTrailer ()
	  { return _axleCnt5MultiTrailer; }
	public static VehicleType axleCnt6MultiTrailer ()
	  { return _axleCnt6MultiTrailer; }
	public static VehicleType axleCnt7MultiTrailer ()
	  { return _axleCnt7MultiTrailer; }
	/// <summary>
	/// Protected, so outside code reaches the sentinel instance only by passing an unmapped number
	/// to ValueOf.
	/// </summary>
	protected static VehicleType __undefined_ ()
	  { return __undefined; }
	/// <summary>
	/// Maps a stored value to its shared instance, e.g. 6 gives the bus instance; any int outside
	/// 0–15, such as -999 or 16, falls through to the undefined instance instead of throwing.
	/// </summary>
	public static VehicleType ValueOf (int _value)
	{
	  switch (_value) {
	  case _NONE:
		return none();
	  case _UNKNOWN:
		return unknown();
	  case _SPECIAL:
		return special();
	  case _MOTO:
		return moto();
	  case _CAR:
		return car();
	  case _CAROTHER:
		return carOther();
	  case _BUS:
		return bus();
	  case _AXLECNT2:
		return axleCnt2();
	  case _AXLECNT3:
		return axleCnt3();
	  case _AXLECNT4:
		return axleCnt4();
	  case _AXLECNT4TRAILER:
		return axleCnt4Trailer();
	  case _AXLECNT5TRAILER:
		return axleCnt5Trailer();
	  case _AXLECNT6TRAILER:
		return axleCnt6Trailer();
	  case _AXLECNT5MULTITRAILER:
		return axleCnt5MultiTrailer();
	  case _AXLECNT6MULTITRAILER:
		return axleCnt6MultiTrailer();
	  case _AXLECNT7MULTITRAILER:
		return axleCnt7MultiTrailer();
	  }
	  return __undefined_();
	}
	/// <summary>
	/// Reads the PER form. One extension bit comes first; if it is set, the remaining bits are a
	/// small non-negative whole number, an extension index, and __UNDEFINED is returned as the value.
	/// </summary>
	public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		const string _tagname0 = "extbit";
	long enumIndex;
		bool extbit = buffer.DecodeBit (_tagname0);

		if (extbit) {
			// The index is read only to move the buffer past it; the number itself is discarded.
			enumIndex = buffer.DecodeSmallNonNegWholeNumber ();
			int enumValue = __UNDEFINED;
			buffer.TypeCode = _AXLECNT4TRAILER;
			return enumValue;
		}

		// Root form: 16 is the count of root indices 0–15, so a number constrained to that range
		// is read; e.g. index 6 yields _BUS (6).
		enumIndex = buffer.DecodeConsWholeNumber (16);
		int value_ = 0;
		switch ((int)enumIndex) {
	  case 0:
		value_ = _NONE;
		break;
	  case 1:
		value_ = _UNKNOWN;
		break;
	  case 2:
		value_ = _SPECIAL;
		break;
	  case 3:
		value_ = _MOTO;
		break;
	  case 4:
		value_ = _CAR;
		break;
	  case 5:
		value_ = _CAROTHER;
		break;
	  case 6:
		value_ = _BUS;
		break;
	  case 7:
		value_ = _AXLECNT2;
		break;
	  case 8:
		value_ = _AXLECNT3;
		break;
	  case 9:
		value_ = _AXLECNT4;
		break;
	  case 10:
		value_ = _AXLECNT4TRAILER;
		break;
	  case 11:
		value_ = _AXLECNT5TRAILER;
		break;
	  case 12:
		value_ = _AXLECNT6TRAILER;
		break;
	  case 13:
		value_ = _AXLECNT5MULTITRAILER;
		break;
	  case 14:
		value_ = _AXLECNT6MULTITRAILER;
		break;
	  case 15:
		value_ = _AXLECNT7MULTITRAILER;
		break;
		default:
		// Any index the switch does not list throws rather than yielding a value.
		throw new Asn1InvalidEnumException (enumIndex);
		}
	  buffer.TypeCode = _AXLECNT4TRAILER;
		return value_;
	}
	/// <summary>
	/// Stateless decoder exposed through DECODER; both paths return one of the shared instances
	/// from ValueOf instead of filling a new object.
	/// </summary>
	public class Decoder : Asn1PerDecoder, Asn1XerDecoder
	{
	  public Asn1Type Decode (Asn1PerDecodeBuffer buffer)
		// throws Asn1Exception, System.IO.IOException
	  {
	    return VehicleType.ValueOf (VehicleType.DecodeEnumValue (buffer));
	  }
	  /// <summary>
	  /// Expects the value as an empty child element named after the enumerator, e.g.
	  /// &lt;VehicleType&gt;&lt;axleCnt3/&gt;&lt;/VehicleType&gt; yields 8; with asGroup true the
	  /// reader must already sit on that inner element and no wrapper is checked.
	  /// </summary>
	  public Asn1Type Decode (XmlReader reader, bool asGroup)
		// throws Asn1Exception, System.IO.IOException, XmlException
	  {
		VehicleType result0;
	    string str = null;
		// Step into the wrapper: it must not be self-closing and its first content node must be a
		// start tag.
		if (!asGroup) {
		if (reader.IsEmptyElement) {
		  throw new Asn1Exception ("unexpected empty element");
		}
		reader.Read ();
		reader.MoveToContent ();
		if (reader.NodeType != System.Xml.XmlNodeType.Element &&
			reader.NodeType != System.Xml.XmlNodeType.EndElement) {
		  throw new System.Xml.XmlException ("tag expected");
		}
		if (reader.NodeType != System.Xml.XmlNodeType.Element) {
		  throw new Asn1Exception
			("empty element content");
		}}
		// The inner element's local name carries the value, so any namespace prefix is ignored.
		str = reader.LocalName;
		// The inner element may be self-closing or an empty start/end pair; any child content is
		// rejected.
		if (!reader.IsEmptyElement) {
		reader.Read ();
		reader.MoveToContent ();
		if (reader.NodeType != System.Xml.XmlNodeType.Element &&
			reader.NodeType != System.Xml.XmlNodeType.EndElement) {
		  throw new System.Xml.XmlException ("tag expected");
		}
		if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
		  throw new Asn1Exception
			("non-empty element content");
		}}
		// Outside group mode the wrapper's end tag must follow directly after the inner element.
		if (!asGroup) {
		reader.Read ();
		reader.MoveToContent ();
		if (reader.NodeType != System.Xml.XmlNodeType.Element &&
			reader.NodeType != System.Xml.XmlNodeType.EndElement) {
		  throw new System.Xml.XmlException ("tag expected");
		}
		if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
		  throw new Asn1Exception
			("end of element content expected");
		}}
		// Moves past the last end tag so the caller's reader is positioned after this value.
		reader.Read ();
		// Unknown names do not throw here: ParseValue gives -999 and ValueOf maps it to the
		// undefined instance.
		int idx = VehicleType.ParseValue (str);
		result0 = VehicleType.ValueOf (idx);
		return result0;
	  }
	}
	public string AsnTypeName
	  { get { return "VehicleType"; } }
	/// <summary>
	/// Maps the stored value to its root index, writes the extension bit, then writes either the
	/// index constrained to 16 values or the raw value as a small non-negative whole number; e.g.
	/// car (4) writes bit 0 then 4 in range 16.
	/// </summary>
	public override void Encode (Asn1PerEncodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		const string _tagname0 = "extbit";
	int enumIndex;
		bool extbit = false;
		switch (mValue) {
	  case _NONE:
		enumIndex = 0;
		break;
	  case _UNKNOWN:
		enumIndex = 1;
		break;
	  case _SPECIAL:
		enumIndex = 2;
		break;
	  case _MOTO:
		enumIndex = 3;
		break;
	  case _CAR:
		enumIndex = 4;
		break;
	  case _CAROTHER:
		enumIndex = 5;
		break;
	  case _BUS:
		enumIndex = 6;
		break;
	  case _AXLECNT2:
		enumIndex = 7;
		break;
	  case _AXLECNT3:
		enumIndex = 8;
		break;
	  case _AXLECNT4:
		enumIndex = 9;
		break;
	  case _AXLECNT4TRAILER:
		enumIndex = 10;
		break;
	  case _AXLECNT5TRAILER:
		enumIndex = 11;
		break;
	  case _AXLECNT6TRAILER:
		enumIndex = 12;
		break;
	  case _AXLECNT5MULTITRAILER:
		enumIndex = 13;
		break;
	  case _AXLECNT6MULTITRAILER:
		enumIndex = 14;
		break;
	  case _AXLECNT7MULTITRAILER:
		enumIndex = 15;
		break;
		// Any value outside the root sets the extension bit and is written as a small
		// non-negative whole number; the undefined sentinel -999 has no encoding.
		default:
		if (mValue == __UNDEFINED)
			throw new Asn1InvalidEnumException (mValue);
		enumIndex = mValue;
		extbit = true;
		break;
		}

		// The bit is written before the number in both cases so DecodeEnumValue can branch on it.
		buffer.EncodeBit (extbit, _tagname0);
		if (extbit) {
		buffer.EncodeSmallNonNegWholeNumber (enumIndex);
		return;
		}

		buffer.EncodeConsWholeNumber (enumIndex, 16);
		return;
	}
	/// <summary>
	/// Writes the enumerator name under elemName, defaulting to "VehicleType"; the names must match
	/// ParseValue exactly for output to round-trip through Decoder, and values without a name,
	/// including -999, go to the base encoder.
	/// </summary>
	public override void Encode (Asn1XerEncoder buffer, string elemName)
	  // throws Asn1Exception, System.IO.IOException
	{
		if (elemName == null)
		  elemName = "VehicleType";
		if (mValue == _NONE) {
		buffer.EncodeNamedValue ("none", elemName);
		return;
		}
		if (mValue == _UNKNOWN) {
		buffer.EncodeNamedValue ("unknown", elemName);
		return;
		}
		if (mValue == _SPECIAL) {
		buffer.EncodeNamedValue ("special", elemName);
		return;
		}
		if (mValue == _MOTO) {
		buffer.EncodeNamedValue ("moto", elemName);
		return;
		}
		if (mValue == _CAR) {
		buffer.EncodeNamedValue ("car", elemName);
		return;
		}
		if (mValue == _CAROTHER) {
		buffer.EncodeNamedValue ("carOther", elemName);
		return;
		}
		if (mValue == _BUS) {
		buffer.EncodeNamedValue ("bus", elemName);
		return;
		}
		if (mValue == _AXLECNT2) {
		buffer.EncodeNamedValue ("axleCnt2", elemName);
		return;
		}
		if (mValue == _AXLECNT3) {
		buffer.EncodeNamedValue ("axleCnt3", elemName);
		return;
		}
		if (mValue == _AXLECNT4) {
		buffer.EncodeNamedValue ("axleCnt4", elemName);
		return;
		}
		if (mValue == _AXLECNT4TRAILER) {
		buffer.EncodeNamedValue ("axleCnt4Trailer", elemName);
		return;
		}
		if (mValue == _AXLECNT5TRAILER) {
		buffer.EncodeNamedValue ("axleCnt5Trailer", elemName);
		return;
		}
		if (mValue == _AXLECNT6TRAILER) {
		buffer.EncodeNamedValue ("axleCnt6Trailer", elemName);
		return;
		}
		if (mValue == _AXLECNT5MULTITRAILER) {
		buffer.EncodeNamedValue ("axleCnt5MultiTrailer", elemName);
		return;
		}
		if (mValue == _AXLECNT6MULTITRAILER) {
		buffer.EncodeNamedValue ("axleCnt6MultiTrailer", elemName);
		return;
		}
		if (mValue == _AXLECNT7MULTITRAILER) {
		buffer.EncodeNamedValue ("axleCnt7MultiTrailer", elemName);
		return;
		}
		base.Encode (buffer, elemName);
		return;
	}
	/// <summary>
	/// Case-sensitive exact match against the names Encode writes, so "Car" gives -999; a null
	/// argument throws NullReferenceException because Equals is called on it.
	/// </summary>
	public static int ParseValue (string value_)
	{
	  if (value_.Equals (("none")))
		return _NONE;
	  if (value_.Equals (("unknown")))
		return _UNKNOWN;
	  if (value_.Equals (("special")))
		return _SPECIAL;
	  if (value_.Equals (("moto")))
		return _MOTO;
	  if (value_.Equals (("car")))
		return _CAR;
	  if (value_.Equals (("carOther")))
		return _CAROTHER;
	  if (value_.Equals (("bus")))
		return _BUS;
	  if (value_.Equals (("axleCnt2")))
		return _AXLECNT2;
	  if (value_.Equals (("axleCnt3")))
		return _AXLECNT3;
	  if (value_.Equals (("axleCnt4")))
		return _AXLECNT4;
	  if (value_.Equals (("axleCnt4Trailer")))
		return _AXLECNT4TRAILER;
	  if (value_.Equals (("axleCnt5Trailer")))
		return _AXLECNT5TRAILER;
	  if (value_.Equals (("axleCnt6Trailer")))
		return _AXLECNT6TRAILER;
	  if (value_.Equals (("axleCnt5MultiTrailer")))
		return _AXLECNT5MULTITRAILER;
	  if (value_.Equals (("axleCnt6MultiTrailer")))
		return _AXLECNT6MULTITRAILER;
	  if (value_.Equals (("axleCnt7MultiTrailer")))
		return _AXLECNT7MULTITRAILER;
	  return __UNDEFINED;
	}
	#endregion

	/// <summary>
	/// Protected, so outside code obtains instances only through the accessors and ValueOf.
	/// </summary>
	protected VehicleType (int value_) : base (value_) { }

	#region Private static fields
	/// <summary>
	/// One instance per root value plus the sentinel, created once when the class initializes and
	/// shared by every caller; the first ten pass literals and the rest pass constants holding the
	/// same numbers.
	/// </summary>
	private static VehicleType _none = new VehicleType (0);
	private static VehicleType _unknown = new VehicleType (1);
	private static VehicleType _special = new VehicleType (2);
	private static VehicleType _moto = new VehicleType (3);
	private static VehicleType _car = new VehicleType (4);
	private static VehicleType _carOther = new VehicleType (5);
	private static VehicleType _bus = new VehicleType (6);
	private static VehicleType _axleCnt2 = new VehicleType (7);
	private static VehicleType _axleCnt3 = new VehicleType (8);
	private static VehicleType _axleCnt4 = new VehicleType (9);
	private static VehicleType _axleCnt4Trailer = new VehicleType (_AXLECNT4TRAILER);
	private static VehicleType _axleCnt5Trailer = new VehicleType (_AXLECNT5TRAILER);
	private static VehicleType _axleCnt6Trailer = new VehicleType (_AXLECNT6TRAILER);
	private static VehicleType _axleCnt5MultiTrailer = new VehicleType (_AXLECNT5MULTITRAILER);
	private static VehicleType _axleCnt6MultiTrailer = new VehicleType (_AXLECNT6MULTITRAILER);
	private static VehicleType _axleCnt7MultiTrailer = new VehicleType (_AXLECNT7MULTITRAILER);
	private static VehicleType __undefined = new VehicleType (__UNDEFINED);
	#endregion

	#region Public static fields
	/// <summary>
	/// Single Decoder instance for callers that need an Asn1PerDecoder or Asn1XerDecoder for this
	/// type.
	/// </summary>
	public static readonly Decoder DECODER = new Decoder(); 
	#endregion

	#region Static constructor
	/// <summary>
	/// C# runs the static field initializers above before this body, so all shared instances exist
	/// before the key is set.
	/// </summary>
	static VehicleType ()
	{
		Asn1Type._SetKey2 (_DSRCValues._rtkey);
	}
	#endregion
}

/// <summary>
/// Integer limited to 0–8191 in every path: the bounds go to the PER base calls and are checked by
/// hand on XML input and output.
/// </summary>
public class Velocity : Asn1Integer, Asn1XerDecodeMethod
{
	#region Public virtual methods
	public override void Decode (Asn1PerDecodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		// Must use the same bounds as Encode, or a written value would not read back as the same
		// number.
		base.Decode (buffer, 0, 8191);
	}
	public override void Encode (Asn1PerEncodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		base.Encode (buffer, 0, 8191);
	}
	/// <summary>
	/// Advances to the first node of a fresh reader, requires it to be a start tag and decodes that
	/// element as a non-group value.
	/// </summary>
	public void DecodeDocument (XmlReader reader)
	 // throws XmlException, Asn1Exception, System.IO.IOException
	{
		reader.Read ();
		if (!reader.IsStartElement ())
		  throw new Asn1Exception ("start tag expected");
		Decode (reader, false);
	}
	public void Decode (XmlReader reader, bool asGroup)
	  // throws XmlException, Asn1Exception, System.IO.IOException
	{

		// Reads the element's whole text content and moves past its end tag.
		string str = reader.ReadElementContentAsString ();
		DecodeXER (str, null);
		// The check runs after DecodeXER has already stored the number, so on failure the object
		// keeps it; e.g. text 9000 is stored and then throws.
		if (mValue < 0 || mValue > 8191)
		  throw new Asn1ConsVioException ("mValue", mValue);
		return;
	}
	#endregion
	public string AsnTypeName
	  { get { return "Velocity"; } }
	public override void Encode (Asn1XerEncoder buffer, string elemName)
	  // throws Asn1Exception, System.IO.IOException
	{
		// Checked before writing so nothing is emitted for an out-of-range value such as -1.
		if (mValue < 0 || mValue > 8191)
		  throw new Asn1ConsVioException ("mValue", mValue);
		base.Encode (buffer, elemName);
		return;
	}

	#region Constructors
	public Velocity () { }
	public Velocity (long value_) : base (value_) { }
	#endregion

	#region Static constructor
	static Velocity ()
	{
		Asn1Type._SetKey2 (_DSRCValues._rtkey);
	}
	#endregion
} // End of class Velocity 

/// <summary>
/// Boolean with no bounds; its XML form is an empty element named after the value, read with the
/// same wrapper handling as VehicleType's XML decoder.
/// </summary>
public class WaitOnStopline : Asn1Boolean, Asn1XerDecodeMethod
{
	#region Public virtual methods
	public override void Decode (Asn1PerDecodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		base.Decode (buffer);
	}
	public void DecodeDocument (XmlReader reader)
	 // throws XmlException, Asn1Exception, System.IO.IOException
	{
		reader.Read ();
		if (!reader.IsStartElement ())
		  throw new Asn1Exception ("start tag expected");
		Decode (reader, false);
	}
	public void Decode (XmlReader reader, bool asGroup)
	  // throws XmlException, Asn1Exception, System.IO.IOException
	{
		if (!asGroup) {
		if (reader.IsEmptyElement) {
		  throw new Asn1Exception ("unexpected empty element");
		}
		reader.Read ();
		reader.MoveToContent ();
		if (reader.NodeType != System.Xml.XmlNodeType.Element &&
			reader.NodeType != System.Xml.XmlNodeType.EndElement) {
		  throw new System.Xml.XmlException ("tag expected");
		}
		if (reader.NodeType != System.Xml.XmlNodeType.Element) {
		  throw new Asn1Exception
			("empty element content");
		}}
		// The local name, e.g. true in <WaitOnStopline><true/></WaitOnStopline>, is the text
		// DecodeXER parses.
		string str = reader.LocalName;
		if (!reader.IsEmptyElement) {
		reader.Read ();
		reader.MoveToContent ();
		if (reader.NodeType != System.Xml.XmlNodeType.Element &&
			reader.NodeType != System.Xml.XmlNodeType.EndElement) {
		  throw new System.Xml.XmlException ("tag expected");
		}
		if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
		  throw new Asn1Exception
			("non-empty element content");
		}}
		if (!asGroup) {
		reader.Read ();
		reader.MoveToContent ();
		if (reader.NodeType != System.Xml.XmlNodeType.Element &&
			reader.NodeType != System.Xml.XmlNodeType.EndElement) {
		  throw new System.Xml.XmlException ("tag expected");
		}
		if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
		  throw new Asn1Exception
			("end of element content expected");
		}}
		// The reader moves past the final end tag before parsing, so it is already after the value
		// even if DecodeXER throws.
		reader.Read ();
		DecodeXER (str, null);
		return;
	}
	#endregion
	public string AsnTypeName
	  { get { return "WaitOnStopline"; } }
	public override void Encode (Asn1XerEncoder buffer, string elemName)
	  // throws Asn1Exception, System.IO.IOException
	{
		// Unlike Velocity and ZoneLength, a null element name is replaced by the type name here.
		if (elemName == null)
		  elemName = "WaitOnStopline";
		base.Encode (buffer, elemName);
		return;
	}

	#region Constructors
	public WaitOnStopline () { }
	public WaitOnStopline (bool value_) : base (value_) { }
	#endregion

	#region Static constructor
	static WaitOnStopline ()
	{
		Asn1Type._SetKey2 (_DSRCValues._rtkey);
	}
	#endregion
} // End of class WaitOnStopline 

/// <summary>
/// Same pattern as Velocity, with bounds 0–10000.
/// </summary>
public class ZoneLength : Asn1Integer, Asn1XerDecodeMethod
{
	#region Public virtual methods
	public override void Decode (Asn1PerDecodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		base.Decode (buffer, 0, 10000);
	}
	public override void Encode (Asn1PerEncodeBuffer buffer)
	  // throws Asn1Exception, System.IO.IOException
	{
		base.Encode (buffer, 0, 10000);
	}
	public void DecodeDocument (XmlReader reader)
	 // throws XmlException, Asn1Exception, System.IO.IOException
	{
		reader.Read ();
		if (!reader.IsStartElement ())
		  throw new Asn1Exception ("start tag expected");
		Decode (reader, false);
	}
	public void Decode (XmlReader reader, bool asGroup)
	  // throws XmlException, Asn1Exception, System.IO.IOException
	{

		string str = reader.ReadElementContentAsString ();
		DecodeXER (str, null);
		// E.g. 10000 passes, while 10001 is stored and then throws Asn1ConsVioException.
		if (mValue < 0 || mValue > 10000)
		  throw new Asn1ConsVioException ("mValue", mValue);
		return;
	}
	#endregion
	public string AsnTypeName
	  { get { return "ZoneLength"; } }
	public override void Encode (Asn1XerEncoder buffer, string elemName)
	  // throws Asn1Exception, System.IO.IOException
	{
		if (mValue < 0 || mValue > 10000)
		  throw new Asn1ConsVioException ("mValue", mValue);
		base.Encode (buffer, elemName);
		return;
	}

	#region Constructors
	public ZoneLength () { }
	public ZoneLength (long value_) : base (value_) { }
	#endregion

	#region Static constructor
	static ZoneLength ()
	{
		Asn1Type._SetKey2 (_DSRCValues._rtkey);
	}
	#endregion
} // End of class ZoneLength 

/// <summary>
/// Holds shared module values: named long numbers and the key array that each of the four coded
/// types above passes to _SetKey2.
/// </summary>
public class _DSRCValues
{
	#region Constructors
	public _DSRCValues ()
	{
	}
	#endregion

	#region Public static constants
	/// <summary>
	/// Declared static readonly rather than const, so referencing code reads them at run time
	/// instead of copying the numbers in.
	/// </summary>
	public static readonly long mapData = 18;
	public static readonly long signalPhaseAndTimingMessage = 19;
	public static readonly long signalRequestMessage = 29;
	public static readonly long signalStatusMessage = 30;
	public static readonly long noRegion = 0;
	public static readonly long addGrpA = 1;
	public static readonly long addGrpB = 2;
	public static readonly long addGrpC = 3;
	#endregion

	#region Public static fields
	// placeholder: ASN.1 runtime key (64 bytes)
	public readonly static byte[] _rtkey = new byte[64];
	#endregion
} // End of class _DSRCValues

} // End of namespace DSRC
