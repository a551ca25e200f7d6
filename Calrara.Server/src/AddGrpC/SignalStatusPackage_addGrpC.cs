/*
 * Holds an extensible ASN.1 SEQUENCE with one optional DeltaTime component and an extension
 * container, converted to and from PER bits and XER XML. PER Decode reads an extension bit, then a
 * presence bit for synchToSchedule, the value only if that bit is set, and then any extension
 * additions. PER Encode writes the same layout from the current field values. Unlike
 * SignalHeadLocation, a missing component is never an error here: null means absent. XML Decode
 * accepts an optional synchToSchedule child and keeps any other child elements as raw XML in
 * extElem1.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace AddGrpC {
 public class SignalStatusPackage_addGrpC:Asn1Seq ,Asn1XerDecodeMethod {

	static SignalStatusPackage_addGrpC() {
		Asn1Type._SetKey2(_AddGrpCValues._rtkey);
	}

	public SignalStatusPackage_addGrpC () {
		Init();
	}

	public SignalStatusPackage_addGrpC (DSRC.DeltaTime synchToSchedule_) {
		synchToSchedule = synchToSchedule_;
	}

	/// <summary>
	/// Wraps a raw number in DeltaTime and leaves extElem1 at its default null.
	/// </summary>
	public SignalStatusPackage_addGrpC (long synchToSchedule_) {
		synchToSchedule = new DSRC.DeltaTime(synchToSchedule_);
	}

	/// <summary>
	/// Null means absent, so PER Encode writes presence bit 0 and both encoders omit the value.
	/// </summary>
	public DSRC.DeltaTime synchToSchedule;
	public Asn1OpenExt extElem1;

	public void Init() {
		synchToSchedule = null;
		extElem1 = null;
	}

	/// <summary>
	/// Two slots: index 0 is synchToSchedule, and index 1 is the unnamed extension container.
	/// </summary>
	public override int GetElementCount() {
  		return (2);
	}

	public override Object GetElementValue(int index) {
		switch (index) {
			case 0: return synchToSchedule;
			case 1: return extElem1;
			default: return null;
		}
	}

	public override String GetElementName(int index) {
		switch (index) {
			case 0: return "synchToSchedule";
			case 1: return null;
			default: return null;
		}
	}

	public String AsnTypeName {
		get {
			return "SignalStatusPackage-addGrpC"; 
   		}
	}

	/*
		Decode function
	*/
	public override void Decode (Asn1PerDecodeBuffer buffer) {
		Init();
		bool extbit = ((Asn1DecodeBitBuffer)buffer).DecodeBit("extbit");
		// The presence bitmap comes after the extension bit and has one bit, because
		// synchToSchedule is the only optional root component.
		bool synchToSchedulePresent = ((Asn1DecodeBitBuffer)buffer).DecodeBit("synchToSchedulePresent");
		if (synchToSchedulePresent) {
			buffer.Context.EventDispatcher.StartElement("synchToSchedule", -1);
			synchToSchedule = new DSRC.DeltaTime();
			((Asn1Type)synchToSchedule).Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("synchToSchedule", -1);
		} 
		else
			synchToSchedule = null;

		// Uses the same extension layout as SignalHeadLocation. For example, n=2 with bits 0,1
		// sets slot 0 to null and decodes slot 1 as an open type.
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
		// Only a non-empty extElem1 sets the extension bit; an empty one is never written.
		bool extbit = ((extElem1 != null) && (extElem1.mValue.Count != 0));
		buffer.EncodeBit(extbit, "extbit");
		// The presence bit is written every time, because Decode always reads one at this
		// position.
		buffer.EncodeBit((synchToSchedule != null), null);
		if (synchToSchedule != null) {
			buffer.Context.EventDispatcher.StartElement("synchToSchedule", -1);
 			((Asn1Type)synchToSchedule).Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("synchToSchedule", -1);
		}

		if (extbit) {
			int extbits_length = 0;
			if (extElem1 != null) extbits_length += extElem1.mValue.Count;
			// Writes the count, the presence bits and then the values, matching the order in which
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
		reader.Read();
		if (!reader.IsStartElement()) {
			throw new Asn1Exception("start tag expected");
		}
		this.Decode(reader, false);
	}

	// decode routine using XML Encoding Rules
	public void Decode(XmlReader reader, bool asGroup) {
		Init();
		// With asGroup false the reader steps into this element. An empty element goes to the else
		// branch, which leaves the field absent.
		if (asGroup || !reader.IsEmptyElement) {
			string _locTag = null;
			if (!asGroup) {
				reader.Read();
				reader.MoveToContent();
				if ((reader.NodeType !=XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
					throw new XmlException("tag expected");
			}
			// A first child with any other name is not rejected here; it falls through to the loop
			// below and is stored as an extension value.
			if (reader.NodeType ==XmlNodeType.Element)  {
				_locTag = reader.LocalName;
				if (_locTag.Equals("synchToSchedule")) {
					synchToSchedule = new DSRC.DeltaTime();
					synchToSchedule.Decode(reader, false); // decode    
					reader.MoveToContent();
					if ((reader.NodeType !=XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");
					if (reader.NodeType ==XmlNodeType.Element) {
						_locTag = reader.LocalName;
					}
				}
			}
			int extCount = 0;
			// Each remaining child element becomes the next indexed open type in extElem1, in
			// document order.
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
				// Consumes the closing tag so the caller's reader is left after this element.
				reader.Read();  // pick up closing tag if necessary
			}
		} // end if (asGroup...
		else {
			// For an empty element, steps past the self-closing tag and leaves synchToSchedule
			// null.
			reader.Read();
		}
	} // end of Decode()

	// encode Routine, XML Encoding Rules
	public override void Encode (Asn1XerEncoder buffer, String elemName) {
		if (elemName == null)
			elemName = "SignalStatusPackage-addGrpC";
  		buffer.EncodeStartElement(elemName);
  		buffer.IncrLevel();
		// An absent optional value writes no child element, which XML Decode reads back as null.
		if (synchToSchedule != null) {
			buffer.Context.EventDispatcher.StartElement("synchToSchedule", -1);
			((Asn1Type)synchToSchedule).Encode(buffer, "synchToSchedule");
			buffer.Context.EventDispatcher.EndElement("synchToSchedule", -1);
		}
		if (extElem1 != null) {
			((Asn1Type)extElem1).Encode(buffer);
		}
  		buffer.DecrLevel();
  		buffer.EncodeEndElement(elemName);
 	} // end of Encode()
} // end of Class SignalStatusPackage_addGrpC



} // end of namespace AddGrpC
