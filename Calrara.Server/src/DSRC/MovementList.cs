/*
 * Holds a list of MovementState values and converts it to and from two wire forms. PER goes
 * through the Decode and Encode overloads that take PER buffers, and XML goes through
 * DecodeDocument, Decode(XmlReader, bool) and the XER Encode. Every element is decoded or encoded
 * by handing it to MovementState itself, with start and end events raised around it on the
 * buffer's event dispatcher. The list is meant to hold 1 to 255 entries: the XML paths check this
 * bound themselves, and the PER paths pass the same bounds to the buffer before the length is read
 * or written.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
    public class MovementList : Asn1SeqOf, Asn1XerDecodeMethod
    {
        public string AsnTypeName
        {
            get
            {
            	return "MovementList";
            }
        }

        /// <summary>
        /// Null after the no-argument constructor, so getLength and both Encode overloads need it
        /// assigned first.
        /// </summary>
        public MovementState[] elements;

        static MovementList()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        public MovementList()
        {
            elements = null;
        }

        /// <summary>
        /// Entries start as null and each must be filled before encoding, since both Encode
        /// overloads call a method on every entry.
        /// </summary>
        public MovementList(int numRecords)
        {
            elements = new MovementState[numRecords];
        }

        /// <summary>
        /// Keeps the caller's array itself, so later changes to that array show in this list.
        /// </summary>
        public MovementList(MovementState[] elements_)
        {
            elements = elements_;
        }

        public int getLength()
        {
            return(elements.Length);
        }

        /// <summary>
        /// Returns the field's own array; array covariance lets a MovementState[] be handed out as
        /// Asn1Type[] without copying.
        /// </summary>
        public override Asn1Type[] GetElementValues()
        {
            Asn1Type[] _aVal = elements;
            return _aVal;
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            buffer.SetSizeConstraint(1L, 255L);
            // The decoded count sizes the array, and each slot is then created fresh and filled by
            // MovementState.Decode in order, so this count decides how many elements are consumed
            // from the buffer.
            int _seqOfLen = (int)(buffer.DecodeLength());
            elements = new MovementState[_seqOfLen];
            for (int i0 = 0; i0 < elements.Length; i0++)
            {
                buffer.Context.EventDispatcher.StartElement("elements", i0);
                elements[i0] = new MovementState();
                elements[i0].Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("elements", i0);
            }
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            buffer.SetSizeConstraint(1L, 255L);
            buffer.EncodeLength(elements.Length);
            for (int i0 = 0; i0 < elements.Length; i0++)
            {
                buffer.Context.EventDispatcher.StartElement("element", i0);
                elements[i0].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("element", i0);
            }
        }

        /// <summary>
        /// Entry point for a whole XML document: the first Read moves onto the first node, which
        /// must be a start tag, and the list is then decoded in wrapped (non-group) mode.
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
        /// With asGroup false, the reader sits on the wrapping start tag and the method consumes
        /// everything through its end tag. With asGroup true, it reads sibling MovementState
        /// elements in place and stops at the first other element, leaving that element unread. For
        /// example, a wrapper holding two MovementState children yields two elements.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup)
        {
            // An empty <MovementList/> produces no elements, so the range check below then rejects
            // the empty array.
            if (!asGroup && reader.IsEmptyElement)
            {
                elements = new MovementState[0];
                reader.Read();
            }
            else
            {
                if (!asGroup)
                {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                List<MovementState> _seqOf_decodeList  = new List<MovementState>();
                String _elemName;
                while (reader.NodeType == XmlNodeType.Element)
                {
                    _elemName = reader.LocalName;
                    if (_elemName.Equals("MovementState"))
                    {
                        MovementState _item = new MovementState();
                        _item.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        {
                            throw new XmlException("tag expected");
                        }
                        _seqOf_decodeList.Add(_item);
                    }
                    else
                    {
                        // In group mode a foreign element marks the end of this list and belongs
                        // to the caller; inside a wrapper it is an error.
                        if (asGroup) break;
                        throw new Asn1XmlUnexpElemExc(_elemName);
                    }
                }
                elements = new MovementState[_seqOf_decodeList.Count];
                _seqOf_decodeList.CopyTo(elements);
                if (!asGroup)
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    // Consumes the wrapper's end tag so the caller continues after this list.
                    reader.Read();
                }
            }
            if (elements.Length < 1 || elements.Length > 255)
            {
                throw new Asn1ConsVioException("elements.Length", elements.Length);
            }
        }

        public override void Encode(Asn1XerEncoder buffer, String elemName)
        {
            if (elemName == null) {
                elemName = "MovementList";
            }
            buffer.EncodeStartElement(elemName);
            ((Asn1XmlXerEncoder)buffer).IncrLevel();
            // The bound is checked after the start tag has been written, so a bad length throws
            // with a partial element already in the encoder.
            if (elements.Length < 1 || elements.Length > 255)
            {
                throw new Asn1ConsVioException("elements.Length", elements.Length);
            }
            for (int i0 = 0; i0 < elements.Length; i0++)
            {
                ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("elements[" + i0 + "]", -1);
                elements[i0].Encode(buffer, "MovementState");
                ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("elements[" + i0 + "]", -1);
            }
            ((Asn1XmlXerEncoder)buffer).DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }
}
