/*
 * Represents an ASN.1 sequence whose single required component, ptvRequest, is a PtvRequestType
 * enumeration, followed by any unknown extension additions, and converts it to and from PER and
 * XML. In PER the layout is an extension bit, then the enumeration, then, when the bit is set,
 * counted presence bits and open-type extensions. In XML, ptvRequest wraps one child element whose
 * local name is the enumeration identifier, and any later sibling elements are kept as raw-text
 * extensions. Init clears both fields at the start of every decode, so reused instances start
 * empty.
 */
namespace AddGrpC {
	public class Control_addGrpC : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
		/// <summary>
		/// This component is required: PER Encode throws Asn1MissingRequiredException when it is
		/// null, and XML Encode calls its Encode directly, so it must be set before either encoder
		/// runs.
		/// </summary>
		public PtvRequestType ptvRequest;
		/// <summary>
		/// Holds extension additions by slot number; it stays null when nothing follows ptvRequest.
		/// </summary>
		public Com.Garlabex.Asn1.Runtime.Asn1OpenExt extElem1 = null;

		public string AsnTypeName {
			get {
				return "Control-addGrpC";
			}
		}

		static Control_addGrpC() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_AddGrpCValues._rtkey);
		}

		public Control_addGrpC() {
			Init();
		}

		public Control_addGrpC(PtvRequestType ptvRequest_) {
			ptvRequest = ptvRequest_;
		}

		public void Init() {
			ptvRequest = null;
			extElem1 = null;
		}

		public override int GetElementCount() {
			return 2;
		}

		public override System.Object GetElementValue(int index) {
			System.Object ret = null;
			do {
				switch (index) {
				case 0:
					ret = ptvRequest;
					break;
				case 1:
					ret = extElem1;
					break;
				}
			} while (false);
			return ret;
		}

		/// <summary>
		/// Only index 0 has a name; index 1, the extension slot, yields null here although
		/// GetElementValue returns extElem1 for it.
		/// </summary>
		public override string GetElementName(int index) {
			System.String ret = null;
			do {
				switch (index) {
				case 0:
					ret = "ptvRequest";
					break;
				}
			} while (false);
			return ret;
		}

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			Init();
			bool[] extbits = null;
			bool extbit = buffer.DecodeBit("extbit");
			buffer.Context.EventDispatcher.StartElement("ptvRequest", -1);
			// The enumeration is decoded in two steps: DecodeEnumValue reads the bits and returns
			// an int, and ValueOf turns that int into a PtvRequestType instance.
			int i2 = PtvRequestType.DecodeEnumValue(buffer);
			ptvRequest = PtvRequestType.ValueOf(i2);
			buffer.Context.EventDispatcher.EndElement("ptvRequest", -1);

			if (extbit) {
				int nsmallext = buffer.DecodeSmallLength();
				int i1 = 0;
				// One presence bit is read per extension; a false bit stores a null placeholder,
				// so for nsmallext 2 with bits false, true, slot 0 is null and slot 1 holds the
				// decoded open type.
				extbits = new bool[nsmallext];
				while (i1 < nsmallext) {
					extbits[i1++] = buffer.DecodeBit("unknown");
				}
				i1 = 0;
				if (i1 < nsmallext) {
					extElem1 = new Com.Garlabex.Asn1.Runtime.Asn1OpenExt();
					int extCount_ = 0;
					while (i1 < nsmallext) {
						if (extbits[i1]) {
							buffer.Context.EventDispatcher.StartElement("...", -1);
							extElem1.DecodeOpenType(buffer, true, extCount_++);
							buffer.Context.EventDispatcher.EndElement("...", -1);
						} else {
							extElem1.SetOpenType(null, extCount_++);
						}
						i1++;
					}
				}
			}
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
			bool extbit = false;
			// The extension bit is true only when at least one extension value is held, which
			// keeps the bit consistent with the count written below.
			if ((extElem1 != null) && (extElem1.mValue.Count != 0)) {
				extbit = true;
			}
			buffer.EncodeBit(extbit, "extbit");
			if (ptvRequest != null) {
				buffer.Context.EventDispatcher.StartElement("ptvRequest", -1);
				ptvRequest.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("ptvRequest", -1);
			} else {
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("ptvRequest");
			}

			if (extbit) {
				int nsmallext = 0;
				if (extElem1 != null) {
					nsmallext += extElem1.mValue.Count;
				}
				// The count, the bitmap and then the values must follow this order because Decode
				// reads them in the same sequence.
				buffer.EncodeSmallLength(nsmallext);
				if (extElem1 != null && extElem1.mValue.Count > 0) {
					extElem1.EncodeExtBits(buffer);
				}
				if (extElem1 != null && extElem1.mValue.Count > 0) {
					extElem1.Encode(buffer);
				}
			}
		}

		public void DecodeDocument(System.Xml.XmlReader reader) {
			reader.Read();
			if (!reader.IsStartElement()) {
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		}

		/// <summary>
		/// Without asGroup, the reader starts on the enclosing start tag, steps inside, and finally
		/// consumes the matching end tag; with asGroup, it starts on the first component and leaves
		/// the reader where the components end.
		/// </summary>
		public void Decode(System.Xml.XmlReader reader, bool asGroup) {
			Init();
			if (!asGroup && reader.IsEmptyElement) {
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("ptvRequest");
			}
			System.String elemName = null;
			if (!asGroup) {
				reader.Read();
				reader.MoveToContent();
				if (reader.NodeType != System.Xml.XmlNodeType.Element &&
 reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new System.Xml.XmlException("tag expected");
 }
			}
			if (reader.NodeType == System.Xml.XmlNodeType.Element) {
 elemName = reader.LocalName;
 if (elemName.Equals("ptvRequest")) {
 // ptvRequest must wrap exactly one element; for <ptvRequest><x/></ptvRequest>, buf49 becomes x,
 // the next steps check that x has no child elements, and then the following tag must close
 // ptvRequest.
 if (reader.IsEmptyElement) {
 throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("unexpected empty element");
 }
 reader.Read();
 reader.MoveToContent();
 if (reader.NodeType != System.Xml.XmlNodeType.Element &&
 reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new System.Xml.XmlException("tag expected");
 }
 if (reader.NodeType != System.Xml.XmlNodeType.Element) {
 throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("empty element content");
 }
 System.String buf49 = reader.LocalName;
 if (!reader.IsEmptyElement) {
 reader.Read();
 reader.MoveToContent();
 if (reader.NodeType != System.Xml.XmlNodeType.Element &&
 reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new System.Xml.XmlException("tag expected");
 }
 if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("non-empty element content");
 }
 }
 reader.Read();
 reader.MoveToContent();
 if (reader.NodeType != System.Xml.XmlNodeType.Element &&
 reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new System.Xml.XmlException("tag expected");
 }
 if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("end of element content expected");
 }
 // The captured identifier is parsed only after the ptvRequest end tag has been consumed, so the
 // reader is already past the component when ValueOf runs.
 reader.Read();
 int i2 = PtvRequestType.ParseValue(buf49);
 ptvRequest = PtvRequestType.ValueOf(i2);
reader.MoveToContent();
if (reader.NodeType != System.Xml.XmlNodeType.Element &&
 reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new System.Xml.XmlException("tag expected");
 }
 } else {
throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(elemName);
 }

} else {
throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("ptvRequest");
 }
		

			// Every remaining sibling element is captured as raw text and stored at slots 0, 1, 2
			// and so on; the loop ends at the first non-element node, normally the enclosing end
			// tag.
			int i1 = 0;
			while (reader.NodeType == System.Xml.XmlNodeType.Element) {
				// Unknown extension element parsing
				Com.Garlabex.Asn1.Runtime.Asn1OpenType extElem_v = new Com.Garlabex.Asn1.Runtime.Asn1OpenType();
				extElem_v.SetCharData(Com.Garlabex.Asn1.Runtime.Asn1XmlUtil.CaptureElement(reader, false, false), 3);
				reader.MoveToContent();
				if (reader.NodeType != System.Xml.XmlNodeType.Element &&
 reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new System.Xml.XmlException("tag expected");
 }
				if (extElem1 == null) {
					extElem1 = new Com.Garlabex.Asn1.Runtime.Asn1OpenExt();
				}
				extElem1.SetOpenType(extElem_v, i1);
				i1++;
			}
		
			if (!asGroup) {
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(reader.LocalName);
				}
				// Consumes the enclosing end tag, leaving the reader after this sequence.
				reader.Read();
			}
		}

		/// <summary>
		/// A null elemName falls back to the ASN.1 type name; ptvRequest is written as a child
		/// named ptvRequest, then any extensions are written.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, System.String elemName) {
			if (elemName == null) {
				elemName = "Control-addGrpC";
			}
			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();
			buffer.Context.EventDispatcher.StartElement("ptvRequest", -1);
			ptvRequest.Encode(buffer, "ptvRequest");
			buffer.Context.EventDispatcher.EndElement("ptvRequest", -1);
			if (extElem1 != null) {
				extElem1.Encode(buffer);
			}
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
	}
}
