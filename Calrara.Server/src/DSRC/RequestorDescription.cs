/*
 * Holds one requestor description with a required vehicle id, eight optional fields and a
 * container of unknown extension additions, and converts it to and from PER bit buffers and XER
 * XML. The PER Decode and Encode share one layout: an extension bit and eight presence bits, then
 * id, then each present optional field in a fixed order, then any extension slots. Both sides must
 * keep that layout in step. The XML Decode reads child elements in that same order and stores any
 * unmatched trailing elements as raw extension content. Each decode starts with Init, so a reused
 * instance never keeps values from an earlier message. Every field step is bracketed by
 * StartElement and EndElement events on the buffer context's dispatcher, carrying the field name.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace DSRC
{
	
	/// <summary>
	/// Fields are public and mutable. A null optional field means absent, and that null test is
	/// exactly what sets each presence bit in the PER Encode.
	/// </summary>
	public class RequestorDescription : Asn1Seq, Asn1XerDecodeMethod
	{
		/// <summary>
		/// Required. The PER Encode throws Asn1MissingRequiredException when this is null, and the
		/// XER Encode calls it with no null check.
		/// </summary>
		public DSRC.VehicleID id;
		/// <summary>
		/// type through regional are optional; each one left null is left out of both encodings.
		/// </summary>
		public DSRC.RequestorType type;
		public DSRC.RequestorPositionVector position;
		public DSRC.DescriptiveName name;
		public DSRC.DescriptiveName routeName;
		public DSRC.TransitVehicleStatus transitStatus;
		public DSRC.TransitVehicleOccupancy transitOccupancy;
		/// <summary>
		/// Holds a DeltaTime; the convenience constructor builds it from a long.
		/// </summary>
		public DSRC.DeltaTime transitSchedule;
		public DSRC.RequestorDescription_regional regional;
		/// <summary>
		/// Extension additions not named in this class. Null or an empty mValue means none, which
		/// keeps the PER extension bit clear.
		/// </summary>
		public Asn1OpenExt extElem1;
        /// <summary>
        /// Also the default XML element name used by the XER Encode when elemName is null.
        /// </summary>
        public string AsnTypeName { get { return "RequestorDescription"; } }
        /// <summary>
        /// A static constructor, so this key call happens once, before the type is first used.
        /// </summary>
        static RequestorDescription()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }		
		
		/// <summary>
		/// Starts with every field null, including id, so the object cannot be PER-encoded until id
		/// is assigned.
		/// </summary>
		public RequestorDescription() 
		{
			this.Init();
		}
		
		/// <summary>
		/// Stores the given references as they are. extElem1 is not a parameter and stays null, so
		/// an object built here encodes with the extension bit clear.
		/// </summary>
		public RequestorDescription(DSRC.VehicleID id_, DSRC.RequestorType type_, DSRC.RequestorPositionVector position_, DSRC.DescriptiveName name_, DSRC.DescriptiveName routeName_, DSRC.TransitVehicleStatus transitStatus_, DSRC.TransitVehicleOccupancy transitOccupancy_, DSRC.DeltaTime transitSchedule_, DSRC.RequestorDescription_regional regional_) 
		{
			this.id = id_;
			this.type = type_;
			this.position = position_;
			this.name = name_;
			this.routeName = routeName_;
			this.transitStatus = transitStatus_;
			this.transitOccupancy = transitOccupancy_;
			this.transitSchedule = transitSchedule_;
			this.regional = regional_;
		}
		
		/// <summary>
		/// Only id is set. The other fields keep their default null, the same state Init would
		/// give.
		/// </summary>
		public RequestorDescription(DSRC.VehicleID id_) 
		{
			id = id_;
		}
		
		/// <summary>
		/// Takes plain values for name, routeName and transitSchedule and wraps each in a new
		/// object. Those three fields are therefore non-null afterwards and will be marked present
		/// on encode.
		/// </summary>
		public RequestorDescription(DSRC.VehicleID id_, DSRC.RequestorType type_, DSRC.RequestorPositionVector position_, string name_, string routeName_, DSRC.TransitVehicleStatus transitStatus_, DSRC.TransitVehicleOccupancy transitOccupancy_, long transitSchedule_, DSRC.RequestorDescription_regional regional_)
		{
			id = id_;
			type = type_;
			position = position_;
			name = ( new DSRC.DescriptiveName( name_ ) );
			routeName = ( new DSRC.DescriptiveName( routeName_ ) );
			transitStatus = transitStatus_;
			transitOccupancy = transitOccupancy_;
			transitSchedule = ( new DSRC.DeltaTime( transitSchedule_ ) );
			regional = regional_;
		}
		
		/// <summary>
		/// Resets all ten slots to null. Both Decode overloads call this first, so absent optional
		/// fields read as null rather than as leftovers from a previous decode.
		/// </summary>
		public  void  Init()
		{
			id = null;
			type = null;
			position = null;
			name = null;
			routeName = null;
			transitStatus = null;
			transitOccupancy = null;
			transitSchedule = null;
			regional = null;
			extElem1 = null;
		}
		
		/// <summary>
		/// Nine named fields plus the extension slot; this matches the index range 0–9 served by
		/// GetElementValue and GetElementName.
		/// </summary>
		public  override int  GetElementCount()
		{
			return 10;
		}
		
		/// <summary>
		/// Index order follows the encoding order. Any index outside 0–9 yields null, so a null
		/// result does not by itself mean an absent field.
		/// </summary>
		public  override System.Object  GetElementValue(int index)
		{
			System.Object retval = null;
			switch (index)
			{
				
				case 0: 
					retval = id;
					break;
				
				case 1: 
					retval = type;
					break;
				
				case 2: 
					retval = position;
					break;
				
				case 3: 
					retval = name;
					break;
				
				case 4: 
					retval = routeName;
					break;
				
				case 5: 
					retval = transitStatus;
					break;
				
				case 6: 
					retval = transitOccupancy;
					break;
				
				case 7: 
					retval = transitSchedule;
					break;
				
				case 8: 
					retval = regional;
					break;
				
				// Index 9 returns the extension container itself, or null when there are no
				// extensions.
				case 9: 
					retval = extElem1;
					break;
				
				default: 
					retval = null;
					break;
				
			}
			return retval;
		}
		
		public  override System.String  GetElementName(int index)
		{
			System.String retval = null;
			switch (index)
			{
				
				case 0: 
					retval = "id";
					break;
				
				case 1: 
					retval = "type";
					break;
				
				case 2: 
					retval = "position";
					break;
				
				case 3: 
					retval = "name";
					break;
				
				case 4: 
					retval = "routeName";
					break;
				
				case 5: 
					retval = "transitStatus";
					break;
				
				case 6: 
					retval = "transitOccupancy";
					break;
				
				case 7: 
					retval = "transitSchedule";
					break;
				
				case 8: 
					retval = "regional";
					break;
				
				// The extension slot has no element name, so index 9 returns null, just like an
				// out-of-range index.
				case 9: 
					retval = null;
					break;
				
				default: 
					retval = null;
					break;
				
			}
			return retval;
		}
		
		/// <summary>
		/// Reads in the order Encode writes: nine preamble bits, id, the present optional fields,
		/// then the extension additions if the extension bit was set.
		/// </summary>
		public  override void  Decode(Asn1PerDecodeBuffer buffer)
		{
			this.Init();
			// Preamble order is fixed: the extension bit first, then one presence bit per optional
			// field from type to regional. Example: bits 0,1,0,1,0,0,0,0,0 mean no extensions,
			// type and name present, and everything else absent.
			bool extbit = buffer.DecodeBit("extbit");
			bool typePresent = buffer.DecodeBit("typePresent");
			bool positionPresent = buffer.DecodeBit("positionPresent");
			bool namePresent = buffer.DecodeBit("namePresent");
			bool routeNamePresent = buffer.DecodeBit("routeNamePresent");
			bool transitStatusPresent = buffer.DecodeBit("transitStatusPresent");
			bool transitOccupancyPresent = buffer.DecodeBit("transitOccupancyPresent");
			bool transitSchedulePresent = buffer.DecodeBit("transitSchedulePresent");
			bool regionalPresent = buffer.DecodeBit("regionalPresent");
			// id has no presence bit because it is required, so it is always decoded.
			buffer.Context.EventDispatcher.StartElement("id", - 1);
			id = new DSRC.VehicleID();
			id.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("id", - 1);
			if (typePresent)
			{
				buffer.Context.EventDispatcher.StartElement("type", - 1);
				type = new DSRC.RequestorType();
				type.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("type", - 1);
			}
			else
			{
				type = null;
			}
			if (positionPresent)
			{
				buffer.Context.EventDispatcher.StartElement("position", - 1);
				position = new DSRC.RequestorPositionVector();
				position.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("position", - 1);
			}
			else
			{
				position = null;
			}
			if (namePresent)
			{
				buffer.Context.EventDispatcher.StartElement("name", - 1);
				name = new DSRC.DescriptiveName();
				name.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("name", - 1);
			}
			else
			{
				name = null;
			}
			if (routeNamePresent)
			{
				buffer.Context.EventDispatcher.StartElement("routeName", - 1);
				routeName = new DSRC.DescriptiveName();
				routeName.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("routeName", - 1);
			}
			else
			{
				routeName = null;
			}
			if (transitStatusPresent)
			{
				buffer.Context.EventDispatcher.StartElement("transitStatus", - 1);
				transitStatus = new DSRC.TransitVehicleStatus();
				transitStatus.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("transitStatus", - 1);
			}
			else
			{
				transitStatus = null;
			}
			if (transitOccupancyPresent)
			{
				buffer.Context.EventDispatcher.StartElement("transitOccupancy", - 1);
				// This enumerated field is decoded through the type's static DecodeEnumValue and
				// mapped to an instance by ValueOf, not through an instance Decode call.
				int transitOccupancyVal = DSRC.TransitVehicleOccupancy.DecodeEnumValue(buffer);
				transitOccupancy = DSRC.TransitVehicleOccupancy.ValueOf(transitOccupancyVal);
				buffer.Context.EventDispatcher.EndElement("transitOccupancy", - 1);
			}
			else
			{
				transitOccupancy = null;
			}
			if (transitSchedulePresent)
			{
				buffer.Context.EventDispatcher.StartElement("transitSchedule", - 1);
				transitSchedule = new DSRC.DeltaTime();
				transitSchedule.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("transitSchedule", - 1);
			}
			else
			{
				transitSchedule = null;
			}
			if (regionalPresent)
			{
				buffer.Context.EventDispatcher.StartElement("regional", - 1);
				regional = new DSRC.RequestorDescription_regional();
				regional.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("regional", - 1);
			}
			else
			{
				regional = null;
			}
			if (extbit)
			{
				// The number of extension slots that follow, read as a small length. One presence
				// bit per slot comes next.
				int extCount = buffer.DecodeSmallLength();
				// Get present bit preamble
				int ix1 = 0;
				long markPos1 = buffer.BitOffset + extCount;
				bool[] extPresent = new bool[extCount];
				while (ix1 < extCount)
				{
					extPresent[ix1++] = buffer.DecodeBit("unknown");
				}
				// ix1 is reset so the second pass walks the same slots. The test below amounts to
				// extCount > 0, so with zero slots extElem1 stays null.
				ix1 = 0;
				if (ix1 < extCount)
				{
					// Decode each extension
					Asn1OpenType openType = null;
					extElem1 = new Asn1OpenExt();
					int ix = 0;
					// ix counts slots in step with ix1, so position i in extElem1 always matches
					// preamble bit i. Example: extCount 3 with bits true,false,true decodes slots
					// 0 and 2 as open types and stores null in slot 1.
					for (; ix1 < extCount; ix1++)
					{
					   if (extPresent[ix1])
					   {
						   buffer.Context.EventDispatcher.StartElement("...", - 1);
						   openType = extElem1.DecodeOpenType(buffer, true, ix++);
						   buffer.Context.EventDispatcher.EndElement("...", - 1);
					   }
					   else
					   {
						  extElem1.SetOpenType(null, ix++);
					   }
					}
				}
			}
		}
		
		/// <summary>
		/// Writes the same layout Decode reads. Any change to field order or bit order here must be
		/// mirrored there.
		/// </summary>
		public  override void  Encode(Asn1PerEncodeBuffer buffer)
		{
			// The extension bit is set only when at least one extension value is stored; a
			// non-null but empty extElem1 counts as no extensions.
			bool extbit = extElem1 != null && extElem1.mValue.Count != 0;
			buffer.EncodeBit(extbit, "extbit");
			// Presence bits come straight from the null tests, in the same type-to-regional order
			// in which the field bodies are written below.
			buffer.EncodeBit(type != null, null);
			buffer.EncodeBit(position != null, null);
			buffer.EncodeBit(name != null, null);
			buffer.EncodeBit(routeName != null, null);
			buffer.EncodeBit(transitStatus != null, null);
			buffer.EncodeBit(transitOccupancy != null, null);
			buffer.EncodeBit(transitSchedule != null, null);
			buffer.EncodeBit(regional != null, null);
			if (id != null)
			{
				buffer.Context.EventDispatcher.StartElement("id", - 1);
				id.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("id", - 1);
			}
			else
			{
				// Thrown after the nine preamble bits have already gone into the buffer, so the
				// buffer holds a partial message on this path.
				throw new Asn1MissingRequiredException("id");
			}
			if (type != null)
			{
				buffer.Context.EventDispatcher.StartElement("type", - 1);
				type.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("type", - 1);
			}
			if (position != null)
			{
				buffer.Context.EventDispatcher.StartElement("position", - 1);
				position.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("position", - 1);
			}
			if (name != null)
			{
				buffer.Context.EventDispatcher.StartElement("name", - 1);
				name.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("name", - 1);
			}
			if (routeName != null)
			{
				buffer.Context.EventDispatcher.StartElement("routeName", - 1);
				routeName.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("routeName", - 1);
			}
			if (transitStatus != null)
			{
				buffer.Context.EventDispatcher.StartElement("transitStatus", - 1);
				transitStatus.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("transitStatus", - 1);
			}
			if (transitOccupancy != null)
			{
				buffer.Context.EventDispatcher.StartElement("transitOccupancy", - 1);
				// The enumerated field is written with its instance Encode, the counterpart of the
				// static DecodeEnumValue used when decoding.
				transitOccupancy.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("transitOccupancy", - 1);
			}
			if (transitSchedule != null)
			{
				buffer.Context.EventDispatcher.StartElement("transitSchedule", - 1);
				transitSchedule.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("transitSchedule", - 1);
			}
			if (regional != null)
			{
				buffer.Context.EventDispatcher.StartElement("regional", - 1);
				regional.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("regional", - 1);
			}
			if (extbit)
			{
				// The count equals mValue.Count, because extbit guarantees extElem1 is non-null
				// with a nonzero count. The repeated null checks below therefore always pass here.
				int extCount = 0;
				if (extElem1 != null)
				{
					extCount += extElem1.mValue.Count;
				}
				buffer.EncodeSmallLength(extCount);
				if (extElem1 != null && extElem1.mValue.Count > 0)
				{
					// Presence bits for all slots go out before any slot content, matching the two
					// passes in Decode.
					extElem1.EncodeExtBits(buffer);
				}
				if (extElem1 != null && extElem1.mValue.Count > 0)
				{
					extElem1.Encode(buffer);
				}
			}
		}
		
		/// <summary>
		/// Entry point for a whole XML document. It advances to the first node and requires the
		/// root to be a start tag before decoding it as a wrapped element.
		/// </summary>
		public  void  DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			this.Decode(reader, false);
		}
		
		/// <summary>
		/// With asGroup false, the reader must sit on this type's own start tag, which is consumed
		/// here along with its end tag. With asGroup true, the reader is already on the first child
		/// and no wrapper is read.
		/// </summary>
		public  void  Decode(XmlReader reader, bool asGroup)
		{
			this.Init();
			// An empty wrapper element goes to the else branch and throws, since id is required.
			if (asGroup || !reader.IsEmptyElement)
			{
				System.String _elemName = null;
				if (!asGroup)
				{
					// Steps past the wrapper start tag. MoveToContent skips whitespace and
					// comments, so the check sees the first child or the end tag.
					reader.Read();
					reader.MoveToContent();
					if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
					{
						throw new XmlException("tag expected");
                    }
				}
				// The first child must be id. Any other first element name is rejected, and an
				// immediate end tag means id is missing.
				if (XmlNodeType.Element == reader.NodeType)
				{
					_elemName = reader.LocalName;
					if (_elemName.Equals("id"))
					{
						id = new DSRC.VehicleID();
						id.Decode(reader, false);
						reader.MoveToContent();
						if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
							throw new XmlException("tag expected");
					}
					else
					{
						throw new Asn1XmlUnexpElemExc(_elemName);
                    }
				}
				else
				{
					throw new Asn1MissingRequiredException("id");
                }
				// Each optional field is tried only after the previous one, nested so an element
				// is matched only against the names that may still follow. An element out of
				// order, such as type appearing after name, matches none of the remaining names
				// and is captured below as an extension.
				if (XmlNodeType.Element == reader.NodeType)
				{
					_elemName = reader.LocalName;
					if (_elemName.Equals("type"))
					{
						type = new DSRC.RequestorType();
						type.Decode(reader, false);
						reader.MoveToContent();
						if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
							throw new XmlException("tag expected");
                    }
					if (XmlNodeType.Element == reader.NodeType)
					{
						_elemName = reader.LocalName;
						if (_elemName.Equals("position"))
						{
							position = new DSRC.RequestorPositionVector();
							position.Decode(reader, false);
							reader.MoveToContent();
							if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
								throw new XmlException("tag expected");
						}
						if (XmlNodeType.Element == reader.NodeType)
						{
							_elemName = reader.LocalName;
							if (_elemName.Equals("name"))
							{
								name = new DSRC.DescriptiveName();
								name.Decode(reader, false);
								reader.MoveToContent();
								if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
									throw new XmlException("tag expected");
							}
							if (XmlNodeType.Element == reader.NodeType)
							{
								_elemName = reader.LocalName;
								if (_elemName.Equals("routeName"))
								{
									routeName = new DSRC.DescriptiveName();
									routeName.Decode(reader, false);
									reader.MoveToContent();
									if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
										throw new XmlException("tag expected");
								}
								if (XmlNodeType.Element == reader.NodeType)
								{
									_elemName = reader.LocalName;
									if (_elemName.Equals("transitStatus"))
									{
										
										transitStatus = new DSRC.TransitVehicleStatus();
										transitStatus.Decode(reader, false);
										reader.MoveToContent();
										if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
											throw new XmlException("tag expected");
									}
									if (XmlNodeType.Element == reader.NodeType)
									{
										_elemName = reader.LocalName;
										if (_elemName.Equals("transitOccupancy"))
										{
											// The value is written as one empty child element
											// whose local name is the enumeration value. A
											// self-closing transitOccupancy element with no child
											// is rejected.
											if (reader.IsEmptyElement)
											{
												throw new Asn1Exception("unexpected empty element");
											}
											reader.Read();
											reader.MoveToContent();
											if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
												throw new XmlException("tag expected");
											if (XmlNodeType.Element != reader.NodeType)
												throw new Asn1Exception("empty element content");
											System.String _val = reader.LocalName;
											// The value element may be self-closing or a start tag
											// followed directly by its end tag. Any content inside
											// it raises non-empty element content.
											if (!reader.IsEmptyElement)
											{
												reader.Read();
												reader.MoveToContent();
												if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
													throw new XmlException("tag expected");
												if (XmlNodeType.EndElement != reader.NodeType)
													throw new Asn1Exception("non-empty element content");
											}
											// Moves past the value element. The next node must be
											// the closing transitOccupancy tag, which is consumed
											// before the captured name is parsed.
											reader.Read();
											reader.MoveToContent();
											if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
												throw new XmlException("tag expected");
											if (XmlNodeType.EndElement != reader.NodeType)
												throw new Asn1Exception("end of element content expected");
											reader.Read();
											// ParseValue maps the captured local name to an
											// enumeration number, which ValueOf turns into the
											// field's instance.
											int _valEnum = DSRC.TransitVehicleOccupancy.ParseValue(_val);
											transitOccupancy = DSRC.TransitVehicleOccupancy.ValueOf(_valEnum);
											reader.MoveToContent();
											if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
												throw new XmlException("tag expected");
										}
										if (XmlNodeType.Element == reader.NodeType)
										{
											_elemName = reader.LocalName;
											if (_elemName.Equals("transitSchedule"))
											{
												transitSchedule = new DSRC.DeltaTime();
												transitSchedule.Decode(reader, false);
												reader.MoveToContent();
												if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
													throw new XmlException("tag expected");
											}
											if (XmlNodeType.Element == reader.NodeType)
											{
												_elemName = reader.LocalName;
												if (_elemName.Equals("regional"))
												{
													regional = new DSRC.RequestorDescription_regional();
													regional.Decode(reader, false);
													reader.MoveToContent();
													if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
														throw new XmlException("tag expected");
												}
												if (XmlNodeType.Element == reader.NodeType)
												{
													_elemName = reader.LocalName;
												}
											}
										}
									}
								}
							}
						}
					}
				}
				// Every remaining child element is stored as raw captured XML in extElem1, one
				// open type per element, indexed from 0 in document order. The loop stops at the
				// first node that is not an element, normally the wrapper end tag.
				Asn1OpenType _openType__l = null;
				for (int _loopCount__l = 0; ; _loopCount__l++)
				{
					if (XmlNodeType.Element != reader.NodeType)
						break;
					_openType__l = new Asn1OpenType();
					_openType__l.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
					reader.MoveToContent();
					if ((XmlNodeType.Element != reader.NodeType) && (XmlNodeType.EndElement != reader.NodeType))
					{
						throw new XmlException("tag expected");
					}
					if (extElem1 == null)
					{
						extElem1 = new Asn1OpenExt();
					}
					extElem1.SetOpenType(_openType__l, _loopCount__l);
				}
				if (!asGroup)
				{
					if (reader.NodeType == XmlNodeType.Element)
						throw new Asn1XmlUnexpElemExc(reader.LocalName);
					// Consumes the wrapper's end tag, so the caller's reader continues after this
					// element.
					reader.Read();
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("id");
			}
		}
		
		/// <summary>
		/// Writes this object as an XML element named elemName, or RequestorDescription when none
		/// is given, with children in the order the XML Decode expects. id is encoded without a
		/// null check, so it must be set before calling.
		/// </summary>
		public  override void  Encode(Asn1XerEncoder buffer, System.String elemName)
		{
			if (elemName == null)
				elemName = "RequestorDescription";
			buffer.EncodeStartElement(elemName);
			// IncrLevel and DecrLevel bracket the children, keeping the encoder's nesting depth
			// balanced.
			buffer.IncrLevel();
			buffer.Context.EventDispatcher.StartElement("id", - 1);
			id.Encode(buffer, "id");
			buffer.Context.EventDispatcher.EndElement("id", - 1);
			if (type != null)
			{
				buffer.Context.EventDispatcher.StartElement("type", - 1);
				type.Encode(buffer, "type");
				buffer.Context.EventDispatcher.EndElement("type", - 1);
			}
			if (position != null)
			{
				buffer.Context.EventDispatcher.StartElement("position", - 1);
				position.Encode(buffer, "position");
				buffer.Context.EventDispatcher.EndElement("position", - 1);
			}
			if (name != null)
			{
				buffer.Context.EventDispatcher.StartElement("name", - 1);
				name.Encode(buffer, "name");
				buffer.Context.EventDispatcher.EndElement("name", - 1);
			}
			if (routeName != null)
			{
				buffer.Context.EventDispatcher.StartElement("routeName", - 1);
				routeName.Encode(buffer, "routeName");
				buffer.Context.EventDispatcher.EndElement("routeName", - 1);
			}
			if (transitStatus != null)
			{
				buffer.Context.EventDispatcher.StartElement("transitStatus", - 1);
				transitStatus.Encode(buffer, "transitStatus");
				buffer.Context.EventDispatcher.EndElement("transitStatus", - 1);
			}
			if (transitOccupancy != null)
			{
				buffer.Context.EventDispatcher.StartElement("transitOccupancy", - 1);
				transitOccupancy.Encode(buffer, "transitOccupancy");
				buffer.Context.EventDispatcher.EndElement("transitOccupancy", - 1);
			}
			if (transitSchedule != null)
			{
				buffer.Context.EventDispatcher.StartElement("transitSchedule", - 1);
				transitSchedule.Encode(buffer, "transitSchedule");
				buffer.Context.EventDispatcher.EndElement("transitSchedule", - 1);
			}
			if (regional != null)
			{
				buffer.Context.EventDispatcher.StartElement("regional", - 1);
				regional.Encode(buffer, "regional");
				buffer.Context.EventDispatcher.EndElement("regional", - 1);
			}
			// Extension open types are written after all named fields, where the XML Decode
			// captures trailing elements. Unlike the PER Encode, this passes a non-null but empty
			// extElem1 to its Encode.
			if (extElem1 != null)
			{
				extElem1.Encode(buffer);
			}
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName); 
		}
	}
}
