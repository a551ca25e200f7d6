/*
 * Describes closed lanes as an extensible ASN.1 sequence: an optional hard-shoulder status, a
 * required driving-lane status, and a holder for extension additions this type does not know. PER
 * encoding writes an extension bit, then the hard-shoulder presence bit, then the fields, and,
 * when extensions exist, their count, one presence bit per extension and the open-type contents.
 * XER decoding reads the two named children in order and stores every later child element as
 * captured XML in extElem1; XER encoding writes those back after the known fields. Every Decode
 * calls Init first, so no field carries over from an earlier message.
 */
namespace Spatem {
    using System;
    using System.Xml;
    using Com.Garlabex.Asn1.Runtime;
    
    
    public class ClosedLanes : Asn1Seq, Asn1XerDecodeMethod {
        public HardShoulderStatus hardShoulderStatus;
        public DrivingLaneStatus drivingLaneStatus;
        /// <summary>
        /// Holds unknown extension additions as open types in slots numbered from 0. Null or an
        /// empty holder means there are no extensions, which clears the PER extension bit.
        /// </summary>
        public Asn1OpenExt extElem1;
        
        static ClosedLanes() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public ClosedLanes() {
            Init();
        }
        
        public string AsnTypeName {
            get {
                return "ClosedLanes";
            }
        }
        
        public ClosedLanes(HardShoulderStatus hardShoulderStatus_, DrivingLaneStatus drivingLaneStatus_) {
            this.hardShoulderStatus = hardShoulderStatus_;
            this.drivingLaneStatus = drivingLaneStatus_;
        }
        
        /// <summary>
        /// Leaves hardShoulderStatus null, so it is encoded as absent.
        /// </summary>
        public ClosedLanes(DrivingLaneStatus drivingLaneStatus_) {
            this.drivingLaneStatus = drivingLaneStatus_;
        }
        
        /// <summary>
        /// Clearing extElem1 matters as much as the named fields, because extensions left from an
        /// earlier decode would otherwise be encoded again.
        /// </summary>
        public void Init() {
            this.hardShoulderStatus = null;
            this.drivingLaneStatus = null;
            this.extElem1 = null;
        }
        
        /// <summary>
        /// Slot 2 is the extension holder, counted even when it is null.
        /// </summary>
        public override int GetElementCount() {
            return 3;
        }
        
        public override object GetElementValue(int index) {
            switch (index) {
                case 0:
                    return this.hardShoulderStatus;
                case 1:
                    return this.drivingLaneStatus;
                case 2:
                    return this.extElem1;
            }
            return null;
        }
        
        public override string GetElementName(int index) {
            switch (index) {
                case 0:
                    return "hardShoulderStatus";
                case 1:
                    return "drivingLaneStatus";
                // The extension holder has no ASN.1 field name, so its name is null.
                case 2:
                    return null;
            }
            return null;
        }
        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            Init();
            // The order of the two leading bits is fixed: the extension bit first, then the
            // hard-shoulder presence bit.
            bool optBit0 = buffer.DecodeBit("extbit");
            bool optBit1 = buffer.DecodeBit("hardShoulderStatusPresent");
            if (optBit1) {
                buffer.Context.EventDispatcher.StartElement("hardShoulderStatus", -1);
                // The enumerated value is decoded as an int and then turned into a
                // HardShoulderStatus instance through ValueOf.
                int val0 = HardShoulderStatus.DecodeEnumValue(buffer);
                this.hardShoulderStatus = HardShoulderStatus.ValueOf(val0);
                buffer.Context.EventDispatcher.EndElement("hardShoulderStatus", -1);
            }
            else {
                this.hardShoulderStatus = null;
            }
            buffer.Context.EventDispatcher.StartElement("drivingLaneStatus", -1);
            this.drivingLaneStatus = new DrivingLaneStatus();
            this.drivingLaneStatus.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("drivingLaneStatus", -1);
            if (optBit0) {
                // Extension count. A value of 2, for example, means two presence bits follow, one
                // for each extension slot.
                int extSize18 = buffer.DecodeSmallLength();
                int count19 = 0;
                long startPos20 = (buffer.BitOffset + extSize18);
                bool[] extsPresent21 = new bool[extSize18];
                for (; (count19 < extSize18); count19 = (count19 + 1)) {
                    extsPresent21[count19] = buffer.DecodeBit("unknown");
                }
                count19 = 0;
                // With a count of zero, extElem1 stays null.
                if ((count19 < extSize18)) {
                    Asn1OpenType elemOpenType22 = null;
                    this.extElem1 = new Asn1OpenExt();
                    int extInx23 = 0;
                    for (; (count19 < extSize18); count19 = (count19 + 1)) {
                        // Every slot gets an index whether or not it is present. For presence bits
                        // 1, 0, 1, slots 0 and 2 get decoded open types and slot 1 is set to null,
                        // so positions stay aligned with the extension numbering.
                        if (extsPresent21[count19]) {
                            buffer.Context.EventDispatcher.StartElement("...", -1);
                            elemOpenType22 = this.extElem1.DecodeOpenType(buffer, true, extInx23);
                            extInx23 = (extInx23 + 1);
                            buffer.Context.EventDispatcher.EndElement("...", -1);
                        }
                        else {
                            this.extElem1.SetOpenType(null, extInx23);
                            extInx23 = (extInx23 + 1);
                        }
                    }
                }
            }
        }
        
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // This is true only when extElem1 holds at least one entry. A non-null but empty
            // holder (Count 0) writes extension bit 0 and no extension data.
            bool extBit0 = ((this.extElem1 != null) 
                        && (this.extElem1.mValue.Count != 0));
            buffer.EncodeBit(extBit0, "extbit");
            // The presence bit follows the extension bit and comes before all field data,
            // mirroring the order Decode reads.
            buffer.EncodeBit((this.hardShoulderStatus != null), null);
            if ((this.hardShoulderStatus != null)) {
                buffer.Context.EventDispatcher.StartElement("hardShoulderStatus", -1);
                this.hardShoulderStatus.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("hardShoulderStatus", -1);
            }
            if ((this.drivingLaneStatus != null)) {
                buffer.Context.EventDispatcher.StartElement("drivingLaneStatus", -1);
                this.drivingLaneStatus.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("drivingLaneStatus", -1);
            }
            else {
                throw new Asn1MissingRequiredException("drivingLaneStatus");
            }
            // Writes the count, then one presence bit per slot, then the open-type contents, which
            // is the order Decode reads them back in.
            if (extBit0) {
                int extSize10 = 0;
                if ((this.extElem1 != null)) {
                    extSize10 = (extSize10 + this.extElem1.mValue.Count);
                }
                buffer.EncodeSmallLength(extSize10);
                if (((this.extElem1 != null) 
                            && (this.extElem1.mValue.Count > 0))) {
                    this.extElem1.EncodeExtBits(buffer);
                }
                if (((this.extElem1 != null) 
                            && (this.extElem1.mValue.Count > 0))) {
                    this.extElem1.Encode(buffer);
                }
            }
        }
        
        public void DecodeDocument(XmlReader reader) {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }
            Decode(reader, false);
        }
        
        /// <summary>
        /// As in the other sequences, asGroup true means the caller has already consumed the
        /// opening tag.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup) {
            string localName;
            Init();
            if ((asGroup || !reader.IsEmptyElement)) {
                localName = null;
                if (!asGroup) {
                    reader.Read();
                    reader.MoveToContent();
                    if (((reader.NodeType != XmlNodeType.Element) 
                                && (reader.NodeType != XmlNodeType.EndElement))) {
                        throw new XmlException("tag expected");
                    }
                }
                if ((reader.NodeType == XmlNodeType.Element)) {
                    localName = reader.LocalName;
                    // The enumerated value appears as a child element whose tag is the value's
                    // name, as in <hardShoulderStatus><name/></hardShoulderStatus>.
                    if (localName.Equals("hardShoulderStatus")) {
                        if (reader.IsEmptyElement) {
                            throw new Asn1Exception("unexpected empty element");
                        }
                        reader.Read();
                        reader.MoveToContent();
                        if (((reader.NodeType != XmlNodeType.Element) 
                                    && (reader.NodeType != XmlNodeType.EndElement))) {
                            throw new XmlException("tag expected");
                        }
                        if ((reader.NodeType != XmlNodeType.Element)) {
                            throw new Asn1Exception("empty element content");
                        }
                        string s2 = reader.LocalName;
                        // The non-empty form <name></name> is also accepted, provided nothing sits
                        // between its tags.
                        if (!reader.IsEmptyElement) {
                            reader.Read();
                            reader.MoveToContent();
                            if (((reader.NodeType != XmlNodeType.Element) 
                                        && (reader.NodeType != XmlNodeType.EndElement))) {
                                throw new XmlException("tag expected");
                            }
                            if ((reader.NodeType != XmlNodeType.EndElement)) {
                                throw new Asn1Exception("non-empty element content");
                            }
                        }
                        reader.Read();
                        reader.MoveToContent();
                        if (((reader.NodeType != XmlNodeType.Element) 
                                    && (reader.NodeType != XmlNodeType.EndElement))) {
                            throw new XmlException("tag expected");
                        }
                        if ((reader.NodeType != XmlNodeType.EndElement)) {
                            throw new Asn1Exception("end of element content expected");
                        }
                        reader.Read();
                        // Parsing waits until the whole wrapper is consumed; ParseValue maps the
                        // element name to the enumeration's int value.
                        int val3 = HardShoulderStatus.ParseValue(s2);
                        this.hardShoulderStatus = HardShoulderStatus.ValueOf(val3);
                        reader.MoveToContent();
                        if (((reader.NodeType != XmlNodeType.Element) 
                                    && (reader.NodeType != XmlNodeType.EndElement))) {
                            throw new XmlException("tag expected");
                        }
                        // localName is refreshed so the drivingLaneStatus check below tests the
                        // next element rather than hardShoulderStatus.
                        if ((reader.NodeType == XmlNodeType.Element)) {
                            localName = reader.LocalName;
                        }
                    }
                }
                // If hardShoulderStatus was absent, localName still holds the first child's name
                // from the earlier read.
                if ((reader.NodeType == XmlNodeType.Element)) {
                    if (localName.Equals("drivingLaneStatus")) {
                        this.drivingLaneStatus = new DrivingLaneStatus();
                        this.drivingLaneStatus.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != XmlNodeType.Element) 
                                    && (reader.NodeType != XmlNodeType.EndElement))) {
                            throw new XmlException("tag expected");
                        }
                    }
                    else {
                        throw new Asn1XmlUnexpElemExc(localName);
                    }
                }
                else {
                    throw new Asn1MissingRequiredException("drivingLaneStatus");
                }
                // Every element after drivingLaneStatus is kept as an extension and captured as
                // raw XML text; extInx6 gives them consecutive slots 0, 1, 2 and so on.
                int extInx6 = 0;
                while ((reader.NodeType == XmlNodeType.Element)) {
                    Asn1OpenType elemOpenType5 = new Asn1OpenType();
                    elemOpenType5.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 
                            3);
                    reader.MoveToContent();
                    if (((reader.NodeType != XmlNodeType.Element) 
                                && (reader.NodeType != XmlNodeType.EndElement))) {
                        throw new XmlException("tag expected");
                    }
                    // Created only when needed, so a message with no extra elements leaves
                    // extElem1 null.
                    if ((this.extElem1 == null)) {
                        this.extElem1 = new Asn1OpenExt();
                    }
                    this.extElem1.SetOpenType(elemOpenType5, extInx6);
                    extInx6 = (extInx6 + 1);
                }
                if (!asGroup) {
                    if ((reader.NodeType == XmlNodeType.Element)) {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    // Consumes the sequence's own end tag.
                    reader.Read();
                }
                return;
            }
            else {
                // Reached for an empty <ClosedLanes/>, which cannot hold the required
                // drivingLaneStatus.
                throw new Asn1MissingRequiredException("drivingLaneStatus");
            }
        }
        
        /// <summary>
        /// Extensions are written by the holder's own Encode after the known fields, in the same
        /// position the XML decoder captured them from.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName) {
            if ((elemName == null)) {
                elemName = "ClosedLanes";
            }
            buffer.EncodeStartElement(elemName);
            ((Asn1XmlXerEncoder)(buffer)).IncrLevel();
            if ((this.hardShoulderStatus != null)) {
                ((Asn1XmlXerEncoder)(buffer)).Context.EventDispatcher.StartElement("hardShoulderStatus", -1);
                this.hardShoulderStatus.Encode(buffer, "hardShoulderStatus");
                ((Asn1XmlXerEncoder)(buffer)).Context.EventDispatcher.EndElement("hardShoulderStatus", -1);
            }
            ((Asn1XmlXerEncoder)(buffer)).Context.EventDispatcher.StartElement("drivingLaneStatus", -1);
            this.drivingLaneStatus.Encode(buffer, "drivingLaneStatus");
            ((Asn1XmlXerEncoder)(buffer)).Context.EventDispatcher.EndElement("drivingLaneStatus", -1);
            if ((this.extElem1 != null)) {
                this.extElem1.Encode(buffer);
            }
            ((Asn1XmlXerEncoder)(buffer)).DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }
}
