/*
 * Holds one extensible ASN.1 SEQUENCE with three required components (nodeXY, nodeZ,
 * signalGroupID) and an extension container, and converts it to and from PER bits and XER XML. PER
 * Decode reads an extension bit, then the three components in fixed order, then any extension
 * additions, which it stores in extElem1; PER Encode writes the same layout and throws if a
 * required component is null. XML Decode requires the three child elements in order and keeps any
 * later child elements as raw XML in extElem1. Each Decode calls Init first, so no value from an
 * earlier decode survives into the new one.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace AddGrpC {
 public class SignalHeadLocation:Asn1Seq ,Asn1XerDecodeMethod {

	/// <summary>
	/// Registers the runtime key once per type before any instance is used, as the other types in
	/// this namespace do.
	/// </summary>
	static SignalHeadLocation() {
		Asn1Type._SetKey2(_AddGrpCValues._rtkey);
	}

	/// <summary>
	/// Leaves every field null, so all three required components must be assigned or decoded before
	/// a PER Encode, which throws on any null one.
	/// </summary>
	public SignalHeadLocation () {
		Init();
	}

	public SignalHeadLocation (DSRC.NodeOffsetPointXY nodeXY_, Spatem.DeltaAltitude nodeZ_, DSRC.SignalGroupID signalGroupID_) {
		nodeXY = nodeXY_;
		nodeZ = nodeZ_;
		signalGroupID = signalGroupID_;
	}

	/// <summary>
	/// Wraps raw numbers in their ASN.1 types; extElem1 keeps its default null, so no extension
	/// additions are encoded.
	/// </summary>
	public SignalHeadLocation (DSRC.NodeOffsetPointXY nodeXY_, long nodeZ_, long signalGroupID_) {
		nodeXY = nodeXY_;
		nodeZ = new Spatem.DeltaAltitude(nodeZ_);
		signalGroupID = new DSRC.SignalGroupID(signalGroupID_);
	}

	public DSRC.NodeOffsetPointXY nodeXY;
	public Spatem.DeltaAltitude nodeZ;
	public DSRC.SignalGroupID signalGroupID;
	/// <summary>
	/// Holds extension additions this type does not model; when it is null or holds no values, PER
	/// Encode writes the extension bit as 0.
	/// </summary>
	public Asn1OpenExt extElem1;

	public void Init() {
		nodeXY = null;
		nodeZ = null;
		signalGroupID = null;
		extElem1 = null;
	}

	/// <summary>
	/// The count includes the extension slot, so index 3 yields extElem1, and GetElementName
	/// returns null for that index.
	/// </summary>
	public override int GetElementCount() {
  		return (4);
	}

	public override Object GetElementValue(int index) {
		switch (index) {
			case 0: return nodeXY;
			case 1: return nodeZ;
			case 2: return signalGroupID;
			case 3: return extElem1;
			default: return null;
		}
	}

	public override String GetElementName(int index) {
		switch (index) {
			case 0: return "nodeXY";
			case 1: return "nodeZ";
			case 2: return "signalGroupID";
			case 3: return null;
			default: return null;
		}
	}

	public String AsnTypeName {
		get {
			return "SignalHeadLocation"; 
   		}
	}

	/*
		Decode function
	*/
	public override void Decode (Asn1PerDecodeBuffer buffer) {
		Init();
		// The extension bit comes before the root components in the PER layout, so it must be read
		// first; it decides whether the extension block at the end is read.
		bool extbit = ((Asn1DecodeBitBuffer)buffer).DecodeBit("extbit");
		buffer.Context.EventDispatcher.StartElement("nodeXY", -1);
		nodeXY = new DSRC.NodeOffsetPointXY();
		((Asn1Type)nodeXY).Decode(buffer);
		buffer.Context.EventDispatcher.EndElement("nodeXY", -1);
		buffer.Context.EventDispatcher.StartElement("nodeZ", -1);
		nodeZ = new Spatem.DeltaAltitude();
		((Asn1Type)nodeZ).Decode(buffer);
		buffer.Context.EventDispatcher.EndElement("nodeZ", -1);
		buffer.Context.EventDispatcher.StartElement("signalGroupID", -1);
		signalGroupID = new DSRC.SignalGroupID();
		((Asn1Type)signalGroupID).Decode(buffer);
		buffer.Context.EventDispatcher.EndElement("signalGroupID", -1);
		// The extension block is a small length n, then n presence bits, then one open-type value
		// for each set bit. For example, n=3 with bits 1,0,1 decodes slots 0 and 2 and sets slot 1
		// to null; extCount ends at 3, so each value keeps its position.
		if (extbit == true) {
			int extbits_length = buffer.DecodeSmallLength();
			int count = 0;
			long bitcnt = ((Asn1DecodeBitBuffer)buffer).BitOffset + extbits_length;
			bool[] extbits = new bool[extbits_length];
			while (count < extbits_length)
				extbits[count++] = buffer.DecodeBit("unknown");
			count = 0;
			if (count < extbits_length) {
				Asn1OpenType extValue = null;
				int extCount;
				extElem1 = new Asn1OpenExt();
				extCount = 0;
				for ( ; count < extbits_length; count++) {
					if (extbits[count] == true) {
						buffer.Context.EventDispatcher.StartElement("...", -1);
						extValue = extElem1.DecodeOpenType(buffer, true, extCount++);
						buffer.Context.EventDispatcher.EndElement("...", -1);
					}
					else {
						extElem1.SetOpenType(null, extCount++);
					}
				}
			}
		}
	}

	/*
		Encode function
	*/
	public override void Encode (Asn1PerEncodeBuffer buffer) {
		// An extElem1 with zero values encodes exactly like a null one, with the extension bit 0
		// and no extension block.
		bool extbit = ((extElem1 != null) && (extElem1.mValue.Count != 0));
		buffer.EncodeBit(extbit, "extbit");
		// The extension bit is already in the buffer when a missing component throws here, so a
		// failed Encode leaves earlier bits written.
		if (nodeXY != null) {
			buffer.Context.EventDispatcher.StartElement("nodeXY", -1);
			((Asn1Type)nodeXY).Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("nodeXY", -1);
		} else
			throw new Asn1MissingRequiredException("nodeXY");

		if (nodeZ != null) {
			buffer.Context.EventDispatcher.StartElement("nodeZ", -1);
			((Asn1Type)nodeZ).Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("nodeZ", -1);
		} else
			throw new Asn1MissingRequiredException("nodeZ");

		if (signalGroupID != null) {
			buffer.Context.EventDispatcher.StartElement("signalGroupID", -1);
			((Asn1Type)signalGroupID).Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("signalGroupID", -1);
		} else
			throw new Asn1MissingRequiredException("signalGroupID");

		if (extbit) {
			int extbits_length = 0;
			if (extElem1 != null) extbits_length += extElem1.mValue.Count;
			// Writes the count, then the presence bitmap, then the values, in the same order
			// Decode reads them.
			buffer.EncodeSmallLength(extbits_length);
			if ((extElem1 != null) && extElem1.mValue.Count > 0) {
				extElem1.EncodeExtBits(buffer);
			}
		if ((extElem1 != null) && extElem1.mValue.Count > 0) {
			((Asn1Type)extElem1).Encode(buffer);
			}
		}
	}

	// decode routine using XML Encoding Rules
	public void DecodeDocument (XmlReader reader) {
		// Moves to the first node and requires a start tag, then decodes with asGroup false so
		// this element's own tags are consumed.
		reader.Read();
		if (!reader.IsStartElement()) {
			throw new Asn1Exception("start tag expected");
		}
		this.Decode(reader, false);
	}

	// decode routine using XML Encoding Rules
	public void Decode(XmlReader reader, bool asGroup) {
		Init();
		// With asGroup false the reader sits on this type's start tag and steps inside it. With
		// asGroup true the caller has already placed it on the first child. An empty element has
		// no nodeXY, so it falls to the missing-required throw at the end.
		if (asGroup || !reader.IsEmptyElement) {
			string _locTag = null;
			if (!asGroup) {
				reader.Read();
				reader.MoveToContent();
				if ((reader.NodeType !=XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
					throw new XmlException("tag expected");
			}
			// Each required child must come in order with this exact local name. A different name
			// throws Asn1XmlUnexpElemExc, and an end tag in its place throws
			// Asn1MissingRequiredException.
			if (reader.NodeType ==XmlNodeType.Element)  {
				_locTag = reader.LocalName;
				if (_locTag.Equals("nodeXY")) {
					nodeXY = new DSRC.NodeOffsetPointXY();
					nodeXY.Decode(reader, false); // decode    
					reader.MoveToContent();
					if ((reader.NodeType !=XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");
				}
				else
					throw new Asn1XmlUnexpElemExc(_locTag);
			}
			else
				throw new Asn1MissingRequiredException("nodeXY");

			if (reader.NodeType ==XmlNodeType.Element)  {
				_locTag = reader.LocalName;
				if (_locTag.Equals("nodeZ")) {
					nodeZ = new Spatem.DeltaAltitude();
					nodeZ.Decode(reader, false); // decode    
					reader.MoveToContent();
					if ((reader.NodeType !=XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");
				}
				else
					throw new Asn1XmlUnexpElemExc(_locTag);
			}
			else
				throw new Asn1MissingRequiredException("nodeZ");

			if (reader.NodeType ==XmlNodeType.Element)  {
				_locTag = reader.LocalName;
				if (_locTag.Equals("signalGroupID")) {
					signalGroupID = new DSRC.SignalGroupID();
					signalGroupID.Decode(reader, false); // decode    
					reader.MoveToContent();
					if ((reader.NodeType !=XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");
				}
				else
					throw new Asn1XmlUnexpElemExc(_locTag);
			}
			else
				throw new Asn1MissingRequiredException("signalGroupID");

			int extCount = 0;
			// Every further child element is kept as raw XML text in extElem1, indexed in document
			// order from 0.
			while (reader.NodeType ==XmlNodeType.Element ) { // may be open type value
				Asn1OpenType extValue = new Asn1OpenType();
				extValue.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
				reader.MoveToContent();
				if ((reader.NodeType !=XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
					throw new XmlException("tag expected");
				if (extElem1 == null)
					extElem1 = new Asn1OpenExt();
				extElem1.SetOpenType(extValue, extCount++);
			}

			if (!asGroup) {
				if (reader.NodeType ==XmlNodeType.Element) {
					throw new Asn1XmlUnexpElemExc(reader.LocalName);
				}
				// Consumes this element's closing tag so the caller's reader is left after it.
				reader.Read();  // pick up closing tag if necessary
			}
		} // end if (asGroup...
		else {
			throw new Asn1MissingRequiredException("nodeXY");
		}
	} // end of Decode()

	// encode Routine, XML Encoding Rules
	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		// Writes the components as child elements named after the fields, in the order XML Decode
		// expects, followed by any extension additions.
		if (elemName == null)
			elemName = "SignalHeadLocation";
  		buffer.EncodeStartElement(elemName);
  		buffer.IncrLevel();
		buffer.Context.EventDispatcher.StartElement("nodeXY", -1);
		((Asn1Type)nodeXY).Encode(buffer, "nodeXY");
		buffer.Context.EventDispatcher.EndElement("nodeXY", -1);
		buffer.Context.EventDispatcher.StartElement("nodeZ", -1);
		((Asn1Type)nodeZ).Encode(buffer, "nodeZ");
		buffer.Context.EventDispatcher.EndElement("nodeZ", -1);
		buffer.Context.EventDispatcher.StartElement("signalGroupID", -1);
		((Asn1Type)signalGroupID).Encode(buffer, "signalGroupID");
		buffer.Context.EventDispatcher.EndElement("signalGroupID", -1);
		if (extElem1 != null) {
			((Asn1Type)extElem1).Encode(buffer);
		}
  		buffer.DecrLevel();
  		buffer.EncodeEndElement(elemName);
 	} // end of Encode()
} // end of Class SignalHeadLocation



} // end of namespace AddGrpC
