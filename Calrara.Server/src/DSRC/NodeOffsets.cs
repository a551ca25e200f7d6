/*
 * Defines four ASN.1 SEQUENCE types, each holding two required values and able to read and write
 * itself as PER bit buffers and as XER XML. Every class follows one pattern: Init clears both
 * fields, the PER Decode and Encode walk the two fields in a fixed order and bracket each one with
 * start and end events on the buffer context's event dispatcher, and the XER Decode walks an
 * XmlReader child by child, rejecting missing, misnamed or extra elements. GetElementCount,
 * GetElementValue and GetElementName expose the same two fields by index 0 and 1 for generic
 * traversal. Each field's own type (Spatem.Longitude, Spatem.Latitude, Offset_B10, Offset_B11 or
 * Offset_B12) does the encoding and decoding of its value.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace DSRC
{
    /*
     *    Node-LLmD-64b
     */
    public class Node_LLmD_64b : Asn1Seq, Asn1XerDecodeMethod
    {
        /// <summary>
        /// Required first element; it is null after Init and stays null until a decoder, a
        /// constructor or direct assignment sets it, and both encoders need it set.
        /// </summary>
        public Spatem.Longitude lon;
        /// <summary>
        /// Required second element, always handled after lon, so the PER bit order and the XER
        /// child order agree.
        /// </summary>
        public Spatem.Latitude lat;

        public string AsnTypeName
        {
            get
            {
                // Default element name that the XER encoder writes when the caller passes no name.
                return "Node-LLmD-64b";
            }
        }

        static Node_LLmD_64b()
        {
            // Runs once before the type is first used and hands the shared _DSRCValues._rtkey to
            // the runtime through _SetKey2; all four classes here do the same.
            _SetKey2(_DSRCValues._rtkey);
        }

        // constructors
        //


        public Node_LLmD_64b()
        {
            // Leaves both fields null, so an instance built this way must be filled by a Decode
            // call or by assignment before either encoder runs.
            Init();
        }

        public Node_LLmD_64b(Spatem.Longitude lon_, Spatem.Latitude lat_)
        {
            // Stores the given objects by reference, without calling Init and without a null
            // check; a null passed here only surfaces later, when encoding.
            this.lon = lon_;
            this.lat = lat_;
        }

        public Node_LLmD_64b(long lon_, long lat_)
        {
            // Wraps raw long values, e.g. new Node_LLmD_64b(10, 20) builds a Spatem.Longitude from
            // 10 and a Spatem.Latitude from 20; no range is checked in this constructor.
            this.lon = new Spatem.Longitude(lon_);
            this.lat = new Spatem.Latitude(lat_);
        }

        // methods
        //
        public void Init()
        {
            // Called at the start of every decode, so a value from an earlier message never
            // survives into a new one, even when the new decode fails partway.
            lon = null;
            lat = null;
        }

        public override int GetElementCount()
        {
            // Fixed count that matches the two indexes GetElementValue and GetElementName accept.
            return 2;
        }
        public override object GetElementValue(int index)
        {
            object retval;
            // Index 0 is lon and 1 is lat, the same order as encoding; any other index, such as 2
            // or -1, yields null rather than throwing.
            switch (index)
            {
                case 0:
                    {
                        retval = lon;
                        break;
                    }
                case 1:
                    {
                        retval = lat;
                        break;
                    }
                default:
                    {
                        retval = null;
                        break;
                    }
            }
            return retval;
        }

        public override string GetElementName(int index)
        {
            String retval;
            // Gives the XER child name for each index, so GetElementName(1) returns "lat" and
            // GetElementName(2) returns null.
            switch (index)
            {
                case 0:
                    {
                        retval = "lon";
                        break;
                    }
                case 1:
                    {
                        retval = "lat";
                        break;
                    }
                default:
                    {
                        retval = null;
                        break;
                    }
            }
            return retval;
        }

        /* decode */
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Both fields are cleared first; if a child decode throws, lon may hold a partly
            // filled object while lat is still null.
            this.Init();
            /* Decode lon */

            buffer.Context.EventDispatcher.StartElement("lon", -1);
            // PER writes no tags, so fields must be read in exactly the order the encoder wrote
            // them: lon first, then lat.
            this.lon = new Spatem.Longitude();
            this.lon.Decode(buffer);

            // Each start event is matched by an end event around the child decode, so the
            // dispatcher sees a balanced pair for every field.
            buffer.Context.EventDispatcher.EndElement("lon", -1);
            /* Decode lat */

            buffer.Context.EventDispatcher.StartElement("lat", -1);
            this.lat = new Spatem.Latitude();
            this.lat.Decode(buffer);

            buffer.Context.EventDispatcher.EndElement("lat", -1);
        }
        /* encode */
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // Both fields are required: a null lon throws before anything is written, while a null
            // lat throws only after lon is already in the buffer, which then holds a partial
            // value.
            if (this.lon != null)
            {
                buffer.Context.EventDispatcher.StartElement("lon", -1);
                this.lon.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("lon", -1);
            }
            else { throw new Asn1MissingRequiredException("lon"); }

            if (this.lat != null)
            {
                buffer.Context.EventDispatcher.StartElement("lat", -1);
                this.lat.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("lat", -1);
            }
            else { throw new Asn1MissingRequiredException("lat"); }
        }
        /* XerDecode */
        public void DecodeDocument(XmlReader reader)
        {
            // Read moves onto the first node of the document, then IsStartElement skips whitespace
            // and comments and checks that the reader sits on an element, which Decode then treats
            // as the wrapper with asGroup false.
            reader.Read();
            if (!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");
            Decode(reader, false);
        }
        public void Decode(XmlReader reader, bool asGroup)
        {
            Init();
            // With asGroup false the reader sits on the wrapper start tag; an empty wrapper such
            // as <Node-LLmD-64b/> has no children and so fails as a missing lon.
            if ((asGroup == false) && (reader.IsEmptyElement))
            {
                throw new Asn1MissingRequiredException("lon");
            }
            String item;
            item = null;
            // asGroup true means the caller has already stepped inside the parent and the reader
            // is on the first child, so the wrapper tag is neither entered here nor consumed at
            // the end.
            if (!asGroup)
            {
                // Step inside the wrapper and skip whitespace; the next node must be a child
                // element or the wrapper's end tag, and anything else, such as stray text, is
                // rejected.
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                {
                    throw new XmlException("tag expected");
                }
            }
            // An end tag here means the wrapper had no child, reported as missing lon; a child
            // with another name, such as <lat> first, is rejected because the order is fixed.
            if (reader.NodeType == XmlNodeType.Element)
            {
                item = reader.LocalName;
                if (item.Equals("lon")) // present
                {
                    lon = new Spatem.Longitude();
                    // The child decodes its own <lon> element; MoveToContent then skips whitespace
                    // so the check below sees the next tag.
                    lon.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(item);
                }
            }
            else
            {
                throw new Asn1MissingRequiredException("lon");
            }
            // Same steps for lat; reaching the wrapper's end tag at this point means lat was left
            // out.
            if (reader.NodeType == XmlNodeType.Element)
            {
                item = reader.LocalName;
                if (item.Equals("lat")) // present
                {
                    lat = new Spatem.Latitude();
                    lat.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(item);
                }
            }
            else
            {
                throw new Asn1MissingRequiredException("lat");
            }
            // After both fields any further element is an error, e.g. a second <lat>; otherwise
            // the reader is on the wrapper's end tag and Read consumes it, so the caller resumes
            // after this value.
            if (!asGroup)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                else
                    reader.Read();
            }
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // A null name falls back to the ASN.1 type name, so a top-level value is written as
            // <Node-LLmD-64b>, while a containing type can pass its own field name.
            if (elemName == null)
                elemName = "Node-LLmD-64b";

            buffer.EncodeStartElement(elemName);
            // IncrLevel and DecrLevel must stay paired around the children so the encoder's level
            // is back where it started when the end tag is written.
            buffer.IncrLevel();
            buffer.Context.EventDispatcher.StartElement("lon", -1);
            // Unlike the PER encoder there is no null check here, so both fields must be set
            // beforehand; a null lon fails after only the start tag has been written.
            this.lon.Encode(buffer, "lon");
            buffer.Context.EventDispatcher.EndElement("lon", -1);
            buffer.Context.EventDispatcher.StartElement("lat", -1);
            this.lat.Encode(buffer, "lat");
            buffer.Context.EventDispatcher.EndElement("lat", -1);

            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }

    }

    /*
     *    Node-XY-20b
     */
    public class Node_XY_20b : Asn1Seq, Asn1XerDecodeMethod
    {
        /// <summary>
        /// Required first element; x and y share the type Offset_B10 and differ only by position
        /// and element name.
        /// </summary>
        public Offset_B10 x;
        /// <summary>
        /// Required second element, always handled after x.
        /// </summary>
        public Offset_B10 y;

        public string AsnTypeName
        {
            get
            {
                // Element name written by the XER encoder when none is passed.
                return "Node-XY-20b";
            }
        }

        static Node_XY_20b()
        {
            // Same one-time static setup as the other classes in this file.
            _SetKey2(_DSRCValues._rtkey);
        }

        // constructors
        //


        public Node_XY_20b()
        {
            // Both fields start null and must be set before either encoder runs.
            Init();
        }

        public Node_XY_20b(Offset_B10 x_, Offset_B10 y_)
        {
            // Keeps the caller's objects as given, with no copy and no null check.
            this.x = x_;
            this.y = y_;
        }

        public Node_XY_20b(long x_, long y_)
        {
            // Builds each field from a long, e.g. new Node_XY_20b(3, -4) makes x from 3 and y from
            // -4; no range is checked in this constructor.
            this.x = new Offset_B10(x_);
            this.y = new Offset_B10(y_);
        }

        // methods
        //
        public void Init()
        {
            x = null;
            y = null;
        }

        public override int GetElementCount()
        {
            return 2;
        }
        public override object GetElementValue(int index)
        {
            object retval;
            // x is index 0 and y is index 1, matching GetElementName and the encode order; other
            // indexes give null.
            switch (index)
            {
                case 0:
                    {
                        retval = x;
                        break;
                    }
                case 1:
                    {
                        retval = y;
                        break;
                    }
                default:
                    {
                        retval = null;
                        break;
                    }
            }
            return retval;
        }

        public override string GetElementName(int index)
        {
            String retval;
            // Names line up with GetElementValue, so GetElementName(0) is "x" and an out-of-range
            // index gives null.
            switch (index)
            {
                case 0:
                    {
                        retval = "x";
                        break;
                    }
                case 1:
                    {
                        retval = "y";
                        break;
                    }
                default:
                    {
                        retval = null;
                        break;
                    }
            }
            return retval;
        }

        /* decode */
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Init first, then x and y in the fixed PER order; a throw while decoding y leaves x
            // filled and y null.
            this.Init();
            /* Decode x */

            buffer.Context.EventDispatcher.StartElement("x", -1);
            this.x = new Offset_B10();
            this.x.Decode(buffer);

            // Closing event for x is sent before y starts, keeping the dispatcher's start and end
            // events strictly nested.
            buffer.Context.EventDispatcher.EndElement("x", -1);
            /* Decode y */

            buffer.Context.EventDispatcher.StartElement("y", -1);
            this.y = new Offset_B10();
            this.y.Decode(buffer);

            buffer.Context.EventDispatcher.EndElement("y", -1);
        }
        /* encode */
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // A null x throws before anything is written; a null y throws after x is already in
            // the buffer.
            if (this.x != null)
            {
                buffer.Context.EventDispatcher.StartElement("x", -1);
                this.x.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("x", -1);
            }
            else { throw new Asn1MissingRequiredException("x"); }

            if (this.y != null)
            {
                buffer.Context.EventDispatcher.StartElement("y", -1);
                this.y.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("y", -1);
            }
            else { throw new Asn1MissingRequiredException("y"); }
        }
        /* XerDecode */
        public void DecodeDocument(XmlReader reader)
        {
            // Reads to the document's first element and decodes it as a stand-alone wrapper, so
            // leading whitespace or comments are skipped but a missing root element fails.
            reader.Read();
            if (!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");
            Decode(reader, false);
        }
        public void Decode(XmlReader reader, bool asGroup)
        {
            Init();
            // An empty wrapper element is reported as a missing x, the first required field.
            if ((asGroup == false) && (reader.IsEmptyElement))
            {
                throw new Asn1MissingRequiredException("x");
            }
            String item;
            item = null;
            if (!asGroup)
            {
                // Enter the wrapper; only a child tag or the wrapper's end tag may follow.
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                {
                    throw new XmlException("tag expected");
                }
            }
            // <x> must come first; an end tag means x is missing and any other name, including
            // <y>, is unexpected.
            if (reader.NodeType == XmlNodeType.Element)
            {
                item = reader.LocalName;
                if (item.Equals("x")) // present
                {
                    x = new Offset_B10();
                    x.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(item);
                }
            }
            else
            {
                throw new Asn1MissingRequiredException("x");
            }
            // Then <y>; the wrapper's end tag at this point means y is missing.
            if (reader.NodeType == XmlNodeType.Element)
            {
                item = reader.LocalName;
                if (item.Equals("y")) // present
                {
                    y = new Offset_B10();
                    y.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(item);
                }
            }
            else
            {
                throw new Asn1MissingRequiredException("y");
            }
            // No third child is allowed; without one, Read consumes the wrapper's end tag.
            if (!asGroup)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                else
                    reader.Read();
            }
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // A null name defaults to "Node-XY-20b".
            if (elemName == null)
                elemName = "Node-XY-20b";

            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            buffer.Context.EventDispatcher.StartElement("x", -1);
            // x and y are used without a null check, so both must be set before this call.
            this.x.Encode(buffer, "x");
            buffer.Context.EventDispatcher.EndElement("x", -1);
            buffer.Context.EventDispatcher.StartElement("y", -1);
            this.y.Encode(buffer, "y");
            buffer.Context.EventDispatcher.EndElement("y", -1);

            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }

    }

    /*
     *    Node-XY-22b
     */
    public class Node_XY_22b : Asn1Seq, Asn1XerDecodeMethod
    {
        /// <summary>
        /// First required element, of type Offset_B11 like y.
        /// </summary>
        public Offset_B11 x;
        /// <summary>
        /// Second required element, always after x.
        /// </summary>
        public Offset_B11 y;

        public string AsnTypeName
        {
            get
            {
                // Default element name for the XER encoder.
                return "Node-XY-22b";
            }
        }

        static Node_XY_22b()
        {
            // One-time static setup shared with the other classes here.
            _SetKey2(_DSRCValues._rtkey);
        }

        // constructors
        //


        public Node_XY_22b()
        {
            // Fields stay null until decoded or assigned.
            Init();
        }

        public Node_XY_22b(Offset_B11 x_, Offset_B11 y_)
        {
            // Stores references directly; Init is not called.
            this.x = x_;
            this.y = y_;
        }

        public Node_XY_22b(long x_, long y_)
        {
            // e.g. new Node_XY_22b(7, 0) builds Offset_B11 values from 7 and 0, with no range
            // check here.
            this.x = new Offset_B11(x_);
            this.y = new Offset_B11(y_);
        }

        // methods
        //
        public void Init()
        {
            x = null;
            y = null;
        }

        public override int GetElementCount()
        {
            return 2;
        }
        public override object GetElementValue(int index)
        {
            object retval;
            // Index mapping x = 0, y = 1; anything else gives null.
            switch (index)
            {
                case 0:
                    {
                        retval = x;
                        break;
                    }
                case 1:
                    {
                        retval = y;
                        break;
                    }
                default:
                    {
                        retval = null;
                        break;
                    }
            }
            return retval;
        }

        public override string GetElementName(int index)
        {
            String retval;
            // Returns "x" or "y" for indexes 0 and 1, otherwise null.
            switch (index)
            {
                case 0:
                    {
                        retval = "x";
                        break;
                    }
                case 1:
                    {
                        retval = "y";
                        break;
                    }
                default:
                    {
                        retval = null;
                        break;
                    }
            }
            return retval;
        }

        /* decode */
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Clears fields, then decodes x before y, the only order the PER bits can be read in.
            this.Init();
            /* Decode x */

            buffer.Context.EventDispatcher.StartElement("x", -1);
            this.x = new Offset_B11();
            this.x.Decode(buffer);

            buffer.Context.EventDispatcher.EndElement("x", -1);
            /* Decode y */

            buffer.Context.EventDispatcher.StartElement("y", -1);
            this.y = new Offset_B11();
            this.y.Decode(buffer);

            buffer.Context.EventDispatcher.EndElement("y", -1);
        }
        /* encode */
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // Each required field throws Asn1MissingRequiredException when null; a null y leaves x
            // already written.
            if (this.x != null)
            {
                buffer.Context.EventDispatcher.StartElement("x", -1);
                this.x.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("x", -1);
            }
            else { throw new Asn1MissingRequiredException("x"); }

            if (this.y != null)
            {
                buffer.Context.EventDispatcher.StartElement("y", -1);
                this.y.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("y", -1);
            }
            else { throw new Asn1MissingRequiredException("y"); }
        }
        /* XerDecode */
        public void DecodeDocument(XmlReader reader)
        {
            // Positions on the root element and decodes it with asGroup false.
            reader.Read();
            if (!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");
            Decode(reader, false);
        }
        public void Decode(XmlReader reader, bool asGroup)
        {
            Init();
            // Empty wrapper, so the first required field, x, is missing.
            if ((asGroup == false) && (reader.IsEmptyElement))
            {
                throw new Asn1MissingRequiredException("x");
            }
            String item;
            item = null;
            if (!asGroup)
            {
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                {
                    throw new XmlException("tag expected");
                }
            }
            // Expect <x>; an end tag means missing x, another name is unexpected.
            if (reader.NodeType == XmlNodeType.Element)
            {
                item = reader.LocalName;
                if (item.Equals("x")) // present
                {
                    x = new Offset_B11();
                    x.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(item);
                }
            }
            else
            {
                throw new Asn1MissingRequiredException("x");
            }
            // Expect <y> next; an end tag here means missing y.
            if (reader.NodeType == XmlNodeType.Element)
            {
                item = reader.LocalName;
                if (item.Equals("y")) // present
                {
                    y = new Offset_B11();
                    y.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(item);
                }
            }
            else
            {
                throw new Asn1MissingRequiredException("y");
            }
            // Reject a trailing element, otherwise consume the wrapper's end tag.
            if (!asGroup)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                else
                    reader.Read();
            }
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // Falls back to the type name when no element name is given.
            if (elemName == null)
                elemName = "Node-XY-22b";

            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            buffer.Context.EventDispatcher.StartElement("x", -1);
            // No null check before x and y are dereferenced.
            this.x.Encode(buffer, "x");
            buffer.Context.EventDispatcher.EndElement("x", -1);
            buffer.Context.EventDispatcher.StartElement("y", -1);
            this.y.Encode(buffer, "y");
            buffer.Context.EventDispatcher.EndElement("y", -1);

            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }

    }

    /*
     *    Node-XY-24b
     */
    public class Node_XY_24b : Asn1Seq, Asn1XerDecodeMethod
    {
        /// <summary>
        /// First required element, of type Offset_B12 like y.
        /// </summary>
        public Offset_B12 x;
        /// <summary>
        /// Second required element, always after x.
        /// </summary>
        public Offset_B12 y;

        public string AsnTypeName
        {
            get
            {
                // Default element name for the XER encoder.
                return "Node-XY-24b";
            }
        }

        static Node_XY_24b()
        {
            // One-time static setup shared with the other classes here.
            _SetKey2(_DSRCValues._rtkey);
        }

        // constructors
        //


        public Node_XY_24b()
        {
            // Fields stay null until decoded or assigned.
            Init();
        }

        public Node_XY_24b(Offset_B12 x_, Offset_B12 y_)
        {
            // Stores references directly; Init is not called.
            this.x = x_;
            this.y = y_;
        }

        public Node_XY_24b(long x_, long y_)
        {
            // e.g. new Node_XY_24b(-1, 2) builds Offset_B12 values from -1 and 2, with no range
            // check here.
            this.x = new Offset_B12(x_);
            this.y = new Offset_B12(y_);
        }

        // methods
        //
        public void Init()
        {
            x = null;
            y = null;
        }

        public override int GetElementCount()
        {
            return 2;
        }
        public override object GetElementValue(int index)
        {
            object retval;
            // Index mapping x = 0, y = 1; anything else gives null.
            switch (index)
            {
                case 0:
                    {
                        retval = x;
                        break;
                    }
                case 1:
                    {
                        retval = y;
                        break;
                    }
                default:
                    {
                        retval = null;
                        break;
                    }
            }
            return retval;
        }

        public override string GetElementName(int index)
        {
            String retval;
            // Returns "x" or "y" for indexes 0 and 1, otherwise null.
            switch (index)
            {
                case 0:
                    {
                        retval = "x";
                        break;
                    }
                case 1:
                    {
                        retval = "y";
                        break;
                    }
                default:
                    {
                        retval = null;
                        break;
                    }
            }
            return retval;
        }

        /* decode */
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Clears fields, then decodes x before y in fixed PER order.
            this.Init();
            /* Decode x */

            buffer.Context.EventDispatcher.StartElement("x", -1);
            this.x = new Offset_B12();
            this.x.Decode(buffer);

            buffer.Context.EventDispatcher.EndElement("x", -1);
            /* Decode y */

            buffer.Context.EventDispatcher.StartElement("y", -1);
            this.y = new Offset_B12();
            this.y.Decode(buffer);

            buffer.Context.EventDispatcher.EndElement("y", -1);
        }
        /* encode */
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // A null x or y throws Asn1MissingRequiredException; a null y leaves x already
            // written.
            if (this.x != null)
            {
                buffer.Context.EventDispatcher.StartElement("x", -1);
                this.x.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("x", -1);
            }
            else { throw new Asn1MissingRequiredException("x"); }

            if (this.y != null)
            {
                buffer.Context.EventDispatcher.StartElement("y", -1);
                this.y.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("y", -1);
            }
            else { throw new Asn1MissingRequiredException("y"); }
        }
        /* XerDecode */
        public void DecodeDocument(XmlReader reader)
        {
            // Positions on the root element and decodes it with asGroup false.
            reader.Read();
            if (!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");
            Decode(reader, false);
        }
        public void Decode(XmlReader reader, bool asGroup)
        {
            Init();
            // Empty wrapper, so the first required field, x, is missing.
            if ((asGroup == false) && (reader.IsEmptyElement))
            {
                throw new Asn1MissingRequiredException("x");
            }
            String item;
            item = null;
            if (!asGroup)
            {
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                {
                    throw new XmlException("tag expected");
                }
            }
            // Expect <x>; an end tag means missing x, another name is unexpected.
            if (reader.NodeType == XmlNodeType.Element)
            {
                item = reader.LocalName;
                if (item.Equals("x")) // present
                {
                    x = new Offset_B12();
                    x.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(item);
                }
            }
            else
            {
                throw new Asn1MissingRequiredException("x");
            }
            // Expect <y> next; an end tag here means missing y.
            if (reader.NodeType == XmlNodeType.Element)
            {
                item = reader.LocalName;
                if (item.Equals("y")) // present
                {
                    y = new Offset_B12();
                    y.Decode(reader, false);
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(item);
                }
            }
            else
            {
                throw new Asn1MissingRequiredException("y");
            }
            // Reject a trailing element, otherwise consume the wrapper's end tag.
            if (!asGroup)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                else
                    reader.Read();
            }
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // Falls back to the type name when no element name is given.
            if (elemName == null)
                elemName = "Node-XY-24b";

            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            buffer.Context.EventDispatcher.StartElement("x", -1);
            // No null check before x and y are dereferenced, so both must be set.
            this.x.Encode(buffer, "x");
            buffer.Context.EventDispatcher.EndElement("x", -1);
            buffer.Context.EventDispatcher.StartElement("y", -1);
            this.y.Encode(buffer, "y");
            buffer.Context.EventDispatcher.EndElement("y", -1);

            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }

    }
}
