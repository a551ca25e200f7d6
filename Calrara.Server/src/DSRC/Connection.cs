/*
 * Converts a five-field record, with one required field (connectingLane) and four optional ones,
 * to and from two encodings: a packed bit stream through the Asn1Per buffers, and XML through
 * XmlReader and Asn1XerEncoder. GetElementCount, GetElementValue and GetElementName expose the
 * fields by index 0–4 in declaration order, which is the same order both codecs read and write
 * them. In the bit form, four presence flags come first, then connectingLane, then each present
 * optional field. In XML, connectingLane must come first and the optional elements are accepted
 * only in that same order. Both decoders call Init first, so any field missing from the input ends
 * up null rather than keeping an earlier value.
 */
namespace DSRC {
    using System;
    using Com.Garlabex.Asn1.Runtime;
    
    
    public class Connection : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
        /// <summary>
        /// Required field. Bit encoding throws Asn1MissingRequiredException when this is null, and
        /// both decoders throw the same exception when it is missing from the input.
        /// </summary>
        public ConnectingLane connectingLane;
        
        /// <summary>
        /// Optional field. Null means absent: the encoders derive its presence flag or XML element
        /// from this null test, and the decoders leave it null when it is absent.
        /// </summary>
        public IntersectionReferenceID remoteIntersection;
        
        public SignalGroupID signalGroup;
        
        public RestrictionClassID userClass;
        
        public LaneConnectionID connectionID;
        
        /// <summary>
        /// Declared with new, so it hides rather than overrides the base member. Code that reads
        /// AsnTypeName through an Asn1Seq-typed reference gets the base value, not "Connection".
        /// </summary>
        public new string AsnTypeName {
            get {
                return "Connection";
            }
        }
        
        /// <summary>
        /// Runs once, before the type is first used, and passes _DSRCValues._rtkey to
        /// Asn1Type._SetKey2 ahead of any encode or decode on this type.
        /// </summary>
        static Connection() {
            Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
        }
        
        /// <summary>
        /// Leaves every field null, so connectingLane must be assigned before encoding.
        /// </summary>
        public Connection() {
            this.Init();
        }
        
        /// <summary>
        /// Stores the given references as they are. Passing null for any of the last four arguments
        /// makes that optional field absent when encoded.
        /// </summary>
        public Connection(ConnectingLane connectingLane_, IntersectionReferenceID remoteIntersection_, SignalGroupID signalGroup_, RestrictionClassID userClass_, LaneConnectionID connectionID_) {
            this.connectingLane = connectingLane_;
            this.remoteIntersection = remoteIntersection_;
            this.signalGroup = signalGroup_;
            this.userClass = userClass_;
            this.connectionID = connectionID_;
        }
        
        /// <summary>
        /// Sets only the required field. The optional fields keep their default null, so they are
        /// absent on encode.
        /// </summary>
        public Connection(ConnectingLane connectingLane_) {
            this.connectingLane = connectingLane_;
        }
        
        /// <summary>
        /// Wraps the three numbers in new ID objects, so signalGroup, userClass and connectionID
        /// are always present after this constructor. For example, Connection(lane, null, 3, 0, 1)
        /// encodes presence flags 0,1,1,1. Only remoteIntersection can still be left absent here.
        /// </summary>
        public Connection(ConnectingLane connectingLane_, IntersectionReferenceID remoteIntersection_, long signalGroup_, long userClass_, long connectionID_) {
            this.connectingLane = connectingLane_;
            this.remoteIntersection = remoteIntersection_;
            this.signalGroup = new SignalGroupID(signalGroup_);
            this.userClass = new RestrictionClassID(userClass_);
            this.connectionID = new LaneConnectionID(connectionID_);
        }

        public void Init() {
            this.connectingLane = null;
            this.remoteIntersection = null;
            this.signalGroup = null;
            this.userClass = null;
            this.connectionID = null;
        }

        /// <summary>
        /// Must match the number of indices that GetElementValue and GetElementName answer, which
        /// is 0 through 4.
        /// </summary>
        public override int GetElementCount() {
            return 5;
        }
        
        /// <summary>
        /// Returns null both for an index outside 0–4 and for an absent optional field, so a null
        /// result alone does not tell the two cases apart.
        /// </summary>
        public override object GetElementValue(int index) {
            if ((index == 0)) {
                return this.connectingLane;
            }
            else {
                if ((index == 1)) {
                    return this.remoteIntersection;
                }
                else {
                    if ((index == 2)) {
                        return this.signalGroup;
                    }
                    else {
                        if ((index == 3)) {
                            return this.userClass;
                        }
                        else {
                            if ((index == 4)) {
                                return this.connectionID;
                            }
                            else {
                                return null;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// These names are the same strings used as the XML element names and as the event names
        /// passed to EventDispatcher in the codecs below.
        /// </summary>
        public override string GetElementName(int index) {
            if ((index == 0)) {
                return "connectingLane";
            }
            else {
                if ((index == 1)) {
                    return "remoteIntersection";
                }
                else {
                    if ((index == 2)) {
                        return "signalGroup";
                    }
                    else {
                        if ((index == 3)) {
                            return "userClass";
                        }
                        else {
                            if ((index == 4)) {
                                return "connectionID";
                            }
                            else {
                                return null;
                            }
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Reads all four presence bits before any field value. That order must stay in step with
        /// the bit Encode, or every later field is read from the wrong position.
        /// </summary>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            this.Init();
            bool remoteIntersectionPresent = buffer.DecodeBit("remoteIntersectionPresent");
            bool signalGroupPresent = buffer.DecodeBit("signalGroupPresent");
            bool userClassPresent = buffer.DecodeBit("userClassPresent");
            bool connectionIDPresent = buffer.DecodeBit("connectionIDPresent");
            // connectingLane has no presence bit, so it is always decoded right after the four
            // flags.
            buffer.Context.EventDispatcher.StartElement("connectingLane", -1);
            this.connectingLane = new ConnectingLane();
            this.connectingLane.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("connectingLane", -1);
            if (remoteIntersectionPresent) {
                buffer.Context.EventDispatcher.StartElement("remoteIntersection", -1);
                this.remoteIntersection = new IntersectionReferenceID();
                this.remoteIntersection.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("remoteIntersection", -1);
            }
            else {
                this.remoteIntersection = null;
            }
            if (signalGroupPresent) {
                buffer.Context.EventDispatcher.StartElement("signalGroup", -1);
                this.signalGroup = new SignalGroupID();
                this.signalGroup.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("signalGroup", -1);
            }
            else {
                this.signalGroup = null;
            }
            if (userClassPresent) {
                buffer.Context.EventDispatcher.StartElement("userClass", -1);
                this.userClass = new RestrictionClassID();
                this.userClass.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("userClass", -1);
            }
            else {
                this.userClass = null;
            }
            if (connectionIDPresent) {
                buffer.Context.EventDispatcher.StartElement("connectionID", -1);
                this.connectionID = new LaneConnectionID();
                this.connectionID.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("connectionID", -1);
            }
            else {
                this.connectionID = null;
            }
        }
        
        /// <summary>
        /// Writes the presence flags for remoteIntersection, signalGroup, userClass and
        /// connectionID first, then the field values in the same order. For example, with only
        /// signalGroup set, the output is bits 0,1,0,0, then connectingLane, then signalGroup.
        /// </summary>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            bool remoteIntersectionPresent = (this.remoteIntersection != null);
            buffer.EncodeBit(remoteIntersectionPresent, null);
            bool signalGroupPresent = (this.signalGroup != null);
            buffer.EncodeBit(signalGroupPresent, null);
            bool userClassPresent = (this.userClass != null);
            buffer.EncodeBit(userClassPresent, null);
            bool connectionIDPresent = (this.connectionID != null);
            buffer.EncodeBit(connectionIDPresent, null);
            // This check runs after the four flag bits are already written, so when connectingLane
            // is null the exception leaves those bits in the buffer.
            if ((this.connectingLane != null)) {
                buffer.Context.EventDispatcher.StartElement("connectingLane", -1);
                this.connectingLane.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("connectingLane", -1);
            }
            else {
                throw new Asn1MissingRequiredException("connectingLane");
            }
            if ((this.remoteIntersection != null)) {
                buffer.Context.EventDispatcher.StartElement("remoteIntersection", -1);
                this.remoteIntersection.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("remoteIntersection", -1);
            }
            if ((this.signalGroup != null)) {
                buffer.Context.EventDispatcher.StartElement("signalGroup", -1);
                this.signalGroup.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("signalGroup", -1);
            }
            if ((this.userClass != null)) {
                buffer.Context.EventDispatcher.StartElement("userClass", -1);
                this.userClass.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("userClass", -1);
            }
            if ((this.connectionID != null)) {
                buffer.Context.EventDispatcher.StartElement("connectionID", -1);
                this.connectionID.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("connectionID", -1);
            }
        }
        
        /// <summary>
        /// Read moves to the first node, and IsStartElement checks that an element start (after any
        /// skipped whitespace or comments) is there. Decode(reader, false) then treats that element
        /// as the record's wrapper.
        /// </summary>
        public void DecodeDocument(System.Xml.XmlReader reader) {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }
            this.Decode(reader, false);
        }
        
        /// <summary>
        /// With asGroup false, the reader must be on the wrapper element, and its end tag is
        /// consumed at the end. With asGroup true, the reader must already be on the first child
        /// element, and the caller owns the wrapper.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup) {
            this.Init();
            // A self-closing wrapper such as <Connection/> in non-group mode reaches the else
            // branch and throws, because connectingLane is required.
            if ((asGroup || (reader.IsEmptyElement == false))) {
                string otn = null;
                if ((asGroup == false)) {
                    // Steps past the wrapper start tag. MoveToContent then skips whitespace and
                    // comments so the reader rests on the first child or on the wrapper end tag.
                    reader.Read();
                    reader.MoveToContent();
                    if (((reader.NodeType != System.Xml.XmlNodeType.Element) 
                                && (reader.NodeType != System.Xml.XmlNodeType.EndElement))) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
                // The first child must be connectingLane. Any other element name throws
                // Asn1XmlUnexpElemExc, and an immediate end tag throws
                // Asn1MissingRequiredException.
                if ((reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    otn = reader.LocalName;
                    if (otn.Equals("connectingLane")) {
                        this.connectingLane = new ConnectingLane();
                        this.connectingLane.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != System.Xml.XmlNodeType.Element) 
                                    && (reader.NodeType != System.Xml.XmlNodeType.EndElement))) {
                            throw new System.Xml.XmlException("tag expected");
                        }
                    }
                    else {
                        throw new Asn1XmlUnexpElemExc(otn);
                    }
                }
                else {
                    throw new Asn1MissingRequiredException("connectingLane");
                }
                // Each optional element is tried once, in fixed order. otn holds the name of the
                // current element, and moreElements turns false once an end tag is reached. An
                // element that arrives out of order is skipped by the checks and caught at the
                // end. For example, with children connectingLane, userClass, signalGroup,
                // userClass is decoded, then signalGroup is left unread and throws
                // Asn1XmlUnexpElemExc below.
                if ((reader.NodeType == System.Xml.XmlNodeType.Element)) {
                    otn = reader.LocalName;
                    bool moreElements = true;
                    if (otn.Equals("remoteIntersection")) {
                        this.remoteIntersection = new IntersectionReferenceID();
                        this.remoteIntersection.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != System.Xml.XmlNodeType.Element) 
                                    && (reader.NodeType != System.Xml.XmlNodeType.EndElement))) {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        if ((reader.NodeType == System.Xml.XmlNodeType.Element)) {
                            otn = reader.LocalName;
                        }
                        else {
                            moreElements = false;
                        }
                    }
                    // If remoteIntersection was absent, otn still holds the name found at the top
                    // of this block, so that element is tested here as signalGroup.
                    if ((moreElements && otn.Equals("signalGroup"))) {
                        this.signalGroup = new SignalGroupID();
                        this.signalGroup.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != System.Xml.XmlNodeType.Element) 
                                    && (reader.NodeType != System.Xml.XmlNodeType.EndElement))) {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        if ((reader.NodeType == System.Xml.XmlNodeType.Element)) {
                            otn = reader.LocalName;
                        }
                        else {
                            moreElements = false;
                        }
                    }
                    if ((moreElements && otn.Equals("userClass"))) {
                        this.userClass = new RestrictionClassID();
                        this.userClass.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != System.Xml.XmlNodeType.Element) 
                                    && (reader.NodeType != System.Xml.XmlNodeType.EndElement))) {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        if ((reader.NodeType == System.Xml.XmlNodeType.Element)) {
                            otn = reader.LocalName;
                        }
                        else {
                            moreElements = false;
                        }
                    }
                    // The last optional element, so after it there is no further name to test. Any
                    // element still found after it is rejected below.
                    if ((moreElements && otn.Equals("connectionID"))) {
                        this.connectionID = new LaneConnectionID();
                        this.connectionID.Decode(reader, false);
                        reader.MoveToContent();
                        if (((reader.NodeType != System.Xml.XmlNodeType.Element) 
                                    && (reader.NodeType != System.Xml.XmlNodeType.EndElement))) {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        if ((reader.NodeType == System.Xml.XmlNodeType.Element)) {
                            otn = reader.LocalName;
                        }
                    }
                }
                // Any element left unconsumed here is either unknown, duplicated or out of order,
                // so it is rejected. Read then consumes the wrapper end tag so the caller resumes
                // after this record.
                if ((asGroup == false)) {
                    if ((reader.NodeType == System.Xml.XmlNodeType.Element)) {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    reader.Read();
                }
            }
            else {
                throw new Asn1MissingRequiredException("connectingLane");
            }
        }
        
        /// <summary>
        /// With a null elemName, the wrapper tag is named Connection. Callers that embed this
        /// record pass the name of their own field instead.
        /// </summary>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, string elemName) {
            if ((elemName == null)) {
                elemName = "Connection";
            }
            buffer.EncodeStartElement(elemName);
            // IncrLevel and DecrLevel are paired around the child elements, so every path between
            // them must reach DecrLevel to keep the encoder's level balanced.
            buffer.IncrLevel();
            buffer.Context.EventDispatcher.StartElement("connectingLane", -1);
            // Unlike the bit Encode, there is no null test here, so connectingLane must be set
            // before calling this overload.
            this.connectingLane.Encode(buffer, "connectingLane");
            buffer.Context.EventDispatcher.EndElement("connectingLane", -1);
            // Optional fields are written only when non-null, in the same order that the XML
            // Decode expects them.
            if ((this.remoteIntersection != null)) {
                buffer.Context.EventDispatcher.StartElement("remoteIntersection", -1);
                this.remoteIntersection.Encode(buffer, "remoteIntersection");
                buffer.Context.EventDispatcher.EndElement("remoteIntersection", -1);
            }
            if ((this.signalGroup != null)) {
                buffer.Context.EventDispatcher.StartElement("signalGroup", -1);
                this.signalGroup.Encode(buffer, "signalGroup");
                buffer.Context.EventDispatcher.EndElement("signalGroup", -1);
            }
            if ((this.userClass != null)) {
                buffer.Context.EventDispatcher.StartElement("userClass", -1);
                this.userClass.Encode(buffer, "userClass");
                buffer.Context.EventDispatcher.EndElement("userClass", -1);
            }
            if ((this.connectionID != null)) {
                buffer.Context.EventDispatcher.StartElement("connectionID", -1);
                this.connectionID.Encode(buffer, "connectionID");
                buffer.Context.EventDispatcher.EndElement("connectionID", -1);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }
}
