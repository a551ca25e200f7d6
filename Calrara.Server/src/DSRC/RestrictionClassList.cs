/*
 * Holds 1 to 254 RestrictionClassAssignment entries in an array and converts them with PER and
 * XER. PER writes a count constrained to 1..254 and then each entry in order. XER writes each
 * entry as a RestrictionClassAssignment element inside the list element. PER relies on the
 * buffer's size constraint for the limit, while the XER paths check the array length explicitly.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {
#region ---- RestrictionClassList: definition ----

public class RestrictionClassList : Asn1SeqOf, Asn1XerDecodeMethod {
	/// <summary>
	/// Null after the default constructor; getLength and both encoders dereference it, so it must
	/// be set first.
	/// </summary>
	public RestrictionClassAssignment[] elements;

	public string AsnTypeName {
		get { return "RestrictionClassList"; }
	}

	static RestrictionClassList() {
		Asn1Type._SetKey2(_DSRCValues._rtkey);
    }

	public RestrictionClassList() {
		elements = null;
	}

	/// <summary>
	/// Creates numRecords null slots; each one must be filled before encoding, because Encode calls
	/// into every entry.
	/// </summary>
	public RestrictionClassList(int numRecords) {
		elements = new RestrictionClassAssignment[numRecords];
	}

	public RestrictionClassList(RestrictionClassAssignment[] elements_) {
		elements = elements_;
    }

	public int getLength() {
		return (elements.Length);
	}

	/// <summary>
	/// Array covariance returns the same array, not a copy, so changes made through the result show
	/// up in elements.
	/// </summary>
	public override Asn1Type[] GetElementValues() {
		Asn1Type[] elements_ = elements;
		return elements_;
	}


#endregion ---- end RestrictionClassList definition

#region ---- RestrictionClassList: methods ----

	/*-----------------------------------------------------------------------*/
	/* method Decode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Decode(Asn1PerDecodeBuffer buffer) {
		// The size constraint has to be set before DecodeLength so the count is read as a bounded
		// number; a count of 3 then drives three assignment decodes in order.
		buffer.SetSizeConstraint (1, 254);
		int lenval0 = (int) buffer.DecodeLength() ;
	
		// prepare to decode sequence-of items
		elements = new RestrictionClassAssignment[lenval0];
		for (int i0 = 0; i0 < elements.Length; i0++) {
			buffer.Context.EventDispatcher.StartElement("elements", i0);
			elements[i0] = new RestrictionClassAssignment();
			elements[i0].Decode(buffer); 
			buffer.Context.EventDispatcher.EndElement("elements", i0);
		}
    }

	/*-----------------------------------------------------------------------*/
	/* method Encode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Encode(Asn1PerEncodeBuffer buffer) {
		// Writes the count under the same 1..254 constraint first, then the entries, in the same
		// order that Decode reads them.
		buffer.SetSizeConstraint (1, 254);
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

		// With asGroup false, the reader is on the list's start tag; with asGroup true, the first
		// entry is already current and the list has no wrapper of its own.
		if (asGroup || !reader.IsEmptyElement) {
			if (!asGroup) {
				reader.Read();
				reader.MoveToContent();

				if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
					throw new XmlException("tag expected"); 
				}
			}

			// Entries are collected in a List because their count is known only when a
			// non-matching node is reached; they are then copied into an array of exact size.
			List<RestrictionClassAssignment> vseq0 = new List<RestrictionClassAssignment>();

			while (reader.NodeType == XmlNodeType.Element) {
				nodeName = reader.LocalName;
				if (nodeName.Equals("RestrictionClassAssignment")) {
					RestrictionClassAssignment nel0 = new RestrictionClassAssignment();
					nel0.Decode(reader, false);

					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
						throw new XmlException("tag expected"); 
					}

					vseq0.Add (nel0);
				} else {
					// In group mode, a foreign element ends the list and the reader stays on it
					// for the caller; with a wrapper, it is an error.
					if (asGroup) { break; }
					throw new Asn1XmlUnexpElemExc(nodeName);
				}
			}

			elements = new RestrictionClassAssignment[vseq0.Count];
			vseq0.CopyTo(elements);
			if (!asGroup) {
				if (reader.NodeType == XmlNodeType.Element) {
					throw new Asn1XmlUnexpElemExc(reader.LocalName);
				}
				reader.Read();
			}
		} else {
			// An empty wrapper gives zero entries, which then fails the size check below.
			elements = new RestrictionClassAssignment[0];
			reader.Read();
		}

		// Checked only after everything has been collected, so 255 entries are all decoded before
		// the list is rejected.
		if (elements.Length < 1 || elements.Length > 254) {
			throw new Asn1ConsVioException("elements.Length", elements.Length);
		}
	}
	
	/*-----------------------------------------------------------------------*/
	/* method Encode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Encode(Asn1XerEncoder buffer, System.String elemName) {
		if (elemName == null) elemName="RestrictionClassList";
		buffer.EncodeStartElement(elemName);
		buffer.IncrLevel();

		// Checked after the start element has been written, so a failure leaves an element opened
		// in the encoder.
		if (elements.Length < 1 || elements.Length > 254) {
			throw new Asn1ConsVioException("elements.Length", elements.Length);
		}
		// encode items
		for (int i0 = 0; i0 < elements.Length; i0++) {
			buffer.Context.EventDispatcher.StartElement("elements[" + i0.ToString() + "]", -1);
			// Each entry's element name is fixed to the name that Decode accepts.
			elements[i0].Encode(buffer, "RestrictionClassAssignment"); 
			buffer.Context.EventDispatcher.EndElement("elements[" + i0.ToString() + "]", -1);
		}

		buffer.DecrLevel();
		buffer.EncodeEndElement(elemName);
    }


#endregion ---- end RestrictionClassList: methods ----
}
} // end namespace DSRC
