/*
 * Holds a required pair of an AltitudeValue integer and an AltitudeConfidence enumeration, and
 * converts it to and from PER buffers and XML. The value goes through its own Decode and Encode,
 * while the confidence is read through the static DecodeEnumValue or ParseValue and turned into an
 * instance by ValueOf. Decoding clears both fields with Init first; PER encoding throws
 * Asn1MissingRequiredException for a null field. Value then confidence is the fixed order
 * everywhere.
 */
using System;
using Com.Garlabex.Asn1.Runtime;


namespace Spatem
{
	public class Altitude : Asn1Seq, Asn1XerDecodeMethod
	{
		#region Variables
		public AltitudeValue altitudeValue;
		public AltitudeConfidence altitudeConfidence;
		#endregion


		#region Properties
		public string AsnTypeName { get { return "Altitude"; } }
		#endregion


		static Altitude()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public Altitude()
		{
			Init();
		}

		public Altitude(AltitudeValue altitudeValue_, AltitudeConfidence altitudeConfidence_)
		{
			this.altitudeValue = altitudeValue_;
			this.altitudeConfidence = altitudeConfidence_;
		}

		/// <summary>
		/// Wraps only the number, e.g. Altitude(800, c) holds new AltitudeValue(800) and the given
		/// c.
		/// </summary>
		public Altitude(long altitudeValue_, AltitudeConfidence altitudeConfidence_)
		{
			this.altitudeValue = new AltitudeValue(altitudeValue_);
			this.altitudeConfidence = altitudeConfidence_;
		}

		public void Init()
		{
			altitudeValue = null;
			altitudeConfidence = null;
		}

		#region Field access
		public override int GetElementCount()
		{
			return (2);
		}

		public override Object GetElementValue(int index)
		{
			switch (index)
			{
				case 0: return altitudeValue;
				case 1: return altitudeConfidence;
			}
			return null;
		}

		public override String GetElementName(int index)
		{
			switch (index)
			{
				case 0: return "altitudeValue";
				case 1: return "altitudeConfidence";
			}
			return null;
		}
		#endregion

		#region codec

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			buffer.Context.EventDispatcher.StartElement("altitudeValue", -1);
			altitudeValue = new AltitudeValue();
			altitudeValue.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("altitudeValue", -1);
			buffer.Context.EventDispatcher.StartElement("altitudeConfidence", -1);
			// The confidence is built through static members: DecodeEnumValue reads the raw value
			// and ValueOf maps it to an AltitudeConfidence.
			var altitudeConfidence_uval = AltitudeConfidence.DecodeEnumValue(buffer);
			altitudeConfidence = AltitudeConfidence.ValueOf(altitudeConfidence_uval);
			buffer.Context.EventDispatcher.EndElement("altitudeConfidence", -1);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// A null altitudeConfidence throws only after altitudeValue is already written.
			if (altitudeValue != null)
			{
				buffer.Context.EventDispatcher.StartElement("altitudeValue", -1);
				altitudeValue.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("altitudeValue", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("altitudeValue");
			}
			if (altitudeConfidence != null)
			{
				buffer.Context.EventDispatcher.StartElement("altitudeConfidence", -1);
				altitudeConfidence.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("altitudeConfidence", -1);
			}
			else
			{
				throw new Asn1MissingRequiredException("altitudeConfidence");
			}
		}

		public void DecodeDocument(System.Xml.XmlReader reader)
		{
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
			// An empty <Altitude/> holds neither field, so the first required one is reported.
			if (!asGroup && reader.IsEmptyElement)
			{
				throw new Asn1MissingRequiredException("altitudeValue");
			}
			String elemName = null;
			if (!asGroup)
			{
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
				if (!elemName.Equals("altitudeValue"))
				{
					throw new Asn1XmlUnexpElemExc(elemName);
				}
				altitudeValue = new AltitudeValue();
				// The child consumes its whole element, leaving the reader on whatever follows.
				altitudeValue.Decode(reader, (bool)false);
				reader.MoveToContent();
				if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
				{
					throw new System.Xml.XmlException("tag expected");
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("altitudeValue");
			}
			if (reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				elemName = reader.LocalName;
				if (!elemName.Equals("altitudeConfidence"))
				{
					throw new Asn1XmlUnexpElemExc(elemName);
				}
				// The confidence is expected as a wrapper holding one empty element named after
				// the identifier, <altitudeConfidence><name/></altitudeConfidence>; an empty
				// wrapper has no name to read.
				if (reader.IsEmptyElement)
				{
					throw new Asn1Exception("unexpected empty element");
				}
				reader.Read();
				reader.MoveToContent();
				if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
				{
					throw new System.Xml.XmlException("tag expected");
				}
				// Text or an immediate end tag inside the wrapper means the identifier element is
				// missing.
				if (reader.NodeType != System.Xml.XmlNodeType.Element)
				{
					throw new Asn1Exception("empty element content");
				}
				var altitudeConfidence_uval_name = reader.LocalName;
				// Accepts both <name/> and <name></name>; in the second form anything between the
				// tags is rejected.
				if (!reader.IsEmptyElement)
				{
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
					{
						throw new System.Xml.XmlException("tag expected");
					}
					if (reader.NodeType != System.Xml.XmlNodeType.EndElement)
					{
						throw new Asn1Exception("non-empty element content");
					}
				}
				// Moves past the identifier; the next tag must close altitudeConfidence, so a
				// second identifier is refused.
				reader.Read();
				reader.MoveToContent();
				if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
				{
					throw new System.Xml.XmlException("tag expected");
				}
				if (reader.NodeType != System.Xml.XmlNodeType.EndElement)
				{
					throw new Asn1Exception("end of element content expected");
				}
				// The wrapper's end tag is consumed before the name is resolved, so ParseValue
				// runs only after the XML shape is confirmed.
				reader.Read();
				var altitudeConfidence_uval = AltitudeConfidence.ParseValue(altitudeConfidence_uval_name);
				altitudeConfidence = AltitudeConfidence.ValueOf(altitudeConfidence_uval);
				reader.MoveToContent();
				if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
				{
					throw new System.Xml.XmlException("tag expected");
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("altitudeConfidence");
			}
			// Only the Altitude end tag may follow both fields; Read consumes it, while group mode
			// leaves it to the caller.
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
			if (elemName == null)
			{
				elemName = "Altitude";
			}
			buffer.EncodeStartElement(elemName);
			((Asn1XmlXerEncoder)buffer).IncrLevel();
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("altitudeValue", -1);
			altitudeValue.Encode(buffer, "altitudeValue");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("altitudeValue", -1);
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("altitudeConfidence", -1);
			// The decoder above reads this field back in the wrapper-plus-identifier form, so what
			// is written here must match that shape to round-trip.
			altitudeConfidence.Encode(buffer, "altitudeConfidence");
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("altitudeConfidence", -1);
			((Asn1XmlXerEncoder)buffer).DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
		#endregion
	}
}
