/*
 * Represents an eight-valued ASN.1 ENUMERATED and keeps one shared instance per value, so ValueOf
 * hands out the same object for each number. PER maps each value to its index and writes it as a
 * constrained whole number. XER writes the value's name as an empty element and reads it back the
 * same way. ParseValue and ValueOf together turn an XML name into an instance. The nested Decoder
 * offers both read paths to callers that need a decoder object.
 */
#pragma warning disable 675
namespace DSRC{

using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

public class TransmissionState : Asn1Enumerated {

	/// <summary>
	/// The values 0 through 7 are contiguous, so the PER index and the value are equal in both
	/// switch tables.
	/// </summary>
	public const int _NEUTRAL = 0;
	public const int _PARK = 1;
	public const int _FORWARDGEARS = 2;
	public const int _REVERSEGEARS = 3;
	public const int _RESERVED1 = 4;
	public const int _RESERVED2 = 5;
	public const int _RESERVED3 = 6;
	public const int _UNAVAILABLE = 7;
	/// <summary>
	/// ValueOf returns only these cached instances. The protected constructor lets only this class
	/// and derived ones create further instances.
	/// </summary>
	private static TransmissionState _neutral = new TransmissionState(_NEUTRAL);
	private static TransmissionState _park = new TransmissionState(_PARK);
	private static TransmissionState _forwardGears = new TransmissionState(_FORWARDGEARS);
	private static TransmissionState _reverseGears = new TransmissionState(_REVERSEGEARS);
	private static TransmissionState _reserved1 = new TransmissionState(_RESERVED1);
	private static TransmissionState _reserved2 = new TransmissionState(_RESERVED2);
	private static TransmissionState _reserved3 = new TransmissionState(_RESERVED3);
	private static TransmissionState _unavailable = new TransmissionState(_UNAVAILABLE);

	public string AsnTypeName {get {return "TransmissionState";}}

	/// <summary>
	/// The decoder has no fields, so this one shared instance can serve any caller.
	/// </summary>
	public static readonly Decoder DECODER = new Decoder();

	static TransmissionState() {
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	protected TransmissionState(int value_) : base(value_) { }
	public static TransmissionState neutral() {
		return _neutral;
	}
	public static TransmissionState park() {
		return _park;
	}
	public static TransmissionState forwardGears() {
		return _forwardGears;
	}
	public static TransmissionState reverseGears() {
		return _reverseGears;
	}
	public static TransmissionState reserved1() {
		return _reserved1;
	}
	public static TransmissionState reserved2() {
		return _reserved2;
	}
	public static TransmissionState reserved3() {
		return _reserved3;
	}
	public static TransmissionState unavailable() {
		return _unavailable;
	}

	/// <summary>
	/// Maps a numeric value to its cached instance. Anything outside 0–7, including ParseValue's
	/// -999, throws Asn1InvalidEnumException.
	/// </summary>
	public static TransmissionState ValueOf(int _value) {
		switch (_value) {
		case _NEUTRAL:
			return neutral();
		case _PARK:
			return park();
		case _FORWARDGEARS:
			return forwardGears();
		case _REVERSEGEARS:
			return reverseGears();
		case _RESERVED1:
			return reserved1();
		case _RESERVED2:
			return reserved2();
		case _RESERVED3:
			return reserved3();
		case _UNAVAILABLE:
			return unavailable();
		default:
			throw new Asn1InvalidEnumException(_value);
		}
	}

	public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
	{
		// Reads an index bounded by 8, then maps it back to a value; any index outside 0–7 throws.
		long i0 = buffer.DecodeConsWholeNumber(8);
		int v;
		switch ((int)i0) {
		case 0:
			v = _NEUTRAL;
			break;
		case 1:
			v = _PARK;
			break;
		case 2:
			v = _FORWARDGEARS;
			break;
		case 3:
			v = _REVERSEGEARS;
			break;
		case 4:
			v = _RESERVED1;
			break;
		case 5:
			v = _RESERVED2;
			break;
		case 6:
			v = _RESERVED3;
			break;
		case 7:
			v = _UNAVAILABLE;
			break;
		default:
			throw new Asn1InvalidEnumException(i0);
		}
		buffer.TypeCode = 10;
		return v;
	}

	public override void Encode(Asn1PerEncodeBuffer buffer)
	{
		int val;
		// mValue is translated to its index rather than written directly, so a value that no case
		// matches throws instead of producing bits.
		switch (mValue) {
		case _NEUTRAL:
			val = 0;
			break;
		case _PARK:
			val = 1;
			break;
		case _FORWARDGEARS:
			val = 2;
			break;
		case _REVERSEGEARS:
			val = 3;
			break;
		case _RESERVED1:
			val = 4;
			break;
		case _RESERVED2:
			val = 5;
			break;
		case _RESERVED3:
			val = 6;
			break;
		case _UNAVAILABLE:
			val = 7;
			break;
		default:
			throw new Asn1InvalidEnumException(mValue);
		}
		buffer.EncodeConsWholeNumber(val, 8);
		return;
	}

	public override void Encode(
		Asn1XerEncoder buffer,
		String elemName)
	{
		// A value outside 0–7 throws before any output. A value in range is written by name, e.g.
		// 2 becomes forwardGears, through EncodeNamedValue.
		if (this.Value < 0 || this.Value > (7)) {
			throw new Asn1InvalidEnumException(Value);
		}
		if (elemName == null) {
			elemName = "TransmissionState";
		}
		if (mValue == _NEUTRAL) {
			buffer.EncodeNamedValue("neutral", elemName);
		}
		else if (mValue == _PARK) {
			buffer.EncodeNamedValue("park", elemName);
		}
		else if (mValue == _FORWARDGEARS) {
			buffer.EncodeNamedValue("forwardGears", elemName);
		}
		else if (mValue == _REVERSEGEARS) {
			buffer.EncodeNamedValue("reverseGears", elemName);
		}
		else if (mValue == _RESERVED1) {
			buffer.EncodeNamedValue("reserved1", elemName);
		}
		else if (mValue == _RESERVED2) {
			buffer.EncodeNamedValue("reserved2", elemName);
		}
		else if (mValue == _RESERVED3) {
			buffer.EncodeNamedValue("reserved3", elemName);
		}
		else if (mValue == _UNAVAILABLE) {
			buffer.EncodeNamedValue("unavailable", elemName);
		}
		else {
			base.Encode(buffer, elemName);
		}
	}

	/// <summary>
	/// Matches the names that Encode writes exactly and with case. Any other text, such as "Park",
	/// returns -999 rather than throwing, so rejection is left to ValueOf.
	/// </summary>
	public static int ParseValue(string value_)
	{
		if (value_.Equals("neutral")) {
			return _NEUTRAL;
		}
		else if (value_.Equals("park")) {
			return _PARK;
		}
		else if (value_.Equals("forwardGears")) {
			return _FORWARDGEARS;
		}
		else if (value_.Equals("reverseGears")) {
			return _REVERSEGEARS;
		}
		else if (value_.Equals("reserved1")) {
			return _RESERVED1;
		}
		else if (value_.Equals("reserved2")) {
			return _RESERVED2;
		}
		else if (value_.Equals("reserved3")) {
			return _RESERVED3;
		}
		else if (value_.Equals("unavailable")) {
			return _UNAVAILABLE;
		}
		return -999;
	}

	/// <summary>
	/// Wraps the static PER and XER decoding logic so it can be used through the decoder
	/// interfaces.
	/// </summary>
	public class Decoder : Asn1PerDecoder, Asn1XerDecoder {

		public Asn1Type Decode(Asn1PerDecodeBuffer buffer)
		{
			return ValueOf(DecodeEnumValue(buffer));
		}

		public Asn1Type Decode(
			XmlReader reader,
			bool asGroup)
		{
			// In the non-group form the reader sits on the wrapping element, e.g. <transmisson>,
			// and steps into it. In group form it is already on the value element, such as
			// <park/>.
			if (!asGroup) {
				if (reader.IsEmptyElement) {
					throw new Asn1Exception("unexpected empty element");
				}
				reader.Read();
				reader.MoveToContent();
				if ((reader.NodeType != XmlNodeType.Element) &&
				    (reader.NodeType != XmlNodeType.EndElement)) {
					throw new System.Xml.XmlException("tag expected");
				}
				if (reader.NodeType != XmlNodeType.Element) {
					throw new Asn1Exception("empty element content");
				}
			}
			String val = reader.LocalName;
			if (!reader.IsEmptyElement) {
				reader.Read();
				reader.MoveToContent();
				if ((reader.NodeType != XmlNodeType.Element) &&
				    (reader.NodeType != XmlNodeType.EndElement)) {
					throw new System.Xml.XmlException("tag expected");
				}
				if (reader.NodeType != XmlNodeType.EndElement) {
					throw new Asn1Exception("non-empty element content");
				}
			}
			// Only the non-group form has a wrapping end tag to check. The final Read then moves
			// past that wrapper, or past the value element in group form.
			if (!asGroup) {
				reader.Read();
				reader.MoveToContent();
				if ((reader.NodeType != XmlNodeType.Element) &&
				    (reader.NodeType != XmlNodeType.EndElement)) {
					throw new System.Xml.XmlException("tag expected");
				}
				if (reader.NodeType != XmlNodeType.EndElement) {
					throw new Asn1Exception("end of element content expected");
				}
			}
			reader.Read();
			int v = ParseValue(val);
			return ValueOf(v);
		}
	}
}


}
#pragma warning restore 675
