namespace DSRC
{
	using System;
	using System.Xml;
	using Com.Garlabex.Asn1.Runtime;
		/*<summary>
		* Root class representation of NodeXY.
		* 
		*</summary>
		*/

	public class NodeXY
	:
		Asn1Seq
	 , Asn1XerDecodeMethod
	{
		public string AsnTypeName {
			get { return "NodeXY"; }
		}

		//static initialization of run-time type table
		static NodeXY ()
		{
				_SetKey2 (_DSRCValues._rtkey);
		} // static initialization

		/// <summary>
		/// Required component: PER Encode throws Asn1MissingRequiredException when it is null, and
		/// XML Encode calls it without a null check.
		/// </summary>
		public NodeOffsetPointXY delta		= null;
		public NodeAttributeSetXY	attributes = null;
		/// <summary>
		/// Holds extension additions in order; PER Encode emits the extension bit only when this is
		/// non-null and non-empty.
		/// </summary>
		public Asn1OpenExt extElem1		= null;

		//Default constructor
		public NodeXY ()
		 : base()
		{

			Init ();
		} // NodeXY()

		//Constructor - standard
		public NodeXY
		(
			NodeOffsetPointXY delta_
,			NodeAttributeSetXY	attributes_
		)
		{
			delta = delta_;
			attributes = attributes_;
		} // NodeXY(NodeOffsetPointXY delta_...)

		//Constructor - optionals only
		public NodeXY
		(
			NodeOffsetPointXY delta_
		)
		{
			delta = delta_;
		} // NodeXY(NodeOffsetPointXY delta_)

		/**
		 * Initialize all variables.
		 */
		public void Init ()
		{
			delta = null;
			attributes = null;
			extElem1 = null;
		}

		//Return the count of the number of elements in this SEQUENCE.
		public override int GetElementCount()
		{
			return 3;
		}

		//Return the element at the given index in this SEQUENCE.
		public override Object GetElementValue (int index)
		{
			switch (index)
			{
				case 0: return delta;
				case 1: return attributes;
				case 2: return extElem1;
				default: return null;
			}
		}

		//Return the name at the given index in this SEQUENCE.
		public override string GetElementName (int index)
		{
			switch (index)
			{
				case 0: return "delta";
				case 1: return "attributes";
				case 2: return null;
				default: return null;
			}
		}

	//Decode
	public override void Decode(Asn1PerDecodeBuffer buffer)
	{
		// Reset first so that fields left over from an earlier decode cannot survive into this
		// result.
		Init();
		 /* decode embedded extension bit */
		bool extbit = buffer.DecodeBit("extbit");
		// Bit order is fixed: extension bit, then the attributes presence bit, then delta, then
		// attributes. Encode must write the same order.
		bool attributesPresent = false;

		/*Decode Optionals*/
		attributesPresent = buffer.DecodeBit("attributesPresent");
		/* Decode a component value. */
		/* Decode start tag */
		buffer.Context.EventDispatcher.StartElement("delta", -1);
		delta		= new NodeOffsetPointXY();
		delta.Decode(buffer);
		/* Decode end tag */
		buffer.Context.EventDispatcher.EndElement("delta", -1);

		if(attributesPresent)
		{
			/* Decode a component value. */
			/* Decode start tag */
			buffer.Context.EventDispatcher.StartElement("attributes", -1);
			attributes	= new NodeAttributeSetXY();
			attributes.Decode(buffer);
			/* Decode end tag */
			buffer.Context.EventDispatcher.EndElement("attributes", -1);
		}
		else
		{
			attributes = null;
		}

		// Each bit of the bitmap marks whether one extension addition is present. Slots are filled
		// in bitmap order, and absent ones get null so later indexes stay aligned.
		if (extbit)
		{
			/* Decode embedded extension bitmap */
			int extcount = buffer.DecodeSmallLength ();
			int i = 0;

			// This value is computed but never read below.
			long next_pos = ((Asn1DecodeBitBuffer)buffer).BitOffset + extcount;

			/* Decode known-extension presence bitmap */
			bool[] bitmap = new bool[extcount];
			for (; i < extcount; )
			{
				bitmap[i++] = buffer.DecodeBit ("unknown");
			}

			/* Decode the extension fields */
			i = 0;

			// With a count of zero, extElem1 stays null, so a re-encode writes no extension bit.
			if (i < extcount)
			{
				Asn1OpenType open = null;
				extElem1 = new Asn1OpenExt();
				int idx = 0;
				for (; i < extcount; i++)
				{
					if (bitmap[i])
					{
						/* Decode known-extension's Open Type container */
						buffer.Context.EventDispatcher.StartElement("...", - 1);
						open = extElem1.DecodeOpenType (buffer, true, idx++);

						buffer.Context.EventDispatcher.EndElement("...", - 1);
					}
					else
					{
						/* set nulls for non-encoded known ext */
						extElem1.SetOpenType (null, idx++);
					}
				}
			}
		}

	} //Decode

	//Encode
	public override void Encode (Asn1PerEncodeBuffer buffer)
	{
		// A non-null but empty extElem1 counts as "no extensions", so it round-trips the same as
		// null.
		bool extbit = (extElem1 != null) && (extElem1.mValue.Count != 0);
		/* encode embedded extension bit */
		buffer.EncodeBit(extbit, "extbit");

				/* Encode optional bit field.*/
		buffer.EncodeBit (attributes != null, null);

		// Delta is checked here and not before the header bits, so a missing delta throws after
		// two bits are already written to the buffer.
		if(delta != null)
		{
			/* Encode start tag */
			buffer.Context.EventDispatcher.StartElement("delta", -1);
			delta.Encode (buffer);

			/* Encode end tag */
			buffer.Context.EventDispatcher.EndElement("delta", -1);
		}
		else
		{
			throw new Asn1MissingRequiredException("delta");
		}

		if (attributes != null)
		{
			/* Encode start tag */
			buffer.Context.EventDispatcher.StartElement("attributes", -1);
			attributes.Encode (buffer);

			/* Encode end tag */
			buffer.Context.EventDispatcher.EndElement("attributes", -1);
		}
		if (extbit == true)
		{
			int extcount = 0;
			if (extElem1 != null)
			{
				extcount += extElem1.mValue.Count;
			}
			// The count written here must match the bitmap length that EncodeExtBits writes,
			// because Decode sizes its bitmap from this count.
			buffer.EncodeSmallLength(extcount);

			/* encode the known-extension presence bitmap */
			if (extElem1 != null && extElem1.mValue.Count > 0) 
			{
				extElem1.EncodeExtBits (buffer);
			}

			/* encode the extension group fields */
			if (extElem1 != null && extElem1.mValue.Count > 0) 
			{
				extElem1.Encode (buffer);
			}
		}
	} // Encode

	//Decode XML document
		public void DecodeDocument (XmlReader reader)
		{
			reader.Read ();
			if (!reader.IsStartElement ()) {
				throw new Asn1Exception ("start tag expected");
			}
			// Decode(reader, false) expects the reader to be on this type's own start tag.
			Decode (reader, false);
		}
	//Decode XML elements
		public void Decode(XmlReader reader, bool asGroup)
		{
			Init ();
			// An empty element cannot hold the required delta, so it is rejected before any
			// reading.
			if (!asGroup && reader.IsEmptyElement)
			{
				throw new Asn1MissingRequiredException("delta");
			}
	
			string elemName = null;

			if (!asGroup)
			{
				/* read start tag for SEQUENCE node */
				reader.Read ();

				/* move to next element */
				reader.MoveToContent ();
				if (reader.NodeType != XmlNodeType.Element &&
					reader.NodeType != XmlNodeType.EndElement)
				{
					throw new XmlException ("tag expected");
				}
			}

			/* if next element is start element */
			if (reader.NodeType == XmlNodeType.Element)
			{
				/* set element name */
				elemName = reader.LocalName;
				/*Decode delta*/
				/* Decode element value */
				if (elemName.Equals("delta"))
				{
					/* Decode element value */
					delta = new NodeOffsetPointXY();
					delta.Decode(reader, false);
					/* move to next element */
					reader.MoveToContent ();
					if (reader.NodeType != XmlNodeType.Element &&
						reader.NodeType != XmlNodeType.EndElement)
					{
						throw new XmlException ("tag expected");
					}
				}
				else
				{
					throw new Asn1XmlUnexpElemExc (elemName);
				}
			}
			else
			{
				{
					throw new Asn1MissingRequiredException("delta");
				}
			}

			/* if next element is start element */
			if (reader.NodeType == XmlNodeType.Element)
			{
				/* set element name */
				elemName = reader.LocalName;
				/*Decode attributes*/
				/* Decode element value */
				if (elemName.Equals("attributes"))
				{
					/* Decode element value */
					attributes = new NodeAttributeSetXY();
					attributes.Decode(reader, false);
					/* move to next element */
					reader.MoveToContent ();
					if (reader.NodeType != XmlNodeType.Element &&
						reader.NodeType != XmlNodeType.EndElement)
					{
						throw new XmlException ("tag expected");
					}
					/* set element name */
					if (reader.NodeType == XmlNodeType.Element)
					{
						elemName = reader.LocalName;
					}
				}

			}
			// Every element left after delta and attributes is taken as an unknown extension. It
			// is captured raw and stored at consecutive indexes from 0.
			int idx = 0;
			while (reader.NodeType == XmlNodeType.Element)
			{
				Asn1OpenType open = new Asn1OpenType ();
				// The runtime defines what the 3 means here; it is left as it stands.
				open.SetCharData (Asn1XmlUtil.CaptureElement (reader, false, false), 3);
				/* move to next element */
				reader.MoveToContent ();
				if (reader.NodeType != XmlNodeType.Element &&
					reader.NodeType != XmlNodeType.EndElement)
				{
					throw new XmlException ("tag expected");
				}
				if(extElem1 == null)
				extElem1 = new Asn1OpenExt();
				/* set the open type */
				extElem1.SetOpenType (open, idx);
				idx++;
			}
			if (!asGroup)
			{
				// Only an end tag may remain here; reading past it leaves the reader just after
				// this node.
				if (reader.NodeType == XmlNodeType.Element)
				{
					throw new Asn1XmlUnexpElemExc (reader.LocalName);
				}
				else
				{
					reader.Read ();
				}
			}
		} //Decode

		//Encode XML elements
		public override void Encode (Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null) {
				elemName = "NodeXY";
			}
			buffer.EncodeStartElement (elemName);
			((Asn1XmlXerEncoder)buffer).IncrLevel ();

			/* Encode start tag */
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("delta", -1);
			// Delta must be non-null here; unlike PER Encode there is no missing-required check,
			// so null fails on this call.
			delta.Encode (buffer, "delta");
			/* Encode end tag */
			((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("delta", -1);
			if (attributes != null)
			{
				/* Encode start tag */
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("attributes", -1);
				attributes.Encode (buffer, "attributes");
				/* Encode end tag */
				((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("attributes", -1);
			}
			// Unlike PER Encode, an empty but non-null extElem1 still goes to the encoder.
			if (extElem1 != null)
			{
				/* encode the extension group fields */
				extElem1.Encode (buffer);
			}
			((Asn1XmlXerEncoder)buffer).DecrLevel ();
			buffer.EncodeEndElement (elemName);
		} // Encode
	} // NodeXY
}
