/*
 * Defines two ASN.1 value types with PER and XML (XER) codecs: LaneID, an integer kept within
 * 0..255, and LaneList, a sequence of 1 to 255 GenericLane items. The static constructor of each
 * type registers _DSRCValues._rtkey through Asn1Type._SetKey2 before any instance is used. The PER
 * paths hand the bounds to the runtime buffer or base class. The XML paths read or write elements
 * through XmlReader and the XER encoder and check the bounds themselves, throwing
 * Asn1ConsVioException when a value falls outside them. LaneList leaves each item to GenericLane's
 * own Decode and Encode.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;


namespace DSRC {
    /// <summary>
    /// Holds its number in mValue. The PER calls pass 0 and 255 to the base class as bounds, so a
    /// value such as 300 is refused there. The XML calls repeat the same range check locally.
    /// </summary>
    public class LaneID : Asn1Integer,
            Asn1XerDecodeMethod {

        public string AsnTypeName { get { return "LaneID"; } }

        static LaneID() {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        public LaneID() {
        }

        public LaneID(long value_)
            : base(value_) {
        }

        public override void Decode (Asn1PerDecodeBuffer buffer) {
            base.Decode(buffer, 0, 255);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode((Asn1PerEncodeBuffer)buffer, 0, 255);
        }

        /// <summary>
        /// Entry point for a standalone XML document. The first Read moves onto the root, which
        /// must be a start tag, and the rest goes to Decode outside group mode.
        /// </summary>
        public void DecodeDocument(XmlReader reader) {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);
        }

        public void Decode(
            XmlReader reader, bool asGroup
        ) {
            // Reads the element's whole text content, which moves the reader past its end tag, and
            // parses it with DecodeXER. The range check runs only after parsing, so a value such
            // as 256 is already stored in mValue when the exception is thrown.
            String hex = reader.ReadElementContentAsString();
            DecodeXER(hex, null);

            if (mValue < 0 || mValue > 255) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
        }

        /// <summary>
        /// The range is checked before the base encoder is called, so an out-of-range value writes
        /// nothing.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, String elemName) {
            if (mValue < 0 || mValue > 255) {
                throw new Asn1ConsVioException("mValue", mValue);
            }

            base.Encode((Asn1XerEncoder)buffer, elemName);
        }
    }

    ///<remarks>
    /// ASN1 Definition:
    /// <code><font color="#008000">--
    /// </font></code>
    /// <code><font color="#008000">
    /// </font></code>
    /// <code><font color="#008000">-- </font></code><a href="DSRC.asn1.h.txt#LaneList:"><code><font color="#008000">LaneList</font></code></a><code><font color="#008000">
    /// </font></code>
    /// <code><font color="#008000">-- </font></code><a href="DSRC.asn1.h.txt#LaneList:"><code><font color="#008000">This DF is used to formulate and convey a geometric description of roadway/path lanes. Each lane object may also conveys additional 
    /// </font></code>
    /// <code><font color="#008000">-- attributes such as direction, type, speed limits and any regulatory behaviors also present at this location. This DF is typically 
    /// </font></code>
    /// <code><font color="#008000">-- utilized in the construction of an intersection description, but it can also be used as part of a larger map construct. Some elements
    /// </font></code>
    /// <code><font color="#008000">-- within a LaneList are optional and can be (significantly) reduced to minimize message size. When reduced, the receiver utilizes a 
    /// </font></code>
    /// <code><font color="#008000">-- common value lists as reduced at the local level to decode these elements. 
    /// </font></code>
    /// <code><font color="#0000FF">LaneList</font></code><code> </font></code><code><font color="#000080">::=</font></code><code> </font></code><code><font color="#0000FF">SEQUENCE</font></code><code> </font></code><code><font color="#000080">(</font></code><code><font color="#0000FF">SIZE</font></code><code> </font></code><code><font color="#000080">(</font></code><code><font color="#000000">1</font></code><code>..</font></code><code><font color="#000000">255</font></code><code><font color="#000080">))</font></code><code> </font></code><code><font color="#0000FF">OF</font></code><code> </font></code><code><font color="#0000FF">GenericLane</font></code><code>
    /// </font></code>
    /// </remarks>
    public class LaneList : Asn1SeqOf, Asn1XerDecodeMethod {

        public string AsnTypeName { get { return "LaneList"; } }

        static LaneList()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }
        /// <summary>
        /// Leaves elements null. It must be assigned, or decoded into, before getLength,
        /// GetElementValues or either Encode is called.
        /// </summary>
        public LaneList() {
            elements = null;
        }

        /// <summary>
        /// Allocates numRecords empty slots, and each must hold a GenericLane before encoding.
        /// </summary>
        public LaneList(int numRecords)  {
            elements = new GenericLane[numRecords];
        }

        /// <summary>
        /// Keeps the caller's array itself rather than a copy, so later changes to that array show
        /// up in this list.
        /// </summary>
        public LaneList (GenericLane[] elements_) {
			elements = elements_;
		}


        public int getLength() {
            return elements.Length;
        }

        /// <summary>
        /// Array covariance returns the same array, not a copy. Storing an object that is not a
        /// GenericLane into the returned Asn1Type[] throws ArrayTypeMismatchException.
        /// </summary>
        public override Asn1Type[] GetElementValues() {
            Asn1Type[] values = elements;
            return (values);
        }

		public GenericLane[] elements;

        public override void Decode (Asn1PerDecodeBuffer buffer) {
			// The size constraint must be set before DecodeLength so that the count is read within
			// 1..255. That count then fixes the array size, and the items are decoded in order.
			buffer.SetSizeConstraint(1, 255);
            int length = (int)buffer.DecodeLength();

            elements = new GenericLane[length];
			for(int i = 0; i < elements.Length; i++)
			{
                buffer.Context.EventDispatcher.StartElement("elements", i);
                elements[i] = new GenericLane();
                elements[i].Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("elements", i);
			}
		}

        public override void Encode(Asn1PerEncodeBuffer buffer) {
			// Follows the same order as Decode: the constraint first, then the count, then each
			// item, so the two stay symmetric.
			buffer.SetSizeConstraint ((long)(1), (long)(255));
            buffer.EncodeLength((long)elements.Length);

            for (int i = 0; i < elements.Length;i++ ) 
			{
                buffer.Context.EventDispatcher.StartElement("element", i);
                elements[i].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("element", i);
    		}
        }

        public void DecodeDocument(XmlReader reader) {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);
        }

        public void Decode(
            XmlReader reader, bool asGroup
        ) {
            // An empty element such as <LaneList/> takes the else branch and yields zero items,
            // which the final size check rejects. In group mode the caller has already placed the
            // reader on the first child.
            if (asGroup || !reader.IsEmptyElement) {
                if (!asGroup) {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element
                        && reader.NodeType != XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }

                System.Collections.Generic.List<GenericLane> elementsCol = new System.Collections.Generic.List<GenericLane>();
                // Collects consecutive GenericLane children. In group mode a foreign element ends
                // the list without being consumed; outside group mode it throws.
                while (reader.NodeType == XmlNodeType.Element) {
                    String member = reader.LocalName;

                    if (member.Equals("GenericLane")) {
                        GenericLane element = new GenericLane();
                        element.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element
                            && reader.NodeType != XmlNodeType.EndElement) {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        elementsCol.Add(element);
                    }
                    else {
                        if (asGroup) {
                            break;
                        }
                        else {
                            throw new Asn1XmlUnexpElemExc(member);
                        }
                    }
                }

                elements = new GenericLane[elementsCol.Count];
                elementsCol.CopyTo(elements);

                // Outside group mode the loop must stop on the parent's end tag, which is then
                // consumed.
                if (!asGroup) {
                    if (reader.NodeType == XmlNodeType.Element) {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    reader.Read();
                }
            }
            else {
                elements = new GenericLane[0];
                reader.Read();
            }

            // Example: three GenericLane children give Length 3 and pass, while zero or 256
            // children throw.
            if (elements.Length < 1 || elements.Length > 255) {
                throw new Asn1ConsVioException("elements.Length", (long)elements.Length);
            }
        }

        public override void Encode(Asn1XerEncoder buffer, String elemName) {
            // A null name falls back to LaneList. Each item is written as a GenericLane element,
            // which is the child name that XML Decode accepts.
            if (elemName == null) {
                elemName = "LaneList";
            }

            buffer.EncodeStartElement(elemName);
            ((Asn1XmlXerEncoder)buffer).IncrLevel();

            if (elements.Length < 1 || elements.Length > 255) {
                throw new Asn1ConsVioException("elements.Length", (long)elements.Length);
            }
            for (int i = 0; i < elements.Length; i++) {
                ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("elements[" + i + "]", -1);
                elements[i].Encode(buffer, "GenericLane");
                ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("elements[" + i + "]", -1);
            }

            ((Asn1XmlXerEncoder)buffer).DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }

} // namespace DSRC
