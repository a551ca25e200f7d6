/*
 * Encodes and decodes two sequence structures and the two value types that one of them uses, each
 * in a PER bit form and in an XML (XER) form. VehicleIdentification holds two optional components
 * and keeps any further components as open types in an extension slot list. VehicleLength holds a
 * required integer followed by a required enumerated value. VehicleLengthValue checks the integer
 * against its bounds, and VehicleLengthConfidenceIndication maps five named states to shared
 * instances, to indexes 0..4 and to XML element names. Every decoder first clears its fields
 * through Init, then reads components in the same order the matching encoder writes them, so that
 * order must change on both sides or neither.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
    /// <summary>
    /// Sequence with two optional root components plus an extension slot list, so input carrying
    /// components beyond the two known ones still decodes and can be written back out.
    /// </summary>
    public class VehicleIdentification : Asn1Seq, Asn1XerDecodeMethod
    {
        /// <summary>
        /// A null component counts as absent: the PER encoder clears its presence bit, and the XML
        /// encoder writes no element for it.
        /// </summary>
        public WMInumber wMInumber;
        public VDS vDS;
        /// <summary>
        /// Holds extension components by slot position. It stays null unless extensions were
        /// decoded or set. When it is null or empty, the PER extension bit is cleared and no
        /// extension data is written.
        /// </summary>
        public Asn1OpenExt extElem1;
        /// <summary>
        /// Used as the wrapper element name when the XML Encode is called with a null element name.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "VehicleIdentification";
            }

        } // AsnTypeName

        // version information
        static VehicleIdentification()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);

        } // static

        // constructors

        public VehicleIdentification()
            :
            base()
        {
            // Starts with every field null, which is the same state each decode begins from.
            Init();
        } // default constructor

        /// <summary>
        /// Either argument may be null to leave that component absent.
        /// </summary>
        public VehicleIdentification
        (
            WMInumber wMInumber_, 
            VDS vDS_)
            :
            base()
        {
            wMInumber = wMInumber_;
            vDS = vDS_;
        } // constructor VehicleIdentification

        /// <summary>
        /// Wraps each string in its component type, so both components end up present.
        /// </summary>
        public VehicleIdentification
        (
            string wMInumber_, 
            string vDS_)
            :
            base()
        {
            wMInumber = new WMInumber(wMInumber_);
            vDS = new VDS(vDS_);
        } // constructor VehicleIdentification

        /// <summary>
        /// Clears all three fields. Both decoders call it first so that a reused object keeps
        /// nothing from an earlier decode. This matters most for extElem1, because the PER decoder
        /// assigns it only when the extension bit is set.
        /// </summary>
        public void Init()
        {
            wMInumber = null;
            vDS = null;
            this.extElem1 = null;
        }


        /// <summary>
        /// Counts the extension slot list as a third element, matching index 2 in GetElementValue.
        /// </summary>
        public override int GetElementCount()
        {
            return 3;
        }

        public override Object GetElementValue(int index)
        {
            switch (index)
            {
                case 0: return wMInumber;
                case 1: return vDS;
                case 2: return extElem1;
                default: return null;
            }

        }

        /// <summary>
        /// Only the two root components have names, so index 2 (the extension slot list) and every
        /// other index give null.
        /// </summary>
        public override String GetElementName(int index)
        {
            switch (index)
            {
                case 0: return "wMInumber";
                case 1: return "vDS";
                default: return null;
            }

        }

        // main methods

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {

            // Reads a preamble of one extension bit and two presence bits in that order, then each
            // present component, then any extension slots. For example, bits 0,1,0 mean no
            // extensions, wMInumber present and vDS absent, so only a WMInumber is read and vDS
            // stays null.
            Init();

            // decode preamble

            bool extbit = buffer.DecodeBit("extbit");
            bool wMInumberPresent = buffer.DecodeBit("wMInumberPresent");
            bool vDSPresent = buffer.DecodeBit("vDSPresent");

            // decode root components

            if (wMInumberPresent)
            {
                // Start and end events on the context's dispatcher bracket each component's decode
                // and use the same names as the XML form.
                buffer.Context.EventDispatcher.StartElement("wMInumber", -1);
                wMInumber = new WMInumber();
                wMInumber.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("wMInumber", -1);
            } // endif
            else wMInumber = null;

            if (vDSPresent)
            {
                buffer.Context.EventDispatcher.StartElement("vDS", -1);
                vDS = new VDS();
                vDS.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("vDS", -1);
            } // endif
            else vDS = null;

            // decode extensions

            if (extbit)
            {
                // Number of extension slots that follow. One presence bit per slot is read next,
                // before any slot content.
                int nz_extlen = buffer.DecodeSmallLength();
                int n_ext = 0;

                // decode bit map of extension presence

                long offset = buffer.BitOffset + (nz_extlen);

                // The bitmap must be read in full first because all presence bits come before the
                // first open type in the stream.
                bool[] bmap = new bool[nz_extlen];

                while (n_ext < nz_extlen)
                {
                    bmap[n_ext++] = buffer.DecodeBit("unknown");
                }

                // decode each extension present as open type into a Asn1OpenType object

                n_ext = 0;

                // n_ext was just reset to 0, so this branch runs whenever at least one slot was
                // announced.
                if (n_ext < nz_extlen)
                {
                    Asn1OpenType decodedExt = null;
                    extElem1 = new Asn1OpenExt();

                    {
                        // index advances for absent slots too, so each open type keeps its slot
                        // position. A bitmap of 1,0,1 stores decoded values at 0 and 2 and null at
                        // 1.
                        int index = 0;

                        // decode each extension present

                        while (n_ext < nz_extlen)
                        {
                            if (bmap[n_ext])
                            {
                                buffer.Context.EventDispatcher.StartElement("...", -1);
                                // Each present slot is decoded as an open type and stored in
                                // extElem1 at its slot index.
                                decodedExt = extElem1.DecodeOpenType(buffer, true, index++);
                                buffer.Context.EventDispatcher.EndElement("...", -1);
                            } // endif
                            else extElem1.SetOpenType(null, index++);

                            n_ext++;
                        } // each extension

                    }

                } // endif some extensions present

                
            } // endif extension present
            
        } // Decode

        // main methods

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {

            // The extension bit is set only when there is at least one slot to write, so a
            // non-null but empty extElem1 is encoded as if it were absent.
            bool forceEncExt = extElem1 != null && extElem1.mValue.Count > 0;

            // These three bits must stay in this order and before any component, because Decode
            // reads the preamble in exactly this sequence.
            buffer.EncodeBit(forceEncExt, "extbit");
            buffer.EncodeBit(wMInumber != null, null);
            buffer.EncodeBit(vDS != null, null);

            // encode root components

            if (wMInumber != null)
            {
                buffer.Context.EventDispatcher.StartElement("wMInumber", -1);
                wMInumber.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("wMInumber", -1);
            }


            if (vDS != null)
            {
                buffer.Context.EventDispatcher.StartElement("vDS", -1);
                vDS.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("vDS", -1);
            }

            // encode extensions

            if (forceEncExt)
            {
                int nz_extlen = 0;

                if (extElem1 != null)
                {
                    nz_extlen += extElem1.mValue.Count;
                }

                // Writes the slot count, then the presence bitmap, then the contents of the slots,
                // which is the order in which Decode reads them back.
                buffer.EncodeSmallLength(nz_extlen);

                if (extElem1 != null && extElem1.mValue.Count > 0)
                {
                    // encode bit map
                    extElem1.EncodeExtBits(buffer);
                }

                if (extElem1 != null && extElem1.mValue.Count > 0)
                {
                    // encode extensions
                    extElem1.Encode(buffer);
                }

            } // endif component extensions

        } // Encode

        /// <summary>
        /// Entry point for a whole XML document. It advances the reader onto the root element,
        /// throws Asn1Exception if no start tag is there, and then decodes the root as a non-group
        /// element.
        /// </summary>
        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();

            // check for root start tag
            if (!reader.IsStartElement())
            {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);

        } // DecodeDocument

        /// <summary>
        /// Unless asGroup is set, expects the reader on this type's wrapper start tag. With
        /// asGroup, the reader is already at the first child and no wrapper tags are consumed.
        /// Children are matched by local name in a fixed order, wMInumber then vDS, and every
        /// element left after them is kept as raw XML in an extension slot. An empty wrapper such
        /// as &lt;x/&gt; leaves both components absent and moves the reader past it.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup)
        {
            Init();

            if (!asGroup && reader.IsEmptyElement)
            {
                reader.Read();
                return;
            }

            string tagName = null;

            // cursor should be on a start or end tag

            // read next element if first time invoked
            if (!asGroup)
            {
                // Steps from the wrapper start tag to its first child, or to its end tag when it
                // has no children. Any other node here, such as stray text, is rejected.
                reader.Read();
                reader.MoveToContent();

                // allow end tag if element is optional or has a choice
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                {
                    throw new System.Xml.XmlException("tag expected");
                }
            } // endif

            if (reader.NodeType == XmlNodeType.Element)
            {
                // If the wrapper ends right after wMInumber, tagName is not updated and keeps the
                // value "wMInumber", so the vDS test below is false and no vDS is read.
                tagName = reader.LocalName;

                // begin decode element field of type WMInumber

                if (tagName.Equals("wMInumber"))
                {
                    wMInumber = new WMInumber();
                    wMInumber.Decode(reader, false);

                    // move to next tag
                    reader.MoveToContent();

                    // allow end tag if element is optional
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    // end decode element field of type WMInumber

                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // Picks up the name of the next sibling so the vDS test can see it.
                        tagName = reader.LocalName;
                    }

                } // endif

                // begin decode element field of type VDS

                if (tagName.Equals("vDS"))
                {
                    vDS = new VDS();
                    vDS.Decode(reader, false);

                    // move to next tag
                    reader.MoveToContent();

                    // allow end tag if element is optional
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    // end decode element field of type VDS

                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        tagName = reader.LocalName;
                    }

                } // endif

            }

            // decode each extension present in an Asn1OpenType object

            int index = 0;

            // Every element still pending is treated as an extension, including a first child that
            // matched neither known name. Slot indexes start at 0 on each decode.
            while (reader.NodeType == XmlNodeType.Element)
            {
                // get open type field as raw XML data
                Asn1OpenType decodedOpenType = new Asn1OpenType();
                // The element is stored as captured XML character data in the open type instead of
                // being decoded into a typed value.
                decodedOpenType.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);

                reader.MoveToContent();

                // allow end tag if element is optional
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                {
                    throw new System.Xml.XmlException("tag expected");
                }

                // Created only when the first extension element appears, so extElem1 stays null
                // for input without extensions.
                if (extElem1 == null) extElem1 = new Asn1OpenExt();
                extElem1.SetOpenType(decodedOpenType, index);
                index++;

            } // while more element info - extensions present

            if (!asGroup)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                // Consumes the wrapper's end tag so the caller's reader moves on to whatever
                // follows this element.
                reader.Read();
            }


        } // end decode

        /// <summary>
        /// Writes the wrapper element, then each non-null component under its own element name,
        /// then any extension slots. All of this sits between IncrLevel and DecrLevel, and a null
        /// component produces no element.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {

            if (elemName == null) elemName = AsnTypeName;
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();

            // encode classOrContentRefOrEmbPDVRef elements

            if (wMInumber != null)
            {
                buffer.Context.EventDispatcher.StartElement("wMInumber", -1);
                wMInumber.Encode(buffer, "wMInumber");
                buffer.Context.EventDispatcher.EndElement("wMInumber", -1);
            }


            if (vDS != null)
            {
                buffer.Context.EventDispatcher.StartElement("vDS", -1);
                vDS.Encode(buffer, "vDS");
                buffer.Context.EventDispatcher.EndElement("vDS", -1);
            }

            // encode extensions

            if (extElem1 != null)
            {
                extElem1.Encode(buffer);
            }

            // encode end tags
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);

        } // end encode

    }

    /// <summary>
    /// Sequence of two required components with no presence bits. Its PER form is the two values
    /// back to back, and both decoders reject input that lacks either one.
    /// </summary>
    public class VehicleLength : Asn1Seq, Asn1XerDecodeMethod
    {
        /// <summary>
        /// Both fields must be non-null before encoding. The PER encoder throws
        /// Asn1MissingRequiredException for a null field, and the XML encoder dereferences both.
        /// </summary>
        public VehicleLengthValue vehicleLengthValue;
        public VehicleLengthConfidenceIndication vehicleLengthConfidenceIndication;
        public string AsnTypeName
        {
            get
            {
                return "VehicleLength";
            }

        } // AsnTypeName

        // version information
        static VehicleLength()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);

        } // static

        // constructors

        public VehicleLength()
            :
            base()
        {
            Init();
        } // default constructor

        public VehicleLength
        (
            VehicleLengthValue vehicleLengthValue_, 
            VehicleLengthConfidenceIndication vehicleLengthConfidenceIndication_)
            :
            base()
        {
            vehicleLengthValue = vehicleLengthValue_;
            vehicleLengthConfidenceIndication = vehicleLengthConfidenceIndication_;
        } // constructor VehicleLength

        /// <summary>
        /// Wraps a raw number in VehicleLengthValue and keeps the supplied confidence instance as
        /// given.
        /// </summary>
        public VehicleLength
        (
            long vehicleLengthValue_, 
            VehicleLengthConfidenceIndication vehicleLengthConfidenceIndication_)
            :
            base()
        {
            vehicleLengthValue = new VehicleLengthValue(vehicleLengthValue_);
            vehicleLengthConfidenceIndication = vehicleLengthConfidenceIndication_;
        } // constructor VehicleLength

        /// <summary>
        /// Clears both fields so that a decode which throws partway leaves nothing from an earlier
        /// decode behind.
        /// </summary>
        public void Init()
        {
            vehicleLengthValue = null;
            vehicleLengthConfidenceIndication = null;
        }


        public override int GetElementCount()
        {
            return 2;
        }

        public override Object GetElementValue(int index)
        {
            switch (index)
            {
                case 0: return vehicleLengthValue;
                case 1: return vehicleLengthConfidenceIndication;
                default: return null;
            }

        }

        public override String GetElementName(int index)
        {
            switch (index)
            {
                case 0: return "vehicleLengthValue";
                case 1: return "vehicleLengthConfidenceIndication";
                default: return null;
            }

        }

        // main methods

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {

            // Reads no preamble because both components are always present: the length value comes
            // first and the confidence index straight after it.
            Init();

            // decode root components

            buffer.Context.EventDispatcher.StartElement("vehicleLengthValue", -1);
            vehicleLengthValue = new VehicleLengthValue();
            vehicleLengthValue.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("vehicleLengthValue", -1);

            buffer.Context.EventDispatcher.StartElement("vehicleLengthConfidenceIndication", -1);
            // The index is read first and then mapped to its shared instance. An index outside
            // 0..4 throws Asn1InvalidEnumException inside DecodeEnumValue before ValueOf runs.
            int vehicleLengthConfidenceIndicationTmp = VehicleLengthConfidenceIndication.DecodeEnumValue(buffer);
            vehicleLengthConfidenceIndication = VehicleLengthConfidenceIndication.ValueOf(vehicleLengthConfidenceIndicationTmp);
            buffer.Context.EventDispatcher.EndElement("vehicleLengthConfidenceIndication", -1);

        } // Decode

        // main methods

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {

            // encode root components

            if (vehicleLengthValue != null)
            {
                // Writes the two values in the order Decode reads them. A null confidence field
                // throws only after the length value is already in the buffer.
                buffer.Context.EventDispatcher.StartElement("vehicleLengthValue", -1);
                vehicleLengthValue.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("vehicleLengthValue", -1);
            }
            else throw new Asn1MissingRequiredException("vehicleLengthValue");

            if (vehicleLengthConfidenceIndication != null)
            {
                buffer.Context.EventDispatcher.StartElement("vehicleLengthConfidenceIndication", -1);
                vehicleLengthConfidenceIndication.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("vehicleLengthConfidenceIndication", -1);
            }
            else throw new Asn1MissingRequiredException("vehicleLengthConfidenceIndication");




        } // Encode

        /// <summary>
        /// Same root handling as the other DecodeDocument methods: one Read onto the root, a
        /// start-tag check, then a non-group decode.
        /// </summary>
        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();

            // check for root start tag
            if (!reader.IsStartElement())
            {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);

        } // DecodeDocument

        /// <summary>
        /// Both children are required and must appear in order. An empty wrapper, a missing child,
        /// or a child with any other name throws. VehicleIdentification, by contrast, accepts
        /// absent components and keeps unknown elements.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup)
        {
            Init();

            if (!asGroup && reader.IsEmptyElement)
            {
                // An empty wrapper cannot contain the required length, so it is reported as that
                // component being missing.
                throw new Asn1MissingRequiredException("vehicleLengthValue");
            }

            string tagName = null;

            // cursor should be on a start or end tag

            // read next element if first time invoked
            if (!asGroup)
            {
                reader.Read();
                reader.MoveToContent();

                // allow end tag if element is optional or has a choice
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                {
                    throw new System.Xml.XmlException("tag expected");
                }
            } // endif


            if (reader.NodeType == XmlNodeType.Element)
            {
                tagName = reader.LocalName;

                // begin decode element field of type VehicleLengthValue

                if (tagName.Equals("vehicleLengthValue"))
                {
                    vehicleLengthValue = new VehicleLengthValue();
                    vehicleLengthValue.Decode(reader, false);

                    // move to next tag
                    reader.MoveToContent();

                    // allow end tag if element is optional
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    // end decode element field of type VehicleLengthValue

                }
                else
                {
                    // Any other first child is rejected rather than skipped, because this sequence
                    // has no optional or extension elements to absorb it.
                    throw new Asn1XmlUnexpElemExc(tagName);
                }
            }
            else
            {
                // The wrapper closed without any child elements.
                throw new Asn1MissingRequiredException("vehicleLengthValue");
            }

            if (reader.NodeType == XmlNodeType.Element)
            {
                tagName = reader.LocalName;

                // begin decode element field of type VehicleLengthConfidenceIndication

                if (tagName.Equals("vehicleLengthConfidenceIndication"))
                {
                    // The confidence value is expected as a wrapper around one empty element named
                    // after the state, such as
                    // <vehicleLengthConfidenceIndication><unavailable/></vehicleLengthConfidenceIndication>.
                    // The steps below check that shape node by node.
                    if (reader.IsEmptyElement)
                    {
                        throw new Asn1Exception("unexpected empty element");
                    }

                    reader.Read();
                    reader.MoveToContent();

                    // empty element not allowed
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    // empty element not allowed;
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        throw new Asn1Exception("empty element content");
                    }

                    // The inner element's local name is the state identifier, so it is saved
                    // before the reader moves off that element.
                    string vehicleLengthConfidenceIndicationTmp1 = reader.LocalName;

                    // Also accepts the long form <unavailable></unavailable>, as long as nothing
                    // appears between its tags.
                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();
                        reader.MoveToContent();

                        // empty element not allowed
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }

                        if (reader.NodeType != XmlNodeType.EndElement)
                        {
                            throw new Asn1Exception("non-empty element content");
                        }
                    }

                    // Moves past the inner element to the wrapper's end tag. A second inner
                    // element at this point is rejected.
                    reader.Read();
                    reader.MoveToContent();

                    // empty element not allowed
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new Asn1Exception("end of element content expected");
                    }

                    reader.Read();
                    // An unrecognised identifier makes ParseValue return -999, which ValueOf then
                    // rejects with Asn1InvalidEnumException. For example, <trailerUnknown/> fails
                    // here even though the XML shape was valid.
                    int vehicleLengthConfidenceIndicationTmp = VehicleLengthConfidenceIndication.ParseValue(vehicleLengthConfidenceIndicationTmp1);
                    vehicleLengthConfidenceIndication = VehicleLengthConfidenceIndication.ValueOf(vehicleLengthConfidenceIndicationTmp);
                    reader.MoveToContent();

                    // allow end tag if element is optional
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    // end decode element field of type VehicleLengthConfidenceIndication

                }
                else
                {
                    throw new Asn1XmlUnexpElemExc(tagName);
                }
            }
            else
            {
                // The wrapper ended straight after the length value.
                throw new Asn1MissingRequiredException("vehicleLengthConfidenceIndication");
            }

            if (!asGroup)
            {
                // show unexpected element
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // A third child is rejected because the sequence has only two components.
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                // Consumes the wrapper's end tag.
                reader.Read();
            }


        } // end decode

        /// <summary>
        /// Writes both components without null checks, so both must be set. The wrapper name
        /// defaults to the type name.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {

            if (elemName == null) elemName = AsnTypeName;
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();

            // encode classOrContentRefOrEmbPDVRef elements

            buffer.Context.EventDispatcher.StartElement("vehicleLengthValue", -1);
            vehicleLengthValue.Encode(buffer, "vehicleLengthValue");
            buffer.Context.EventDispatcher.EndElement("vehicleLengthValue", -1);

            buffer.Context.EventDispatcher.StartElement("vehicleLengthConfidenceIndication", -1);
            vehicleLengthConfidenceIndication.Encode(buffer, "vehicleLengthConfidenceIndication");
            buffer.Context.EventDispatcher.EndElement("vehicleLengthConfidenceIndication", -1);

            // encode end tags
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);

        } // end encode

    }

    /// <summary>
    /// Enumerated type with five states. Each int constant is at the same time the stored value,
    /// the PER index and the ValueOf case, so all three line up from 0 to 4.
    /// </summary>
    public class VehicleLengthConfidenceIndication : Asn1Enumerated
    {
        public string AsnTypeName
        {
            get
            {
                return "VehicleLengthConfidenceIndication";
            }

        } // AsnTypeName

        // enum value index constants
        public const int _NOTRAILERPRESENT = 0;
        public const int _TRAILERPRESENTWITHKNOWNLENGTH = 1;
        public const int _TRAILERPRESENTWITHUNKNOWNLENGTH = 2;
        public const int _TRAILERPRESENCEISUNKNOWN = 3;
        public const int _UNAVAILABLE = 4;


        // version information
        static VehicleLengthConfidenceIndication()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);

        } // static

        // constructors & methods

        protected VehicleLengthConfidenceIndication(int value_)
            :
            base(value_)
        {
        } // constructor

        /// <summary>
        /// One shared instance per state. ValueOf and the factory methods hand out only these, so
        /// two decodes of the same state return the same object.
        /// </summary>
        private static VehicleLengthConfidenceIndication _noTrailerPresent = new VehicleLengthConfidenceIndication(0);
        private static VehicleLengthConfidenceIndication _trailerPresentWithKnownLength = new VehicleLengthConfidenceIndication(1);
        private static VehicleLengthConfidenceIndication _trailerPresentWithUnknownLength = new VehicleLengthConfidenceIndication(2);
        private static VehicleLengthConfidenceIndication _trailerPresenceIsUnknown = new VehicleLengthConfidenceIndication(3);
        private static VehicleLengthConfidenceIndication _unavailable = new VehicleLengthConfidenceIndication(4);


        public static VehicleLengthConfidenceIndication noTrailerPresent()
        {
            return _noTrailerPresent;
        }

        public static VehicleLengthConfidenceIndication trailerPresentWithKnownLength()
        {
            return _trailerPresentWithKnownLength;
        }

        public static VehicleLengthConfidenceIndication trailerPresentWithUnknownLength()
        {
            return _trailerPresentWithUnknownLength;
        }

        public static VehicleLengthConfidenceIndication trailerPresenceIsUnknown()
        {
            return _trailerPresenceIsUnknown;
        }

        public static VehicleLengthConfidenceIndication unavailable()
        {
            return _unavailable;
        }


        /// <summary>
        /// Maps a stored value to its shared instance. Any value outside 0..4, including the -999
        /// that ParseValue returns for an unknown name, throws Asn1InvalidEnumException.
        /// </summary>
        public static VehicleLengthConfidenceIndication ValueOf(int _value)
        {
            switch (_value)
            {
                case 0: return noTrailerPresent();
                case 1: return trailerPresentWithKnownLength();
                case 2: return trailerPresentWithUnknownLength();
                case 3: return trailerPresenceIsUnknown();
                case 4: return unavailable();

                default: throw new Asn1InvalidEnumException((long)_value);
            }

        } // ValueOf


        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            int tmp_int;
            int return_value;
            // Reads the index as a whole number constrained to five values, using the same
            // constraint as the Encode below.
            tmp_int = (int)buffer.DecodeConsWholeNumber(5);

            // Because each constant equals its index, this switch passes values straight through;
            // for example, a read of 3 returns _TRAILERPRESENCEISUNKNOWN, which is 3. Any other
            // number throws.
            switch (tmp_int)
            {
                case 0:
                    return_value = _NOTRAILERPRESENT;
                    break;
                case 1:
                    return_value = _TRAILERPRESENTWITHKNOWNLENGTH;
                    break;
                case 2:
                    return_value = _TRAILERPRESENTWITHUNKNOWNLENGTH;
                    break;
                case 3:
                    return_value = _TRAILERPRESENCEISUNKNOWN;
                    break;
                case 4:
                    return_value = _UNAVAILABLE;
                    break;

                default: throw new Asn1InvalidEnumException(tmp_int);
            }

            buffer.TypeCode = (short)10;

            return return_value;

        } // DecodeEnumValue


        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int tmp_int;

            // Maps mValue to its index, which here is the same number. Any other mValue throws
            // before anything is written to the buffer.
            switch (mValue)
            {
                case 0:
                    tmp_int = 0;
                    break;
                case 1:
                    tmp_int = 1;
                    break;
                case 2:
                    tmp_int = 2;
                    break;
                case 3:
                    tmp_int = 3;
                    break;
                case 4:
                    tmp_int = 4;
                    break;
                default:
                    throw new Asn1InvalidEnumException((long)mValue);
            } // endswitch


            buffer.EncodeConsWholeNumber(tmp_int, 5);

        } // Encode


        /// <summary>
        /// Holds no state and exposes both decode forms through the generic decoder interfaces.
        /// Both paths end in ValueOf, so they return the shared instances.
        /// </summary>
        public class Decoder : Asn1XerDecoder, Asn1PerDecoder
        {
            public Asn1Type Decode(Asn1PerDecodeBuffer buffer)
            {
                return VehicleLengthConfidenceIndication.ValueOf(VehicleLengthConfidenceIndication.DecodeEnumValue(buffer));
            }

            /// <summary>
            /// With asGroup false, the reader starts on the wrapper element and steps into its
            /// single child. With asGroup true, it starts on the child itself and no wrapper end
            /// tag is checked.
            /// </summary>
            public Asn1Type Decode(XmlReader reader, bool asGroup)
            {
                if (!asGroup)
                {
                    if (reader.IsEmptyElement)
                    {
                        throw new Asn1Exception("unexpected empty element");
                    }

                    reader.Read();
                    reader.MoveToContent();

                    // empty element not allowed
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    // empty element not allowed;
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        throw new Asn1Exception("empty element content");
                    }


                }

                VehicleLengthConfidenceIndication result;

                // save start tag name
                string vehicleLengthConfidenceIndicationTmp1 = reader.LocalName;

                // Accepts either an empty inner element or one whose start and end tags have
                // nothing between them.
                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    reader.MoveToContent();

                    // empty element not allowed
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new Asn1Exception("non-empty element content");
                    }
                }

                if (!asGroup)
                {
                    reader.Read();
                    reader.MoveToContent();

                    // empty element not allowed
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }

                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new Asn1Exception("end of element content expected");
                    }
                }

                // Consumes the wrapper's end tag, or in group mode the inner element itself,
                // leaving the reader on whatever follows.
                reader.Read();
                int vehicleLengthConfidenceIndicationTmp = VehicleLengthConfidenceIndication.ParseValue(vehicleLengthConfidenceIndicationTmp1);
                result = VehicleLengthConfidenceIndication.ValueOf(vehicleLengthConfidenceIndicationTmp);

                return result;
            }
        }

        /// <summary>
        /// Validates the value first, then writes the identifier of its state inside elemName. For
        /// example, mValue 2 is written as trailerPresentWithUnknownLength.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (base.Value != _NOTRAILERPRESENT && base.Value != _TRAILERPRESENTWITHKNOWNLENGTH && base.Value != _TRAILERPRESENTWITHUNKNOWNLENGTH && base.Value != _TRAILERPRESENCEISUNKNOWN && base.Value != _UNAVAILABLE)
            {
                throw new Asn1InvalidEnumException((long)base.Value);
            } // endif

            if (elemName == null) elemName = AsnTypeName;
            if (mValue == _NOTRAILERPRESENT)
            {
                buffer.EncodeNamedValue("noTrailerPresent", elemName);
            } // endif
            else
                if (mValue == _TRAILERPRESENTWITHKNOWNLENGTH)
            {
                buffer.EncodeNamedValue("trailerPresentWithKnownLength", elemName);
            } // endif
            else
                    if (mValue == _TRAILERPRESENTWITHUNKNOWNLENGTH)
            {
                buffer.EncodeNamedValue("trailerPresentWithUnknownLength", elemName);
            } // endif
            else
            if (mValue == _TRAILERPRESENCEISUNKNOWN)
            {
                buffer.EncodeNamedValue("trailerPresenceIsUnknown", elemName);
            } // endif
            else
                        if (mValue == _UNAVAILABLE)
            {
                buffer.EncodeNamedValue("unavailable", elemName);
            } // endif
            else base.Encode(buffer, elemName);

        } // Encode

        /// <summary>
        /// Compares the text against the five identifiers exactly and case-sensitively. Any other
        /// text returns -999 instead of throwing, which leaves the rejection to ValueOf.
        /// </summary>
        public static int ParseValue(string value_)
        {
            if (value_.Equals("noTrailerPresent"))
            {
                return _NOTRAILERPRESENT;
            } // endif

            if (value_.Equals("trailerPresentWithKnownLength"))
            {
                return _TRAILERPRESENTWITHKNOWNLENGTH;
            } // endif

            if (value_.Equals("trailerPresentWithUnknownLength"))
            {
                return _TRAILERPRESENTWITHUNKNOWNLENGTH;
            } // endif

            if (value_.Equals("trailerPresenceIsUnknown"))
            {
                return _TRAILERPRESENCEISUNKNOWN;
            } // endif
            if (value_.Equals("unavailable"))
            {
                return _UNAVAILABLE;
            } // endif

            return -999;
        } // ParseValue

        // default decoder
        public static readonly Decoder DECODER = new Decoder();

    }

    /// <summary>
    /// Integer whose named numbers also serve as its bounds: tenCentimeters (1) is the lower limit
    /// and unavailable (1023) is the upper one, so changing either constant changes the allowed
    /// range.
    /// </summary>
    public class VehicleLengthValue : Asn1Integer, Asn1XerDecodeMethod
    {
        public string AsnTypeName
        {
            get
            {
                return "VehicleLengthValue";
            }

        } // AsnTypeName

        // named number constants
        public const int tenCentimeters = 1;
        /// <summary>
        /// outOfRange lies inside the allowed range and is only a named value; nothing here treats
        /// it specially.
        /// </summary>
        public const int outOfRange = 1022;
        public const int unavailable = 1023;


        // version information
        static VehicleLengthValue()
        {
            _SetKey2(_ITS_ContainerValues._rtkey);

        } // static

        // constructors & methods

        public VehicleLengthValue()
            :
            base()
        {
        } // default constructor - calls base class

        public VehicleLengthValue(long value_)
            :
            base(value_)
        {
        } // constructor to initialize from type

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Passes 1 and 1023 as the bounds to the base integer codec. Encode uses the same
            // pair, so both sides agree on the range.
            base.Decode(buffer, tenCentimeters, unavailable);
        } // Decode

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, tenCentimeters, unavailable);
        } // Encode

        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();

            // check for root start tag
            if (!reader.IsStartElement())
            {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);

        } // DecodeDocument

        /// <summary>
        /// Reads the element's text, parses it, and only then checks the range. For example, "1024"
        /// and "0" both parse but then throw Asn1ConsVioException, while "1023" is accepted.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup)
        {
            String textvalue = reader.ReadElementContentAsString();
            DecodeXER(textvalue, null);

            // check constrained value definition
            if (mValue < tenCentimeters || mValue > unavailable)
            {
                throw new Asn1ConsVioException("mValue", mValue);
            } // endif

        } // Decode

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // check constrained value definition
            if (mValue < tenCentimeters || mValue > unavailable)
            {
                throw new Asn1ConsVioException("mValue", mValue);
            } // endif

            base.Encode(buffer, elemName);

        } // Encode

    }
}
