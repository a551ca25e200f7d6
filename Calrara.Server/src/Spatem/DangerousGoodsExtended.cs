/*
 * Holds one dangerous-goods record of eight fields and converts it to and from two forms: a
 * bit-level PER buffer and XML read with an XmlReader or written with an XER encoder. The first
 * five fields are required and the last three are optional strings, where null means absent.
 * Decoding starts with Init to clear every field, then fills the fields in one fixed order, which
 * both encodings share. The same limits apply on every path: 0..9999 for unNumber and 1..24
 * characters for each optional string, either passed to the runtime calls or checked here.
 * GetElementCount, GetElementValue and GetElementName expose the same eight fields by index.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
	/// <summary>
	/// Sequence type whose fields are public and may be null. A null optional field means the field
	/// is absent. A null required field makes the PER Encode throw.
	/// </summary>
	public class DangerousGoodsExtended : Asn1Seq , Asn1XerDecodeMethod
	{
		/// <summary>
		/// Runs once, before the first instance is created or any static member is used. It passes
		/// _ITS_ContainerValues._rtkey to Asn1Type._SetKey2, so that call has happened before any
		/// encode or decode of this type.
		/// </summary>
		static DangerousGoodsExtended() {
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}
		/// <summary>
		/// Returns the same literal that the XER Encode uses as the default element name.
		/// </summary>
		public string AsnTypeName { get { return "DangerousGoodsExtended"; } }

		/// <summary>
		/// Leaves all eight fields null through Init, ready for a Decode call or for setting fields
		/// one by one.
		/// </summary>
		public DangerousGoodsExtended() {
			Init();
		}

		/// <summary>
		/// Stores the given wrapper objects by reference and checks nothing; range and length
		/// limits are enforced only when encoding or decoding.
		/// </summary>
		public DangerousGoodsExtended(
			DangerousGoodsBasic dangerousGoodsType_,
			Asn1Integer unNumber_,
			Asn1Boolean elevatedTemperature_,
			Asn1Boolean tunnelsRestricted_,
			Asn1Boolean limitedQuantity_,
			Asn1IA5String emergencyActionCode_,
			Asn1IA5String phoneNumber_,
			Asn1UTF8String companyName_
			)
		{
			dangerousGoodsType = dangerousGoodsType_;
			unNumber = unNumber_;
			elevatedTemperature = elevatedTemperature_;
			tunnelsRestricted = tunnelsRestricted_;
			limitedQuantity = limitedQuantity_;
			emergencyActionCode = emergencyActionCode_;
			phoneNumber = phoneNumber_;
			companyName = companyName_;
		}

		/// <summary>
		/// The three optional fields stay null, so both encoders omit them and the PER Encode
		/// writes presence bits 0,0,0.
		/// </summary>
		public DangerousGoodsExtended(
			DangerousGoodsBasic dangerousGoodsType_,
			Asn1Integer unNumber_,
			Asn1Boolean elevatedTemperature_,
			Asn1Boolean tunnelsRestricted_,
			Asn1Boolean limitedQuantity_
			)
		{
			dangerousGoodsType = dangerousGoodsType_;
			unNumber = unNumber_;
			elevatedTemperature = elevatedTemperature_;
			tunnelsRestricted = tunnelsRestricted_;
			limitedQuantity = limitedQuantity_;
		}

		/// <summary>
		/// Wraps plain values in new runtime objects. A null string still produces a non-null
		/// wrapper, so that field counts as present to both encoders.
		/// </summary>
		public DangerousGoodsExtended(
			DangerousGoodsBasic dangerousGoodsType_,
			long unNumber_,
			bool elevatedTemperature_,
			bool tunnelsRestricted_,
			bool limitedQuantity_,
			string emergencyActionCode_,
			string phoneNumber_,
			string companyName_
			)
		{
			dangerousGoodsType = dangerousGoodsType_;
			unNumber = new Asn1Integer( unNumber_ );
			elevatedTemperature = new Asn1Boolean( elevatedTemperature_ );
			tunnelsRestricted = new Asn1Boolean( tunnelsRestricted_ );
			limitedQuantity = new Asn1Boolean( limitedQuantity_ );
			emergencyActionCode = new Asn1IA5String( emergencyActionCode_ );
			phoneNumber = new Asn1IA5String( phoneNumber_ );
			companyName = new Asn1UTF8String( companyName_ );
		}

		/// <summary>
		/// Same wrapping as above, with the three optional fields left null and therefore absent.
		/// </summary>
		public DangerousGoodsExtended(
			DangerousGoodsBasic dangerousGoodsType_,
			long unNumber_,
			bool elevatedTemperature_,
			bool tunnelsRestricted_,
			bool limitedQuantity_
			)
		{
			dangerousGoodsType = dangerousGoodsType_;
			unNumber = new Asn1Integer( unNumber_ );
			elevatedTemperature = new Asn1Boolean( elevatedTemperature_ );
			tunnelsRestricted = new Asn1Boolean( tunnelsRestricted_ );
			limitedQuantity = new Asn1Boolean( limitedQuantity_ );
		}

		/// <summary>
		/// Declaration order matches element indices 0..7 and the order on the wire in both
		/// encodings, so reordering here means changing every switch and codec method too.
		/// </summary>
		public DangerousGoodsBasic dangerousGoodsType;
		/// <summary>
		/// Holds a value that must fall in 0..9999. Both encoders and both decoders pass or check
		/// these bounds.
		/// </summary>
		public Asn1Integer unNumber;
		public Asn1Boolean elevatedTemperature;
		public Asn1Boolean tunnelsRestricted;
		public Asn1Boolean limitedQuantity;
		/// <summary>
		/// Optional: null means absent. When present, it must be 1..24 characters long.
		/// </summary>
		public Asn1IA5String emergencyActionCode;

		public Asn1IA5String phoneNumber;

		/// <summary>
		/// Optional UTF-8 text, with the same 1..24 length limit as the two IA5 strings above.
		/// </summary>
		public Asn1UTF8String companyName;


		/// <summary>
		/// Both Decode methods call this first, so an optional field missing from the input ends up
		/// null instead of keeping a value from an earlier decode into the same object.
		/// </summary>
		public void Init() {
			dangerousGoodsType = null;
			unNumber = null;
			elevatedTemperature = null;
			tunnelsRestricted = null;
			limitedQuantity = null;

			emergencyActionCode = null;
			phoneNumber = null;
			companyName = null;

		}

		/// <summary>
		/// Must equal the number of cases handled in GetElementValue and GetElementName.
		/// </summary>
		public override int GetElementCount() {
			return 8;
		}
		/// <summary>
		/// Maps indices 0..7 to the fields in declaration order. Any other index returns null,
		/// which looks the same as an unset field.
		/// </summary>
		public override System.Object GetElementValue(int index) {
			switch (index) {

			case 0: return dangerousGoodsType;
			case 1: return unNumber;
			case 2: return elevatedTemperature;
			case 3: return tunnelsRestricted;
			case 4: return limitedQuantity;

			case 5: return emergencyActionCode;
			case 6: return phoneNumber;
			case 7: return companyName;
			}
			return null;
		}

		/// <summary>
		/// Returns the same element names that the XML Decode and Encode use.
		/// </summary>
		public override string GetElementName(int index) {
			switch (index) {
			case 0: return "dangerousGoodsType";
			case 1: return "unNumber";
			case 2: return "elevatedTemperature";
			case 3: return "tunnelsRestricted";
			case 4: return "limitedQuantity";

			case 5: return "emergencyActionCode";
			case 6: return "phoneNumber";
			case 7: return "companyName";
			}
			return null;
		}


		/// <summary>
		/// Reads the three presence bits first, then the five required fields, then each optional
		/// string only if its bit was set. For example, bits 1,0,1 mean emergencyActionCode and
		/// companyName follow limitedQuantity, while phoneNumber stays null.
		/// </summary>
		public override void Decode (Asn1PerDecodeBuffer buffer) {
			Init();

			// These bits must be read before any field, because Encode writes them at the head of
			// the record in this same order.
			bool emergencyActionCodePresent = buffer.DecodeBit ("emergencyActionCodePresent");
			bool phoneNumberPresent = buffer.DecodeBit ("phoneNumberPresent");
			bool companyNamePresent = buffer.DecodeBit ("companyNamePresent");

			// decode dangerousGoodsType;
			buffer.Context.EventDispatcher.StartElement ("dangerousGoodsType", -1);
			// The enumerated value is read as an integer and then turned into a
			// DangerousGoodsBasic through ValueOf.
			int enumValue = DangerousGoodsBasic.DecodeEnumValue(buffer);
			dangerousGoodsType = DangerousGoodsBasic.ValueOf(enumValue);
			buffer.Context.EventDispatcher.EndElement ("dangerousGoodsType", -1);

			// decode unNumber;
			buffer.Context.EventDispatcher.StartElement ("unNumber", -1);
			unNumber = new Asn1Integer ();
			// The bounds 0 and 9999 must match the Encode call, or the bits that follow are read
			// out of step.
			unNumber.Decode (buffer, 0, 9999);
			buffer.Context.EventDispatcher.EndElement ("unNumber", -1);

			// decode elevatedTemperature;
			buffer.Context.EventDispatcher.StartElement ("elevatedTemperature", -1);
			elevatedTemperature = new Asn1Boolean ();
			elevatedTemperature.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("elevatedTemperature", -1);

			// decode tunnelsRestricted;
			buffer.Context.EventDispatcher.StartElement ("tunnelsRestricted", -1);
			tunnelsRestricted = new Asn1Boolean ();
			tunnelsRestricted.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("tunnelsRestricted", -1);

			// decode limitedQuantity;
			buffer.Context.EventDispatcher.StartElement ("limitedQuantity", -1);
			limitedQuantity = new Asn1Boolean ();
			limitedQuantity.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("limitedQuantity", -1);
			// Optional strings are read in the fixed order emergencyActionCode, phoneNumber,
			// companyName, matching the order of the presence bits.
			if (emergencyActionCodePresent) {
				buffer.Context.EventDispatcher.StartElement ("emergencyActionCode", -1);
				emergencyActionCode = new Asn1IA5String ();
				// The length bounds 1 and 24 must match the ones passed in Encode.
				emergencyActionCode.Decode (buffer, null, 1, 24);
				buffer.Context.EventDispatcher.EndElement ("emergencyActionCode", -1);
			} else {
				emergencyActionCode = null;
			}
			if (phoneNumberPresent) {
				buffer.Context.EventDispatcher.StartElement ("phoneNumber", -1);
				phoneNumber = new Asn1IA5String ();
				phoneNumber.Decode (buffer, null, 1, 24);
				buffer.Context.EventDispatcher.EndElement ("phoneNumber", -1);
			} else {
				phoneNumber = null;
			}
			if (companyNamePresent) {
				buffer.Context.EventDispatcher.StartElement ("companyName", -1);
				companyName = new Asn1UTF8String ();
				// The UTF-8 decode takes only the length bounds, with no extra argument like the
				// null passed to the IA5 calls.
				companyName.Decode (buffer, 1, 24);
				buffer.Context.EventDispatcher.EndElement ("companyName", -1);
			} else {
				companyName = null;
			}
		} // Decode


		/// <summary>
		/// Writes one presence bit per optional field, then the required fields, then the present
		/// optional ones. When a required field is null, the exception is raised after the presence
		/// bits and any earlier fields are already in the buffer, so the buffer holds a partial
		/// record.
		/// </summary>
		public override void Encode (Asn1PerEncodeBuffer buffer) {

			// encode presence bits for optional fields
			buffer.EncodeBit( emergencyActionCode != null, null );
			// A bit is 1 when the field is non-null. With only phoneNumber set, the three bits are
			// 0,1,0.
			buffer.EncodeBit( phoneNumber != null, null );
			buffer.EncodeBit( companyName != null, null );

			// encode dangerousGoodsType;
			if (dangerousGoodsType != null) {
				buffer.Context.EventDispatcher.StartElement ("dangerousGoodsType", -1);
				dangerousGoodsType.Encode (buffer);
				buffer.Context.EventDispatcher.EndElement ("dangerousGoodsType", -1);
			} else {
				// Thrown for a null required field. The Decode counterpart never leaves a required
				// field null.
				throw new Asn1MissingRequiredException ("dangerousGoodsType");
			}

			// encode unNumber;
			if (unNumber != null) {
				buffer.Context.EventDispatcher.StartElement ("unNumber", -1);
				// Bounds must stay the same as in Decode.
				unNumber.Encode (buffer, 0, 9999);
				buffer.Context.EventDispatcher.EndElement ("unNumber", -1);
			} else {
				throw new Asn1MissingRequiredException ("unNumber");
			}

			// encode elevatedTemperature;
			if (elevatedTemperature != null) {
				buffer.Context.EventDispatcher.StartElement ("elevatedTemperature", -1);
				elevatedTemperature.Encode (buffer);
				buffer.Context.EventDispatcher.EndElement ("elevatedTemperature", -1);
			} else {
				throw new Asn1MissingRequiredException ("elevatedTemperature");
			}

			// encode tunnelsRestricted;
			if (tunnelsRestricted != null) {
				buffer.Context.EventDispatcher.StartElement ("tunnelsRestricted", -1);
				tunnelsRestricted.Encode (buffer);
				buffer.Context.EventDispatcher.EndElement ("tunnelsRestricted", -1);
			} else {
				throw new Asn1MissingRequiredException ("tunnelsRestricted");
			}

			// encode limitedQuantity;
			if (limitedQuantity != null) {
				buffer.Context.EventDispatcher.StartElement ("limitedQuantity", -1);
				limitedQuantity.Encode (buffer);
				buffer.Context.EventDispatcher.EndElement ("limitedQuantity", -1);
			} else {
				throw new Asn1MissingRequiredException ("limitedQuantity");
			}
			// Each optional field is written only when its presence bit was 1, keeping the bits
			// and the data in step.
			if (emergencyActionCode != null) {
				buffer.Context.EventDispatcher.StartElement ("emergencyActionCode", -1);
				emergencyActionCode.Encode (buffer, null, 1, 24);
				buffer.Context.EventDispatcher.EndElement ("emergencyActionCode", -1);
			}
			if (phoneNumber != null) {
				buffer.Context.EventDispatcher.StartElement ("phoneNumber", -1);
				phoneNumber.Encode (buffer, null, 1, 24);
				buffer.Context.EventDispatcher.EndElement ("phoneNumber", -1);
			}
			if (companyName != null) {
				buffer.Context.EventDispatcher.StartElement ("companyName", -1);
				companyName.Encode (buffer, 1, 24);
				buffer.Context.EventDispatcher.EndElement ("companyName", -1);
			}
		} // Encode

		/// <summary>
		/// Entry point for a whole XML document whose root element is this record.
		/// </summary>
		public void DecodeDocument (XmlReader reader)
		{
			// Read moves to the first node. IsStartElement then skips non-content nodes such as a
			// declaration or whitespace and tests for a start tag.
			reader.Read();
			// Move to first element start tag
			if (!reader.IsStartElement()) {
				throw new Asn1Exception ("start tag expected");
			}

			// asGroup false means the current element is the wrapper, and its children are the
			// fields.
			Decode (reader, false);
		}

		/// <summary>
		/// Reads the fields as child elements in fixed order. With asGroup true, it reads them at
		/// the current position without a wrapper. A wrong element name throws Asn1XmlUnexpElemExc.
		/// Reaching an end tag where a required field should be throws
		/// Asn1MissingRequiredException.
		/// </summary>
		public void Decode (XmlReader reader, bool asGroup)
		{
			Init();

			// An empty wrapper such as <DangerousGoodsExtended/> without asGroup goes to the else
			// branch below.
			if (asGroup || ! reader.IsEmptyElement) {
				string elemName = null;
				if (! asGroup) {
					// Move to first element nested within current element
					reader.Read();
					// MoveToContent skips whitespace and comments. Any text left here is rejected,
					// because only tags are allowed between fields.
					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
						throw new XmlException ("tag expected");
					}
				}

				// decode dangerousGoodsType;
				if (reader.NodeType == XmlNodeType.Element) {
					// The enumerated value is written as an empty child element named after the
					// value, as in <dangerousGoodsType><name/></dangerousGoodsType>. The child's
					// local name becomes the value.
					elemName = reader.LocalName;
					if (elemName.Equals ("dangerousGoodsType")) {
						// A self-closing <dangerousGoodsType/> carries no value child, so it is
						// rejected.
						if (reader.IsEmptyElement) {
							throw new Asn1Exception ("unexpected empty element");
						}
						reader.Read();
						reader.MoveToContent();
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
						// An end tag right after the start tag means the value child is missing.
						if (reader.NodeType != XmlNodeType.Element) {
							throw new Asn1Exception ("empty element content");
						}
						string value_dangerousGoodsType = reader.LocalName;
						// The value child may be written as <name/> or <name></name>, but nothing
						// may appear inside it.
						if (! reader.IsEmptyElement) {
							reader.Read();
							reader.MoveToContent();
							if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
								throw new XmlException ("tag expected");
							}
							if (reader.NodeType != XmlNodeType.EndElement) {
								throw new Asn1Exception ("non-empty element content");
							}
						}
						reader.Read();
						reader.MoveToContent();
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
						// A second child after the value element is rejected.
						if (reader.NodeType != XmlNodeType.EndElement) {
							throw new Asn1Exception ("end of element content expected");
						}
						reader.Read();
						// ParseValue turns the child's name into an integer, and ValueOf turns
						// that integer into the field value.
						int enumValue_dangerousGoodsType = DangerousGoodsBasic.ParseValue( value_dangerousGoodsType );
						dangerousGoodsType = DangerousGoodsBasic.ValueOf(enumValue_dangerousGoodsType);
						// Each field block ends here, with the reader on the next sibling element
						// or the parent's end tag. The next block's NodeType test relies on this.
						reader.MoveToContent ();
						if ( (reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
					} else {
						throw new Asn1XmlUnexpElemExc (elemName);
					}
				} else {
					throw new Asn1MissingRequiredException ("dangerousGoodsType");
				}

				// decode unNumber;
				if (reader.NodeType == XmlNodeType.Element) {
					elemName = reader.LocalName;
					if (elemName.Equals ("unNumber")) {
						unNumber = new Asn1Integer ();
						// ReadElementContentAsString reads the text content and moves the reader
						// past this element's end tag.
						string value_unNumber = reader.ReadElementContentAsString ();
						unNumber.DecodeXER (value_unNumber, null);
						// The range is checked only after parsing: "9999" passes, while "10000"
						// and "-1" throw Asn1ConsVioException.
						if ((unNumber.mValue < 0) || (unNumber.mValue > 9999)) {
							throw new Asn1ConsVioException ("unNumber.mValue", unNumber.mValue);
						}
						reader.MoveToContent ();
						if ( (reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
					} else {
						throw new Asn1XmlUnexpElemExc (elemName);
					}
				} else {
					throw new Asn1MissingRequiredException ("unNumber");
				}

				// decode elevatedTemperature;
				if (reader.NodeType == XmlNodeType.Element) {
					elemName = reader.LocalName;
					if (elemName.Equals ("elevatedTemperature")) {
						// The boolean uses the same empty-child form as the enumerated value, for
						// example <elevatedTemperature><true/></elevatedTemperature>. The child's
						// local name goes to DecodeXER below.
						elevatedTemperature = new Asn1Boolean ();
						if (reader.IsEmptyElement) {
							throw new Asn1Exception ("unexpected empty element");
						}
						reader.Read();
						reader.MoveToContent();
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
						if (reader.NodeType != XmlNodeType.Element) {
							throw new Asn1Exception ("empty element content");
						}
						string value_elevatedTemperature = reader.LocalName;
						if (! reader.IsEmptyElement) {
							reader.Read();
							reader.MoveToContent();
							if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
								throw new XmlException ("tag expected");
							}
							if (reader.NodeType != XmlNodeType.EndElement) {
								throw new Asn1Exception ("non-empty element content");
							}
						}
						reader.Read();
						reader.MoveToContent();
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
						if (reader.NodeType != XmlNodeType.EndElement) {
							throw new Asn1Exception ("end of element content expected");
						}
						reader.Read();
						elevatedTemperature.DecodeXER(value_elevatedTemperature, null);
						reader.MoveToContent ();
						if ( (reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
					} else {
						throw new Asn1XmlUnexpElemExc (elemName);
					}
				} else {
					throw new Asn1MissingRequiredException ("elevatedTemperature");
				}

				// decode tunnelsRestricted;
				if (reader.NodeType == XmlNodeType.Element) {
					elemName = reader.LocalName;
					if (elemName.Equals ("tunnelsRestricted")) {
						// Same empty-child boolean form as elevatedTemperature.
						tunnelsRestricted = new Asn1Boolean ();
						if (reader.IsEmptyElement) {
							throw new Asn1Exception ("unexpected empty element");
						}
						reader.Read();
						reader.MoveToContent();
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
						if (reader.NodeType != XmlNodeType.Element) {
							throw new Asn1Exception ("empty element content");
						}
						string value_tunnelsRestricted = reader.LocalName;
						if (! reader.IsEmptyElement) {
							reader.Read();
							reader.MoveToContent();
							if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
								throw new XmlException ("tag expected");
							}
							if (reader.NodeType != XmlNodeType.EndElement) {
								throw new Asn1Exception ("non-empty element content");
							}
						}
						reader.Read();
						reader.MoveToContent();
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
						if (reader.NodeType != XmlNodeType.EndElement) {
							throw new Asn1Exception ("end of element content expected");
						}
						reader.Read();
						tunnelsRestricted.DecodeXER(value_tunnelsRestricted, null);
						reader.MoveToContent ();
						if ( (reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
					} else {
						throw new Asn1XmlUnexpElemExc (elemName);
					}
				} else {
					throw new Asn1MissingRequiredException ("tunnelsRestricted");
				}

				// decode limitedQuantity;
				if (reader.NodeType == XmlNodeType.Element) {
					elemName = reader.LocalName;
					if (elemName.Equals ("limitedQuantity")) {
						// Same empty-child boolean form as elevatedTemperature.
						limitedQuantity = new Asn1Boolean ();
						if (reader.IsEmptyElement) {
							throw new Asn1Exception ("unexpected empty element");
						}
						reader.Read();
						reader.MoveToContent();
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
						if (reader.NodeType != XmlNodeType.Element) {
							throw new Asn1Exception ("empty element content");
						}
						string value_limitedQuantity = reader.LocalName;
						if (! reader.IsEmptyElement) {
							reader.Read();
							reader.MoveToContent();
							if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
								throw new XmlException ("tag expected");
							}
							if (reader.NodeType != XmlNodeType.EndElement) {
								throw new Asn1Exception ("non-empty element content");
							}
						}
						reader.Read();
						reader.MoveToContent();
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
						if (reader.NodeType != XmlNodeType.EndElement) {
							throw new Asn1Exception ("end of element content expected");
						}
						reader.Read();
						limitedQuantity.DecodeXER(value_limitedQuantity, null);
						reader.MoveToContent ();
						if ( (reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						}
					} else {
						throw new Asn1XmlUnexpElemExc (elemName);
					}
				} else {
					throw new Asn1MissingRequiredException ("limitedQuantity");
				}
				// The optional block is entered only when another element follows limitedQuantity.
				// elemName always holds the element the reader is on, so each check tests the next
				// element, and each optional field may appear at most once and in fixed order.
				if (reader.NodeType == XmlNodeType.Element) {
					elemName = reader.LocalName;
					// If this test fails, for example when phoneNumber comes first, the block is
					// skipped and the same elemName is tried against the later fields.
					if (elemName.Equals ("emergencyActionCode")) {
						emergencyActionCode = new Asn1IA5String ();
						string value_emergencyActionCode = reader.ReadElementContentAsString ();
						emergencyActionCode.DecodeXER (value_emergencyActionCode, null);
						// Lengths are checked after decoding: an empty string (length 0) or one of
						// 25 characters throws Asn1ConsVioException.
						if ((emergencyActionCode.Length < 1) || (emergencyActionCode.Length > 24)) {
							throw new Asn1ConsVioException ("emergencyActionCode.Length", emergencyActionCode.Length);
						}
						reader.MoveToContent ();
						if ( (reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						} else if (reader.NodeType == XmlNodeType.Element) {
							// Updates elemName for the next check. If the reader is instead on an
							// end tag, the old name stays, and it matches none of the later
							// checks.
							elemName = reader.LocalName;
						}
					}
					// An out-of-order sequence such as phoneNumber followed by emergencyActionCode
					// is read up to phoneNumber. The leftover element is then caught after the
					// block when asGroup is false.
					if (elemName.Equals ("phoneNumber")) {
						phoneNumber = new Asn1IA5String ();
						string value_phoneNumber = reader.ReadElementContentAsString ();
						phoneNumber.DecodeXER (value_phoneNumber, null);
						if ((phoneNumber.Length < 1) || (phoneNumber.Length > 24)) {
							throw new Asn1ConsVioException ("phoneNumber.Length", phoneNumber.Length);
						}
						reader.MoveToContent ();
						if ( (reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						} else if (reader.NodeType == XmlNodeType.Element) {
							elemName = reader.LocalName;
						}
					}
					if (elemName.Equals ("companyName")) {
						companyName = new Asn1UTF8String ();
						string value_companyName = reader.ReadElementContentAsString ();
						companyName.DecodeXER (value_companyName, null);
						// Same 1..24 limit as the IA5 fields; Length here is whatever the runtime
						// UTF-8 type reports.
						if ((companyName.Length < 1) || (companyName.Length > 24)) {
							throw new Asn1ConsVioException ("companyName.Length", companyName.Length);
						}
						reader.MoveToContent ();
						if ( (reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
							throw new XmlException ("tag expected");
						} else if (reader.NodeType == XmlNodeType.Element) {
							elemName = reader.LocalName;
						}
					}
				}
				// Without a wrapper, any element still present is unexpected. Otherwise Read
				// consumes the wrapper's end tag. In group mode, leftover elements are left for
				// the caller.
				if (! asGroup) {
					if (reader.NodeType == XmlNodeType.Element) {
						throw new Asn1XmlUnexpElemExc (reader.LocalName);
					}
					reader.Read ();
				}
			} else {
				// An empty wrapper element is reported as a missing first required field.
				throw new Asn1MissingRequiredException ("dangerousGoodsType");
			}
		}  // Decode()


		/// <summary>
		/// Writes a wrapper element named elemName, with the type name used when elemName is null.
		/// Inside it, the fields go in the same order the XML Decode expects, and absent optional
		/// strings are skipped.
		/// </summary>
		public override void Encode (Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null) {
				elemName = "DangerousGoodsExtended";
			}
			// The casts after this line require the encoder to be an Asn1XmlXerEncoder. Any other
			// Asn1XerEncoder fails with InvalidCastException. IncrLevel here pairs with DecrLevel
			// before the end tag.
			buffer.EncodeStartElement(elemName);
			((Asn1XmlXerEncoder)buffer).IncrLevel();

			// encode dangerousGoodsType;
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("dangerousGoodsType", -1);
			// The child writes its own element under the name passed in.
			dangerousGoodsType.Encode (buffer, "dangerousGoodsType");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("dangerousGoodsType", -1);

			// encode unNumber;
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("unNumber", -1);
			// The range is checked before writing this field, but the wrapper start tag and
			// earlier fields are already in the output when it throws.
			if ( (unNumber.mValue < 0) || (unNumber.mValue > 9999) ) {
				throw new Asn1ConsVioException( "unNumber.mValue", unNumber.mValue );
			}
			unNumber.Encode (buffer, "unNumber");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("unNumber", -1);

			// encode elevatedTemperature;
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("elevatedTemperature", -1);
			elevatedTemperature.Encode (buffer, "elevatedTemperature");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("elevatedTemperature", -1);

			// encode tunnelsRestricted;
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("tunnelsRestricted", -1);
			tunnelsRestricted.Encode (buffer, "tunnelsRestricted");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("tunnelsRestricted", -1);

			// encode limitedQuantity;
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("limitedQuantity", -1);
			limitedQuantity.Encode (buffer, "limitedQuantity");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("limitedQuantity", -1);
			// An absent optional field produces no element at all, matching the XML Decode, which
			// treats a missing element as null.
			if (emergencyActionCode != null) {
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("emergencyActionCode", -1);
				// When present, the length must be 1..24, the same rule the XML Decode applies.
				if ( (emergencyActionCode.Length < 1) || (emergencyActionCode.Length > 24 ) ) {
					throw new Asn1ConsVioException( "emergencyActionCode.Length", emergencyActionCode.Length );
				}
				emergencyActionCode.Encode (buffer, "emergencyActionCode");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("emergencyActionCode", -1);
			}
			if (phoneNumber != null) {
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("phoneNumber", -1);
				if ( (phoneNumber.Length < 1) || (phoneNumber.Length > 24 ) ) {
					throw new Asn1ConsVioException( "phoneNumber.Length", phoneNumber.Length );
				}
				phoneNumber.Encode (buffer, "phoneNumber");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("phoneNumber", -1);
			}
			if (companyName != null) {
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement ("companyName", -1);
				if ( (companyName.Length < 1) || (companyName.Length > 24 ) ) {
					throw new Asn1ConsVioException( "companyName.Length", companyName.Length );
				}
				companyName.Encode (buffer, "companyName");
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement ("companyName", -1);
			}
			((Asn1XmlXerEncoder)buffer).DecrLevel();
			// Closes the element opened at the start under the same elemName. DecrLevel must run
			// before this so indentation returns to the caller's level.
			buffer.EncodeEndElement(elemName);
		} // Encode()

	} // DangerousGoodsExtended
} // Spatem
