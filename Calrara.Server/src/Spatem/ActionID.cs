/*
 * Holds a required pair, a StationID followed by a SequenceNumber, and converts it to and from PER
 * buffers and XML. Decoding clears both fields with Init and then rebuilds them, and PER encoding
 * throws Asn1MissingRequiredException for a null field. The field order, originatingStationID then
 * sequenceNumber, is the same in the index accessors and in every codec path.
 */
using System;
using Com.Garlabex.Asn1.Runtime;


namespace Spatem
{
	public class ActionID : Asn1Seq, Asn1XerDecodeMethod
	{
		#region Variables
		public StationID originatingStationID;
		public SequenceNumber sequenceNumber;
		#endregion


		#region Properties
		public string AsnTypeName { get { return "ActionID"; } }
		#endregion


		static ActionID()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public ActionID()
		{
			// Leaves both fields null, so a value built this way cannot be PER-encoded until both
			// are assigned.
			Init();
		}

		public ActionID(StationID originatingStationID_, SequenceNumber sequenceNumber_)
		{
			this.originatingStationID = originatingStationID_;
			this.sequenceNumber = sequenceNumber_;
		}

		/// <summary>
		/// Wraps raw numbers, e.g. ActionID(5, 7) holds new StationID(5) and new SequenceNumber(7).
		/// </summary>
		public ActionID(long originatingStationID_, long sequenceNumber_)
		{
			this.originatingStationID = new StationID(originatingStationID_);
			this.sequenceNumber = new SequenceNumber(sequenceNumber_);
		}

		public void Init()
		{
			originatingStationID = null;
			sequenceNumber = null;
		}

		#region Field access
		public override int GetElementCount()
		{
			return (2);
		}

		public override Object GetElementValue(int index)
		{
			// Indexes 0 and 1 match GetElementCount; any other index, negatives included, returns
			// null instead of throwing.
			switch (index)
			{
				case 0: return originatingStationID;
				case 1: return sequenceNumber;
			}
			return null;
		}

		public override String GetElementName(int index)
		{
			switch (index)
			{
				case 0: return "originatingStationID";
				case 1: return "sequenceNumber";
			}
			return null;
		}
		#endregion

		#region codec

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// Clearing first means that if the first field fails, the second is null rather than
			// left over from an earlier decode.
			Init();
			buffer.Context.EventDispatcher.StartElement("originatingStationID", -1);
			originatingStationID = new StationID();
			originatingStationID.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("originatingStationID", -1);
			buffer.Context.EventDispatcher.StartElement("sequenceNumber", -1);
			sequenceNumber = new SequenceNumber();
			sequenceNumber.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("sequenceNumber", -1);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// Fields are checked one at a time, so a null sequenceNumber is found only after
			// originatingStationID is already in the buffer.
			if (originatingStationID != null)
			{
				buffer.Context.EventDispatcher.StartElement("originatingStationID", -1);
				originatingStationID.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("originatingStationID", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("originatingStationID");
			}
			if (sequenceNumber != null)
			{
				buffer.Context.EventDispatcher.StartElement("sequenceNumber", -1);
				sequenceNumber.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("sequenceNumber", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("sequenceNumber");
			}
		}

		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			// IsStartElement also skips a declaration and whitespace, so decoding begins on the
			// root element.
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			Decode(reader, (bool)false);
		}

		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			Init();
			// Without group mode the reader sits on this type's own wrapper; an empty <ActionID/>
			// has no children, so the first required field is reported missing.
			if (!asGroup && reader.IsEmptyElement)
			{
				throw new Asn1MissingRequiredException("originatingStationID");
			}
			String elemName = null;
			if (!asGroup)
			{
				// Steps past the wrapper start tag onto the first child; in group mode the fields
				// are read from the current position with no wrapper.
				reader.Read();
				reader.MoveToContent();
				if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
				{
					throw new System.Xml.XmlException("tag expected");
				}
			}
			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				elemName = reader.LocalName;
				if (!elemName.Equals("originatingStationID"))
				{
					throw new Asn1XmlUnexpElemExc(elemName);
				}
				originatingStationID = new StationID();
				// The child consumes its whole element, and MoveToContent skips whitespace so the
				// next check sees the following tag.
				originatingStationID.Decode(reader, (bool)false);
				reader.MoveToContent();
				if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
				{
					throw new System.Xml.XmlException("tag expected");
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("originatingStationID");
			}
			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				elemName = reader.LocalName;
				if (!elemName.Equals("sequenceNumber"))
				{
					throw new Asn1XmlUnexpElemExc(elemName);
				}
				sequenceNumber = new SequenceNumber();
				sequenceNumber.Decode(reader, (bool)false);
				reader.MoveToContent();
				if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
				{
					throw new System.Xml.XmlException("tag expected");
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("sequenceNumber");
			}
			// After both fields only the wrapper's end tag may follow; a third child is rejected,
			// and Read consumes the end tag. In group mode the caller closes it.
			if (!asGroup)
			{
				if (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					throw new Asn1XmlUnexpElemExc(reader.LocalName);
				}
				reader.Read();
			}
		}

		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			// A null name falls back to the type name, giving <ActionID>...</ActionID> for a
			// top-level value.
			if (elemName == null)
			{
				elemName = "ActionID";
			}
			buffer.EncodeStartElement(elemName);
			((Asn1XmlXerEncoder)buffer).IncrLevel();
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("originatingStationID", -1);
			originatingStationID.Encode(buffer, "originatingStationID");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("originatingStationID", -1);
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("sequenceNumber", -1);
			sequenceNumber.Encode(buffer, "sequenceNumber");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("sequenceNumber", -1);
			((Asn1XmlXerEncoder)buffer).DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
		#endregion
	}
}
