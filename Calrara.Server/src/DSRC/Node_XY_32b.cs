/*
 * Holds a coordinate pair, x then y, each an Offset_B16 limited to -32768..32767, and converts it
 * to and from PER bits and XML (XER). Every encoder and decoder walks the fields in the same fixed
 * order, x before y. Each one brackets every field with StartElement and EndElement calls on the
 * context's event dispatcher. Each decoder starts with Init, so a decode that fails leaves any
 * field not yet reached as null. GetElementCount, GetElementValue and GetElementName expose the
 * same two fields by index 0 and 1 for generic traversal.
 */
namespace DSRC
{
    using System.Xml;
    using Com.Garlabex.Asn1.Runtime;

    public class Node_XY_32b : Asn1Seq, Asn1XerDecodeMethod
    {
        /// <summary>
        /// First coordinate, required by every encoder; its value must lie in -32768..32767.
        /// </summary>
        public Offset_B16 x;

        /// <summary>
        /// Second coordinate, with the same range and requirement as x.
        /// </summary>
        public Offset_B16 y;
        /// <summary>
        /// The same string is the default element name in the XER Encode when the caller passes
        /// null.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "Node-XY-32b";
            }
        }

        /// <summary>
        /// Runs once before the type is first used and passes _DSRCValues._rtkey to
        /// Asn1Type._SetKey2.
        /// </summary>
        static Node_XY_32b()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>
        /// Leaves both fields null, so they must be set before PER encoding or it throws
        /// Asn1MissingRequiredException.
        /// </summary>
        public Node_XY_32b() { Init(); }

        /// <summary>
        /// Stores the given references as they are; a null here is only rejected later, when
        /// encoding.
        /// </summary>
        public Node_XY_32b(Offset_B16 x_, Offset_B16 y_)
        {
            this.x = x_;
            this.y = y_;
        }

        /// <summary>
        /// Values are not range-checked at construction; the XER encoder checks them, and the PER
        /// encoder passes the bounds to the base routine.
        /// </summary>
        public Node_XY_32b(long x_, long y_)
        {
            this.x = new Offset_B16(x_);
            this.y = new Offset_B16(y_);
        }

        /// <summary>
        /// Each decoder calls this first, so no value from an earlier decode survives into a new
        /// one.
        /// </summary>
        public void Init()
        {
            this.x = null;
            this.y = null;
        }

        /// <summary>
        /// Matches the indices 0 and 1 handled by the two accessors below.
        /// </summary>
        public override int GetElementCount()
        {
            return 2;
        }

        /// <summary>
        /// Index 0 gives x and 1 gives y; any other index returns null rather than throwing.
        /// </summary>
        public override object GetElementValue(int index)
        {
            switch (index)
            {
                case 0:
                    return this.x;

                case 1:
                    return this.y;
            }
            return null;
        }

        public override string GetElementName(int index)
        {
            switch (index)
            {
                case 0:
                    return "x";

                case 1:
                    return "y";
            }
            return null;
        }

        /// <summary>
        /// PER writes no field names or tags, so x must be read before y exactly as Encode writes
        /// them. Each coordinate's bounds span 65536 = 2^16 values.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            this.Init();
            buffer.Context.EventDispatcher.StartElement("x", -1);
            // The object is assigned before its own Decode runs, so x is non-null even if that
            // call throws.
            this.x = new Offset_B16();
            this.x.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("x", -1);
            buffer.Context.EventDispatcher.StartElement("y", -1);
            this.y = new Offset_B16();
            this.y.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("y", -1);
        }

        /// <summary>
        /// Null checks run field by field, so a missing y throws only after x has already been
        /// written to the buffer.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            if (this.x != null)
            {
                buffer.Context.EventDispatcher.StartElement("x", -1);
                this.x.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("x", -1);
            }
            else
            {
                throw new Asn1MissingRequiredException("x");
            }
            if (this.y != null)
            {
                buffer.Context.EventDispatcher.StartElement("y", -1);
                this.y.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("y", -1);
            }
            else
            {
                throw new Asn1MissingRequiredException("y");
            }
        }

        /// <summary>
        /// IsStartElement skips whitespace to the root node; a document whose root is not an
        /// element is rejected before decoding.
        /// </summary>
        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement())
            {
                throw new Asn1Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// With asGroup false the reader sits on the wrapper start tag; with true it already sits
        /// on the first child and no wrapper is consumed.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup)
        {
            this.Init();
            if (asGroup || !reader.IsEmptyElement)
            {
                string localName = null;
                if (!asGroup)
                {
                    // Steps past the wrapper start tag. MoveToContent skips whitespace and
                    // comments so the next check sees a tag.
                    reader.Read();
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
                    {
                        throw new XmlException("tag expected");
                    }
                }
                // An end tag here means the wrapper has no children, so x is reported missing; any
                // other child name is rejected.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    localName = reader.LocalName;
                    if (localName.Equals("x"))
                    {
                        this.x = new Offset_B16();
                        // The child decode reads the whole x element including its end tag, which
                        // leaves the reader on whatever follows.
                        this.x.Decode(reader, false);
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
                    throw new Asn1MissingRequiredException("x");
                }
                // Reaching the wrapper's end tag here means y is absent.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    localName = reader.LocalName;
                    if (localName.Equals("y"))
                    {
                        this.y = new Offset_B16();
                        this.y.Decode(reader, false);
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
                    throw new Asn1MissingRequiredException("y");
                }
                // Only in wrapper mode: any extra child element is rejected, then Read consumes
                // the wrapper end tag. In group mode the reader stays on the node after y.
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
                // An empty wrapper such as <Node-XY-32b/> has no x, so it fails here.
                throw new Asn1MissingRequiredException("x");
            }
        }

        /// <summary>
        /// The buffer must actually be an Asn1XmlXerEncoder or the casts throw. Both fields must be
        /// non-null, because this method calls them without the null checks the PER encoder makes.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (elemName == null)
            {
                elemName = "Node-XY-32b";
            }
            buffer.EncodeStartElement(elemName);
            ((Asn1XmlXerEncoder)buffer).IncrLevel();
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("x", -1);
            // Offset_B16 checks its own range before writing; for example, x = 40000 throws
            // Asn1ConsVioException.
            this.x.Encode(buffer, "x");
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("x", -1);
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("y", -1);
            this.y.Encode(buffer, "y");
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("y", -1);
            ((Asn1XmlXerEncoder)buffer).DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }
}
