/*
 * Represents a three-valued enumeration (forward, backward, unavailable) as shared instances and
 * converts it to and from PER and XER. Because the constructor is protected, callers obtain values
 * through forward, backward, unavailable or ValueOf, which return the instances built in the
 * static constructor. Decoding goes through the nested Decoder: it obtains a PER index or an XML
 * tag name, maps it to an int code and then to the shared instance through ValueOf. Encoding maps
 * mValue back to an index or a name.
 */
namespace Spatem {

using System;
using Com.Garlabex.Asn1.Runtime;

// Enumerated --
public class DriveDirection : Asn1Enumerated {
	public const int _FORWARD = 0;
	public const int _BACKWARD = 1;
	public const int _UNAVAILABLE = 2;

	/// <summary>
	/// Shared instances created once in the static constructor and returned by the static
	/// accessors.
	/// </summary>
	private static readonly DriveDirection _forward;
	private static readonly DriveDirection _backward;
	private static readonly DriveDirection _unavailable;

	public static readonly Decoder DECODER;

	public String AsnTypeName {
		get { return "DriveDirection"; }
	}

	static DriveDirection () {
		_forward = new DriveDirection (_FORWARD);
		_backward = new DriveDirection (_BACKWARD);
		_unavailable = new DriveDirection (_UNAVAILABLE);
		DECODER = new Decoder();
		Asn1Type._SetKey2 (_ITS_ContainerValues._rtkey);
	}


	/// <exclude/>
	protected DriveDirection (int value_) : base(value_)
	{ }


	public static DriveDirection forward () {
		return _forward;
	}

	public static DriveDirection backward () {
		return _backward;
	}

	public static DriveDirection unavailable () {
		return _unavailable;
	}

	/// <summary>
	/// Maps an int code to its shared instance; any code other than 0, 1 or 2 throws
	/// Asn1InvalidEnumException, so a -999 from ParseValue ends up here.
	/// </summary>
	public static DriveDirection ValueOf (int _value) {
		switch (_value) {
		case _FORWARD:
			return forward();
		case _BACKWARD:
			return backward();
		case _UNAVAILABLE:
			return unavailable();
		} // switch

		throw new Asn1InvalidEnumException ((long)_value);
	}


	/// <exclude/>
	public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer) {
		// The whole number read is the enumeration index; indices 0, 1 and 2 map to codes 0, 1 and
		// 2, and any other index throws.
		int decodedBitCount = (int)buffer.DecodeConsWholeNumber (3);
		int tempValue;
		switch (decodedBitCount) {
		case 0:
			tempValue = _FORWARD;
			break;
		case 1:
			tempValue = _BACKWARD;
			break;
		case 2:
			tempValue = _UNAVAILABLE;
			break;
		default:
			throw new Asn1InvalidEnumException ((long)decodedBitCount);
		}
		buffer.TypeCode = 10;
		return tempValue;
	}


	/// <exclude/>
	public override void Encode (Asn1PerEncodeBuffer buffer) {
		// Reverse of DecodeEnumValue: a code outside 0..2 throws before anything is written, and
		// the same bound 3 is used on both sides.
		int decodedBitCount;
		switch (mValue) {
		case _FORWARD:
			decodedBitCount = 0;
			break;
		case _BACKWARD:
			decodedBitCount = 1;
			break;
		case _UNAVAILABLE:
			decodedBitCount = 2;
			break;
		default:
			throw new Asn1InvalidEnumException ((long)mValue);
		}
		buffer.EncodeConsWholeNumber ((long)decodedBitCount, 3);
	}


	/// <exclude/>
	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		// Codes outside 0..2 are rejected before any output; a valid code is written as its name
		// inside elemName, so 1 becomes backward.
		if (mValue < 0 || mValue > 2)
			throw new Asn1InvalidEnumException ((long)base.Value);
		if (elemName == null)
			elemName = "DriveDirection";
		if (mValue == _FORWARD)
			buffer.EncodeNamedValue("forward", elemName);
		else if (mValue == _BACKWARD)
			buffer.EncodeNamedValue("backward", elemName);
		else if (mValue == _UNAVAILABLE)
			buffer.EncodeNamedValue("unavailable", elemName);
		else
			base.Encode (buffer, elemName);
	}


	/// <exclude/>
	public static int ParseValue (String value_) {
		if (value_.Equals ("forward"))
			return _FORWARD;
		if (value_.Equals ("backward"))
			return _BACKWARD;
		if (value_.Equals ("unavailable"))
			return _UNAVAILABLE;
		// Unknown names return -999, which ValueOf then rejects with Asn1InvalidEnumException.
		return -999;
	}


	public class Decoder : Asn1PerDecoder, Asn1XerDecoder {


		/// <exclude/>
		public Asn1Type Decode (Asn1PerDecodeBuffer buffer) {
			return ValueOf (DecodeEnumValue(buffer));
		}


		/// <summary>
		/// Expects the value as a child element named after the constant, as in
		/// &lt;dir&gt;&lt;backward/&gt;&lt;/dir&gt;; the child's local name is the value.
		/// </summary>
		public Asn1Type Decode (System.Xml.XmlReader reader, bool asGroup) {
			DriveDirection val;
			if (!asGroup) {
				// In standalone mode the outer element must not be self-closing, and its first
				// content must be a child element.
				if (reader.IsEmptyElement)
					throw new Asn1Exception ("unexpected empty element");
				reader.Read();
				reader.MoveToContent(); 
				if (reader.NodeType != System.Xml.XmlNodeType.Element &&
					reader.NodeType != System.Xml.XmlNodeType.EndElement)
					throw new System.Xml.XmlException ("tag expected");
				if (reader.NodeType != System.Xml.XmlNodeType.Element)
					throw new Asn1Exception ("empty element content");
			}
			String namedValue = reader.LocalName;
			// A child written with separate start and end tags must contain nothing between them.
			if (!reader.IsEmptyElement) {
				reader.Read();
				reader.MoveToContent(); 
				if (reader.NodeType != System.Xml.XmlNodeType.Element &&
					reader.NodeType != System.Xml.XmlNodeType.EndElement)
					throw new System.Xml.XmlException ("tag expected");
				if (reader.NodeType != System.Xml.XmlNodeType.EndElement)
					throw new Asn1Exception ("non-empty element content");
			}
			// Confirms that the outer element closes right after the single child.
			if (!asGroup) {
				reader.Read();
				reader.MoveToContent(); 
				if (reader.NodeType != System.Xml.XmlNodeType.Element &&
					reader.NodeType != System.Xml.XmlNodeType.EndElement)
					throw new System.Xml.XmlException ("tag expected");
				if (reader.NodeType != System.Xml.XmlNodeType.EndElement)
					throw new Asn1Exception ("end of element content expected");
			}
			// Consumes the last tag in both modes before the name is mapped, so an unknown name
			// throws with the reader already past it.
			reader.Read();
			int tempValue = ParseValue (namedValue);
			val = ValueOf (tempValue);
			return val;
		}

	}	// Decoder

}; // DriveDirection

} // End namespace
