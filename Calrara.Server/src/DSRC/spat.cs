/*
 * Represents a SPAT record with optional timeStamp, name and regional fields, a required
 * intersections list and an open slot for extension additions, and converts it to and from PER and
 * XML. The PER methods frame the fields with one extension bit and three presence bits, then hand
 * each present field to its own type in a fixed order. Additions found in either form are kept in
 * extElem1 without being decoded into known fields. GetElementCount, GetElementValue and
 * GetElementName expose the same five slots by index, with index 4 for extensions. Both decoders
 * call Init first, so any field not found in the input ends up null.
 */
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {

	public class SPAT: Asn1Seq, Asn1XerDecodeMethod {

		public string AsnTypeName
		{
			    get {
			        return "SPAT";
			}
		}

		/// <summary>
		/// In timeStamp, name and regional, null means absent. intersections is required by both
		/// decoders, and the PER encoder throws when it is null.
		/// </summary>
		public MinuteOfTheYear timeStamp;
		public DescriptiveName name;
		public IntersectionStateList intersections;
		public SPAT_regional regional;
		/// <summary>
		/// Holds extension additions by position. When it is null or empty, PER Encode writes the
		/// extension bit as false.
		/// </summary>
		public Asn1OpenExt extElem1;

		static SPAT ()
		{
			// Runs once, before the first use of SPAT, passing _DSRCValues._rtkey to _SetKey2.
			_SetKey2 (_DSRCValues._rtkey);
		}

		/**
		 * Default constructor
		 */
		public SPAT ()
		{
			Init ();
		}
	  		
		/**
		 * Constructor with initial value for all elements
		 * 
		 * @param timeStamp_ the initial value to be used for element <code>timeStamp</code>
		 * @param name_ the initial value to be used for element <code>name</code>
		 * @param intersections_ the initial value to be used for element <code>intersections</code>
		 * @param regional_ the initial value to be used for element <code>regional</code>
		 */
		public SPAT (MinuteOfTheYear timeStamp_, DescriptiveName name_, IntersectionStateList intersections_, SPAT_regional regional_)
		{
			timeStamp = timeStamp_;

			name = name_;

			intersections = intersections_;

			regional = regional_;

		}
	
		/**
		 * Constructor with initial values for required elements
		 * 
		 * @param intersections_ the initial value to be used for element <code>intersections</code>
		 */
		public SPAT (IntersectionStateList intersections_)
		{
			// The other fields keep their C# default of null, the same state Init produces.
			intersections = intersections_;
		}

		/**
		 * Constructor with native initial values for optional elements
		 * 
		 * @param timeStamp_ the initial value to be used for element <code>timeStamp</code>
		 * @param name_ the initial value to be used for element <code>name</code>
		 * @param intersections_ the initial value to be used for element <code>intersections</code>
		 * @param regional_ the initial value to be used for element <code>regional</code>
		 */
		public SPAT (long timeStamp_, string name_, IntersectionStateList intersections_, SPAT_regional regional_)
		{
			// Both values are always wrapped here, so this constructor always yields a present
			// timeStamp and name.
			timeStamp = new MinuteOfTheYear (timeStamp_);
			name = new DescriptiveName (name_);
			intersections = intersections_;
			regional = regional_;
		}

		public void Init ()
		{
			timeStamp = null;

			name = null;

			intersections = null;

			regional = null;

			extElem1 = null;

		}

		/// <summary>
		/// Counts the four named fields plus the extension slot at index 4.
		/// </summary>
		public override int GetElementCount()
		{
			return 5;

		}

		public override object GetElementValue(int index)
		{
			// Indexes follow field order, and any index outside 0 to 4 gives null.
			switch (index) {		
				case 0:	return timeStamp;
				case 1:	return name;
				case 2:	return intersections;
				case 3:	return regional;
				case 4: return extElem1; /* extension value */
				default: return null;
			}
		}

		public override string GetElementName(int index)
		{
			switch(index) {
				case 0:	return "timeStamp";
				case 1:	return "name";
				case 2:	return "intersections";
				case 3:	return "regional";
				case 4: return null;	/* extension name */
			}
			return null;
		}
		
		public override void Decode (Asn1PerDecodeBuffer buffer)
		{
			// Clearing first matters for extElem1, which is assigned only when extension bits are
			// present.
			Init ();
			// The read order is the extension bit, then presence bits for timeStamp, name and
			// regional, and it must match the write order in the PER Encode.
			bool extBit = buffer.DecodeBit("extbit"); /* # extended */

			bool timeStampPresent = buffer.DecodeBit ("timeStampPresent"); 
			bool namePresent = buffer.DecodeBit ("namePresent"); 
			bool regionalPresent = buffer.DecodeBit ("regionalPresent"); 
			if (timeStampPresent) {
				buffer.Context.EventDispatcher.StartElement ("timeStamp", -1);
				// decode time stamp
				timeStamp = new MinuteOfTheYear ();
				timeStamp.Decode (buffer);
				buffer.Context.EventDispatcher.EndElement ("timeStamp", -1);
			} else {
				timeStamp = null;
			}
			
			if (namePresent) {
				buffer.Context.EventDispatcher.StartElement ("name", -1);
				name = new DescriptiveName ();
				name.Decode (buffer);
				buffer.Context.EventDispatcher.EndElement ("name", -1);
			} else {
				name = null;
			}

			// intersections has no presence bit and is always decoded, between name and regional.
			buffer.Context.EventDispatcher.StartElement ("intersections", -1);
			intersections = new IntersectionStateList ();
			intersections.Decode (buffer);
			buffer.Context.EventDispatcher.EndElement ("intersections", -1);
			if (regionalPresent) {
				buffer.Context.EventDispatcher.StartElement ("regional", -1);
				regional = new SPAT_regional ();
				regional.Decode (buffer);
				buffer.Context.EventDispatcher.EndElement ("regional", -1);
			} else {
				regional = null;
			}

			if (extBit) { /* # extended */
				/* decode extension header */
				
				// Decode the length of extension bit field
				int bitcnt = buffer.DecodeSmallLength ();
				int k = 0;
				long nextPos = buffer.BitOffset + bitcnt;
				// One flag per addition position is read before any addition value.
				bool[] extPresent = new bool[bitcnt];
				// decode extension bit field
				while(k < bitcnt) {
					extPresent[k++] = buffer.DecodeBit("unknown");
				}
				k = 0;
				/* decode extension additions */
				if (k < bitcnt) { /* extension element(s) present */
					extElem1 = new Asn1OpenExt ();
					Asn1OpenType elemVal=null;
					int elemIndx = 0;
					for(;k<bitcnt;k++) {
						if (extPresent[k]) {
							buffer.Context.EventDispatcher.StartElement("...", -1);
							// elemIndx advances on present and absent bits alike. Example: for
							// bitcnt 3 with bits true, false, true, slots 0 and 2 are decoded and
							// slot 1 is set to null, which keeps positions aligned.
							elemVal = extElem1.DecodeOpenType(buffer, true, elemIndx++);
							buffer.Context.EventDispatcher.EndElement("...", -1);

						} else {
							extElem1.SetOpenType(null, elemIndx++);
						}
					}
				}
			}

		}
		
		public override void Encode (Asn1PerEncodeBuffer buffer)
		{
			// An Asn1OpenExt with no values is treated as no extensions.
			bool extBit = (extElem1 != null && extElem1.mValue.Count != 0);

			buffer.EncodeBit (extBit, "extbit"); /* # extended */
			// The presence bits go out in the order the decoder reads them, and a null field means
			// absent.
			buffer.EncodeBit (timeStamp != null, null);
			buffer.EncodeBit (name != null, null);
			buffer.EncodeBit (regional != null, null);
			if (timeStamp != null) {
				buffer.Context.EventDispatcher.StartElement ("timeStamp", -1);
				timeStamp.Encode (buffer);
				buffer.Context.EventDispatcher.EndElement ("timeStamp", -1);
			}

			if (name != null) {
				buffer.Context.EventDispatcher.StartElement ("name", -1);
				name.Encode (buffer);
				buffer.Context.EventDispatcher.EndElement ("name", -1);
			}

			// This check comes after the preamble and any timeStamp and name bits are already in
			// the buffer.
			if(intersections != null) {
				buffer.Context.EventDispatcher.StartElement ("intersections", -1);
				intersections.Encode (buffer);
				buffer.Context.EventDispatcher.EndElement ("intersections", -1);
			} else throw new Asn1MissingRequiredException ("intersections");

			if (regional != null) {
				buffer.Context.EventDispatcher.StartElement ("regional", -1);
				regional.Encode (buffer);
				buffer.Context.EventDispatcher.EndElement ("regional", -1);
			}

			if (extBit) {
				/* Encode the length of extension bit field*/
				int len = 0;
				if (extElem1 != null) { /* extension element(s) present*/
					// Since extBit already implies a non-null, non-empty extElem1, len equals its
					// value count. The length, the bit field and the additions must follow in this
					// order.
					len += extElem1.mValue.Count;
				}
				buffer.EncodeSmallLength (len);

				/* encode extension bit field */
				if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
					extElem1.EncodeExtBits (buffer);
				}

				/* encode the additions professed to 
				 * understand.
				 */
				if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
					extElem1.Encode(buffer);
				}
			}
		}
		
		public void DecodeDocument(System.Xml.XmlReader reader)
		{
			// Moves to the first node, requires a start tag, then decodes in non-group mode.
			reader.Read ();
			if (!reader.IsStartElement ())
				throw new Asn1Exception ("start tag expected");
			Decode (reader, false);
		}

		public void Decode(System.Xml.XmlReader reader, bool asGroup)
		{
			// Init runs first, so any field missing from the XML stays null.
			Init ();
			if (asGroup || !reader.IsEmptyElement)
			{
				string nextName = null;
				if (!asGroup)
				{
					reader.Read ();
					reader.MoveToContent ();
					if (reader.NodeType != System.Xml.XmlNodeType.Element &&
					    reader.NodeType != System.Xml.XmlNodeType.EndElement)
						throw new System.Xml.XmlException ("tag expected");
				}

				// The optional fields are tried by name in schema order. An element matching
				// neither leaves nextName on it for the intersections test below.
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					nextName = reader.LocalName;
					if (nextName.Equals ("timeStamp")) {
						timeStamp = new MinuteOfTheYear ();
						timeStamp.Decode (reader, false);
						reader.MoveToContent ();
						if (reader.NodeType != System.Xml.XmlNodeType.Element &&
							reader.NodeType != System.Xml.XmlNodeType.EndElement)
							throw new System.Xml.XmlException ("tag expected");
						// nextName moves only when the reader lands on another element. Example: a
						// SPAT holding only timeStamp leaves nextName as "timeStamp" with the
						// reader on the end tag, and intersections is then reported missing.
						if (reader.NodeType == System.Xml.XmlNodeType.Element)
							nextName = reader.LocalName;
					}
					if (nextName.Equals ("name")) {
						name = new DescriptiveName ();
						name.Decode (reader, false);
						reader.MoveToContent ();
						if (reader.NodeType != System.Xml.XmlNodeType.Element &&
							reader.NodeType != System.Xml.XmlNodeType.EndElement)
							throw new System.Xml.XmlException ("tag expected");
						if (reader.NodeType == System.Xml.XmlNodeType.Element)
							nextName = reader.LocalName;
					}
				} // if (reader.NodeType == System.Xml.XmlNodeType.Element)
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					if (nextName.Equals ("intersections")) {
						intersections = new IntersectionStateList ();
						intersections.Decode (reader, false);
						reader.MoveToContent ();
						if (reader.NodeType != System.Xml.XmlNodeType.Element &&
							reader.NodeType != System.Xml.XmlNodeType.EndElement)
							throw new System.Xml.XmlException ("tag expected");
					} else {
						// Any other name here is rejected. Example: a timeStamp placed after name
						// reaches this point and raises Asn1XmlUnexpElemExc.
						throw new Asn1XmlUnexpElemExc (nextName);
					}
				} else {
					throw new Asn1MissingRequiredException ("intersections");
				}
				// After intersections, only regional is recognised by name. Any other element
				// falls through to the extension loop.
				if (reader.NodeType == System.Xml.XmlNodeType.Element) {
					nextName = reader.LocalName;
					if (nextName.Equals ("regional")) {
						regional = new SPAT_regional ();
						regional.Decode (reader, false);
						reader.MoveToContent ();
						if (reader.NodeType != System.Xml.XmlNodeType.Element &&
							reader.NodeType != System.Xml.XmlNodeType.EndElement)
							throw new System.Xml.XmlException ("tag expected");
						if (reader.NodeType == System.Xml.XmlNodeType.Element)
							nextName = reader.LocalName;
					}
				} // if (reader.NodeType == System.Xml.XmlNodeType.Element)
				/* extensions */
				int i = 0;
				while(reader.NodeType == System.Xml.XmlNodeType.Element) {
					Asn1OpenType ele = new Asn1OpenType ();
					// Each remaining element is captured whole as XML text and stored as an open
					// type, not decoded into a known field.
					ele.SetCharData (Asn1XmlUtil.CaptureElement (reader, false, false), 3);
					reader.MoveToContent ();
					if (reader.NodeType != System.Xml.XmlNodeType.Element &&
					    reader.NodeType != System.Xml.XmlNodeType.EndElement)
						throw new System.Xml.XmlException ("tag expected");
					if (extElem1 == null)
						extElem1 = new Asn1OpenExt ();
					// i counts captured elements from 0, so extension positions follow document
					// order.
					extElem1.SetOpenType (ele, i);;
					i++;
				}
				if (!asGroup) {
					if (reader.NodeType == System.Xml.XmlNodeType.Element)
						throw new Asn1XmlUnexpElemExc (reader.LocalName);
					// Consumes the SPAT element's own end tag.
					reader.Read ();
				}
			} else {
				// An empty element has no intersections child, so it is rejected.
				throw new Asn1MissingRequiredException ("intersections");
			}
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			// A null element name falls back to "SPAT" as the outer tag.
			if (elemName == null)
				elemName = "SPAT";
			buffer.EncodeStartElement (elemName);
			buffer.IncrLevel ();

			if (timeStamp != null) {
				buffer.Context.EventDispatcher.StartElement ("timeStamp", -1);
				timeStamp.Encode (buffer, "timeStamp");
				buffer.Context.EventDispatcher.EndElement ("timeStamp", -1);

			}

			if (name != null) {
				buffer.Context.EventDispatcher.StartElement ("name", -1);
				name.Encode (buffer, "name");
				buffer.Context.EventDispatcher.EndElement ("name", -1);

			}

			/* encode required field: intersections */
			buffer.Context.EventDispatcher.StartElement ("intersections", -1);
			// Unlike the PER encoder, no null check precedes this call, so intersections must be
			// set.
			intersections.Encode (buffer, "intersections");
			buffer.Context.EventDispatcher.EndElement ("intersections", -1);

			if (regional != null) {
				buffer.Context.EventDispatcher.StartElement ("regional", -1);
				regional.Encode (buffer, "regional");
				buffer.Context.EventDispatcher.EndElement ("regional", -1);

			}

			if (extElem1 != null) {
				// Extension values go last, after regional, which is where the XML decoder
				// collects them.
				extElem1.Encode(buffer);
			}


			// DecrLevel must pair with the IncrLevel above before the end tag.
			buffer.DecrLevel ();
			buffer.EncodeEndElement (elemName);
		}

}; // class SPAT

} // namespace DSRC
