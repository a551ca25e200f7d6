/*
 * Defines two message wrappers, MAPEM and SPATEM, each an ASN.1 sequence of a required
 * ItsPduHeader followed by a required payload, DSRC.MapData or DSRC.SPAT, with PER and XML (XER)
 * encode and decode. The PER decoders read the header and payload back to back with no presence or
 * extension bits, so the PER encoders write nothing else and throw Asn1MissingRequiredException
 * when either field is null. The XML decoders require exactly a header element and then the
 * payload element, and throw on a wrong name, a missing child or an empty element. Each class's
 * static constructor hands its companion Values class's _rtkey to the runtime before first use.
 */
using System;

namespace MAPEM_PDU_Descriptions
{
    using System;
    using System.Xml;
    using Com.Garlabex.Asn1.Runtime;
    using RT = Com.Garlabex.Asn1.Runtime;
    
    /// <summary>
    /// Both fields are required: neither PER Encode nor XML Decode accepts a MAPEM without a header
    /// and a map.
    /// </summary>
    public class MAPEM : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
    {
        public Spatem.ItsPduHeader header;
        public DSRC.MapData map;

        public string AsnTypeName
        {
            get
            {
                return "MAPEM";
            }
        }
        
        /// <summary>
        /// Runs once before the first MAPEM is created or a static member is touched, so the key is
        /// registered before any encode or decode.
        /// </summary>
        static MAPEM()
        {
            Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_MAPEM_PDU_DescriptionsValues._rtkey);
        }

        public MAPEM()
        {
            this.Init();
        }
        
        /// <summary>
        /// Assigns both fields directly; passing null here is only caught later, when PER Encode
        /// throws for the missing field.
        /// </summary>
        public MAPEM(Spatem.ItsPduHeader header_, DSRC.MapData map_)
        {
            this.header = header_;
            this.map = map_;
        }
        
        public void Init()
        {
            this.header = null;
            this.map = null;
        }
        
        /// <summary>
        /// Two elements, header at index 0 and map at index 1, matching GetElementValue and
        /// GetElementName; any other index yields null.
        /// </summary>
        public override int GetElementCount()
        {
            return 2;
        }
        
        public override object GetElementValue(int index)
        {
            switch (index)
            {
                case 0:
                    return this.header;
                case 1:
                    return this.map;
                default:
                    return null;
            }
        }
        
        public override string GetElementName(int index)
        {
            switch (index)
            {
                case 0:
                    return "header";
                case 1:
                    return "map";
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Without optional components or an extension marker there is no preamble, so decoding
        /// starts directly with the header's bits and then the map's.
        /// </summary>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            this.Init();
            buffer.Context.EventDispatcher.StartElement("header", -1);
            this.header = new Spatem.ItsPduHeader();
            this.header.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("header", -1);
            buffer.Context.EventDispatcher.StartElement("map", -1);
            this.map = new DSRC.MapData();
            this.map.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("map", -1);
        }
        
        /// <summary>
        /// Writes header then map, the order Decode reads them in; a null header throws before
        /// anything is written for the map.
        /// </summary>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            if ((this.header != null))
            {
                buffer.Context.EventDispatcher.StartElement("header", -1);
                this.header.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("header", -1);
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("header");
            }
            if ((this.map != null))
            {
                buffer.Context.EventDispatcher.StartElement("map", -1);
                this.map.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("map", -1);
                // The early return leaves the throw below reachable only when map is null.
                return;
            }
            throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("map");
        }

        /// <summary>
        /// XmlReader.IsStartElement calls MoveToContent, so a leading declaration or whitespace is
        /// skipped before the root is required to be a start tag.
        /// </summary>
        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();
            if ((reader.IsStartElement() == false))
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
            }
            Decode(reader, false);
        }

        /// <summary>
        /// With asGroup false the reader must be on the MAPEM start tag; with asGroup true it must
        /// already be on the header element, and no wrapper end tag is consumed.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup)
        {
            this.Init();
            if ((asGroup || (reader.IsEmptyElement == false)))
            {
                String localName = null;
                if ((asGroup == false))
                {
                    // Steps into the element; MoveToContent skips whitespace and comments, and
                    // only a child start tag or the end tag is allowed next.
                    reader.Read();
                    reader.MoveToContent();
                    if (((reader.NodeType != XmlNodeType.Element)
                                && (reader.NodeType != XmlNodeType.EndElement)))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
                if ((reader.NodeType == XmlNodeType.Element))
                {
                    localName = reader.LocalName;
                    // The first child must be named header; any other name throws at once rather
                    // than being skipped, because neither field is optional.
                    if (localName.Equals("header"))
                    {
                        this.header = new Spatem.ItsPduHeader();
                        this.header.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != XmlNodeType.Element)
                                    && (reader.NodeType != XmlNodeType.EndElement)))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }

                    }
                    else
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(localName);
                    }
                }
                else
                {
                    // Reached when the reader is on the end tag straight away, meaning the element
                    // has no children.
                    throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("header");
                }
                if ((reader.NodeType == XmlNodeType.Element))
                {
                    localName = reader.LocalName;
                    // The second child must be named map; reaching the end tag after the header
                    // throws the missing-required exception for map below.
                    if (localName.Equals("map"))
                    {
                        this.map = new DSRC.MapData();
                        this.map.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != XmlNodeType.Element)
                                    && (reader.NodeType != XmlNodeType.EndElement)))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }

                    }
                    else
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(localName);
                    }
                }
                else
                {
                    throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("map");
                }
                if ((asGroup == false))
                {
                    // A third child element is rejected, so a MAPEM in XML holds exactly two
                    // children.
                    if ((reader.NodeType == XmlNodeType.Element))
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    // Moves past the MAPEM end tag so the caller's reader is on the next node.
                    reader.Read();
                }
            }
            else
            {
                // An empty <MAPEM/> has neither child, and the first required one is reported as
                // missing.
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("header");
            }
        }
        
        /// <summary>
        /// Writes header then map inside elemName, which defaults to "MAPEM", in the order the XML
        /// decoder requires.
        /// </summary>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName)
        {
            if ((elemName == null))
            {
                elemName = "MAPEM";
            }
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            buffer.Context.EventDispatcher.StartElement("header", -1);
            this.header.Encode(buffer, "header");
            buffer.Context.EventDispatcher.EndElement("header", -1);
            buffer.Context.EventDispatcher.StartElement("map", -1);
            this.map.Encode(buffer, "map");
            buffer.Context.EventDispatcher.EndElement("map", -1);
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }

    /// <summary>
    /// Holds the _rtkey array that MAPEM's static constructor passes to the runtime.
    /// </summary>
    public class _MAPEM_PDU_DescriptionsValues 
    {
        
        public _MAPEM_PDU_DescriptionsValues()
        {
        }
        
        // Runtime key placeholder.
        public readonly static byte[] _rtkey = new byte[] {
                0};
    }
}
namespace SPATEM_PDU_Descriptions
{
    using System;
    using System.Xml;
    using Com.Garlabex.Asn1.Runtime;
    using RT = Com.Garlabex.Asn1.Runtime;
    
    /// <summary>
    /// SPATEM carries the same ItsPduHeader as MAPEM but with a DSRC.SPAT payload, and both fields
    /// are required.
    /// </summary>
    public class SPATEM : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
    {
        public Spatem.ItsPduHeader header;
        public DSRC.SPAT spat;

        public string AsnTypeName
        {
            get
            {
                return "SPATEM";
            }
        }
        
        /// <summary>
        /// Registers the SPATEM module's key once, before any SPATEM instance or static member is
        /// used.
        /// </summary>
        static SPATEM()
        {
            Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_SPATEM_PDU_DescriptionsValues._rtkey);
        }

        public SPATEM()
        {
            this.Init();
        }
        
        /// <summary>
        /// Stores both arguments as given; a null is only reported when PER Encode runs.
        /// </summary>
        public SPATEM(Spatem.ItsPduHeader header_, DSRC.SPAT spat_)
        {
            this.header = header_;
            this.spat = spat_;
        }
        
        public void Init()
        {
            this.header = null;
            this.spat = null;
        }
        
        public override int GetElementCount()
        {
            return 2;
        }
        
        /// <summary>
        /// Index 0 is header and index 1 is spat, the same order in which every encoder and decoder
        /// here processes them.
        /// </summary>
        public override object GetElementValue(int index)
        {
            switch (index)
            {
                case 0:
                    return this.header;
                case 1:
                    return this.spat;
                default:
                    return null;
            }
        }
        
        public override string GetElementName(int index)
        {
            switch (index)
            {
                case 0:
                    return "header";
                case 1:
                    return "spat";
                default:
                    return null;
            }
        }
        
        /// <summary>
        /// Init runs first so a failed decode partway through leaves later fields null rather than
        /// holding values from an earlier decode.
        /// </summary>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            this.Init();
            buffer.Context.EventDispatcher.StartElement("header", -1);
            this.header = new Spatem.ItsPduHeader();
            this.header.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("header", -1);
            buffer.Context.EventDispatcher.StartElement("spat", -1);
            this.spat = new DSRC.SPAT();
            this.spat.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("spat", -1);
        }
        
        /// <summary>
        /// A null header throws before the spat is written, so a missing header never produces
        /// partial output for the payload.
        /// </summary>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            if ((this.header != null))
            {
                buffer.Context.EventDispatcher.StartElement("header", -1);
                this.header.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("header", -1);
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("header");
            }
            if ((this.spat != null))
            {
                buffer.Context.EventDispatcher.StartElement("spat", -1);
                this.spat.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("spat", -1);
                return;
            }
            throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("spat");
        }

        /// <summary>
        /// After the first Read, IsStartElement moves past any declaration or whitespace and checks
        /// that a root start tag follows.
        /// </summary>
        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();
            if ((reader.IsStartElement() == false))
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
            }
            Decode(reader, false);
        }

        /// <summary>
        /// asGroup true means the caller has already consumed the wrapper start tag and the reader
        /// is on the header element.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup)
        {
            this.Init();
            if ((asGroup || (reader.IsEmptyElement == false)))
            {
                String localName = null;
                if ((asGroup == false))
                {
                    reader.Read();
                    reader.MoveToContent();
                    if (((reader.NodeType != XmlNodeType.Element)
                                && (reader.NodeType != XmlNodeType.EndElement)))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
                if ((reader.NodeType == XmlNodeType.Element))
                {
                    localName = reader.LocalName;
                    // Only a header element is accepted first; a spat appearing first throws the
                    // unexpected-element exception.
                    if (localName.Equals("header"))
                    {
                        this.header = new Spatem.ItsPduHeader();
                        this.header.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != XmlNodeType.Element)
                                    && (reader.NodeType != XmlNodeType.EndElement)))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }

                    }
                    else
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(localName);
                    }
                }
                else
                {
                    throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("header");
                }
                if ((reader.NodeType == XmlNodeType.Element))
                {
                    localName = reader.LocalName;
                    // The element after the header must be spat; the MoveToContent check after it
                    // allows only the SPATEM end tag or another element to follow.
                    if (localName.Equals("spat"))
                    {
                        this.spat = new DSRC.SPAT();
                        this.spat.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != XmlNodeType.Element)
                                    && (reader.NodeType != XmlNodeType.EndElement)))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }

                    }
                    else
                    {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(localName);
                    }
                }
                else
                {
                    // An end tag straight after the header lands here, reporting the spat as
                    // missing.
                    throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("spat");
                }
                if ((asGroup == false))
                {
                    if ((reader.NodeType == XmlNodeType.Element))
                    {
                        // Any element after spat is rejected, so a SPATEM in XML has exactly two
                        // children.
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    reader.Read();
                }
            }
            else
            {
                // An empty <SPATEM/> element is rejected, with the header reported as the first
                // missing field.
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("header");
            }
        }
        
        /// <summary>
        /// Wraps header and spat in elemName, which defaults to "SPATEM", writing them in the order
        /// Decode expects.
        /// </summary>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName)
        {
            if ((elemName == null))
            {
                elemName = "SPATEM";
            }
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            buffer.Context.EventDispatcher.StartElement("header", -1);
            this.header.Encode(buffer, "header");
            buffer.Context.EventDispatcher.EndElement("header", -1);
            buffer.Context.EventDispatcher.StartElement("spat", -1);
            this.spat.Encode(buffer, "spat");
            buffer.Context.EventDispatcher.EndElement("spat", -1);
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }

    /// <summary>
    /// Holds the _rtkey array that SPATEM's static constructor hands to the runtime.
    /// </summary>
    public class _SPATEM_PDU_DescriptionsValues 
    {
        
        public _SPATEM_PDU_DescriptionsValues()
        {
        }
        
        // Runtime key placeholder.
        public readonly static byte[] _rtkey = new byte[] {
                0};
    }
}
