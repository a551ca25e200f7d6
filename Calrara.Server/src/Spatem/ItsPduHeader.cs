/*
 * Represents a header of three required fields, protocolVersion, messageID and stationID, kept in
 * that fixed order and exchanged as PER or as XML (XER). GetElementCount, GetElementValue and
 * GetElementName expose the same three fields by index 0 to 2 for generic access. PER decoding
 * clears the fields with Init and then decodes each one in turn, while PER encoding writes them in
 * the same order and throws when any is null. XML decoding demands the three child elements in
 * exactly this order with nothing extra, and XML encoding writes them inside one wrapper element.
 */
using System;
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
    public class ItsPduHeader : Asn1Seq, Asn1XerDecodeMethod
    {
        /**
		 * Element constructor.
		 */
        public ItsPduHeader_protocolVersion protocolVersion;

        public ItsPduHeader_messageID messageID;

        public StationID stationID;
        /**
		 * Initialize from values.
		 */
        public ItsPduHeader(ItsPduHeader_protocolVersion protocolVersion_, ItsPduHeader_messageID messageID_, StationID stationID_)
        {
            protocolVersion = protocolVersion_;
            messageID = messageID_;
            stationID = stationID_;
        }

        /// <summary>
        /// Wraps each number in its field type without a range check, so a value such as 300 for
        /// protocolVersion is accepted here and fails only at the field's XML range check.
        /// </summary>
        public ItsPduHeader(long protocolVersion_, long messageID_, long stationID_)
        {
            protocolVersion = new ItsPduHeader_protocolVersion(protocolVersion_);
            messageID = new ItsPduHeader_messageID(messageID_);
            stationID = new StationID(stationID_);
        }

        /**
		 * Default constructor.
		 */
        public ItsPduHeader()
        {
            // Leaving all fields null means a default-constructed header must be filled before it
            // is encoded.
            Init();
        }

        public string AsnTypeName
        {
            get
            {
                return "ItsPduHeader";
            }
        }

        static ItsPduHeader()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public void Init()
        {
            protocolVersion = null;
            messageID = null;
            stationID = null;
        }

        public override int GetElementCount()
        {
            return 3;
        }

        /// <summary>
        /// Indexes follow the declaration order, matching GetElementName; any index outside 0..2
        /// gives null.
        /// </summary>
        public override object GetElementValue(int index)
        {
            switch (index)
            {
                case 0 :
                {
                    return protocolVersion;
                }

                case 1 :
                {
                    return messageID;
                }

                case 2 :
                {
                    return stationID;
                }

                default :
                {
                    return null;
                }
            }
        }

        public override string GetElementName(int index)
        {
            switch (index)
            {
                case 0 :
                {
                    return "protocolVersion";
                }

                case 1 :
                {
                    return "messageID";
                }

                case 2 :
                {
                    return "stationID";
                }

                default :
                {
                    return null;
                }
            }
        }

    public override void Decode(Asn1PerDecodeBuffer buffer) {
		// Init clears fields from an earlier decode, so a failure partway leaves the later fields
		// null rather than stale.
		Init();		
		// The fields are read back to back with nothing else read between them, so the order here
		// must match Encode exactly.
		buffer.Context.EventDispatcher.StartElement("protocolVersion", -1);
		protocolVersion = new ItsPduHeader_protocolVersion();
		protocolVersion.Decode(buffer);
		buffer.Context.EventDispatcher.EndElement("protocolVersion", -1);
		buffer.Context.EventDispatcher.StartElement("messageID", -1);
		messageID = new ItsPduHeader_messageID();
		messageID.Decode(buffer);
		buffer.Context.EventDispatcher.EndElement("messageID", -1);
		buffer.Context.EventDispatcher.StartElement("stationID", -1);
		stationID = new StationID();
		stationID.Decode(buffer);
		buffer.Context.EventDispatcher.EndElement("stationID", -1);
	}

	public override void Encode(Asn1PerEncodeBuffer buffer) {
		// Each required field is checked just before it is written, so a null messageID throws
		// after protocolVersion has already gone into the buffer.
		if (protocolVersion != null) {
			
			buffer.Context.EventDispatcher.StartElement("protocolVersion", -1);
			protocolVersion.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("protocolVersion", -1);
		} else {
			throw new Asn1MissingRequiredException("protocolVersion");
		}
		if (messageID != null) {
			
			buffer.Context.EventDispatcher.StartElement("messageID", -1);
			messageID.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("messageID", -1);
		} else {
			throw new Asn1MissingRequiredException("messageID");
		}
		if (stationID != null) {
			
			buffer.Context.EventDispatcher.StartElement("stationID", -1);
			stationID.Encode(buffer);
			buffer.Context.EventDispatcher.EndElement("stationID", -1);
		} else {
			throw new Asn1MissingRequiredException("stationID");
		}
	}

	public void DecodeDocument (System.Xml.XmlReader reader) {
		// advance to the document element */
		reader.Read ();
		// IsStartElement calls MoveToContent first, so an XML declaration or whitespace before the
		// root is skipped before testing for a start tag.
		if (reader.IsStartElement() == false)
			throw new Asn1Exception ("start tag expected");
		Decode (reader, false);
	}

	public void Decode(System.Xml.XmlReader reader, bool asGroup) {
		Init();
		// An empty <ItsPduHeader/> cannot carry the required fields, so that case goes to the else
		// branch and reports protocolVersion as missing.
		if (asGroup == true || (reader.IsEmptyElement == false)) {
			string tagName = null;
			if (asGroup == false) {
				// advance to group element */
				reader.Read ();
				reader.MoveToContent ();
				if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
					throw new System.Xml.XmlException ("tag expected");
			}

			// start protocolVersion field
			if (reader.NodeType == System.Xml.XmlNodeType.Element) {
				// A child with any other name in this position throws, so a reordered document,
				// for example messageID before protocolVersion, is rejected.
				tagName = reader.LocalName;
				if (tagName.Equals ("protocolVersion")) {
				    protocolVersion = new ItsPduHeader_protocolVersion();
					protocolVersion.Decode (reader, false);
					// MoveToContent skips whitespace and comments after the child, so the next
					// check sees either the following field's start tag or the parent's end tag.
					reader.MoveToContent ();
					if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
						throw new System.Xml.XmlException ("tag expected");
				} else {
					throw new Asn1XmlUnexpElemExc (tagName);
				}
			} else {
				// Reaching an end tag here means the header closed before this field appeared.
				throw new Asn1MissingRequiredException("protocolVersion");
			}
			// end protocolVersion field
			// start messageID field
			if (reader.NodeType == System.Xml.XmlNodeType.Element) {
				tagName = reader.LocalName;
				if (tagName.Equals ("messageID")) {
				    messageID = new ItsPduHeader_messageID ();
					messageID.Decode (reader, false);
					reader.MoveToContent ();
					if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
						throw new System.Xml.XmlException ("tag expected");
				} else {
					throw new Asn1XmlUnexpElemExc (tagName);
				}
			} else {
				throw new Asn1MissingRequiredException("messageID");
			}
			// end messageID field
			// start stationID field
			if (reader.NodeType == System.Xml.XmlNodeType.Element) {
				tagName = reader.LocalName;
				if (tagName.Equals ("stationID")) {
				    stationID = new StationID ();
					stationID.Decode (reader, false);
					reader.MoveToContent ();
					if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
						throw new System.Xml.XmlException ("tag expected");
				} else {
					throw new Asn1XmlUnexpElemExc (tagName);
				}
			} else {
				throw new Asn1MissingRequiredException("stationID");
			}
			// end stationID field
			if (asGroup == false) {
				// A fourth child element after stationID is rejected here before the reader steps
				// past the closing tag.
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					throw new Asn1XmlUnexpElemExc (reader.LocalName);
				}
				// advance to the next element after group */
				reader.Read ();
			}
		} else {
			// throw missing element exception since all of the elements of this
			// type are required in the XML encoding
			throw new Asn1MissingRequiredException("protocolVersion");
		}
	}

	public override void Encode(Asn1XerEncoder buffer, string elemName) {
		// A null elemName falls back to ItsPduHeader as the wrapper tag name.
		if (elemName == null) {
			elemName = "ItsPduHeader";
		}
		// IncrLevel and DecrLevel bracket the children, so the encoder treats them as one level
		// below the wrapper.
		buffer.EncodeStartElement(elemName);
		((Asn1XmlXerEncoder)buffer).IncrLevel();

		// start protocolVersion field
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("protocolVersion", -1);
		// Unlike the PER Encode, this path has no null check, so all three fields must be set
		// before calling it.
		protocolVersion.Encode(buffer, "protocolVersion");
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("protocolVersion", -1);
		// end protocolVersion field
		// start messageID field
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("messageID", -1);
		messageID.Encode(buffer, "messageID");
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("messageID", -1);
		// end messageID field
		// start stationID field
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("stationID", -1);
		stationID.Encode(buffer, "stationID");
		((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("stationID", -1);
		// end stationID field
		((Asn1XmlXerEncoder)buffer).DecrLevel();
		buffer.EncodeEndElement (elemName);
	}
}

}
