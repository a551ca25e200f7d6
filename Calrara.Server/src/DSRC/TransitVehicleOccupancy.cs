/*
 * Represents an enumeration of eight occupancy levels numbered 0..7 and converts it to and from a
 * packed bit form and an XML form. Instances are shared: the constructor is protected, and ValueOf
 * hands out one static instance per value, throwing Asn1InvalidEnumException for any other number.
 * The nested Decoder pairs DecodeEnumValue or ParseValue with ValueOf, so both decoding paths
 * reject unknown input and return the shared instances.
 */
namespace DSRC {


using System;
using System.Text;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

public class TransitVehicleOccupancy : Asn1Enumerated {
	public const int _OCCUPANCYUNKNOWN 	= 0;
	public const int _OCCUPANCYEMPTY 	= 1;
	public const int _OCCUPANCYVERYLOW 	= 2;
	public const int _OCCUPANCYLOW 	= 3;
	public const int _OCCUPANCYMED 	= 4;
	public const int _OCCUPANCYHIGH 	= 5;
	public const int _OCCUPANCYNEARLYFULL 	= 6;
	public const int _OCCUPANCYFULL 	= 7;

	/// <summary>
	/// One instance per value, created when the type loads; two ValueOf calls with the same number
	/// return the same object.
	/// </summary>
	static private TransitVehicleOccupancy _occupancyUnknown = new  
		TransitVehicleOccupancy(_OCCUPANCYUNKNOWN);
	static private TransitVehicleOccupancy _occupancyEmpty = new  
		TransitVehicleOccupancy(_OCCUPANCYEMPTY);
	static private TransitVehicleOccupancy _occupancyVeryLow = new  
		TransitVehicleOccupancy(_OCCUPANCYVERYLOW);
	static private TransitVehicleOccupancy _occupancyLow = new  
		TransitVehicleOccupancy(_OCCUPANCYLOW);
	static private TransitVehicleOccupancy _occupancyMed = new  
		TransitVehicleOccupancy(_OCCUPANCYMED);
	static private TransitVehicleOccupancy _occupancyHigh = new  
		TransitVehicleOccupancy(_OCCUPANCYHIGH);
	static private TransitVehicleOccupancy _occupancyNearlyFull = new  
		TransitVehicleOccupancy(_OCCUPANCYNEARLYFULL);
	static private TransitVehicleOccupancy _occupancyFull = new  
		TransitVehicleOccupancy(_OCCUPANCYFULL);

	/// <summary>
	/// The decoder holds no state, so this single instance serves every caller.
	/// </summary>
	public static readonly Decoder DECODER = new Decoder();

	public String AsnTypeName {
		get {
			return "TransitVehicleOccupancy";
		}
	}

	static TransitVehicleOccupancy() {
	     _SetKey2(_DSRCValues._rtkey);
	}

	protected TransitVehicleOccupancy (int value_) : base(value_) {}

	public static TransitVehicleOccupancy occupancyUnknown() {
		return _occupancyUnknown;
	}

	public static TransitVehicleOccupancy occupancyEmpty() {
		return _occupancyEmpty;
	}

	public static TransitVehicleOccupancy occupancyVeryLow() {
		return _occupancyVeryLow;
	}

	public static TransitVehicleOccupancy occupancyLow() {
		return _occupancyLow;
	}

	public static TransitVehicleOccupancy occupancyMed() {
		return _occupancyMed;
	}

	public static TransitVehicleOccupancy occupancyHigh() {
		return _occupancyHigh;
	}

	public static TransitVehicleOccupancy occupancyNearlyFull() {
		return _occupancyNearlyFull;
	}

	public static TransitVehicleOccupancy occupancyFull() {
		return _occupancyFull;
	}

	/// <summary>
	/// Example: 5 gives the occupancyHigh instance, while 8 or -999 throws
	/// Asn1InvalidEnumException.
	/// </summary>
	public static TransitVehicleOccupancy ValueOf(int _value) {
		switch (_value) {
		case _OCCUPANCYUNKNOWN:
			return occupancyUnknown();
		case _OCCUPANCYEMPTY:
			return occupancyEmpty();
		case _OCCUPANCYVERYLOW:
			return occupancyVeryLow();
		case _OCCUPANCYLOW:
			return occupancyLow();
		case _OCCUPANCYMED:
			return occupancyMed();
		case _OCCUPANCYHIGH:
			return occupancyHigh();
		case _OCCUPANCYNEARLYFULL:
			return occupancyNearlyFull();
		case _OCCUPANCYFULL:
			return occupancyFull();
		default:
			throw new Asn1InvalidEnumException(_value);
		}
	}

	/// <summary>
	/// Reads a constrained whole number with bound 8 and maps the index to its constant. The
	/// mapping is one-to-one; for example, index 6 gives _OCCUPANCYNEARLYFULL. Any other index
	/// throws.
	/// </summary>
	public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer) {
		int val = (int)buffer.DecodeConsWholeNumber(8L);
		int ret;
		switch(val) {
		case 0: ret = _OCCUPANCYUNKNOWN; break;
		case 1: ret = _OCCUPANCYEMPTY; break;
		case 2: ret = _OCCUPANCYVERYLOW; break;
		case 3: ret = _OCCUPANCYLOW; break;
		case 4: ret = _OCCUPANCYMED; break;
		case 5: ret = _OCCUPANCYHIGH; break;
		case 6: ret = _OCCUPANCYNEARLYFULL; break;
		case 7: ret = _OCCUPANCYFULL; break;
		default: throw new Asn1InvalidEnumException(val);
		}
		buffer.TypeCode = 10;
		return ret;
	}

	/// <summary>
	/// Mirrors DecodeEnumValue, writing each constant as its index with the same bound 8, so the
	/// two switches must list the values in the same order. An mValue outside 0..7 throws before
	/// anything is written.
	/// </summary>
	public override void Encode(Asn1PerEncodeBuffer buffer) {
		int val;
		switch(mValue) {
		case _OCCUPANCYUNKNOWN: val = 0; break;
		case _OCCUPANCYEMPTY: val = 1; break;
		case _OCCUPANCYVERYLOW: val = 2; break;
		case _OCCUPANCYLOW: val = 3; break;
		case _OCCUPANCYMED: val = 4; break;
		case _OCCUPANCYHIGH: val = 5; break;
		case _OCCUPANCYNEARLYFULL: val = 6; break;
		case _OCCUPANCYFULL: val = 7; break;
		default: throw new Asn1InvalidEnumException((long)mValue);
		}
		buffer.EncodeConsWholeNumber(val, 8L);
	}

	/// <summary>
	/// Rejects anything outside the eight constants first, then writes the identifier for mValue
	/// (for example, 3 becomes occupancyLow) under elemName, or under TransitVehicleOccupancy when
	/// elemName is null.
	/// </summary>
	public override void Encode(Asn1XerEncoder buffer, String elemName) {
		if ((Value != _OCCUPANCYUNKNOWN) &&
		    (Value != _OCCUPANCYEMPTY) &&
		    (Value != _OCCUPANCYVERYLOW) &&
		    (Value != _OCCUPANCYLOW) &&
		    (Value != _OCCUPANCYMED) &&
		    (Value != _OCCUPANCYHIGH) &&
		    (Value != _OCCUPANCYNEARLYFULL) &&
		    (Value != _OCCUPANCYFULL)) {
			throw new Asn1InvalidEnumException((long)Value);
		}
		if (elemName == null) {
		    elemName = "TransitVehicleOccupancy";
		}
		if(mValue == _OCCUPANCYUNKNOWN) {
			buffer.EncodeNamedValue("occupancyUnknown", elemName);
			return;
		}
		if(mValue == _OCCUPANCYEMPTY) {
			buffer.EncodeNamedValue("occupancyEmpty", elemName);
			return;
		}
		if(mValue == _OCCUPANCYVERYLOW) {
			buffer.EncodeNamedValue("occupancyVeryLow", elemName);
			return;
		}
		if(mValue == _OCCUPANCYLOW) {
			buffer.EncodeNamedValue("occupancyLow", elemName);
			return;
		}
		if(mValue == _OCCUPANCYMED) {
			buffer.EncodeNamedValue("occupancyMed", elemName);
			return;
		}
		if(mValue == _OCCUPANCYHIGH) {
			buffer.EncodeNamedValue("occupancyHigh", elemName);
			return;
		}
		if(mValue == _OCCUPANCYNEARLYFULL) {
			buffer.EncodeNamedValue("occupancyNearlyFull", elemName);
			return;
		}
		if(mValue == _OCCUPANCYFULL) {
			buffer.EncodeNamedValue("occupancyFull", elemName);
			return;
		}
		base.Encode(buffer, elemName);
	}

	/// <summary>
	/// Matches identifiers case-sensitively. An unknown name returns -999, which no constant uses,
	/// so ValueOf turns it into an Asn1InvalidEnumException.
	/// </summary>
	public static int ParseValue(String value_) {
		if(value_.Equals("occupancyUnknown")) return _OCCUPANCYUNKNOWN;
		if(value_.Equals("occupancyEmpty")) return _OCCUPANCYEMPTY;
		if(value_.Equals("occupancyVeryLow")) return _OCCUPANCYVERYLOW;
		if(value_.Equals("occupancyLow")) return _OCCUPANCYLOW;
		if(value_.Equals("occupancyMed")) return _OCCUPANCYMED;
		if(value_.Equals("occupancyHigh")) return _OCCUPANCYHIGH;
		if(value_.Equals("occupancyNearlyFull")) return _OCCUPANCYNEARLYFULL;
		if(value_.Equals("occupancyFull")) return _OCCUPANCYFULL;
		return -999;
	}

	public class Decoder : Asn1PerDecoder, Asn1XerDecoder {
		public Asn1Type Decode(Asn1PerDecodeBuffer buffer) {
			return TransitVehicleOccupancy.ValueOf(TransitVehicleOccupancy.DecodeEnumValue(buffer));
		}

		/// <summary>
		/// Expects the value as a child element named by its identifier. With asGroup false, the
		/// reader starts on the wrapper, as in &lt;X&gt;&lt;occupancyHigh/&gt;&lt;/X&gt;: it moves
		/// into occupancyHigh, then to the wrapper's end tag, and the final Read steps past that.
		/// With asGroup true, it starts on the identifier element and consumes only that.
		/// </summary>
		public Asn1Type Decode(XmlReader reader, bool asGroup) {
			TransitVehicleOccupancy ret;
			if (!asGroup) {
				if (reader.IsEmptyElement) 
					throw new Asn1Exception("unexpected empty element");
				reader.Read();
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element 
				            && reader.NodeType != XmlNodeType.EndElement) {
				    throw new XmlException("tag expected");
				}
				if (reader.NodeType != XmlNodeType.Element) {
					throw new Asn1Exception("empty element content");
				}
			}
			String elemName = reader.LocalName;
			// A child with separate start and end tags is accepted only if the next content node
			// is its own end tag; text inside it fails the tag check.
			if (!reader.IsEmptyElement) {
				reader.Read();
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element &&
				      reader.NodeType != XmlNodeType.EndElement) {
				    throw new XmlException("tag expected");
				}
				if (reader.NodeType != XmlNodeType.EndElement) {
					throw new Asn1Exception("non-empty element content");
				}
			}
			if (!asGroup) {
				reader.Read();
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element &&
				      reader.NodeType != XmlNodeType.EndElement) {
				    throw new XmlException("tag expected");
				}
				if (reader.NodeType != XmlNodeType.EndElement) {
					throw new Asn1Exception("end of element content expected");
				}
			}
			reader.Read();
			// Example: occupancyHigh parses to 5, and ValueOf returns the shared instance. An
			// unknown name throws here, after the reader has already moved past the element.
			int val = TransitVehicleOccupancy.ParseValue(elemName);
			ret = TransitVehicleOccupancy.ValueOf(val);
			return ret;
		}
	}
}
} //namespace DSRC
;
