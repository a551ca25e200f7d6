/*
 * Represents an ASN.1 sequence with one required NodeSetXY component, nodes, followed by any
 * unknown extension additions, and converts it to and from PER bit buffers and XML. In PER, Decode
 * and Encode mirror each other: an extension bit, then nodes, then, when the bit is set, a small
 * length, one presence bit per extension, and the present extensions as open types. The XML path
 * reads or writes a nodes element followed by any further elements, which are kept as raw text in
 * open types. Each Decode calls Init first, so a reused instance carries nothing over from an
 * earlier decode.
 */
namespace AddGrpC {
	public class ConnectionTrajectory_addGrpC : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
		public DSRC.NodeSetXY nodes;
		/// <summary>
		/// Holds extension additions by position; it stays null when none were decoded, and only a
		/// non-empty mValue makes PER Encode set the extension bit.
		/// </summary>
		public Com.Garlabex.Asn1.Runtime.Asn1OpenExt extElem1 = null;

		public string AsnTypeName {
			get {
				return "ConnectionTrajectory-addGrpC";
			}
		}

		static ConnectionTrajectory_addGrpC() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_AddGrpCValues._rtkey);
		}

		public ConnectionTrajectory_addGrpC() {
			Init();
		}

		public ConnectionTrajectory_addGrpC(DSRC.NodeSetXY nodes_) {
			nodes = nodes_;
		}

		public void Init() {
			nodes = null;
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
					ret = nodes;
					break;
				case 1:
					ret = extElem1;
					break;
				}
			} while (false);
			return ret;
		}

		/// <summary>
		/// Index 1 is the extension slot: GetElementValue returns extElem1 for it, but this method
		/// has no case for it and returns null.
		/// </summary>
		public override string GetElementName(int index) {
			System.String ret = null;
			do {
				switch (index) {
				case 0:
					ret = "nodes";
					break;
				}
			} while (false);
			return ret;
		}

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			Init();
			bool[] extbits = null;
			// The extension bit comes before nodes because Encode writes it first, even though the
			// extension data itself follows nodes.
			bool extbit = buffer.DecodeBit("extbit");
			buffer.Context.EventDispatcher.StartElement("nodes", -1);
			nodes = new DSRC.NodeSetXY();
			nodes.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("nodes", -1);

			if (extbit) {
				int nsmallext = buffer.DecodeSmallLength();
				int i1 = 0;
				// There is one presence bit per extension; for example, nsmallext 3 with bits
				// true, false, true decodes open types into slots 0 and 2 and stores null in slot
				// 1, so slot numbers stay aligned with extension positions.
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
			// A non-null but empty extElem1 encodes exactly like null, with the extension bit
			// false and no count.
			if ((extElem1 != null) && (extElem1.mValue.Count != 0)) {
				extbit = true;
			}
			buffer.EncodeBit(extbit, "extbit");
			if (nodes != null) {
				buffer.Context.EventDispatcher.StartElement("nodes", -1);
				nodes.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("nodes", -1);
			} else {
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("nodes");
			}

			if (extbit) {
				int nsmallext = 0;
				if (extElem1 != null) {
					nsmallext += extElem1.mValue.Count;
				}
				// This is written in the order Decode reads it: the count, the presence bitmap
				// from EncodeExtBits, then the open-type values.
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
		/// With asGroup true, the reader already sits on the first component and no enclosing
		/// element is opened or closed; otherwise the reader starts on the enclosing start tag,
		/// which is stepped past here, and its end tag is consumed at the end.
		/// </summary>
		public void Decode(System.Xml.XmlReader reader, bool asGroup) {
			Init();
			if (!asGroup && reader.IsEmptyElement) {
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("nodes");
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
 if (elemName.Equals("nodes")) {
 nodes = new DSRC.NodeSetXY();
 nodes.Decode(reader, false);
// After nodes, the reader must sit on either another element, which is taken as an extension, or
// the enclosing end tag.
reader.MoveToContent();
if (reader.NodeType != System.Xml.XmlNodeType.Element &&
 reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new System.Xml.XmlException("tag expected");
 }
 } else {
throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(elemName);
 }

} else {
throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("nodes");
 }
		

			// Each trailing element is captured whole as character data and stored at the next
			// index (0, 1, 2 and so on); extElem1 is created only when the first one appears.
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
				reader.Read();
			}
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, System.String elemName) {
			if (elemName == null) {
				elemName = "ConnectionTrajectory-addGrpC";
			}
			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();
			buffer.Context.EventDispatcher.StartElement("nodes", -1);
			nodes.Encode(buffer, "nodes");
			buffer.Context.EventDispatcher.EndElement("nodes", -1);
			if (extElem1 != null) {
				extElem1.Encode(buffer);
			}
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
	}
}
