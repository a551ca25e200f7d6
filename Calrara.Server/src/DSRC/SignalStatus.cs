/*
 * Defines an ASN.1 SEQUENCE of a message count, an intersection reference, a package list, an
 * optional regional part and extension slots, plus a SEQUENCE OF list holding 1 to 32 of them,
 * with PER and XER encoders and decoders for each. PER decoding reads a preamble of an extension
 * bit and a presence bit, then the required members in fixed order, then the optional regional
 * part, then any extension additions. PER encoding writes the same layout in the same order. XER
 * decoding walks child elements in the same order, throwing on missing or unexpected tags, and
 * keeps trailing unknown elements as raw open types. Every member is wrapped in
 * StartElement/EndElement calls on the buffer context's event dispatcher.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
	public class SignalStatus : Asn1Seq, Asn1XerDecodeMethod
	{
		/// <summary>
		/// Required. PER Encode throws Asn1MissingRequiredException if it is null, and so do id and
		/// sigStatus.
		/// </summary>
		public MsgCount sequenceNumber;
		public IntersectionReferenceID id;
		public SignalStatusPackageList sigStatus;
		/// <summary>
		/// Optional. Null means absent: its PER presence bit is cleared and XER encoding omits the
		/// element.
		/// </summary>
		public SignalStatus_regional regional;
		/// <summary>
		/// Holds extension additions as open types, indexed from 0. Null, or a container with no
		/// values, means no extension bit is set on PER encoding.
		/// </summary>
		public Asn1OpenExt extElem1;

		virtual public String AsnTypeName
		{
			get { return "SignalStatus";}
		}

		/// <summary>
		/// A static constructor runs once, before the type is first used, so the _DSRCValues
		/// runtime key is passed to Asn1Type before any encode or decode.
		/// </summary>
		static SignalStatus()
		{
			Asn1Type._SetKey2(_DSRCValues._rtkey);
		}

		// constructors
#pragma warning disable
		public SignalStatus()
		{
			Init();
		}
		
		public SignalStatus(
			 MsgCount sequenceNumber_,
			 IntersectionReferenceID id_,
			 SignalStatusPackageList sigStatus_,
			 SignalStatus_regional regional_)
		{
			sequenceNumber = sequenceNumber_;
			id = id_;
			sigStatus = sigStatus_;
			regional = regional_;
		}
		
		/// <summary>
		/// The three-argument forms leave regional null, so encoders omit it. The long overloads
		/// below wrap the value in a new MsgCount.
		/// </summary>
		public SignalStatus(
			 MsgCount sequenceNumber_,
			 IntersectionReferenceID id_,
			 SignalStatusPackageList sigStatus_)
		{
			sequenceNumber = sequenceNumber_;
			id = id_;
			sigStatus = sigStatus_;
			regional = null;
		}
		
		public SignalStatus(
			 long sequenceNumber_,
			 IntersectionReferenceID id_,
			 SignalStatusPackageList sigStatus_,
			 SignalStatus_regional regional_)
		{
		 	sequenceNumber = new MsgCount(sequenceNumber_);
			id = id_;
			sigStatus = sigStatus_;
			regional = regional_;
		}
		
		public SignalStatus(
			 long sequenceNumber_,
			 IntersectionReferenceID id_,
			 SignalStatusPackageList sigStatus_)
		{
		 	sequenceNumber = new MsgCount(sequenceNumber_);
			id = id_;
			sigStatus = sigStatus_;
			regional = null;
		}		
#pragma warning restore
		/// <summary>
		/// Both Decode methods call this first, so a reused instance carries no members over from
		/// an earlier decode.
		/// </summary>
		public void Init()
		{
			sequenceNumber = null;
			id = null;
			sigStatus = null;
			regional = null;
			extElem1 = null;		
		}

		/// <summary>
		/// Five slots: the four named members plus the extension container at index 4.
		/// </summary>
		public override Int32 GetElementCount()
		{
			return 5;
		}

		public override Object GetElementValue(Int32 index)
		{
			switch (index)
			{
				case 0: return sequenceNumber;
				case 1: return id;
				case 2: return sigStatus;
				case 3: return regional;
				case 4: return extElem1;
				default: return null;
			}
		}

		public override String GetElementName(Int32 index)
		{
			switch (index)
			{
				case 0: return "sequenceNumber";
				case 1: return "id";
				case 2: return "sigStatus";
				case 3: return "regional";
				// The extension container has no element name, so index 4 yields null just like an
				// out-of-range index.
				case 4: return null;
				default: return null;
			}
		}

		// PER Methods: Decode, Encode

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Int32 i, extCount;
			Int64 pos;
			Boolean[] extBits;
			Asn1OpenType openType = null;
			Boolean extbitPresent;
			Boolean regionalPresent;

			Init();

			// The extension bit comes first and then the single optional-member bit for regional.
			// Encode writes the same two bits in the same order, and the formats must agree.
			extbitPresent = buffer.DecodeBit("extbit");
			regionalPresent = buffer.DecodeBit("regionalPresent");

  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("sequenceNumber", -1);
  // Each required member gets a fresh instance and decodes itself from the buffer at the current
  // position, so this order is fixed by the encoding.
  sequenceNumber = new MsgCount();
  ((MsgCount)sequenceNumber).Decode(buffer);
  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("sequenceNumber", -1);

  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("id", -1);
  id = new IntersectionReferenceID();
  ((IntersectionReferenceID)id).Decode(buffer);
  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("id", -1);

  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("sigStatus", -1);
  sigStatus = new SignalStatusPackageList();
  ((SignalStatusPackageList)sigStatus).Decode(buffer);
  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("sigStatus", -1);

  // The regional part is read only when its presence bit was set. Otherwise the next bits belong
  // to the extension part or to whatever follows.
  if (regionalPresent)
  {
   ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("regional", -1);
   regional = new SignalStatus_regional();
   ((SignalStatus_regional)regional).Decode(buffer);
   ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("regional", -1);
  }
  else
  {
   regional = null;
  }

			// Extension layout: a small length giving the slot count, then one presence bit per
			// slot, then an open type for each set bit. For example, count 3 with bits true,
			// false, true decodes slots 0 and 2 and stores null in slot 1.
			if (extbitPresent)
			{
				extCount = buffer.DecodeSmallLength();
				i = 0;
				pos = buffer.BitOffset + extCount;
				extBits = new Boolean[extCount];
				while (i < extCount)
					extBits[i++] = buffer.DecodeBit("unknown");
				i = 0;
				// With a count of zero, extElem1 stays null as Init left it.
				if (i < extCount)
				{
					extElem1 = new Asn1OpenExt();
					// _ecvar and i advance together on every pass, so each slot index equals its
					// bit position.
					for (Int32 _ecvar = 0; i < extCount; i++)
					{
						if (extBits[i])
						{
							((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("...", -1);
							openType = extElem1.DecodeOpenType(buffer, true, _ecvar++);
							((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("...", -1);
						}
						else
						{
							extElem1.SetOpenType(null, _ecvar++);
						}
					}
				}
			}
		} // Decode

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
		Boolean extbitPresent;

			// An empty container counts as no extensions, so no length or bitmap is written for
			// it.
			extbitPresent = (extElem1 != null && extElem1.mValue.Count > 0);
			buffer.EncodeBit(extbitPresent, "extbit");

			buffer.EncodeBit(regional != null, null);

			// The two preamble bits are already in the buffer when a missing required member
			// throws here.
			if (sequenceNumber == null)
			{
				throw new Asn1MissingRequiredException("sequenceNumber");
			}
  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("sequenceNumber", -1);
  sequenceNumber.Encode(buffer);
  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("sequenceNumber", -1);

			if (id == null)
			{
				throw new Asn1MissingRequiredException("id");
			}
  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("id", -1);
  id.Encode(buffer);
  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("id", -1);

			if (sigStatus == null)
			{
				throw new Asn1MissingRequiredException("sigStatus");
			}
  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("sigStatus", -1);
  sigStatus.Encode(buffer);
  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("sigStatus", -1);

			if (regional != null)
			{
  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("regional", -1);
  regional.Encode(buffer);
  ((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("regional", -1);
			}

			// Writes the slot count, then the presence bitmap, then the open-type values. Decode
			// reads them back in this order. For example, two stored values give a small length of
			// 2 followed by their bits and values.
			if (extbitPresent)
			{
				int extCount = 0;
				if (extElem1 != null)
				{
					extCount += extElem1.mValue.Count;
				}
				buffer.EncodeSmallLength(extCount);
				if (extElem1 != null && extElem1.mValue.Count > 0)
				{
					extElem1.EncodeExtBits(buffer);
				}
				if (extElem1 != null && extElem1.mValue.Count > 0)
				{
					extElem1.Encode(buffer);
				}
			}
		} // Encode

		// XER Methods: Decode, Encode

		// XER: Decode document
		public void  DecodeDocument(System.Xml.XmlReader reader)
		{
			// read past beginning xml declaration
			reader.Read();
			// The first Read moves past the XML declaration, so the reader must then sit on the
			// root start tag.
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		} // XER Decode(XmlReader) method

		// XER: Decode using reader
		public void  Decode(System.Xml.XmlReader reader, Boolean asGroup)
		{
			String tag;
			Init();
			// An empty outer element has no children, and sequenceNumber is the first required one
			// to be missing.
			if (!asGroup && reader.IsEmptyElement)
			{
				// found empty element, so the required members are missing
				throw new Asn1MissingRequiredException("sequenceNumber");
			}
			// With asGroup true, the reader is expected to be on the first child already, with no
			// wrapper tag to skip.
			if (!asGroup)
			{
				// read past outer sequence tag other wise assume that a group was indicated
				reader.Read();
				reader.MoveToContent();
				if (reader.NodeType != System.Xml.XmlNodeType.Element &&
				    reader.NodeType != System.Xml.XmlNodeType.EndElement)
				{
					throw new System.Xml.XmlException("tag expected");
				}
			}

			// Each required member must be the next element with exactly this local name. A
			// different name throws an unexpected-element error, and an end tag here throws
			// missing-required. After each child, MoveToContent skips whitespace and must land on
			// another tag.
			if (reader.NodeType == System.Xml.XmlNodeType.Element)  
			{
				tag = reader.LocalName;
				if (tag.Equals("sequenceNumber"))  
				{
					sequenceNumber = new MsgCount();
					sequenceNumber.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType !=
					    System.Xml.XmlNodeType.EndElement)
					{
						throw new System.Xml.XmlException("tag expected");
					}
				}
				else
				{
					throw new Asn1XmlUnexpElemExc(tag);
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("sequenceNumber");
			}
			if (reader.NodeType == System.Xml.XmlNodeType.Element)  
			{
				tag = reader.LocalName;
				if (tag.Equals("id"))  
				{
					id = new IntersectionReferenceID();
					id.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType !=
					    System.Xml.XmlNodeType.EndElement)
					{
						throw new System.Xml.XmlException("tag expected");
					}
				}
				else
				{
					throw new Asn1XmlUnexpElemExc(tag);
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("id");
			}
			if (reader.NodeType == System.Xml.XmlNodeType.Element)  
			{
				tag = reader.LocalName;
				if (tag.Equals("sigStatus"))  
				{
					sigStatus = new SignalStatusPackageList();
					sigStatus.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType !=
					    System.Xml.XmlNodeType.EndElement)
					{
						throw new System.Xml.XmlException("tag expected");
					}
				}
				else
				{
					throw new Asn1XmlUnexpElemExc(tag);
				}
			}
			else
			{
				throw new Asn1MissingRequiredException("sigStatus");
			}
			// Regional is optional. If the next element has another name, nothing is thrown and
			// the element falls through to the extension loop below.
			if (reader.NodeType == System.Xml.XmlNodeType.Element)  
			{
				tag = reader.LocalName;
				if (tag.Equals("regional"))  
				{
					regional = new SignalStatus_regional();
					regional.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType !=
					    System.Xml.XmlNodeType.EndElement)
					{
						throw new System.Xml.XmlException("tag expected");
					}
				if (reader.NodeType == System.Xml.XmlNodeType.Element)  
				{
					tag = reader.LocalName;
				}
				
				}


			}

			{
				// Every remaining child element is captured whole as character data into an open
				// type, numbered from 0 in document order. For example, an unknown element after
				// sigStatus becomes extension slot 0.
				Int32 extensionCounter = 0;
				// decode extensions if any are present
				while (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					Asn1OpenType openType = new Asn1OpenType();
					openType.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3); 
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType !=
					      System.Xml.XmlNodeType.EndElement)
					    {
					    	throw new System.Xml.XmlException("tag expected");
					    	}
					if (extElem1 == null)
					{
						extElem1 = new Asn1OpenExt();
					}
					extElem1.SetOpenType(openType, (extensionCounter++));
				} // end while

				// Outside group mode, the reader must now be on the closing tag, which is read
				// past so the caller sees the next node.
				if (!asGroup)
				{
					if (reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						throw new Asn1XmlUnexpElemExc(reader.LocalName);
					}
					reader.Read();	// move past ending SignalStatus tag
				}
			}
		} // end of XER Decode method

		/// <summary>
		/// A null elemName defaults to the type name. The children sit between IncrLevel and
		/// DecrLevel, which must stay paired.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			if (elemName == null)
			{
				elemName = "SignalStatus";
			}
			// beginning of sequence
					buffer.EncodeStartElement(elemName);
				((Asn1XmlXerEncoder)buffer).IncrLevel();

  ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("sequenceNumber", -1);
  sequenceNumber.Encode(buffer, "sequenceNumber");
  ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("sequenceNumber", -1);

  ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("id", -1);
  id.Encode(buffer, "id");
  ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("id", -1);

  ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("sigStatus", -1);
  sigStatus.Encode(buffer, "sigStatus");
  ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("sigStatus", -1);
			if (regional != null)
  {
  ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("regional", -1);
  regional.Encode(buffer, "regional");
  ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("regional", -1);
  }


			   // Unlike PER Encode, this passes any non-null container to its Encode, even one
			   // with no values.
			   if (extElem1 != null)
			   {
				       extElem1.Encode(buffer);
				    }

				((Asn1XmlXerEncoder)buffer).DecrLevel();
				buffer.EncodeEndElement(elemName);
		} // end of XER Encode method
	} //SignalStatus


	/// <summary>
	/// SEQUENCE OF SignalStatus. Its size must be from 1 to 32 in every encoder and decoder.
	/// </summary>
	public class SignalStatusList : Asn1SeqOf, Asn1XerDecodeMethod
	{
		/// <summary>
		/// Null after the parameterless constructor. getLength and both Encode methods dereference
		/// it, so it must be set first.
		/// </summary>
		public SignalStatus[] elements;

		virtual public String AsnTypeName
		{
			get { return "SignalStatusList";}
		}

		static SignalStatusList()
		{
			Asn1Type._SetKey2(_DSRCValues._rtkey);
		}

		// constructors
#pragma warning disable
		public SignalStatusList()
		{
			elements = null;
		}

		public SignalStatusList(
				Int32 numRecords)
		{
		  // Creates numRecords null slots, and each one must be filled before Encode, which calls
		  // methods on every element.
		  elements = new SignalStatus[numRecords];
		}

		public SignalStatusList(
				SignalStatus[] elements_)
		{ 
			elements = elements_;
		}		
#pragma warning restore
		public Int32 getLength()
		{
		  return elements.Length;
		}

		public override Asn1Type[] GetElementValues()
		{
			// Returns the same array through covariance, not a copy. Storing a non-SignalStatus
			// through it throws ArrayTypeMismatchException.
			Asn1Type[] vals = elements;
			return vals;
		}

		// PER Methods: Decode, Encode

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Int32 i;
			Int32 numElems;
		
			// decode length determinant
			buffer.SetSizeConstraint(1L, 32L);
			// The size constraint is set right before the length call, so the count is read within
			// 1 to 32. Encode sets the same bounds before writing it.
			numElems = (Int32)buffer.DecodeLength();
		
			// decode each element in the sequence of
			elements = new SignalStatus[numElems];
			for (i = 0; i < elements.Length; i++)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("elements", i);
				elements[i] = new SignalStatus();
				((SignalStatus)elements[i]).Decode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("elements", i);
			}
		} // end per decoder

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			Int32 i;
		
			// encode length determinant
			buffer.SetSizeConstraint(1L, 32L);
			// A null elements field throws here, before the length is written.
			buffer.EncodeLength((Int64)elements.Length);
		
			// encode each element in the sequence of
			for (i = 0; i < elements.Length; i++)
			{
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.StartElement("element", i);
				((SignalStatus)elements[i]).Encode(buffer);
				((Asn1MessageBufferBase)buffer).Context.EventDispatcher.EndElement("element", i);
			}
		} // end per encoder

		// XER Methods: Decode, Encode

		// XER: Decode document
		public void  DecodeDocument(System.Xml.XmlReader reader)
		{
			// read past beginning xml declaration
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			Decode(reader, false);
		} // XER Decode(XmlReader) method

		// XER: Decode using reader
		public void  Decode(System.Xml.XmlReader reader, Boolean asGroup)
		{
			// An empty list element moves past the tag and leaves elements empty, so the range
			// check at the end then rejects it.
			if (!asGroup && reader.IsEmptyElement)
			{
				elements = new SignalStatus[0];
				reader.Read();
			}
			else
			{
				if (!asGroup)
				{
					// read past outer sequenceof tag
					reader.Read();
					// other wise assume that a group was indicated
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element &&
					    reader.NodeType != System.Xml.XmlNodeType.EndElement)
					{
						throw new System.Xml.XmlException("tag expected");
					}
				}
		
				// Items are collected in a growable list because the XML form gives no count up
				// front.
				System.Collections.Generic.List<SignalStatus> array = new System.Collections.Generic.List<SignalStatus>();
				while (reader.NodeType == System.Xml.XmlNodeType.Element)
				{
					String tag = reader.LocalName;

					// Only elements named SignalStatus are list items, which matches the name
					// Encode gives each child.
					if (tag.Equals("SignalStatus"))  
					{
						SignalStatus item = new SignalStatus();
						item.Decode(reader, false);
						// following read handles empty elements and
						// will advance past the END of this item
						reader.MoveToContent();
						if (reader.NodeType != System.Xml.XmlNodeType.Element &&
						    reader.NodeType != System.Xml.XmlNodeType.EndElement)
						{
							throw new System.Xml.XmlException("tag expected");
						}
                        array.Add(item);
				}
					else
					{
						if (!asGroup)
						{
							throw new Asn1XmlUnexpElemExc(tag);
						}
						// In group mode a foreign element ends the list and is left unread for the
						// caller.
						break;
					}
				}

    // The collected items replace elements in document order. An empty list gives a zero-length
    // array that fails the range check below.
    elements = new SignalStatus[array.Count];
    array.CopyTo(elements);

				// handle ending sequenceof element
				if (!asGroup)
				{
					if (reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						throw new Asn1XmlUnexpElemExc(reader.LocalName);
					}
					reader.Read();
				}			
			}
			// This check covers both branches, so an empty or oversized list never decodes without
			// an error.
			if (elements.Length < 1 || elements.Length > 32)
			  throw new Asn1ConsVioException("elements.Length", elements.Length);
		} // end XER: Decode using reader

		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			int i;
			if (elemName == null)
			{
				elemName = "SignalStatusList";
			}
			// beginning of sequenceof
					buffer.EncodeStartElement(elemName);
				((Asn1XmlXerEncoder) buffer).IncrLevel();

			// The start tag has already been written when an out-of-range length throws here.
			if (elements.Length < 1 || elements.Length > 32)
			  throw new Asn1ConsVioException("elements.Length", elements.Length);
			for (i = 0; i < elements.Length; i++)
			{
				((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
				// Each item is written under the name SignalStatus, the tag Decode looks for.
				elements[i].Encode(buffer, "SignalStatus");
				((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
			}

				((Asn1XmlXerEncoder)buffer).DecrLevel();
				buffer.EncodeEndElement(elemName);
		} // end of XER Encode method

	} //SignalStatusList

} // end DSRC
