/*
 * Represents a two-field sequence that pairs a RestrictionClassID with a RestrictionUserTypeList,
 * and converts it to and from PER bit buffers and XER XML. Both fields are required: PER encoding
 * throws when either one is null, and the XML decoder throws if either element is absent or
 * appears out of order. Every codec handles id first and then users. The field types produce the
 * actual content, and each field is bracketed by StartElement/EndElement events on the buffer
 * context's dispatcher. The decoders call Init first, so a reused instance never keeps fields from
 * an earlier decode.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {
#region ---- RestrictionClassAssignment: definition ----

public class RestrictionClassAssignment : Asn1Seq, Asn1XerDecodeMethod {
    /// <summary>
    /// Class number; it stays null until it is set or decoded, and both encoders need it to be
    /// non-null.
    /// </summary>
    public RestrictionClassID id;
    /// <summary>
    /// List of user types, also required; its own codec limits it to 1 to 16 entries.
    /// </summary>
    public RestrictionUserTypeList users;

	public string AsnTypeName {
		get { return "RestrictionClassAssignment"; }
	}


	/// <summary>
	/// Runs once, before the type is first used, and passes the shared key value to the runtime
	/// base; each type shown here does the same.
	/// </summary>
	static RestrictionClassAssignment()  {
		Asn1Type._SetKey2(_DSRCValues._rtkey);
	}

	/// <summary>
	/// A default instance starts with both fields null, so it must be filled or decoded before it
	/// is encoded.
	/// </summary>
	public RestrictionClassAssignment() {
		Init();
    }

	/// <summary>
	/// Stores the given objects as they are, with no null check, so a missing field only shows up
	/// when encoding.
	/// </summary>
	public RestrictionClassAssignment(RestrictionClassID id_, RestrictionUserTypeList users_) {
		id = id_;
		users = users_;
    }

	/// <summary>
	/// Wraps a plain number in a RestrictionClassID; its 0 to 255 range is checked only when that
	/// ID is encoded or decoded, not here.
	/// </summary>
	public RestrictionClassAssignment(long id_, RestrictionUserTypeList users_) {
		id = new RestrictionClassID(id_);
		users = users_;
    }

	public void Init() {
		id = null;
		users = null;
	}

	/// <summary>
	/// Together with the two methods below, maps index 0 to id and index 1 to users; any other
	/// index yields null.
	/// </summary>
	public override int GetElementCount() {
		return (2);
	}

	public override object GetElementValue(int index) {
		switch (index) {
			case 0: return id;
			case 1: return users;
			default:
				break;
		}
		return null;
	}

	public override string GetElementName(int index) {
		switch (index) {
			case 0: return "id";
			case 1: return "users";
			default:
				break;
		}
		return null;
	}


#endregion ---- end RestrictionClassAssignment definition

#region ---- RestrictionClassAssignment: methods ----

	/*-----------------------------------------------------------------------*/
	/* method Decode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Decode(Asn1PerDecodeBuffer buffer) {
		Init();

		// The order id then users must match Encode, because PER carries no tags that could tell
		// the fields apart.
		buffer.Context.EventDispatcher.StartElement("id", -1);
		id = new RestrictionClassID();
		id.Decode(buffer); 
		buffer.Context.EventDispatcher.EndElement("id", -1);

		buffer.Context.EventDispatcher.StartElement("users", -1);
		users = new RestrictionUserTypeList();
		users.Decode(buffer); 
		buffer.Context.EventDispatcher.EndElement("users", -1);
    }

	/*-----------------------------------------------------------------------*/
	/* method Encode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Encode(Asn1PerEncodeBuffer buffer) {
		// Each field is checked just before it is written, so a null users throws after id's bits
		// are already in the buffer.
		if (id != null) {
			buffer.Context.EventDispatcher.StartElement("id", -1);
			id.Encode(buffer); 
			buffer.Context.EventDispatcher.EndElement("id", -1);
		} else {
			throw new Asn1MissingRequiredException("id");
		}

		if (users != null) {
			buffer.Context.EventDispatcher.StartElement("users", -1);
			users.Encode(buffer); 
			buffer.Context.EventDispatcher.EndElement("users", -1);
		} else {
			throw new Asn1MissingRequiredException("users");
		}

    }

	/*-----------------------------------------------------------------------*/
	/* method Decode                                                         */
	/*-----------------------------------------------------------------------*/
	public void DecodeDocument(XmlReader reader) {
		// Moves from the document start to the first start tag, then decodes that element as the
		// outer wrapper.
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
		// With asGroup false, the reader sits on the wrapper's start tag, which is consumed here,
		// and its end tag is consumed at the end; with asGroup true, the reader is already on the
		// first child.
		Init();

		// An empty wrapper such as <X/> cannot hold the required id, so it is reported as missing
		// id.
		if (asGroup || !reader.IsEmptyElement) {
			System.String nodeName = null;

			if (!asGroup) {
				reader.Read();
				reader.MoveToContent();

				if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
					throw new XmlException("tag expected"); 
				}
			}

			// Children must come in the order id, users. Any other name in first place throws
			// unexpected-element, and reaching the end tag early reports the missing field.
			if (reader.NodeType == XmlNodeType.Element) {
				nodeName = reader.LocalName;
				if (nodeName.Equals("id")) {
					id = new RestrictionClassID();
					id.Decode(reader, false);

					// Skips whitespace after the child, so the next check sees either the
					// following child or the wrapper's end tag.
					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
						throw new XmlException("tag expected"); 
					}
				} else { 
					throw new Asn1XmlUnexpElemExc(nodeName); 
				}
			} else { 
				throw new Asn1MissingRequiredException("id"); 
			}

			if (reader.NodeType == XmlNodeType.Element) {
				nodeName = reader.LocalName;
				if (nodeName.Equals("users")) {
					users = new RestrictionUserTypeList();
					users.Decode(reader, false);

					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) { 
						throw new XmlException("tag expected"); 
					}
				} else { 
					throw new Asn1XmlUnexpElemExc(nodeName); 
				}
			} else { 
				throw new Asn1MissingRequiredException("users"); 
			}

			// Only in wrapper mode: an extra child after users is an error, and Read steps past
			// the wrapper's end tag.
			if (!asGroup) {
				if (reader.NodeType == XmlNodeType.Element) {
					throw new Asn1XmlUnexpElemExc(reader.LocalName);
				}
				reader.Read();
			}
		} else {
			throw new Asn1MissingRequiredException("id");
		}


	}
	
	/*-----------------------------------------------------------------------*/
	/* method Encode                                                         */
	/*-----------------------------------------------------------------------*/
	public override void Encode(Asn1XerEncoder buffer, System.String elemName) {
		// A null elemName falls back to the type name. Unlike PER Encode, null fields are not
		// checked here, so they fail on the member call.
		if (elemName == null) elemName="RestrictionClassAssignment";
		buffer.EncodeStartElement(elemName);
		buffer.IncrLevel();

		buffer.Context.EventDispatcher.StartElement("id", -1);
		id.Encode(buffer, "id"); 
		buffer.Context.EventDispatcher.EndElement("id", -1);

		buffer.Context.EventDispatcher.StartElement("users", -1);
		users.Encode(buffer, "users"); 
		buffer.Context.EventDispatcher.EndElement("users", -1);

		buffer.DecrLevel();
		buffer.EncodeEndElement(elemName);
    }


#endregion ---- end RestrictionClassAssignment: methods ----
}
} // end namespace DSRC
