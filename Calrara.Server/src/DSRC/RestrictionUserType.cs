/*
 * A choice among basicType (a RestrictionAppliesTo), regional (a RestrictionUserType_regional) and
 * an unknown extension alternative, which is kept as opaque data. The inherited choiceID selects
 * the alternative: 1 and 2 are the root alternatives and 3 is the extension. PER writes an
 * extension bit, followed either by an index among the two root alternatives or by a small
 * extension number and a byte-aligned open type. XER selects the alternative by child element name
 * and captures unrecognised names as raw text. _decodedExtIndex carries the extension number from
 * a PER decode to a later PER encode.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {
#region ---- RestrictionUserType: definition ----

public class RestrictionUserType : Asn1Choice, Asn1XerDecodeMethod {
	public const byte _BASICTYPE = 1;
	public const byte _REGIONAL = 2;
	public const byte _EXTELEM1 = 3; // optional extension

	/// <summary>
	/// Zero until a PER decode reads an extension alternative; Encode adds it when it rebuilds the
	/// extension number.
	/// </summary>
	private int _decodedExtIndex = 0;

	public string AsnTypeName {
		get { return "RestrictionUserType"; }
	}


	static RestrictionUserType() {
		Asn1Type._SetKey2(_DSRCValues._rtkey);
    }

	public RestrictionUserType() {
	}

	/// <summary>
	/// No check is made that the element's type fits choiceId, so a mismatch surfaces as a cast
	/// exception on encode.
	/// </summary>
	public RestrictionUserType(byte choiceId_, Asn1Type element_) {
		SetElement(choiceId_, element_);
	}

	/// <summary>
	/// Name used for the dispatcher events; any choiceID other than 1, 2 or 3 gives "UNDEFINED".
	/// </summary>
	public override string ElemName { get {
		switch (choiceID) {
			case _BASICTYPE: return "basicType";
			case _REGIONAL: return "regional";
			case _EXTELEM1: return "...";
		}
		return "UNDEFINED";
	} }

	public void Set_basicType(RestrictionAppliesTo value) {
		SetElement(_BASICTYPE, value);
	}

	public void Set_regional(RestrictionUserType_regional value) {
		SetElement(_REGIONAL, value);
	}


#endregion ---- end RestrictionUserType definition

#region ---- RestrictionUserType: methods ----

	/*-----------------------------------------------------------------------*/
	/* method Decode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Decode(Asn1PerDecodeBuffer buffer) {
		Asn1PerDecodeBuffer extbuf___ = null;
		// The extension bit comes first: when it is clear, one of the two root alternatives
		// follows.
		bool extbit___ = buffer.DecodeBit("extbit");

		if (!extbit___) {
			// Index over the two root alternatives: 0 becomes choiceID 1 (basicType) and 1 becomes
			// choiceID 2 (regional).
			int index = (int) buffer.DecodeConsWholeNumber(2, "index");
			choiceID = (byte) (index + 1);  // choiceID is 1-based, so increment index by 1

			buffer.Context.EventDispatcher.StartElement(ElemName, -1);
			switch (index) {
				case 0: {
					int _v1 = DSRC.RestrictionAppliesTo.DecodeEnumValue(buffer);
					RestrictionAppliesTo _s1 = RestrictionAppliesTo.ValueOf(_v1);
					element = _s1;
					break;
				}
				case 1: {
					RestrictionUserType_regional _s1 = new RestrictionUserType_regional();
					_s1.Decode(buffer);
					element = _s1;
					break;
				}
				default:
					throw new Asn1InvalidChoiceOptionException(buffer, index);
			}
		} else { // (extbit___) // extension choice
			// Extension alternatives carry their own small number, counted from 0 and independent
			// of the root index.
			int index = buffer.DecodeSmallNonNegWholeNumber();
			// Extension index 0 gives 3; SetElement below still stores _EXTELEM1 for any index, so
			// the index is saved separately.
			choiceID = (byte) (index + _EXTELEM1); // choiceID is 1-based, so increment index by 1, plus _EXTELEM1

			buffer.Context.EventDispatcher.StartElement(ElemName, -1);
			// The open-type content starts on a byte boundary, so the buffer aligns first; Encode
			// aligns at the same point.
			buffer.ByteAlign();
			Asn1OpenType _choice1 = new Asn1OpenType();
			_choice1.Decode(buffer);
			SetElement(_EXTELEM1, _choice1);
			// When choiceID is then 3, Encode writes 3 - 3 + index, so a decoded index of 2 is
			// written back as 2.
			_decodedExtIndex = index;
		}

		buffer.Context.EventDispatcher.EndElement(ElemName, -1);

		if (extbuf___ != null) buffer = extbuf___; 
    }

	/*-----------------------------------------------------------------------*/
	/* method Encode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Encode(Asn1PerEncodeBuffer buffer) {
		// Any choiceID above 2 takes the extension path; for example, 3 sets the bit.
		bool extbit___ = (choiceID>_REGIONAL);
		buffer.EncodeBit(extbit___, "extbit");

		if (!extbit___) {
			// Writes choiceID 1 or 2 as index 0 or 1, the inverse of the decoder's index + 1.
			buffer.EncodeConsWholeNumber((choiceID - 1), 2, "index");
			buffer.Context.EventDispatcher.StartElement("ElemName", -1);
			switch (choiceID) {
				case _BASICTYPE:
					DSRC.RestrictionAppliesTo _v1 = (RestrictionAppliesTo)element;
					_v1.Encode(buffer);
					break;
				case _REGIONAL:
					RestrictionUserType_regional _v2 = (RestrictionUserType_regional)element;
					_v2.Encode(buffer);
					break;
				default:
					throw new Asn1InvalidChoiceOptionException();
			}
		} else { // (extbit___) // extension choice
			// Extension index is written relative to _EXTELEM1 plus the saved index, the inverse of
			// the decoder's mapping.
			buffer.EncodeSmallNonNegWholeNumber(choiceID - _EXTELEM1 + _decodedExtIndex);
			buffer.Context.EventDispatcher.StartElement("ElemName", -1);
			Asn1OpenType extElem1 = (Asn1OpenType)element;
			buffer.ByteAlign();
			extElem1.Encode(buffer);
		}

		buffer.Context.EventDispatcher.EndElement("ElemName", -1);
    }

	/*-----------------------------------------------------------------------*/
	/* method Decode                                                         */
	/*-----------------------------------------------------------------------*/
	public void DecodeDocument(XmlReader reader) {
		reader.Read();
		if (!reader.IsStartElement()) {
			throw new Asn1Exception("start tag expected");
		}
		Decode(reader, false);
	}


	/*-----------------------------------------------------------------------*/
	/* method Decode                                                         */
	/*-----------------------------------------------------------------------*/
	public void Decode(XmlReader reader, bool asGroup) {
		// With asGroup true (as the list decoder uses it), the reader is already on the
		// alternative's element. With asGroup false, a wrapper is consumed first. An empty wrapper
		// or a missing child element throws invalid-choice.
		if (asGroup || !reader.IsEmptyElement) {
			if (!asGroup) {
				reader.Read();
				reader.MoveToContent();

				if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
					throw new XmlException("tag expected"); 
				}
			}

			System.String nodeName = null;
			if (reader.NodeType == XmlNodeType.Element) {
				nodeName = reader.LocalName;
				// basicType must hold exactly one child element with empty content, whose local
				// name is the enumeration value: <basicType><x/></basicType> gives sval "x". Text
				// or nested content throws.
				if (nodeName.Equals("basicType")) {
					if (reader.IsEmptyElement) { throw new Asn1Exception("unexpected empty element"); }
					reader.Read();
					reader.MoveToContent();

					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
						throw new XmlException("tag expected"); 
					}
					if (reader.NodeType != XmlNodeType.Element) { throw new Asn1Exception("empty element content"); }
					System.String sval = reader.LocalName;
					if (!reader.IsEmptyElement) {
						reader.Read();
						reader.MoveToContent();

						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
							throw new XmlException("tag expected"); 
						}
						if (reader.NodeType != XmlNodeType.EndElement) {
							throw new Asn1Exception("non-empty element content");
						}
					}
					// Steps past the value element, whether it was self-closing or had its own end
					// tag.
					reader.Read();

					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
						throw new XmlException("tag expected"); 
					}
					// Only one value element is allowed inside basicType.
					if (reader.NodeType != XmlNodeType.EndElement) {
						throw new Asn1Exception("end of element content expected");
					}
					reader.Read();


					// ParseValue maps the name to its number, and ValueOf wraps that number as a
					// RestrictionAppliesTo.
					int _v1 = DSRC.RestrictionAppliesTo.ParseValue(sval);
					RestrictionAppliesTo _s1 = RestrictionAppliesTo.ValueOf(_v1);
					Set_basicType(_s1);
				} else if (nodeName.Equals("regional")) {
					RestrictionUserType_regional _s1 = new RestrictionUserType_regional();
					_s1.Decode(reader, false);
					Set_regional(_s1);
				} else {
					// extension element, save it as open type
					Asn1ChoiceExt chext = new Asn1ChoiceExt();
					chext.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
					SetElement(_EXTELEM1, chext);
				}

				// Leaves the reader on the next tag, which in group mode lets the list decoder
				// loop over sibling alternatives.
				reader.MoveToContent();
				if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
					throw new XmlException("tag expected"); 
				}
			} else {
				throw new Asn1InvalidChoiceOptionException();
			}
		} else {
			throw new Asn1InvalidChoiceOptionException();
		}

		// Only when there is a wrapper does Read step past its closing tag; in group mode the
		// reader stays on the next sibling.
		if (!asGroup) {
			reader.Read();
		}


	}
	
	/*-----------------------------------------------------------------------*/
	/* method Encode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Encode(Asn1XerEncoder buffer, System.String elemName) {
		// A null elemName falls back to the type name. An empty elemName writes only the
		// alternative's own element, with no wrapper, which is how RestrictionUserTypeList uses
		// it.
		if (elemName == null) elemName="RestrictionUserType";
		if (elemName.Length > 0) { // if empty -> group ref.
			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();
		}
		switch (choiceID) {
			case _BASICTYPE: {
				RestrictionAppliesTo _v1 = (RestrictionAppliesTo)element;
				buffer.Context.EventDispatcher.StartElement("basicType", -1);
				_v1.Encode(buffer, "basicType");
				buffer.Context.EventDispatcher.EndElement("basicType", -1);
				break;
			}
			case _REGIONAL: {
				RestrictionUserType_regional _v2 = (RestrictionUserType_regional)element;
				buffer.Context.EventDispatcher.StartElement("regional", -1);
				_v2.Encode(buffer, "regional");
				buffer.Context.EventDispatcher.EndElement("regional", -1);
				break;
			}
			case _EXTELEM1:
			{
				// The stored element is written back through EncodeAsExtension, and the cast
				// requires it to be an Asn1OpenType.
				Asn1OpenType extElem1 = (Asn1OpenType)element;
				extElem1.EncodeAsExtension(buffer);
				break;
			}
			default:
				throw new Asn1InvalidChoiceOptionException();
		}
		if (elemName.Length > 0) { // if empty -> group ref.
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
	}


#endregion ---- end RestrictionUserType: methods ----
}
} // end namespace DSRC
