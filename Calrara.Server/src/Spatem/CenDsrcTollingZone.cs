/*
 * Holds a position (latitude and longitude) plus an optional zone identifier as an ASN.1 sequence,
 * and converts it to and from PER bit buffers and XER XML. In PER, one presence bit for the
 * identifier comes before the two required position fields, and the identifier's data follows only
 * when that bit is set, so encoder and decoder must keep this order. In XML, the three child
 * elements must appear in declaration order, and the first two are required. Every Decode starts
 * with Init, so a reused instance never keeps fields from an earlier message. Each field's encode
 * and decode is wrapped in StartElement and EndElement events on the buffer context's dispatcher.
 */
namespace Spatem {
    using System;
    using System.Xml;
    using Com.Garlabex.Asn1.Runtime;
    
    
    public class CenDsrcTollingZone : Asn1Seq, Asn1XerDecodeMethod {
        public Latitude protectedZoneLatitude;
        public Longitude protectedZoneLongitude;
        /// <summary>
        /// Optional field: null means absent, which both the PER presence bit and the XER encoder
        /// test.
        /// </summary>
        public CenDsrcTollingZoneID cenDsrcTollingZoneID;
        
        /// <summary>
        /// As a static constructor this runs once, before the first instance is created or any
        /// static member is used.
        /// </summary>
        static CenDsrcTollingZone() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        /// <summary>
        /// Leaves all three fields null, so PER Encode throws Asn1MissingRequiredException until
        /// latitude and longitude are set.
        /// </summary>
        public CenDsrcTollingZone() {
            Init();
        }
        
        public string AsnTypeName {
            get {
                return "CenDsrcTollingZone";
            }
        }
        
        /// <summary>
        /// Stores the given objects by reference, so later changes to them show through this
        /// instance.
        /// </summary>
        public CenDsrcTollingZone(Latitude protectedZoneLatitude_, Longitude protectedZoneLongitude_, CenDsrcTollingZoneID cenDsrcTollingZoneID_) {
            this.protectedZoneLatitude = protectedZoneLatitude_;
            this.protectedZoneLongitude = protectedZoneLongitude_;
            this.cenDsrcTollingZoneID = cenDsrcTollingZoneID_;
        }
        
        /// <summary>
        /// Leaves cenDsrcTollingZoneID null, so it is encoded as absent.
        /// </summary>
        public CenDsrcTollingZone(Latitude protectedZoneLatitude_, Longitude protectedZoneLongitude_) {
            this.protectedZoneLatitude = protectedZoneLatitude_;
            this.protectedZoneLongitude = protectedZoneLongitude_;
        }
        
        /// <summary>
        /// Wraps each raw number in its field type; this constructor checks no ranges itself.
        /// </summary>
        public CenDsrcTollingZone(long protectedZoneLatitude_, long protectedZoneLongitude_, long cenDsrcTollingZoneID_) {
            this.protectedZoneLatitude = new Latitude(protectedZoneLatitude_);
            this.protectedZoneLongitude = new Longitude(protectedZoneLongitude_);
            this.cenDsrcTollingZoneID = new CenDsrcTollingZoneID(cenDsrcTollingZoneID_);
        }
        
        /// <summary>
        /// Like the two-object form, this leaves the identifier absent.
        /// </summary>
        public CenDsrcTollingZone(long protectedZoneLatitude_, long protectedZoneLongitude_) {
            this.protectedZoneLatitude = new Latitude(protectedZoneLatitude_);
            this.protectedZoneLongitude = new Longitude(protectedZoneLongitude_);
        }
        
        /// <summary>
        /// Clears every field so that an optional field missing from the input reads as null rather
        /// than as a value left from a previous decode.
        /// </summary>
        public void Init() {
            this.protectedZoneLatitude = null;
            this.protectedZoneLongitude = null;
            this.cenDsrcTollingZoneID = null;
        }
        
        /// <summary>
        /// Counts the identifier slot even when it is null, so callers walking indexes 0 to 2 must
        /// expect a null value at index 2.
        /// </summary>
        public override int GetElementCount() {
            return 3;
        }
        
        /// <summary>
        /// Any index outside 0 to 2 also yields null, the same result as an absent identifier.
        /// </summary>
        public override object GetElementValue(int index) {
            switch (index) {
                case 0:
                    return this.protectedZoneLatitude;
                case 1:
                    return this.protectedZoneLongitude;
                case 2:
                    return this.cenDsrcTollingZoneID;
            }
            return null;
        }
        
        public override string GetElementName(int index) {
            switch (index) {
                case 0:
                    return "protectedZoneLatitude";
                case 1:
                    return "protectedZoneLongitude";
                case 2:
                    return "cenDsrcTollingZoneID";
            }
            return null;
        }
        
        /// <summary>
        /// Reads the presence bit first because PER places optional-field bits ahead of the field
        /// data. For example, a leading 0 followed by latitude and longitude leaves the identifier
        /// null, while a leading 1 makes a third field follow.
        /// </summary>
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            Init();
            bool optBit0 = buffer.DecodeBit("cenDsrcTollingZoneIDPresent");
            buffer.Context.EventDispatcher.StartElement("protectedZoneLatitude", -1);
            this.protectedZoneLatitude = new Latitude();
            this.protectedZoneLatitude.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("protectedZoneLatitude", -1);
            buffer.Context.EventDispatcher.StartElement("protectedZoneLongitude", -1);
            this.protectedZoneLongitude = new Longitude();
            this.protectedZoneLongitude.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("protectedZoneLongitude", -1);
            if (optBit0) {
                buffer.Context.EventDispatcher.StartElement("cenDsrcTollingZoneID", -1);
                this.cenDsrcTollingZoneID = new CenDsrcTollingZoneID();
                this.cenDsrcTollingZoneID.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("cenDsrcTollingZoneID", -1);
            }
            else {
                this.cenDsrcTollingZoneID = null;
            }
        }
        
        /// <summary>
        /// The presence bit is written before the required fields are checked, so a missing
        /// latitude throws after one bit has already gone into the buffer.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            buffer.EncodeBit((this.cenDsrcTollingZoneID != null), null);
            if ((this.protectedZoneLatitude != null)) {
                buffer.Context.EventDispatcher.StartElement("protectedZoneLatitude", -1);
                this.protectedZoneLatitude.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("protectedZoneLatitude", -1);
            }
            else {
                throw new Asn1MissingRequiredException("protectedZoneLatitude");
            }
            if ((this.protectedZoneLongitude != null)) {
                buffer.Context.EventDispatcher.StartElement("protectedZoneLongitude", -1);
                this.protectedZoneLongitude.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("protectedZoneLongitude", -1);
            }
            else {
                throw new Asn1MissingRequiredException("protectedZoneLongitude");
            }
            // There is no else branch: an absent identifier writes nothing beyond its zero
            // presence bit.
            if ((this.cenDsrcTollingZoneID != null)) {
                buffer.Context.EventDispatcher.StartElement("cenDsrcTollingZoneID", -1);
                this.cenDsrcTollingZoneID.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("cenDsrcTollingZoneID", -1);
            }
        }
        
        /// <summary>
        /// Advances to the first node and requires a start tag, then decodes that element as the
        /// whole sequence.
        /// </summary>
        public void DecodeDocument(XmlReader reader) {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }
            Decode(reader, false);
        }
        
        /// <summary>
        /// asGroup true means the reader already sits on the first child instead of the sequence's
        /// own start tag, so no opening tag is consumed here and no closing tag is read at the end.
        /// </summary>
        public void Decode(XmlReader reader, bool asGroup) {
            string localName;
            Init();
            // An empty element such as <CenDsrcTollingZone/> cannot hold the required latitude, so
            // it falls to the final else and throws.
            if ((asGroup || !reader.IsEmptyElement)) {
                localName = null;
                if (!asGroup) {
                    reader.Read();
                    reader.MoveToContent();
                    // MoveToContent skips whitespace and comments; a text node at this point is
                    // rejected because the sequence contains only child elements.
                    if (((reader.NodeType != XmlNodeType.Element) 
                                && (reader.NodeType != XmlNodeType.EndElement))) {
                        throw new XmlException("tag expected");
                    }
                }
                // An end tag here means the sequence has no children at all, which is reported as
                // a missing latitude.
                if ((reader.NodeType == XmlNodeType.Element)) {
                    localName = reader.LocalName;
                    if (localName.Equals("protectedZoneLatitude")) {
                        this.protectedZoneLatitude = new Latitude();
                        this.protectedZoneLatitude.Decode(reader, false);
                        // When the child decoder returns, the reader must be on the next sibling's
                        // start tag or on the parent's end tag.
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
                    throw new Asn1MissingRequiredException("protectedZoneLatitude");
                }
                if ((reader.NodeType == XmlNodeType.Element)) {
                    localName = reader.LocalName;
                    if (localName.Equals("protectedZoneLongitude")) {
                        this.protectedZoneLongitude = new Longitude();
                        this.protectedZoneLongitude.Decode(reader, false);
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
                    throw new Asn1MissingRequiredException("protectedZoneLongitude");
                }
                // The identifier is optional. If the next node is some other element, it is left
                // unread here and rejected by the unexpected-element check below.
                if ((reader.NodeType == XmlNodeType.Element)) {
                    localName = reader.LocalName;
                    if (localName.Equals("cenDsrcTollingZoneID")) {
                        this.cenDsrcTollingZoneID = new CenDsrcTollingZoneID();
                        this.cenDsrcTollingZoneID.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != XmlNodeType.Element) 
                                    && (reader.NodeType != XmlNodeType.EndElement))) {
                            throw new XmlException("tag expected");
                        }
                        if ((reader.NodeType == XmlNodeType.Element)) {
                            localName = reader.LocalName;
                        }
                    }
                }
                // Any element left after the three fields is rejected; otherwise Read consumes the
                // sequence's own end tag.
                if (!asGroup) {
                    if ((reader.NodeType == XmlNodeType.Element)) {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    reader.Read();
                }
                return;
            }
            else {
                throw new Asn1MissingRequiredException("protectedZoneLatitude");
            }
        }
        
        /// <summary>
        /// A null elemName falls back to the type name, giving
        /// &lt;CenDsrcTollingZone&gt;…&lt;/CenDsrcTollingZone&gt;. The casts require the encoder to
        /// be an Asn1XmlXerEncoder; any other Asn1XerEncoder fails with InvalidCastException.
        /// </summary>
        public override void Encode(Asn1XerEncoder buffer, string elemName) {
            if ((elemName == null)) {
                elemName = "CenDsrcTollingZone";
            }
            // IncrLevel and DecrLevel bracket the children and must stay paired, so the encoder's
            // level returns to where the caller left it.
            buffer.EncodeStartElement(elemName);
            ((Asn1XmlXerEncoder)(buffer)).IncrLevel();
            ((Asn1XmlXerEncoder)(buffer)).Context.EventDispatcher.StartElement("protectedZoneLatitude", -1);
            this.protectedZoneLatitude.Encode(buffer, "protectedZoneLatitude");
            ((Asn1XmlXerEncoder)(buffer)).Context.EventDispatcher.EndElement("protectedZoneLatitude", -1);
            ((Asn1XmlXerEncoder)(buffer)).Context.EventDispatcher.StartElement("protectedZoneLongitude", -1);
            this.protectedZoneLongitude.Encode(buffer, "protectedZoneLongitude");
            ((Asn1XmlXerEncoder)(buffer)).Context.EventDispatcher.EndElement("protectedZoneLongitude", -1);
            // An absent identifier produces no child element, which matches the decoder treating
            // that element as optional.
            if ((this.cenDsrcTollingZoneID != null)) {
                ((Asn1XmlXerEncoder)(buffer)).Context.EventDispatcher.StartElement("cenDsrcTollingZoneID", -1);
                this.cenDsrcTollingZoneID.Encode(buffer, "cenDsrcTollingZoneID");
                ((Asn1XmlXerEncoder)(buffer)).Context.EventDispatcher.EndElement("cenDsrcTollingZoneID", -1);
            }
            ((Asn1XmlXerEncoder)(buffer)).DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }
}
