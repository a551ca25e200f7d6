/*
 * Models one lane of an intersection as an ASN.1 SEQUENCE and converts it between objects and two
 * encodings: PER unaligned bits (Encode/Decode with Asn1PerEncodeBuffer and Asn1PerDecodeBuffer)
 * and XER XML (Encode with Asn1XerEncoder, Decode with XmlReader). The public fields hold the ten
 * named components plus extElem1, which keeps extension additions as untyped open values. Both
 * decoders call Init first and then fill fields in declaration order, so the field order, the
 * presence-bit order and the XML element order must all agree. GetElementCount, GetElementValue
 * and GetElementName expose the same eleven slots by index for generic walkers. Each encoder and
 * decoder reports every component to the buffer context's event dispatcher with a matching
 * StartElement and EndElement pair.
 */
namespace DSRC {
    using System;
    using System.Xml;
    using Com.Garlabex.Asn1.Runtime;
    
    
    
    #line 1348 "./asnsrc/J2735_2016_04_14.asn"
    
    using DSRC;
    
    #line default
    
    /// <summary>Asn1Seq subclass GenericLane</summary>
    /// 
    /// <remarks>
    /// <p>ASN.1 Specification:
    /// <pre>GenericLane SEQUENCE {
    ///   laneID LaneID,
    ///   name DescriptiveName OPTIONAL,
    ///   ingressApproach ApproachID OPTIONAL,
    ///   egressApproach ApproachID OPTIONAL,
    ///   laneAttributes LaneAttributes,
    ///   maneuvers AllowedManeuvers OPTIONAL,
    ///   nodeList NodeListXY,
    ///   connectsTo ConnectsToList OPTIONAL,
    ///   overlays OverlayLaneList OPTIONAL,
    ///   regional GenericLane-regional OPTIONAL,
    ///    ... }</pre> </p>
    /// </remarks>
    public class GenericLane : Asn1Seq, Asn1XerDecodeMethod {

        /// <summary>ASN.1 Type Name</summary>
        public string AsnTypeName { get { return "GenericLane"; }}

        /// <summary>
        /// Runs once, before the first instance is created or any static member is used, and passes
        /// _DSRCValues._rtkey to Asn1Type._SetKey2 so that setting is in place before any
        /// GenericLane is built or coded.
        /// </summary>
        static GenericLane() {
		    
		    Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /*
         * Constructors
         */
        public GenericLane() {
            // Init nulls every component, so a default-constructed lane has none of its three
            // required parts (laneID, laneAttributes, nodeList) and PER Encode would throw
            // Asn1MissingRequiredException until they are set.
            Init();
        }

        /// <summary>Initialization constructor</summary>
        public GenericLane(LaneID laneID_, DescriptiveName name_, ApproachID ingressApproach_, ApproachID egressApproach_, LaneAttributes laneAttributes_, AllowedManeuvers maneuvers_, NodeListXY nodeList_, ConnectsToList connectsTo_, OverlayLaneList overlays_, GenericLane_regional regional_) {
            
            // Stores each argument reference as given, with no null checks; null is fine for the
            // optional parts, but a null laneID, laneAttributes or nodeList is only caught when
            // encoding, and extElem1 stays null.
            laneID = laneID_;
            
            name = name_;
            
            ingressApproach = ingressApproach_;
            
            egressApproach = egressApproach_;
            
            laneAttributes = laneAttributes_;
            
            maneuvers = maneuvers_;
            
            nodeList = nodeList_;
            
            connectsTo = connectsTo_;
            
            overlays = overlays_;
            
            regional = regional_;
        }

        /// <summary>Initialization constructor</summary>
        public GenericLane(LaneID laneID_, LaneAttributes laneAttributes_, NodeListXY nodeList_) {
            
            // Sets just the three required components; the seven optional ones and extElem1 keep
            // their default null, so each of them is encoded as absent.
            laneID = laneID_;
            
            laneAttributes = laneAttributes_;
            
            nodeList = nodeList_;
        }

        /// <summary>Primitive type initialization constructor</summary> 
        public GenericLane(long laneID_, string name_, long ingressApproach_, long egressApproach_, LaneAttributes laneAttributes_, AllowedManeuvers maneuvers_, NodeListXY nodeList_, ConnectsToList connectsTo_, OverlayLaneList overlays_, GenericLane_regional regional_) {
            
            // Wraps the numbers and string in new LaneID, DescriptiveName and ApproachID objects,
            // so name, ingressApproach and egressApproach are never null after this constructor
            // and are always encoded as present, even when name_ is null.
            laneID = new LaneID(laneID_);
            
            name = new DescriptiveName(name_);
            
            ingressApproach = new ApproachID(ingressApproach_);
            
            egressApproach = new ApproachID(egressApproach_);
            
            laneAttributes = laneAttributes_;
            
            maneuvers = maneuvers_;
            
            nodeList = nodeList_;
            
            connectsTo = connectsTo_;
            
            overlays = overlays_;
            
            regional = regional_;
        }

        /// <summary>Primitive type initialization constructor</summary> 
        public GenericLane(long laneID_, LaneAttributes laneAttributes_, NodeListXY nodeList_) {
            
            // Only laneID is wrapped from a number; the optional components are left null and so
            // count as absent when encoded.
            laneID = new LaneID(laneID_);
            
            laneAttributes = laneAttributes_;
            
            nodeList = nodeList_;
        }

        /*
         * Operator methods
         */

        /// <summary>Sets all fields of this class to their default values</summary>
        public void Init() {
            // Both decoders call this first, so reusing an instance for a second decode clears the
            // old values, including extension values in extElem1, instead of mixing them with the
            // new input.
            laneID = null;
            
            name = null;
            
            ingressApproach = null;
            
            egressApproach = null;
            
            laneAttributes = null;
            
            maneuvers = null;
            
            nodeList = null;
            
            connectsTo = null;
            
            overlays = null;
            
            regional = null;
            
            extElem1 = null;
        }

        /// <summary>Returns number of elements in class</summary>
        public override int GetElementCount() {
            // Ten named components plus the extension holder extElem1, which sits at index 10.
            return 11;
        }

        /// <summary>Returns value of the indexed element in class</summary>
        public override object GetElementValue(int index) {
            // Indexes follow declaration order and match GetElementName case for case; any index
            // outside 0 to 10 returns null rather than throwing.
            switch (index) {
                case 0:
                    return laneID;
                
                case 1:
                    return name;
                
                case 2:
                    return ingressApproach;
                
                case 3:
                    return egressApproach;
                
                case 4:
                    return laneAttributes;
                
                case 5:
                    return maneuvers;
                
                case 6:
                    return nodeList;
                
                case 7:
                    return connectsTo;
                
                case 8:
                    return overlays;
                
                case 9:
                    return regional;
                
                case 10:
                    // Index 10 returns the extension container, which is null unless a decoder
                    // found extension data or a caller set it.
                    return extElem1;
            }
            return null;
        }

        /// <summary>Returns name of the indexed element in class</summary>
        public override string GetElementName(int index) {
            switch (index) {
                case 0:
                    return "laneID";
                
                case 1:
                    return "name";
                
                case 2:
                    return "ingressApproach";
                
                case 3:
                    return "egressApproach";
                
                case 4:
                    return "laneAttributes";
                
                case 5:
                    return "maneuvers";
                
                case 6:
                    return "nodeList";
                
                case 7:
                    return "connectsTo";
                
                case 8:
                    return "overlays";
                
                case 9:
                    return "regional";
                
                case 10:
                    // The extension slot has no element name, so callers cannot tell it from an
                    // out-of-range index by name alone.
                    return null;
            }
            return null;
        }

        /// <summary>PER unaligned decoding method for GenericLane</summary>
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // Clears every field so that components whose presence bit is 0 end up null and no
            // value from an earlier decode survives.
            Init();
            
            // The preamble is one extension bit followed by seven presence bits, in the order
            // name, ingressApproach, egressApproach, maneuvers, connectsTo, overlays, regional;
            // Encode writes them in the same order, and the two must stay in step or every later
            // field is read from the wrong bits.
            bool extbit = buffer.DecodeBit("extbit");
            
            bool namePresent = buffer.DecodeBit("namePresent");
            
            bool ingressApproachPresent = buffer.DecodeBit("ingressApproachPresent");
            
            bool egressApproachPresent = buffer.DecodeBit("egressApproachPresent");
            
            bool maneuversPresent = buffer.DecodeBit("maneuversPresent");
            
            bool connectsToPresent = buffer.DecodeBit("connectsToPresent");
            
            bool overlaysPresent = buffer.DecodeBit("overlaysPresent");
            
            bool regionalPresent = buffer.DecodeBit("regionalPresent");

            // laneID is required, so it has no presence bit and is always decoded directly after
            // the preamble.
            buffer.Context.EventDispatcher.StartElement("laneID", -1);
            laneID = new LaneID();
            laneID.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("laneID", -1);

            // An optional component is read only when its preamble bit was 1; otherwise it has no
            // bits in the stream and the field is left null.
            if (namePresent) {
                buffer.Context.EventDispatcher.StartElement("name", -1);
                name = new DescriptiveName();
                name.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("name", -1);
            }
            else {
                name = null;
            }

            if (ingressApproachPresent) {
                buffer.Context.EventDispatcher.StartElement("ingressApproach", -1);
                ingressApproach = new ApproachID();
                ingressApproach.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("ingressApproach", -1);
            }
            else {
                ingressApproach = null;
            }

            if (egressApproachPresent) {
                buffer.Context.EventDispatcher.StartElement("egressApproach", -1);
                egressApproach = new ApproachID();
                egressApproach.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("egressApproach", -1);
            }
            else {
                egressApproach = null;
            }

            // Required like laneID, so it is decoded unconditionally between egressApproach and
            // maneuvers.
            buffer.Context.EventDispatcher.StartElement("laneAttributes", -1);
            laneAttributes = new LaneAttributes();
            laneAttributes.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("laneAttributes", -1);

            if (maneuversPresent) {
                buffer.Context.EventDispatcher.StartElement("maneuvers", -1);
                maneuvers = new AllowedManeuvers();
                maneuvers.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("maneuvers", -1);
            }
            else {
                maneuvers = null;
            }

            // The third required component, decoded unconditionally between maneuvers and
            // connectsTo.
            buffer.Context.EventDispatcher.StartElement("nodeList", -1);
            nodeList = new NodeListXY();
            nodeList.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("nodeList", -1);

            if (connectsToPresent) {
                buffer.Context.EventDispatcher.StartElement("connectsTo", -1);
                connectsTo = new ConnectsToList();
                connectsTo.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("connectsTo", -1);
            }
            else {
                connectsTo = null;
            }

            if (overlaysPresent) {
                buffer.Context.EventDispatcher.StartElement("overlays", -1);
                overlays = new OverlayLaneList();
                overlays.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("overlays", -1);
            }
            else {
                overlays = null;
            }

            if (regionalPresent) {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                regional = new GenericLane_regional();
                regional.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }
            else {
                regional = null;
            }

            // Extension data follows the root fields only when the first preamble bit was set;
            // with that bit clear, decoding ends after regional.
            if (extbit) {
                // Number of extension slots the sender declared; it also sets how many bitmap bits
                // come next.
                int extElemCount = buffer.DecodeSmallLength();
                int extElemBase = 0;
                long nextBitOffset = buffer.BitOffset + extElemCount;

                // First pass reads one presence bit per slot before any values. For example, a
                // count of 3 with bits 1, 0, 1 means two open values follow, for slots 0 and 2.
                bool[] extElemBits = new bool[extElemCount];
                while (extElemBase < extElemCount) {
                    extElemBits[extElemBase++] = buffer.DecodeBit("unknown");
                }
                // The counter is reset so the second pass walks the same slots in the same order
                // as the bitmap.
                extElemBase = 0;
                if (extElemBase < extElemCount) {
                    Asn1OpenType openType = null;
                    // The container is created only when the count is above zero, so an extension
                    // bit with a zero count leaves extElem1 as a non-null but empty holder.
                    extElem1 = new Asn1OpenExt();
                    int index = 0;
                    while (extElemBase < extElemCount) {
                        // index advances for present and absent slots alike, so each value lands
                        // at the position of its bitmap bit; with bits 1, 0, 1, values go to 0 and
                        // 2 and slot 1 gets null.
                        if (extElemBits[extElemBase]) {
                            buffer.Context.EventDispatcher.StartElement("...", -1);
                            openType = extElem1.DecodeOpenType(buffer, true, index++);
                            buffer.Context.EventDispatcher.EndElement("...", -1);
                        }
                        else {
                            // An absent slot is recorded as null so later positions keep their
                            // index.
                            extElem1.SetOpenType(null, index++);
                        }
                        extElemBase++;
                    }
                }
            }
        }

        /// <summary>PER unaligned encoding method for GenericLane</summary>
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // The extension bit is set only when extElem1 exists and holds at least one entry; an
            // empty container encodes just like a missing one.
            bool extbit = (extElem1 != null) && (extElem1.mValue.Count != 0);

            buffer.EncodeBit(extbit, "extbit");

            // Presence bits are written with a null label, in exactly the order Decode reads them
            // back.
            buffer.EncodeBit(name != null, null);

            buffer.EncodeBit(ingressApproach != null, null);

            buffer.EncodeBit(egressApproach != null, null);

            buffer.EncodeBit(maneuvers != null, null);

            buffer.EncodeBit(connectsTo != null, null);

            buffer.EncodeBit(overlays != null, null);

            buffer.EncodeBit(regional != null, null);

            // Required components throw Asn1MissingRequiredException when null.
            if (laneID != null) {
                buffer.Context.EventDispatcher.StartElement("laneID", -1);
                laneID.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("laneID", -1);
            }
            else {
                throw new Asn1MissingRequiredException("laneID");
            }

            // Optional components are written only when non-null, matching the presence bit
            // written above.
            if (name != null) {
                buffer.Context.EventDispatcher.StartElement("name", -1);
                name.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("name", -1);
            }

            if (ingressApproach != null) {
                buffer.Context.EventDispatcher.StartElement("ingressApproach", -1);
                ingressApproach.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("ingressApproach", -1);
            }

            if (egressApproach != null) {
                buffer.Context.EventDispatcher.StartElement("egressApproach", -1);
                egressApproach.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("egressApproach", -1);
            }

            if (laneAttributes != null) {
                buffer.Context.EventDispatcher.StartElement("laneAttributes", -1);
                laneAttributes.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("laneAttributes", -1);
            }
            else {
                throw new Asn1MissingRequiredException("laneAttributes");
            }

            if (maneuvers != null) {
                buffer.Context.EventDispatcher.StartElement("maneuvers", -1);
                maneuvers.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("maneuvers", -1);
            }

            if (nodeList != null) {
                buffer.Context.EventDispatcher.StartElement("nodeList", -1);
                nodeList.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("nodeList", -1);
            }
            else {
                throw new Asn1MissingRequiredException("nodeList");
            }

            if (connectsTo != null) {
                buffer.Context.EventDispatcher.StartElement("connectsTo", -1);
                connectsTo.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("connectsTo", -1);
            }

            if (overlays != null) {
                buffer.Context.EventDispatcher.StartElement("overlays", -1);
                overlays.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("overlays", -1);
            }

            if (regional != null) {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                regional.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }

            // The extension part is written only when the extension bit was set to true above.
            if (extbit) {
                int extElemCount = 0;

                if (extElem1 != null) {
                    extElemCount += extElem1.mValue.Count;
                }
                // The slot count, which Decode reads back with DecodeSmallLength. For example, two
                // entries in extElem1 give a length of 2.
                buffer.EncodeSmallLength(extElemCount);

                if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
                    // The extension bits go out before the values, the same order Decode reads
                    // them: length, then bits, then open types.
                    extElem1.EncodeExtBits(buffer);
                }
                if ((extElem1 != null) && (extElem1.mValue.Count > 0)) {
                    extElem1.Encode(buffer);
                }
            }
        }

        /// <summary>XER decoding method that interprets the document to be a GenericLane</summary>
        public void DecodeDocument(XmlReader reader) {

            // Moves onto the first node, which must be a start tag; otherwise Asn1Exception is
            // thrown before any field is touched.
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }

            // false means the reader sits on the GenericLane tag itself, so Decode steps into its
            // children and also consumes the closing tag.
            this.Decode(reader, false);
        }

        /// <summary>XER decode method for GenericLane</summary>
		public void Decode(XmlReader reader, bool asGroup) {
			String tagname = null;
			Init();

            // A self-closing GenericLane element has no children, so it falls through to the final
            // else and throws Asn1MissingRequiredException for laneID.
            if (asGroup || !reader.IsEmptyElement) {

                if (!asGroup) {
                    // Steps past the outer start tag; MoveToContent skips whitespace and comments,
                    // and only a child element or the outer end tag is accepted next.
                    reader.Read();
                    reader.MoveToContent();
                    if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                        throw new XmlException("tag expected");
                    }
                }

                // laneID must be the first child; any other element name throws
                // Asn1XmlUnexpElemExc, and an immediate end tag throws
                // Asn1MissingRequiredException.
                if (reader.NodeType == XmlNodeType.Element) {
                    tagname = reader.LocalName;
                    if (tagname.Equals("laneID")) {
                        laneID = new LaneID();

                        laneID.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                            throw new XmlException("tag expected");
                        }
                    }
                    else {
                        throw new Asn1XmlUnexpElemExc(tagname);
                    }
                }
                else {
                    throw new Asn1MissingRequiredException("laneID");
                }

                // tagname is refreshed here and after every optional child that matches, so the
                // checks below compare against the current element without reading it again.
                if (reader.NodeType == XmlNodeType.Element) {
                    tagname = reader.LocalName;
                    if (tagname.Equals("name")) {
                        name = new DescriptiveName();

                        name.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                            throw new XmlException("tag expected");
                        }
                        if (reader.NodeType == XmlNodeType.Element) {
                            tagname = reader.LocalName;
                        }
                    }
                }
                // No fresh LocalName read here; tagname still holds the name from the step above,
                // so a missing name element falls through to this check with the same element.
                if (reader.NodeType == XmlNodeType.Element) {
                    if (tagname.Equals("ingressApproach")) {
                        ingressApproach = new ApproachID();

                        ingressApproach.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                            throw new XmlException("tag expected");
                        }
                        if (reader.NodeType == XmlNodeType.Element) {
                            tagname = reader.LocalName;
                        }
                    }
                }
                if (reader.NodeType == XmlNodeType.Element) {
                    if (tagname.Equals("egressApproach")) {
                        egressApproach = new ApproachID();

                        egressApproach.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                            throw new XmlException("tag expected");
                        }
                        if (reader.NodeType == XmlNodeType.Element) {
                            tagname = reader.LocalName;
                        }
                    }
                }
                // Required: any element that is not laneAttributes at this point throws, so an
                // optional child out of order (say, egressApproach after ingressApproach was
                // skipped) ends up rejected here.
                if (reader.NodeType == XmlNodeType.Element) {
                    if (tagname.Equals("laneAttributes")) {
                        laneAttributes = new LaneAttributes();

                        laneAttributes.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                            throw new XmlException("tag expected");
                        }
                    }
                    else {
                        throw new Asn1XmlUnexpElemExc(tagname);
                    }
                }
                else {
                    throw new Asn1MissingRequiredException("laneAttributes");
                }

                // tagname is read again after each required element, since the required branches
                // above do not update it.
                if (reader.NodeType == XmlNodeType.Element) {
                    tagname = reader.LocalName;
                    if (tagname.Equals("maneuvers")) {
                        maneuvers = new AllowedManeuvers();

                        maneuvers.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                            throw new XmlException("tag expected");
                        }
                        if (reader.NodeType == XmlNodeType.Element) {
                            tagname = reader.LocalName;
                        }
                    }
                }

                // nodeList must follow laneAttributes and, if present, maneuvers; any other
                // element here throws Asn1XmlUnexpElemExc.
                if (reader.NodeType == XmlNodeType.Element) {
                    if (tagname.Equals("nodeList")) {
                        nodeList = new NodeListXY();

                        nodeList.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                            throw new XmlException("tag expected");
                        }
                    }
                    else {
                        throw new Asn1XmlUnexpElemExc(tagname);
                    }
                }
                else {
                    throw new Asn1MissingRequiredException("nodeList");
                }

                // Optional children after nodeList are matched in the order connectsTo, overlays,
                // regional.
                if (reader.NodeType == XmlNodeType.Element) {
                    tagname = reader.LocalName;
                    if (tagname.Equals("connectsTo")) {
                        connectsTo = new ConnectsToList();

                        connectsTo.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                            throw new XmlException("tag expected");
                        }
                        if (reader.NodeType == XmlNodeType.Element) {
                            tagname = reader.LocalName;
                        }
                    }
                }
                if (reader.NodeType == XmlNodeType.Element) {
                    if (tagname.Equals("overlays")) {
                        overlays = new OverlayLaneList();

                        overlays.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                            throw new XmlException("tag expected");
                        }
                        if (reader.NodeType == XmlNodeType.Element) {
                            tagname = reader.LocalName;
                        }
                    }
                }
                if (reader.NodeType == XmlNodeType.Element) {
                    if (tagname.Equals("regional")) {
                        regional = new GenericLane_regional();

                        regional.Decode(reader, false);
                        reader.MoveToContent();
                        if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                            throw new XmlException("tag expected");
                        }
                        if (reader.NodeType == XmlNodeType.Element) {
                            tagname = reader.LocalName;
                        }
                    }
                }
                // Every element still left after regional, including a known name that came out of
                // order, is kept as a raw extension value instead of being rejected.
                int extElemBase = 0;

                while (reader.NodeType == XmlNodeType.Element) {
                    Asn1OpenType openType = new Asn1OpenType();
                    // Stores the captured XML of the whole child element as character data in an
                    // Asn1OpenType, without interpreting it.
                    openType.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
                    reader.MoveToContent();

                    if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement)) {
                        throw new XmlException("tag expected");
                    }
                    // Created on the first leftover element, so XML with no extra children leaves
                    // extElem1 null.
                    if (extElem1 == null) {
                        extElem1 = new Asn1OpenExt();
                    }
                    // Extension values are numbered from 0 in document order.
                    extElem1.SetOpenType(openType, extElemBase);

                    extElemBase++;
                }
                // For the nested case only the outer end tag remains at this point; asGroup
                // callers own the reader position and keep it.
                if (!asGroup) {
                    if (reader.NodeType == XmlNodeType.Element) {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    // Consumes the GenericLane end tag so the reader is left on whatever follows
                    // the element.
                    reader.Read();
                }
            }
            else {
                // Reached only for a self-closing element read with asGroup false.
                throw new Asn1MissingRequiredException("laneID");
            }
		}



        /// <summary>XML encoding method for GenericLane</summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName) {
            // A null name falls back to the type name, so a top-level lane is wrapped in a
            // GenericLane element.
            if (elemName == null) {
                elemName = "GenericLane";
            }
            buffer.EncodeStartElement(elemName);
            // Children are written one nesting level deeper; DecrLevel below must pair with this
            // before the end tag.
            buffer.IncrLevel();

            buffer.Context.EventDispatcher.StartElement("laneID", -1);
            // Unlike PER Encode there is no required-field check here: laneID, laneAttributes and
            // nodeList must be non-null before calling, or the call on a null field throws
            // NullReferenceException.
            laneID.Encode(buffer, "laneID");
            buffer.Context.EventDispatcher.EndElement("laneID", -1);

            if (name != null) {
                buffer.Context.EventDispatcher.StartElement("name", -1);
                name.Encode(buffer, "name");
                buffer.Context.EventDispatcher.EndElement("name", -1);
            }

            if (ingressApproach != null) {
                buffer.Context.EventDispatcher.StartElement("ingressApproach", -1);
                ingressApproach.Encode(buffer, "ingressApproach");
                buffer.Context.EventDispatcher.EndElement("ingressApproach", -1);
            }

            if (egressApproach != null) {
                buffer.Context.EventDispatcher.StartElement("egressApproach", -1);
                egressApproach.Encode(buffer, "egressApproach");
                buffer.Context.EventDispatcher.EndElement("egressApproach", -1);
            }

            buffer.Context.EventDispatcher.StartElement("laneAttributes", -1);
            laneAttributes.Encode(buffer, "laneAttributes");
            buffer.Context.EventDispatcher.EndElement("laneAttributes", -1);

            if (maneuvers != null) {
                buffer.Context.EventDispatcher.StartElement("maneuvers", -1);
                maneuvers.Encode(buffer, "maneuvers");
                buffer.Context.EventDispatcher.EndElement("maneuvers", -1);
            }

            buffer.Context.EventDispatcher.StartElement("nodeList", -1);
            nodeList.Encode(buffer, "nodeList");
            buffer.Context.EventDispatcher.EndElement("nodeList", -1);

            if (connectsTo != null) {
                buffer.Context.EventDispatcher.StartElement("connectsTo", -1);
                connectsTo.Encode(buffer, "connectsTo");
                buffer.Context.EventDispatcher.EndElement("connectsTo", -1);
            }

            if (overlays != null) {
                buffer.Context.EventDispatcher.StartElement("overlays", -1);
                overlays.Encode(buffer, "overlays");
                buffer.Context.EventDispatcher.EndElement("overlays", -1);
            }

            if (regional != null) {
                buffer.Context.EventDispatcher.StartElement("regional", -1);
                regional.Encode(buffer, "regional");
                buffer.Context.EventDispatcher.EndElement("regional", -1);
            }
            // Any extension values are written after regional, matching where the XER decoder
            // collects leftover elements.
            if (extElem1 != null) {
                extElem1.Encode(buffer);
            }

            // Restores the nesting level before the closing tag so it lines up with the start tag.
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }

        /* Members */
        public LaneID laneID;

        /// <summary>
        /// Optional; null means absent, and each encoder uses that to decide its presence bit or
        /// XML element.
        /// </summary>
        public DescriptiveName name;

        /// <summary>
        /// Optional; shares the ApproachID type with egressApproach and is told apart only by
        /// position and element name.
        /// </summary>
        public ApproachID ingressApproach;

        public ApproachID egressApproach;

        /// <summary>
        /// Required; PER Encode throws Asn1MissingRequiredException when it is null.
        /// </summary>
        public LaneAttributes laneAttributes;

        public AllowedManeuvers maneuvers;

        /// <summary>
        /// Required, and coded between maneuvers and connectsTo in both encodings.
        /// </summary>
        public NodeListXY nodeList;

        public ConnectsToList connectsTo;

        public OverlayLaneList overlays;

        /// <summary>
        /// Optional and the last root component; after it only extension data may follow.
        /// </summary>
        public GenericLane_regional regional;

        /// <summary>
        /// Extension values by slot index; a null entry marks a slot that was absent in PER input.
        /// PER Encode emits the extension bit only when this holds at least one entry.
        /// </summary>
        public Asn1OpenExt extElem1;
}

#line 1354 "./asnsrc/J2735_2016_04_14.asn"
}
