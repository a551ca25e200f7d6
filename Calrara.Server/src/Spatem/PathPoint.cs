namespace Spatem {
    using Com.Garlabex.Asn1.Runtime;
    using System;
    using System.Xml;
    
    /**
     * <remarks>
     * This class corresponds to ASN.1 type " PathPoint ". Definition of the ASN.1 type is:
     * <code>
     * PathPoint ::= SEQUENCE{
     *         pathPosition      DeltaReferencePosition,
     *         pathDeltaTime     PathDeltaTime  OPTIONAL,
     *         ...
     *    }
     * </code>
     * </remarks>
     */
    public class PathPoint : Asn1Seq, Asn1XerDecodeMethod {
        
    public String AsnTypeName {
        get { return "PathPoint"; }
    }

        /// <summary>
        /// Registers the shared runtime key for this type, as the other generated types in this
        /// module do.
        /// </summary>
        static PathPoint() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public PathPoint() { 
            Init();
        }
        
    /**
         * Constructor for the optional and mandatory elements in the type PathPoint
         * @param pathPosition_
         * @param pathDeltaTime_
         * @see PathDeltaTime
         */
        public PathPoint(
                DeltaReferencePosition pathPosition_,
                PathDeltaTime pathDeltaTime_) {
            // No Init call in these constructors. Fields not passed in keep their default of null,
            // which means absent for pathDeltaTime.
            pathPosition = pathPosition_;
            pathDeltaTime = pathDeltaTime_;
        }

    /**
         * Constructor for all the mandatory elements in the type PathPoint
         * @param pathPosition_
         */
        public PathPoint(
                DeltaReferencePosition pathPosition_) {
            pathPosition = pathPosition_;
        }
        
    /**
         * Constructor for all the simple and mandatory elements in the type PathPoint
         * @param pathPosition_
         * @param pathDeltaTime_
         * @see PathDeltaTime
         */
        public PathPoint(
                DeltaReferencePosition pathPosition_,
                long pathDeltaTime_) {
            pathPosition = pathPosition_;
            // Wraps the raw number. Range checks happen in PathDeltaTime when it is encoded, not
            // here.
            pathDeltaTime = new PathDeltaTime(pathDeltaTime_);
        }

    /** Public method to set default values for this class. */
    public  void Init() {
            pathPosition = null;
            pathDeltaTime = null;
        }
    /// <summary>
    /// The count covers both fields, including the optional one even when it is null.
    /// </summary>
    public override int GetElementCount() { return 2; }

    public override Object GetElementValue(int index) {
        switch (index) {
        case 0: return pathPosition; 
        case 1: return pathDeltaTime; 
        default: return null;
        }
    } 

    public override String GetElementName(int index) {
        switch (index) {
        case 0: return "pathPosition"; 
        case 1: return "pathDeltaTime"; 
        default: return null;
        }
    } 
        /** 
         * <remarks>
         * Decode ASN.1 type "PathPoint" and set its value.
         * </remarks>
         * @param buffer    APER encoded message buffer to read and decode from.
         */        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // Init clears any values from an earlier decode, so an absent optional field ends up
            // null rather than stale.
            Init();
            // The presence bit for the optional field comes first in PER, before any field
            // content. This order must match Encode.
            bool pathDeltaTimePresent = buffer.DecodeBit("pathDeltaTimePresent");
	    buffer.Context.EventDispatcher.StartElement("pathPosition", -1);
            pathPosition = new DeltaReferencePosition();
            pathPosition.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("pathPosition", -1);
            if (pathDeltaTimePresent) {
	    buffer.Context.EventDispatcher.StartElement("pathDeltaTime", -1);
                pathDeltaTime = new PathDeltaTime();
                pathDeltaTime.Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("pathDeltaTime", -1);
            }
            else {
                pathDeltaTime=null;
            }        
        }
        
        /**
         * <remarks>
         * Encode and output value of  PathPoint using ASN.1 PER rules.
         * </remarks>
         * @param buffer    APER encoded message buffer to encode into.
         */
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // Writes the presence bit before pathPosition. A non-null pathDeltaTime is exactly
            // what marks the optional field as present.
            buffer.EncodeBit(pathDeltaTime!=null);
            if (pathPosition!= null) {
      	        buffer.Context.EventDispatcher.StartElement("pathPosition", -1);
                pathPosition.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("pathPosition", -1);
            }
            else {
              	// pathPosition is required. Throwing here stops a message being written with a
              	// presence bit but no position.
              	throw new Asn1MissingRequiredException("pathPosition");
            }
            if (pathDeltaTime != null) {
                buffer.Context.EventDispatcher.StartElement("pathDeltaTime", -1);
                pathDeltaTime.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("pathDeltaTime", -1);
            }
        }

        /**
         * Decode this object from a XML stream.
         *
         * @param reader An <code>XmlReader</code> which is connected to a 
         * XML stream containing the encoding of the object
         * to be decoded.
         */
        
        public void DecodeDocument(XmlReader reader) {
            reader.Read();

            if(! reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);
        }
    
        /**
         * Decode<code> PathPoint </code>ASN.1 type from the XER encoding in a 
         * <code> XmlReader </code>. This type corresponds to the 
         * following ASN.1 definition:
         * <code>
         *  PathPoint ::= SEQUENCE{
         *         pathPosition      DeltaReferencePosition,
         *         pathDeltaTime     PathDeltaTime  OPTIONAL,
         *         ...
         *     }
         * </code>
         * @param reader An <code>XmlReader</code> which is connected to a 
         * XML stream containing the encoding of the object
         * to be decoded.
         * @param asGroup If true, the decoding should occur excluding the element start
         and stop tags.
         */
        
        public void Decode(XmlReader reader, bool asGroup) {
            // Init resets both fields so a reused instance does not keep an old pathDeltaTime when
            // the XML leaves it out.
            Init();

            if (asGroup || ! reader.IsEmptyElement) {
                String tagLocalName = null;

                if (! asGroup) {
                    reader.Read();
                    reader.MoveToContent();

                    if (reader.NodeType != XmlNodeType.Element &&
                        reader.NodeType != XmlNodeType.EndElement) {

                        throw new XmlException("tag expected");
                    }
                }

                // Children must appear in schema order. The first element has to be pathPosition,
                // and anything else is rejected.
                if (reader.NodeType == XmlNodeType.Element) {
                    tagLocalName = reader.LocalName;

                    if (tagLocalName.Equals("pathPosition")) {
                        pathPosition = new DeltaReferencePosition();
                        pathPosition.Decode(reader, false); 
                        reader.MoveToContent();

                        if (reader.NodeType != XmlNodeType.Element &&
                            reader.NodeType != XmlNodeType.EndElement) {
                        
                            throw new XmlException("tag expected");
                        }

                    }
                    else {
                        throw new Asn1XmlUnexpElemExc(tagLocalName);
                    }
                }
                else {
                    throw new Asn1MissingRequiredException("pathPosition");
                }
            
                // pathDeltaTime is optional. If the next node is not that element, it stays null
                // and the end-tag check below handles the rest.
                if (reader.NodeType == XmlNodeType.Element) {
                    tagLocalName = reader.LocalName;

                    if (tagLocalName.Equals("pathDeltaTime")) {
                        pathDeltaTime = new PathDeltaTime();
                        pathDeltaTime.Decode(reader, false); 
                        reader.MoveToContent();

                        if (reader.NodeType != XmlNodeType.Element &&
                            reader.NodeType != XmlNodeType.EndElement) {
                        
                            throw new XmlException("tag expected");
                        }

                        if (reader.NodeType == XmlNodeType.Element) {
                            tagLocalName = reader.LocalName;
                        }
                    }
                }

                // Any element still present here is unknown or out of order. Reading past the end
                // tag hands control back to the parent.
                if (! asGroup) {
                    if (reader.NodeType == XmlNodeType.Element) {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }     
                    reader.Read();
                }
            }
            else {
                    // An empty <PathPoint/> cannot hold the required pathPosition, so it is
                    // rejected.
                    throw new Asn1MissingRequiredException("pathPosition");
                }
        }

        /**
         * Encode this object into a XML stream.
         *
         * @param buffer output stream in which to encode.
         * @param elemName tag value of this complex element type.
         */
        public override void Encode(Asn1XerEncoder buffer, String elemName) {
            if (elemName == null) {
                elemName = "PathPoint";
            }

            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
	    buffer.Context.EventDispatcher.StartElement("pathPosition", -1);
            // There is no null check in the XML encoder. A missing pathPosition fails here with a
            // null reference instead of Asn1MissingRequiredException.
            pathPosition.Encode(buffer, "pathPosition");
            buffer.Context.EventDispatcher.EndElement("pathPosition", -1);
            if (pathDeltaTime != null) {
	    buffer.Context.EventDispatcher.StartElement("pathDeltaTime", -1);
                pathDeltaTime.Encode(buffer, "pathDeltaTime");
                buffer.Context.EventDispatcher.EndElement("pathDeltaTime", -1);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    
    /*
         * Elements of the ASN.1 type PathPoint
         */
        
        public DeltaReferencePosition pathPosition;
        public PathDeltaTime pathDeltaTime;
    }
}
