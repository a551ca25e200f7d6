/*
 * A list of 1 to 16 RestrictionUserType choices, converted with PER and XER. PER writes a count
 * constrained to 1..16 and then each choice in order. In XER the items have no wrapper of their
 * own: Encode passes an empty name, so the list element directly contains alternative elements
 * such as basicType or regional. Decode reads each child in group mode. Its loop depends on the
 * choice decoder leaving the reader on the next sibling or on the list's end tag.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {
#region ---- RestrictionUserTypeList: definition ----

public class RestrictionUserTypeList : Asn1SeqOf, Asn1XerDecodeMethod {
	/// <summary>
	/// Null after the default constructor; both encoders and getLength dereference it.
	/// </summary>
	public RestrictionUserType[] elements;

	public string AsnTypeName {
		get { return "RestrictionUserTypeList"; }
	}

	static RestrictionUserTypeList() {
		Asn1Type._SetKey2(_DSRCValues._rtkey);
    }

	public RestrictionUserTypeList() {
		elements = null;
	}

	/// <summary>
	/// Creates numRecords null slots, which must be filled before encoding.
	/// </summary>
	public RestrictionUserTypeList(int numRecords) {
		elements = new RestrictionUserType[numRecords];
	}

	public RestrictionUserTypeList(RestrictionUserType[] elements_) {
		elements = elements_;
    }

	public int getLength() {
		return (elements.Length);
	}

	/// <summary>
	/// Array covariance returns the same array, not a copy.
	/// </summary>
	public override Asn1Type[] GetElementValues() {
		Asn1Type[] elements_ = elements;
		return elements_;
	}


#endregion ---- end RestrictionUserTypeList definition

#region ---- RestrictionUserTypeList: methods ----

	/*-----------------------------------------------------------------------*/
	/* method Decode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Decode(Asn1PerDecodeBuffer buffer) {
		// The size constraint is set before DecodeLength so the count is read as a bounded number;
		// a count of 2 then decodes two choices in order.
		buffer.SetSizeConstraint (1, 16);
		int lenval0 = (int) buffer.DecodeLength() ;
	
		// prepare to decode sequence-of items
		elements = new RestrictionUserType[lenval0];
		for (int i0 = 0; i0 < elements.Length; i0++) {
			buffer.Context.EventDispatcher.StartElement("elements", i0);
			elements[i0] = new RestrictionUserType();
			elements[i0].Decode(buffer); 
			buffer.Context.EventDispatcher.EndElement("elements", i0);
		}
    }

	/*-----------------------------------------------------------------------*/
	/* method Encode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Encode(Asn1PerEncodeBuffer buffer) {
		// Writes the count with the same 1..16 constraint, then the choices in Decode's order.
		buffer.SetSizeConstraint (1, 16);
		buffer.EncodeLength (elements.Length);

		// encode sequence-of components
		for (int i0 = 0; i0 < elements.Length; i0++) {
			buffer.Context.EventDispatcher.StartElement("element", i0);
			elements[i0].Encode(buffer); 
			buffer.Context.EventDispatcher.EndElement("element", i0);
		}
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
		System.String nodeName = null;

		// asGroup is not used here; the reader must be on the list's start tag. An empty list
		// yields zero items and then fails the size check.
		if (!reader.IsEmptyElement) {
			reader.Read();
			reader.MoveToContent();

			if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
				throw new XmlException("tag expected"); 
			}

			List<RestrictionUserType> vseq0 = new List<RestrictionUserType>();

			// Every child element becomes one item, whatever its name. An unrecognised name turns
			// into an extension item rather than ending the loop.
			while (reader.NodeType == XmlNodeType.Element) {
				RestrictionUserType nel0 = new RestrictionUserType();
				// Group mode makes the choice decoder treat this child as the alternative itself
				// instead of as a wrapper.
				nel0.Decode(reader, true);

				reader.MoveToContent();
				if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
					throw new XmlException("tag expected"); 
				}

				vseq0.Add (nel0);
			}

			elements = new RestrictionUserType[vseq0.Count];
			vseq0.CopyTo(elements);
			if (reader.NodeType == XmlNodeType.Element) {
				throw new Asn1XmlUnexpElemExc(reader.LocalName);
			}
			reader.Read();
		} else {
			elements = new RestrictionUserType[0];
			reader.Read();
		}

		// Checked after the whole loop, so 17 children are all decoded before the list is
		// rejected.
		if (elements.Length < 1 || elements.Length > 16) {
			throw new Asn1ConsVioException("elements.Length", elements.Length);
		}
	}
	
	/*-----------------------------------------------------------------------*/
	/* method Encode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Encode(Asn1XerEncoder buffer, System.String elemName) {
		if (elemName == null) elemName="RestrictionUserTypeList";
		buffer.EncodeStartElement(elemName);
		buffer.IncrLevel();

		// Checked after the list's start element has been written, so a failure leaves an element
		// opened in the encoder.
		if (elements.Length < 1 || elements.Length > 16) {
			throw new Asn1ConsVioException("elements.Length", elements.Length);
		}
		// encode items
		for (int i0 = 0; i0 < elements.Length; i0++) {
			buffer.Context.EventDispatcher.StartElement("elements[" + i0.ToString() + "]", -1);
			// The empty name makes each choice write only its alternative element, matching the
			// group-mode reading in Decode.
			elements[i0].Encode(buffer, "");
			buffer.Context.EventDispatcher.EndElement("elements[" + i0.ToString() + "]", -1);
		}

		buffer.DecrLevel();
		buffer.EncodeEndElement(elemName);
    }


#endregion ---- end RestrictionUserTypeList: methods ----
}
} // end namespace DSRC
