/*
 * Holds an extensible choice of a lane, approach or connection identifier, or an extension
 * alternative, and converts it to and from PER and XER. choiceID selects the alternative and
 * element holds its value; the setters and SetElement keep the two in step. In PER a leading bit
 * marks an extension: a root alternative follows as a constrained index with range 3, an extension
 * as a small whole number and then a byte-aligned open type. A PER-decoded extension keeps its
 * decoded index in _decodedExtIndex so Encode can write that index back. The XML reader picks the
 * alternative from the child tag name and keeps unknown tags as captured raw data.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace DSRC
{
    public class IntersectionAccessPoint : Asn1Choice, Asn1XerDecodeMethod
    {
        /// <summary>
        /// Ids 1..3 are the root alternatives, each one more than its PER index; 4 marks an
        /// extension.
        /// </summary>
        public const byte _LANE = 0x01;
        public const byte _APPROACH = 0x02;
        public const byte _CONNECTION = 0x03;
        public const byte _EXTELEM1 = 0x04;

        /// <summary>
        /// Extension index read by the PER decoder; stays 0 unless that path runs.
        /// </summary>
        private int _decodedExtIndex = 0;

        public String AsnTypeName { get { return "IntersectionAccessPoint"; } }

        static  IntersectionAccessPoint()
        {
            _SetKey2(_DSRCValues._rtkey);
        }

        public IntersectionAccessPoint()
        {
        }

        public IntersectionAccessPoint(byte choiceId_, Asn1Type element_)
        {
          SetElement(choiceId_, element_);
        }

        
        /// <summary>
        /// Used as the name in PER decode dispatcher events; XML tags are written from literals
        /// instead, and any id above 4 shows as UNDEFINED.
        /// </summary>
        public override String ElemName
        {
            get
            {
                switch (choiceID)
                {
                    
                    case _LANE:
                        return "lane";
                    case _APPROACH:
                        return "approach";
                    case _CONNECTION:
                        return "connection";
		    case _EXTELEM1:
                        return "...";
                    default:	
                        return "UNDEFINED";
                }
            }
        }
	
        /// <summary>
        /// Each setter pairs its value with the matching root id, which the encoders later use to
        /// choose the cast.
        /// </summary>
        public void Set_lane (LaneID value)
        {
          SetElement(_LANE, value);
        }
        public void Set_approach (ApproachID value)
        {
          SetElement(_APPROACH, value);
        }
        public void Set_connection (LaneConnectionID value)
        {
          SetElement(_CONNECTION, value);
        }

// decode
// Decode from PER-encoded byte stream
        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
          Asn1PerDecodeBuffer saveBuffer = null;
          
          // The extension bit is read before any index and decides which branch follows.
          bool extbit = buffer.DecodeBit("extbit");
          

          if (!extbit)
          {
            /* Root choice element */
            int index;
            // Example: index 1 becomes choiceID 2, so an ApproachID is decoded; an index outside
            // the three roots reaches the default and throws.
            index = (int)buffer.DecodeConsWholeNumber(3L, "index");
            choiceID = index + 1;
            buffer.Context.EventDispatcher.StartElement(ElemName, -1);
            switch (choiceID)
            {
             case _LANE:
              {
              LaneID lane;
              // element is assigned before decoding, so it refers to the object being filled.
              element = lane = new LaneID();
              lane.Decode(buffer);
              }
              break;
             case _APPROACH:
              {
              ApproachID approach;
              element = approach = new ApproachID();
              approach.Decode(buffer);
              }
              break;
             case _CONNECTION:
              {
              LaneConnectionID connection;
              element = connection = new LaneConnectionID();
              connection.Decode(buffer);
              }
              break;
            default:
                throw new Asn1InvalidChoiceOptionException(buffer, index);
            }
          }
          else
          {
            /* Extension choice element */
            int extIndex;
            // Example: a decoded extension index 0 gives id 4 and the event name "..."; index 1
            // gives id 5, for which ElemName returns UNDEFINED.
            extIndex = buffer.DecodeSmallNonNegWholeNumber();
            extIndex += 4;
            // The real id is kept here only until SetElement stores the open type under _EXTELEM1,
            // so the extension index is saved separately after decode.
            choiceID = extIndex;
            buffer.Context.EventDispatcher.StartElement(ElemName, -1);
            // Open type contents start on a byte boundary, so alignment must come before reading
            // it.
            buffer.ByteAlign();
            Asn1OpenType openType;
            openType = new Asn1OpenType();
            openType.Decode(buffer);
            SetElement(_EXTELEM1, openType);
            // Example: extension index 2 gives extIndex 6 and stores 2 here.
            _decodedExtIndex = extIndex - 4;
          }

          buffer.Context.EventDispatcher.EndElement(ElemName, -1);
          
          if (saveBuffer != null)
            buffer = saveBuffer;
}

// encode
        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
          // Ids 1..3 take the root path; any higher id sets the extension bit.
          bool extbit = (choiceID > 3);
          buffer.EncodeBit(extbit, "extbit");
          if (!extbit)
          {
            // Subtracts one to get the 0-based index that Decode adds back, so id 3 goes out as
            // index 2.
            buffer.EncodeConsWholeNumber(choiceID - 1, 3L, "index");
            buffer.Context.EventDispatcher.StartElement("ElemName", -1);
            switch (choiceID)
            {
             case _LANE:
               {
                Asn1Type lane = (Asn1Type) (LaneID)element;
               lane.Encode(buffer);
               }
              break;
             case _APPROACH:
               {
                Asn1Type approach = (Asn1Type) (ApproachID)element;
               approach.Encode(buffer);
               }
              break;
             case _CONNECTION:
               {
                Asn1Type connection = (Asn1Type) (LaneConnectionID)element;
               connection.Encode(buffer);
               }
              break;
             default:
              throw new Asn1InvalidChoiceOptionException();
            }
          }
          else
          {
            // Undoes the decode offset: id 4 goes as extension index 0. After a PER decode the id
            // is always 4, so the saved extension index is added back.
            buffer.EncodeSmallNonNegWholeNumber(choiceID - 4 + _decodedExtIndex);
            buffer.Context.EventDispatcher.StartElement("ElemName", -1);
            Asn1OpenType openType = (Asn1OpenType) element;
            // Alignment matches the decoder, so the open type starts on the same boundary it is
            // read from.
            buffer.ByteAlign();
            openType.Encode(buffer);
          }
          buffer.Context.EventDispatcher.EndElement("ElemName", -1);
  }
       
/// <summary>
/// Moves to the first node, which must be the choice's wrapper start tag.
/// </summary>
public void DecodeDocument(XmlReader reader)
        {
          reader.Read();
          if (!reader.IsStartElement()) {
            throw new Asn1Exception("start tag expected");
          }
          this.Decode(reader, false);
        }	
// decode
        public void Decode(XmlReader reader, bool asGroup)
        {
          // A choice needs a child element to name its alternative, so an empty wrapper tag is
          // rejected.
          if (!asGroup && reader.IsEmptyElement) {
            throw new Asn1InvalidChoiceOptionException();
          }
          if (!asGroup) {
            // Steps inside the wrapper; the child tag name then picks the alternative.
            reader.Read();
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
              throw new XmlException("tag expected");
            }
          }
          String elemName = null;
          if (reader.NodeType == XmlNodeType.Element) {
            elemName = reader.LocalName;
            if (elemName.Equals("lane")) {
              LaneID elem = new LaneID();
              elem.Decode(reader, false);
              Set_lane(elem);
            } else if (elemName.Equals("approach")) {
              ApproachID elem = new ApproachID();
              elem.Decode(reader, false);
              Set_approach(elem);
            } else if (elemName.Equals("connection")) {
              LaneConnectionID elem = new LaneConnectionID();
              elem.Decode(reader, false);
              Set_connection(elem);
            } else {
              // An unrecognised tag is kept as captured raw XML in an Asn1ChoiceExt under the
              // extension id, so the read goes on instead of failing.
              Asn1ChoiceExt elem = new Asn1ChoiceExt();
              elem.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
              SetElement(_EXTELEM1, elem);
            }
            // After the child, only another tag or the wrapper's end tag may follow.
            reader.MoveToContent();
            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
              throw new XmlException("tag expected");
            }
          } else {
            // An end tag came where the child was expected, so no alternative is present.
            throw new Asn1InvalidChoiceOptionException();
          }
          if (!asGroup) {
            // Consumes the wrapper's end tag; group mode leaves the reader just after the child.
            reader.Read();
          }
        }


        public override void Encode(Asn1XerEncoder buffer, String elemName)
        {
            if (elemName == null)
                elemName = "IntersectionAccessPoint";
            // An empty name writes the chosen child with no wrapper tag, while null falls back to
            // the type name.
            if (elemName.Length > 0)
            {
                buffer.EncodeStartElement(elemName);
                buffer.IncrLevel();
            }
            // The child tag comes from choiceID and must match the cast below; for example id 2
            // writes an approach element around an ApproachID.
            switch (choiceID)
            {
                
                case _LANE:
                {
                    LaneID elem = (LaneID) GetElement();
                    buffer.Context.EventDispatcher.StartElement("lane", -1);
                    elem.Encode(buffer, "lane");
                    buffer.Context.EventDispatcher.EndElement("lane", -1);
                    break;
                } 	
                case _APPROACH:
                {
                    ApproachID elem = (ApproachID) GetElement();
                    buffer.Context.EventDispatcher.StartElement("approach", -1);
                    elem.Encode(buffer, "approach");
                    buffer.Context.EventDispatcher.EndElement("approach", -1);
                    break;
                } 	
                case _CONNECTION:
                {
                    LaneConnectionID elem = (LaneConnectionID) GetElement();
                    buffer.Context.EventDispatcher.StartElement("connection", -1);
                    elem.Encode(buffer, "connection");
                    buffer.Context.EventDispatcher.EndElement("connection", -1);
                    break;
                } 	
  		      case _EXTELEM1:
                {
                    // The extension value is written through EncodeAsExtension, with no child tag
                    // name of its own.
                    Asn1OpenType elem = (Asn1OpenType) GetElement();
                    elem.EncodeAsExtension(buffer);
                    break;
                }	

                // Ids other than 1..4, including the unset default, throw here.
                default:
                    throw new Asn1InvalidChoiceOptionException(); 
            }
            if (elemName.Length > 0)
            {
                buffer.DecrLevel();
                buffer.EncodeEndElement(elemName);
            }
        }
    }

}
