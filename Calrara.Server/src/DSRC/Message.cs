/*
 * Defines the AdvisorySpeed record and the AdvisorySpeedList array that holds 1 to 16 of them.
 * Each type converts between its fields and aligned or unaligned PER bits, via Asn1PerDecodeBuffer
 * and Asn1PerEncodeBuffer, and XER XML, via XmlReader and Asn1XerEncoder. Every decode and encode
 * walks the members in one fixed order: mandatory type, then the optional speed, confidence,
 * distance, class and regional, then extension data kept as open types in extElem1. Each member
 * step is bracketed by StartElement and EndElement calls on the context's EventDispatcher. The
 * list delegates each entry to AdvisorySpeed and enforces the 1 to 16 size bound in both formats.
 */
namespace DSRC
{
	using System;
	using System.Xml;
	using System.Collections.Generic;
	
	using Com.Garlabex.Asn1.Runtime;
	

	
	/// <summary>
	/// Sequence with one mandatory member (type), five optional members that are null when absent,
	/// and an extension container; the base class reads the fields through GetElementCount,
	/// GetElementValue and GetElementName.
	/// </summary>
	public class AdvisorySpeed : Asn1Seq, Asn1XerDecodeMethod 
	{
        public AdvisorySpeedType type;
        public SpeedAdvice speed;
        /// <summary>
        /// Confidence uses the SpeedConfidence type from the Spatem namespace, not one from DSRC.
        /// </summary>
        public Spatem.SpeedConfidence confidence;
        public ZoneLength distance;
        public RestrictionClassID class_;
        /// <summary>
        /// Optional regional extension block, encoded and decoded like the other optional members.
        /// </summary>
        public AdvisorySpeed_regional regional;
        /// <summary>
        /// Holds unknown extension additions as open types, indexed by their position in the
        /// extension bitmap; null means no extensions were decoded or are to be sent.
        /// </summary>
        public Asn1OpenExt extElem1 = null;

        public string AsnTypeName
        {
			get
			{
                return "AdvisorySpeed";
			}
		}
		
		/// <summary>
		/// Runs once per type before first use, passing _DSRCValues._rtkey to the runtime base
		/// through _SetKey2.
		/// </summary>
		static AdvisorySpeed()
		{
            _SetKey2(_DSRCValues._rtkey);
		}
		
		/// <summary>
		/// Only this constructor calls Init; the others assign just the members they take and leave
		/// the rest at their default of null.
		/// </summary>
		public AdvisorySpeed()
		{
			Init();
		}

        public AdvisorySpeed (AdvisorySpeedType type_, SpeedAdvice speed_, Spatem.SpeedConfidence confidence_, ZoneLength distance_, RestrictionClassID class__, AdvisorySpeed_regional regional_)
		{
			this.type = type_;
			this.speed = speed_;
			this.confidence = confidence_;
			this.distance = distance_;
			this.class_ = class__;
			this.regional = regional_;
		}
		
		public AdvisorySpeed(AdvisorySpeedType type_)
		{
			this.type = type_;
		}
		
		/// <summary>
		/// Wraps plain numbers in their constrained wrapper types; the values are not range-checked
		/// here, only when the wrappers are encoded.
		/// </summary>
		public AdvisorySpeed (AdvisorySpeedType type_, long speed_, long confidence_, long distance_, long class__, AdvisorySpeed_regional regional_)
		{
			this.type = type_;
            this.speed = new SpeedAdvice(speed_);
			this.confidence = new Spatem.SpeedConfidence(confidence_);
			this.distance = new ZoneLength(distance_);
			this.class_ = new RestrictionClassID(class__);
			this.regional = regional_;
		}
		
		/// <summary>
		/// Six named members plus the extension container, matching indexes 0 to 6 in
		/// GetElementValue and GetElementName.
		/// </summary>
		public override int GetElementCount()
		{
			return 7;
		}

		public override object GetElementValue(int index)
		{
			switch (index)
			{

            case 0: return this.type;

            case 1: return this.speed;

            case 2: return this.confidence;

            case 3: return this.distance;

            case 4: return this.class_;

            case 5: return this.regional;

            case 6: return this.extElem1;
            }
            return null;
		}
        /// <summary>
        /// Index 6, the extension container, has no element name, and any index outside 0 to 6 also
        /// yields null. The C# field is class_ because class is a keyword, but its element name is
        /// class.
        /// </summary>
        public override System.String GetElementName(int index)
        {
            switch (index)
            {
                case 0: return "type";
                case 1: return "speed";
                case 2: return "confidence";
                case 3: return "distance";
                case 4: return "class";
                case 5: return "regional";
                case 6: return null;
            }
            return null;
        }

		/// <summary>
		/// Clears every member so that decoding into a reused instance leaves nothing from an
		/// earlier message behind.
		/// </summary>
		public void Init()
		{
            this.type = null;
            this.speed = null;
            this.confidence = null;
            this.distance = null;
            this.class_ = null;
            this.regional = null;
            this.extElem1 = null;
		}
		
		/// <summary>
		/// Reads the sequence preamble first, so it must match the bit order written by the PER
		/// Encode.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			
			// Six leading bits: the extension marker, then one presence flag for each optional
			// member in declaration order. No flag is read for type, because it is mandatory and
			// always follows.
			bool extbit = buffer.DecodeBit("extbit");
			bool speedPresent = buffer.DecodeBit("speedPresent");
			bool confidencePresent = buffer.DecodeBit("confidencePresent");
			bool distancePresent = buffer.DecodeBit("distancePresent");
			bool class_Present = buffer.DecodeBit("class_Present");
			bool regionalPresent = buffer.DecodeBit("regionalPresent");
			
			{
            	// The enumeration is read as an index through DecodeEnumValue, then mapped to its
            	// shared instance by ValueOf.
            	buffer.Context.EventDispatcher.StartElement("type", -1);
				
				int val = AdvisorySpeedType.DecodeEnumValue(buffer);
				type = AdvisorySpeedType.ValueOf(val);
				
            	buffer.Context.EventDispatcher.EndElement("type", -1);
            }
			
			// A clear presence bit leaves the member null and consumes no further bits for it.
			if (speedPresent)
            {
            	buffer.Context.EventDispatcher.StartElement("speed", -1);
				
				speed = new SpeedAdvice();
				((Asn1Type)speed).Decode(buffer);
				
            	buffer.Context.EventDispatcher.EndElement("speed", -1);
            }
            else
            {
            	speed = null;
            }
			
			if (confidencePresent)
            {
            	buffer.Context.EventDispatcher.StartElement("confidence", -1);
				
				confidence = new Spatem.SpeedConfidence();
				((Asn1Type)confidence).Decode(buffer);
				
            	buffer.Context.EventDispatcher.EndElement("confidence", -1);
            }
            else
            {
            	confidence = null;
            }
			
			if (distancePresent)
            {
            	buffer.Context.EventDispatcher.StartElement("distance", -1);
				
				distance = new ZoneLength();
				((Asn1Type)distance).Decode(buffer);
				
            	buffer.Context.EventDispatcher.EndElement("distance", -1);
            }
            else
            {
            	distance = null;
            }
			
			if (class_Present)
            {
            	buffer.Context.EventDispatcher.StartElement("class_", -1);
				
				class_ = new RestrictionClassID();
				((Asn1Type)class_).Decode(buffer);
				
            	buffer.Context.EventDispatcher.EndElement("class_", -1);
            }
            else
            {
            	class_ = null;
            }
			
			if (regionalPresent)
            {
            	buffer.Context.EventDispatcher.StartElement("regional", -1);
				
				regional = new AdvisorySpeed_regional();
				((Asn1Type)regional).Decode(buffer);
				
            	buffer.Context.EventDispatcher.EndElement("regional", -1);
            }
            else
            {
            	regional = null;
            }
			
			// Extension additions follow the root members only when the marker bit was set.
			if (extbit)
        	{
				// The extension bitmap length comes first, and the bitmap then has one bit per
				// possible addition.
				int bmpLen = buffer.DecodeSmallLength();
        		
        		int i = 0;
        		
        		// endIdx is computed but nothing reads it; decoding relies on the bitmap loop.
        		long endIdx = ((Asn1DecodeBitBuffer)buffer).BitOffset + bmpLen;
				
				// Whole bitmap is read before any value, because in the bit stream all bitmap bits
				// precede the open-type values.
				bool[] _preamble = new bool[bmpLen];
				
				while (i < bmpLen)
        		{
        			_preamble[i++] = buffer.DecodeBit("unknown");
        		}
        		
				// Resets the index to walk the bitmap again; with a length of zero, no extension
				// container is created.
				i = 0;
        		if (i < bmpLen)
        		{
					Asn1OpenType openType = null;
					extElem1 = new Asn1OpenExt();
					int extInstance = 0;
					// extInstance advances for every bitmap position, so stored slots keep their
					// positions. For example, bitmap 1,0,1 decodes open types into slots 0 and 2
					// and stores null in slot 1.
					for (; i < bmpLen; i++)
					{
						if (_preamble[i])
		        		{
                    		buffer.Context.EventDispatcher.StartElement("...", -1);
		        			
		        			openType = extElem1.DecodeOpenType(buffer, true, extInstance++);
		        			buffer.Context.EventDispatcher.EndElement("...", -1);
		        		}
						else
						{
							extElem1.SetOpenType(null, extInstance++);
						}
					}
				}
				
			}

		}
		
		/// <summary>
		/// Writes exactly the preamble and member order that the PER Decode reads.
		/// </summary>
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// The extension marker is set only when extElem1 exists and holds at least one entry;
			// an empty container is treated as no extensions.
			bool extbit = extElem1 != null && extElem1.mValue.Count > 0;
			
			buffer.EncodeBit(extbit, "extbit");
			
			// Presence flags come from null checks, so a member set to null is simply omitted. The
			// bit order must stay speed, confidence, distance, class, regional.
			buffer.EncodeBit((speed != null), null);
			buffer.EncodeBit((confidence != null), null);
			buffer.EncodeBit((distance != null), null);
			buffer.EncodeBit((class_ != null), null);
			buffer.EncodeBit((regional != null), null);
			
			// The preamble is already written before a missing type is detected, so the buffer is
			// left partly filled when this throws.
			if (type != null)
            {
            	buffer.Context.EventDispatcher.StartElement("type", -1);
				
				((Asn1Type)type).Encode(buffer);
				
            	buffer.Context.EventDispatcher.EndElement("type", -1);
            }
			else
            {
            	throw new Asn1MissingRequiredException("type");
            }
			
			if (speed != null)
            {
            	buffer.Context.EventDispatcher.StartElement("speed", -1);
				
				((Asn1Type)speed).Encode(buffer);
				
            	buffer.Context.EventDispatcher.EndElement("speed", -1);
            }
			
			if (confidence != null)
            {
            	buffer.Context.EventDispatcher.StartElement("confidence", -1);
				
				((Asn1Type)confidence).Encode(buffer);
				
            	buffer.Context.EventDispatcher.EndElement("confidence", -1);
            }
			
			if (distance != null)
            {
            	buffer.Context.EventDispatcher.StartElement("distance", -1);
				
				((Asn1Type)distance).Encode(buffer);
				
            	buffer.Context.EventDispatcher.EndElement("distance", -1);
            }
			
			if (class_ != null)
            {
            	buffer.Context.EventDispatcher.StartElement("class_", -1);
				
				((Asn1Type)class_).Encode(buffer);
				
            	buffer.Context.EventDispatcher.EndElement("class_", -1);
            }
			
			if (regional != null)
            {
            	buffer.Context.EventDispatcher.StartElement("regional", -1);
				
				((Asn1Type)regional).Encode(buffer);
				
            	buffer.Context.EventDispatcher.EndElement("regional", -1);
            }
			
			// Bitmap length equals the container's entry count. For example, three stored slots
			// give length 3, followed by three bitmap bits and then the values of the set slots.
			if (extbit)
			{
				int bmpLen = 0;
				if (extElem1 != null)
				{
					bmpLen += extElem1.mValue.Count;
				}
				
				buffer.EncodeSmallLength(bmpLen);
				
				if (extElem1 != null && extElem1.mValue.Count > 0)
				{
					// Bitmap bits are written before the values, in the same order in which Decode
					// reads them.
					extElem1.EncodeExtBits(buffer);
				}
				if (extElem1 != null && extElem1.mValue.Count > 0)
				{
					((Asn1Type)extElem1).Encode(buffer);
				}
			}
		}
		
		/// <summary>
		/// Entry point for a whole XML document: it advances to the first node and requires a start
		/// tag before decoding the outer element.
		/// </summary>
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement()) 
			{
				throw new Asn1Exception("start tag expected");
			}
			
			Decode(reader, false);
		}
		
		/// <summary>
		/// When asGroup is false, the reader sits on this type's own wrapper element, which is
		/// consumed here. When asGroup is true, the reader is already at the first member element
		/// and no wrapper is read or closed.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			Init();
			
			// An empty wrapper such as <AdvisorySpeed/> cannot carry the mandatory type, hence the
			// missing-required error in the else branch.
			if (asGroup || (!reader.IsEmptyElement))
			{
				string localName = null;
				
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
					{
						throw new XmlException("tag expected");
					}
				}
				
				// The first child must be type. Any other element name is rejected, and an end tag
				// here means type is absent.
				if (reader.NodeType == XmlNodeType.Element)
                {
                    localName = reader.LocalName;
                    if (localName.Equals("type"))
                    {
						
						if (reader.IsEmptyElement)
		            	{
							throw new Asn1Exception("unexpected empty element");
						}
						
						reader.Read();
						reader.MoveToContent();
						
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						{
							throw new XmlException("tag expected");
						}
						
						// The enumeration is written as an empty child element named after its
						// value, as in <type><name/></type>, so an element is required inside
						// type.
						if (reader.NodeType != XmlNodeType.Element)
			            {
			            	throw new Asn1Exception("empty element content");
			            }
                        

						
			            // The child element's local name is the enumeration text later passed to
			            // ParseValue.
			            string val = reader.LocalName;
			            // A non-empty value element such as <name></name> is accepted, but only if
			            // it has no content.
			            if (!reader.IsEmptyElement)
		            	{
							reader.Read();
							reader.MoveToContent();
							
							if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
							{
								throw new XmlException("tag expected");
							}
							
                            if (reader.NodeType != XmlNodeType.EndElement)
                            {
                            	throw new Asn1Exception("non-empty element content");
                            }
						}
			            
						// Steps past the value element and then requires the closing </type> tag.
						reader.Read();
						reader.MoveToContent();
						
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						{
							throw new XmlException("tag expected");
						}
						
						if (reader.NodeType != XmlNodeType.EndElement)
			            {
			            	throw new Asn1Exception("end of element content expected");
			            }

						reader.Read();
						
			            // Text is mapped to its numeric value, then to the enumeration instance,
			            // after the reader has already moved past </type>.
			            int ival = AdvisorySpeedType.ParseValue(val);
            			type = AdvisorySpeedType.ValueOf(ival);
                        
						reader.MoveToContent();
						
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						{
							throw new XmlException("tag expected");
						}
					}
					else
					{
						throw new Asn1XmlUnexpElemExc(localName);
					}
				}
				else
				{
					throw new Asn1MissingRequiredException("type");
				}
				
				
				// Optional members are matched by name in a fixed order, and each match updates
				// localName for the next check. Absent members are skipped and stay null from
				// Init.
				if (reader.NodeType == XmlNodeType.Element)
                {
                    localName = reader.LocalName;
                    if (localName.Equals("speed"))
                    {
						
						speed = new SpeedAdvice();
						speed.Decode(reader, false);
						reader.MoveToContent();
						
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						{
							throw new XmlException("tag expected");
						}
						
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                        	localName = reader.LocalName;
                        }
                    }
                    if (localName.Equals("confidence"))
                    {
						
						confidence = new Spatem.SpeedConfidence();
						confidence.Decode(reader, false);
						reader.MoveToContent();
						
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						{
							throw new XmlException("tag expected");
						}
						
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                        	localName = reader.LocalName;
                        }
                    }
                    if (localName.Equals("distance"))
                    {
						
						distance = new ZoneLength();
						distance.Decode(reader, false);
						reader.MoveToContent();
						
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						{
							throw new XmlException("tag expected");
						}
						
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                        	localName = reader.LocalName;
                        }
                    }
                    // Element name here is class, without the underscore used for the C# field.
                    if (localName.Equals("class"))
                    {
						
						class_ = new RestrictionClassID();
						class_.Decode(reader, false);
						reader.MoveToContent();
						
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						{
							throw new XmlException("tag expected");
						}
						
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                        	localName = reader.LocalName;
                        }
                    }
                    if (localName.Equals("regional"))
                    {
						
						regional = new AdvisorySpeed_regional();
						regional.Decode(reader, false);
						reader.MoveToContent();
						
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						{
							throw new XmlException("tag expected");
						}
						
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                        	localName = reader.LocalName;
                        }
                    }
				}

				// Any element left after the optional run is captured raw as an extension open
				// type, including a known member name that appeared out of order. Each capture
				// takes the next slot number, starting at 0.
				int extInstance = 0;
				while (reader.NodeType == XmlNodeType.Element)
				{
					Asn1OpenType openType = new Asn1OpenType();
					// CaptureElement takes the whole element's XML, which is stored as character
					// data in the open type.
					openType.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
					reader.MoveToContent();
					
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
					{
						throw new XmlException("tag expected");
					}
					
					if (extElem1 == null)
					{
						extElem1 = new Asn1OpenExt();
					}
					extElem1.SetOpenType(openType, extInstance++);
                }

				// Outside group mode, only the closing wrapper tag may remain. Any extra element
				// is rejected, and the end tag is consumed so the reader moves past this value.
				if (!asGroup)
				{
					if (reader.NodeType == XmlNodeType.Element)
	                {
	                	throw new Asn1XmlUnexpElemExc(reader.LocalName);
                	}
					
					reader.Read();
				}
			}
            else
            {
				throw new Asn1MissingRequiredException("type");
			}
		}
		
		/// <summary>
		/// Writes the XER element, defaulting the tag name to AdvisorySpeed when the caller passes
		/// null.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
			if (elemName == null)
			{
				elemName = "AdvisorySpeed";
			}
            buffer.EncodeStartElement(elemName);
            
            buffer.IncrLevel();
            
			// type is mandatory and is written first without a null check; the optional members
			// follow in the same order that the XML decoder expects.
			buffer.Context.EventDispatcher.StartElement("type", -1);
			
			((Asn1Type)type).Encode(buffer, "type");
			
			buffer.Context.EventDispatcher.EndElement("type", -1);
			
			if (speed != null)
            {
            	buffer.Context.EventDispatcher.StartElement("speed", -1);
				
				((Asn1Type)speed).Encode(buffer, "speed");
				
            	buffer.Context.EventDispatcher.EndElement("speed", -1);
            }
			
			if (confidence != null)
            {
            	buffer.Context.EventDispatcher.StartElement("confidence", -1);
				
				((Asn1Type)confidence).Encode(buffer, "confidence");
				
            	buffer.Context.EventDispatcher.EndElement("confidence", -1);
            }
			
			if (distance != null)
            {
            	buffer.Context.EventDispatcher.StartElement("distance", -1);
				
				((Asn1Type)distance).Encode(buffer, "distance");
				
            	buffer.Context.EventDispatcher.EndElement("distance", -1);
            }
			
			if (class_ != null)
            {
            	// Event name is class_, while the XML tag written is class.
            	buffer.Context.EventDispatcher.StartElement("class_", -1);
				
				((Asn1Type)class_).Encode(buffer, "class");
				
            	buffer.Context.EventDispatcher.EndElement("class_", -1);
            }
			
			if (regional != null)
            {
            	buffer.Context.EventDispatcher.StartElement("regional", -1);
				
				((Asn1Type)regional).Encode(buffer, "regional");
				
            	buffer.Context.EventDispatcher.EndElement("regional", -1);
            }
			
			// Extension open types are written after all root members, with no element name of
			// their own.
			if (extElem1 != null)
			{
				((Asn1Type)extElem1).Encode(buffer);
			}
			buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
	
	} // End of class AdvisorySpeed
	
	/// <summary>
	/// Sequence-of AdvisorySpeed constrained to between 1 and 16 entries.
	/// </summary>
	public class AdvisorySpeedList : Asn1SeqOf, Asn1XerDecodeMethod
	{
		/// <summary>
		/// Null after the parameterless constructor until it is decoded or assigned.
		/// </summary>
		public AdvisorySpeed[] elements;

        public string AsnTypeName
        {
			get
			{
                return "AdvisorySpeedList";
			}
		}
		
		static AdvisorySpeedList()
		{
            _SetKey2(_DSRCValues._rtkey);
		}
		
		public AdvisorySpeedList()
		{
			this.elements = null;
		}
		
		/// <summary>
		/// Pre-sizes the array with null entries, so each slot must be filled before encoding.
		/// </summary>
		public AdvisorySpeedList(int numRecords)
		{
			elements = new AdvisorySpeed[numRecords];
		}

		public AdvisorySpeedList(AdvisorySpeed[] elements_)
		{
			this.elements = elements_;
		}
		
		/// <summary>
		/// Returns the array length, and needs elements to be non-null.
		/// </summary>
		public int getLength()
		{ 
			return this.elements.Length;
		}

		/// <summary>
		/// Returns the elements array itself through array covariance, not a copy.
		/// </summary>
		public override Asn1Type[] GetElementValues()
		{
			Asn1Type[] values = elements;
			return values;
		}
		
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// Size constraint is set before the length is read, so the count is decoded against
			// the 1 to 16 range. A count of 3, for example, then decodes three AdvisorySpeed
			// sequences back to back.
			buffer.SetSizeConstraint(1, 16);
			int count = (int)buffer.DecodeLength();
			elements = new AdvisorySpeed[count];
    		
			
			for (int i = 0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("elements", i);
				elements[i] = new AdvisorySpeed();
				((Asn1Type)elements[i]).Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("elements", i);
			}
		}
		
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			buffer.SetSizeConstraint(1, 16);
			// Length is encoded under the same 1 to 16 constraint used by Decode, followed by each
			// entry's sequence encoding in array order.
			buffer.EncodeLength(elements.Length);
			
			for (int i = 0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("element", i);
				((Asn1Type)elements[i]).Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", i);
			}
		}

		/// <summary>
		/// Reads up to the first node, requires a start tag, and then decodes the list's wrapper
		/// element.
		/// </summary>
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement()) 
			{
				throw new Asn1Exception("start tag expected");
			}
			
			Decode(reader, false);
		}
		
		/// <summary>
		/// List entries are child elements named AdvisorySpeed. The array size is checked against 1
		/// to 16 only after all children have been read.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			{
				if (asGroup || (!reader.IsEmptyElement))
				{
				
					if (!asGroup)
					{
						reader.Read();
						reader.MoveToContent();
						
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						{
							throw new XmlException("tag expected");
						}
					}
					
				
					var elementList1 = new List<AdvisorySpeed>();

					// Collects consecutive AdvisorySpeed children. Each entry's Decode consumes
					// its own end tag, leaving the reader at the next sibling or at the list's
					// closing tag.
					while (reader.NodeType == XmlNodeType.Element)
                    {
						string localName = reader.LocalName;
						if (localName.Equals("AdvisorySpeed"))
						{
							var newElement = new AdvisorySpeed();
							newElement.Decode(reader, false);
							reader.MoveToContent();
							
							if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
							{
								throw new XmlException("tag expected");
							}
							
							elementList1.Add(newElement);
						}
						else
						{
							// An unrecognised child is an error for a standalone list. In group
							// mode it ends the list and is left for the enclosing decoder.
							if(!asGroup)
                                throw new Asn1XmlUnexpElemExc(localName);
							break;
                        }

                    }
					
					// Copies the collected entries into a fixed array, for example three children
					// giving elements of length 3.
					elements = new AdvisorySpeed[elementList1.Count];
					elementList1.CopyTo(elements);
				
					// Standalone lists must end at their closing tag, which is consumed here.
					if (!asGroup)
					{
                    	if (reader.NodeType == XmlNodeType.Element)
	            		{
	            			throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    	}
						
						reader.Read();
					}
				}
				else
				{
	                // An empty list element yields an empty array, which the range check below
	                // rejects.
	                elements = new AdvisorySpeed[0];
	                reader.Read();
				}
			}
			// Applies to every path. For example, 17 children, or an empty element, throw
			// Asn1ConsVioException carrying the actual length.
			if (!((elements.Length >= 1) && (elements.Length <= 16)))
			{
				throw new Asn1ConsVioException("elements.Length", elements.Length);
			}
		}
		
		/// <summary>
		/// Writes the XER list, defaulting the tag name to AdvisorySpeedList when the caller passes
		/// null.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null)
			{
				elemName = "AdvisorySpeedList";
			}
			
            buffer.EncodeStartElement(elemName);
            
            buffer.IncrLevel();
            

			// Size check runs after the start tag and level increase, so a size violation throws
			// with the opening tag already emitted.
			if (!((elements.Length >= 1) && (elements.Length <= 16)))
			{
				
				throw new Asn1ConsVioException("elements.Length", elements.Length);
			}
			for (int i = 0; i < elements.Length; i++)
            {
				// Each entry is written as an AdvisorySpeed element, the name the XML decoder
				// accepts for list children.
				buffer.Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
				((Asn1Type)elements[i]).Encode(buffer, "AdvisorySpeed");
				buffer.Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
            }

			buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
	
	} // End of class AdvisorySpeedList

} // End package
