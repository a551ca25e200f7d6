namespace Spatem {
    using Com.Garlabex.Asn1.Runtime;
    using System;
    using System.Xml;
    
    /**
     * <remarks>
     * This class corresponds to ASN.1 type " PosConfidenceEllipse ". Definition of the ASN.1 type is:
     * <code>
     * PosConfidenceEllipse ::= SEQUENCE{
     *               semiMajorConfidence       SemiAxisLength,
     *               semiMinorConfidence       SemiAxisLength,
     *               semiMajorOrientation      HeadingValue,
     *               ...
     *           }
     * </code>
     * </remarks>
     */
    public class PosConfidenceEllipse : Asn1Seq, Asn1XerDecodeMethod {
        
    public String AsnTypeName {
        get { return "PosConfidenceEllipse"; }
    }

        /// <summary>
        /// Registers the shared runtime key for this type.
        /// </summary>
        static PosConfidenceEllipse() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }
        
        public PosConfidenceEllipse() { 
            Init();
        }
        
    /**
         * Constructor for all the mandatory elements in the type PosConfidenceEllipse
         * @param semiMajorConfidence_
         * @param semiMinorConfidence_
         * @param semiMajorOrientation_
         * @see SemiAxisLength
         * @see SemiAxisLength
         * @see HeadingValue
         */
        public PosConfidenceEllipse(
                SemiAxisLength semiMajorConfidence_,
                SemiAxisLength semiMinorConfidence_,
                HeadingValue semiMajorOrientation_) {
            // No Init call here. Any argument passed as null stays null and is only caught when
            // the value is encoded.
            semiMajorConfidence = semiMajorConfidence_;
            semiMinorConfidence = semiMinorConfidence_;
            semiMajorOrientation = semiMajorOrientation_;
        }

        /**
         * Constructor for all the simple and mandatory elements in the type PosConfidenceEllipse
         * @param semiMajorConfidence_
         * @param semiMinorConfidence_
         * @param semiMajorOrientation_
         * @see SemiAxisLength
         * @see SemiAxisLength
         * @see HeadingValue
         */
        public PosConfidenceEllipse(
                long semiMajorConfidence_,
                long semiMinorConfidence_,
                long semiMajorOrientation_) {
            semiMajorConfidence = new SemiAxisLength(semiMajorConfidence_);
            semiMinorConfidence = new SemiAxisLength(semiMinorConfidence_);
            semiMajorOrientation = new HeadingValue(semiMajorOrientation_);
        }

    /** Public method to set default values for this class. */
    public  void Init() {
            semiMajorConfidence = null;
            semiMinorConfidence = null;
            semiMajorOrientation = null;
        }
    /// <summary>
    /// All three fields are mandatory, so the count is fixed at three.
    /// </summary>
    public override int GetElementCount() { return 3; }

    public override Object GetElementValue(int index) {
        switch (index) {
        case 0: return semiMajorConfidence; 
        case 1: return semiMinorConfidence; 
        case 2: return semiMajorOrientation; 
        default: return null;
        }
    } 

    public override String GetElementName(int index) {
        switch (index) {
        case 0: return "semiMajorConfidence"; 
        case 1: return "semiMinorConfidence"; 
        case 2: return "semiMajorOrientation"; 
        default: return null;
        }
    } 
        /** 
         * <remarks>
         * Decode ASN.1 type "PosConfidenceEllipse" and set its value.
         * </remarks>
         * @param buffer    APER encoded message buffer to read and decode from.
         */        
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // Init first so a failed decode partway through does not leave fields from an earlier
            // message.
            Init();
	    // PER has no tags or presence bits for this type. Fields are read strictly in schema
	    // order, which must match Encode.
	    buffer.Context.EventDispatcher.StartElement("semiMajorConfidence", -1);
            semiMajorConfidence = new SemiAxisLength();
            semiMajorConfidence.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("semiMajorConfidence", -1);
	    buffer.Context.EventDispatcher.StartElement("semiMinorConfidence", -1);
            semiMinorConfidence = new SemiAxisLength();
            semiMinorConfidence.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("semiMinorConfidence", -1);
	    buffer.Context.EventDispatcher.StartElement("semiMajorOrientation", -1);
            semiMajorOrientation = new HeadingValue();
            semiMajorOrientation.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("semiMajorOrientation", -1);
        }
        
        /**
         * <remarks>
         * Encode and output value of  PosConfidenceEllipse using ASN.1 PER rules.
         * </remarks>
         * @param buffer    APER encoded message buffer to encode into.
         */
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // Each mandatory field is checked before it is written. A null partway through throws
            // after earlier fields were already written to the buffer.
            if (semiMajorConfidence!= null) {
      	        buffer.Context.EventDispatcher.StartElement("semiMajorConfidence", -1);
                semiMajorConfidence.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("semiMajorConfidence", -1);
            }
            else {
              	throw new Asn1MissingRequiredException("semiMajorConfidence");
            }
            if (semiMinorConfidence!= null) {
      	        buffer.Context.EventDispatcher.StartElement("semiMinorConfidence", -1);
                semiMinorConfidence.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("semiMinorConfidence", -1);
            }
            else {
              	throw new Asn1MissingRequiredException("semiMinorConfidence");
            }
            if (semiMajorOrientation!= null) {
      	        buffer.Context.EventDispatcher.StartElement("semiMajorOrientation", -1);
                semiMajorOrientation.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("semiMajorOrientation", -1);
            }
            else {
              	throw new Asn1MissingRequiredException("semiMajorOrientation");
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
         * Decode<code> PosConfidenceEllipse </code>ASN.1 type from the XER encoding in a 
         * <code> XmlReader </code>. This type corresponds to the 
         * following ASN.1 definition:
         * <code>
         *  PosConfidenceEllipse ::= SEQUENCE{
         *                semiMajorConfidence       SemiAxisLength,
         *                semiMinorConfidence       SemiAxisLength,
         *                semiMajorOrientation      HeadingValue,
         *                ...
         *            }
         * </code>
         * @param reader An <code>XmlReader</code> which is connected to a 
         * XML stream containing the encoding of the object
         * to be decoded.
         * @param asGroup If true, the decoding should occur excluding the element start
         and stop tags.
         */
        
        public void Decode(XmlReader reader, bool asGroup) {
            // Init resets the fields before reading, so each mandatory field is either decoded or
            // reported missing.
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

                // Each of the three fields must appear in exactly this order. A wrong name throws
                // an unexpected-element error, and a missing element throws a missing-required
                // error.
                if (reader.NodeType == XmlNodeType.Element) {
                    tagLocalName = reader.LocalName;

                    if (tagLocalName.Equals("semiMajorConfidence")) {
                        semiMajorConfidence = new SemiAxisLength();
                        semiMajorConfidence.Decode(reader, false); 
                        // MoveToContent skips whitespace so the next check sees a tag.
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
                    throw new Asn1MissingRequiredException("semiMajorConfidence");
                }
            
                if (reader.NodeType == XmlNodeType.Element) {
                    tagLocalName = reader.LocalName;

                    if (tagLocalName.Equals("semiMinorConfidence")) {
                        semiMinorConfidence = new SemiAxisLength();
                        semiMinorConfidence.Decode(reader, false); 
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
                    throw new Asn1MissingRequiredException("semiMinorConfidence");
                }
            
                if (reader.NodeType == XmlNodeType.Element) {
                    tagLocalName = reader.LocalName;

                    if (tagLocalName.Equals("semiMajorOrientation")) {
                        semiMajorOrientation = new HeadingValue();
                        semiMajorOrientation.Decode(reader, false); 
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
                    throw new Asn1MissingRequiredException("semiMajorOrientation");
                }
            
                // After the three fields, only the end tag may follow. Any extra element is
                // rejected.
                if (! asGroup) {
                    if (reader.NodeType == XmlNodeType.Element) {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }     
                    reader.Read();
                }
            }
            else {
                    // An empty element holds none of the three required fields. The first one is
                    // reported as missing.
                    throw new Asn1MissingRequiredException("semiMajorConfidence");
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
                elemName = "PosConfidenceEllipse";
            }

            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
	    buffer.Context.EventDispatcher.StartElement("semiMajorConfidence", -1);
            // There are no null checks on the XML path. A null field fails with a null reference
            // here instead of Asn1MissingRequiredException.
            semiMajorConfidence.Encode(buffer, "semiMajorConfidence");
            buffer.Context.EventDispatcher.EndElement("semiMajorConfidence", -1);
	    buffer.Context.EventDispatcher.StartElement("semiMinorConfidence", -1);
            semiMinorConfidence.Encode(buffer, "semiMinorConfidence");
            buffer.Context.EventDispatcher.EndElement("semiMinorConfidence", -1);
	    buffer.Context.EventDispatcher.StartElement("semiMajorOrientation", -1);
            semiMajorOrientation.Encode(buffer, "semiMajorOrientation");
            buffer.Context.EventDispatcher.EndElement("semiMajorOrientation", -1);
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    
    /*
         * Elements of the ASN.1 type PosConfidenceEllipse
         */
        
        public SemiAxisLength semiMajorConfidence;
        public SemiAxisLength semiMinorConfidence;
        public HeadingValue semiMajorOrientation;
    }
}
