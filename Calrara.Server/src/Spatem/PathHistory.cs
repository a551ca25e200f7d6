namespace Spatem {
    using Com.Garlabex.Asn1.Runtime;
    using System;
    using System.Xml;
    using System.Collections.Generic;
    
    /**
     * <remarks>
     * This class corresponds to ASN.1 type " PathHistory ". Definition of the ASN.1 type is:
     * <code>
     * PathHistory ::= SEQUENCE (SIZE(0..40)) OF PathPoint
     * </code>
     * </remarks>
     */
    public class PathHistory : Asn1SeqOf, Asn1XerDecodeMethod {

        /// <summary>
        /// Holds the decoded or to-be-encoded points in order. The schema allows 0 to 40 of them,
        /// and the encoders read Length directly, so this must not be null when encoding.
        /// </summary>
        public PathPoint[] elements;
        
    public String AsnTypeName {
        get { return "PathHistory"; }
    }

        /// <summary>
        /// Registers the runtime key for this type before any instance is used. Every class in this
        /// module does the same in its static constructor.
        /// </summary>
        static PathHistory() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PathHistory() {
            elements = null;
        }

        /**
         * Constructor. Sets up array.
         * @param numRecords The size of the array to create.
         */
        public PathHistory (int numRecords)
        {
            // Every slot starts as null and must be filled before Encode, because the encoders
            // call each element without a null check.
            elements = new PathPoint[numRecords];
        }

        /* 
         * Constructor.
         * @param elements_ Initialize with elements array
         */
        public PathHistory(PathPoint[] elements_) {
            elements = elements_;
        }

        /**
         * Gets length of PathHistory.
         * @return length of array.
         */
        public int getLength() {
            // Throws if elements is null, for example after using the parameterless constructor
            // without assigning an array.
            return elements.Length;            
        }
    

        /**
         * Returns a reference to the array of values.
         */
        public override Asn1Type[] GetElementValues() { return elements; }
    
        /** 
         * <remarks>
         * Decode ASN.1 type "PathHistory" and set its value.
         * </remarks>
         * @param buffer    APER encoded message buffer to read and decode from.
         */
        public override void Decode(Asn1PerDecodeBuffer buffer) {
        
            // The size bounds must be set before DecodeLength so the length is read as a
            // constrained count from 0 to 40 rather than as an open length.
            buffer.SetSizeConstraint(0, 40);
            int arrayLength = (int)buffer.DecodeLength();
            // A length of zero gives an empty array, not null, so later calls to getLength and
            // Encode still work.
            elements = new  PathPoint[arrayLength];
            for (int i = 0; i < elements.Length; ++i) {
                buffer.Context.EventDispatcher.StartElement(System.String.Intern("elements"), i);
                elements[i] = new PathPoint();
                elements[i].Decode(buffer);
                buffer.Context.EventDispatcher.EndElement(System.String.Intern("elements"), i);
            }
        }
            
        
        /**
         * <remarks>
         * Encode and output value of  PathHistory using ASN.1 PER rules.
         * </remarks>
         * @param buffer    The APER encoded message buffer to encode to.
         */
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
        
            // This must match the bounds used in Decode. Otherwise a PER message written here
            // could not be read back, because the length field width comes from these bounds.
            buffer.SetSizeConstraint(0, 40);
            // A count above 40 is checked against the constraint set just above, so an oversized
            // array fails here before any element is written.
            buffer.EncodeLength(elements.Length);        
            for (int i = 0; i < elements.Length; i++) {
                buffer.Context.EventDispatcher.StartElement(System.String.Intern("element"), i);
                elements[i].Encode(buffer); 
                buffer.Context.EventDispatcher.EndElement(System.String.Intern("element"), i);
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
            // Moves onto the first node so that IsStartElement can check that the document opens
            // with an element.
            reader.Read();

            if(! reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }

            Decode(reader, false);
        }
    
        /**
         * Decode <code> PathHistoryr </code>ASN.1 type from the XER encoding in a 
         * <code> XmlReader </code>. This type corresponds to the 
         * following ASN.1 definition:
         * <code>
         *  PathHistory ::= SEQUENCE (SIZE(0..40)) OF PathPoint
         * </code>
         * @param reader An <code>XmlReader</code> which is connected to a 
         * XML stream containing the encoding of the object
         * to be decoded.
         */

        public void Decode(XmlReader reader, bool asGroup) {
            // An empty element such as <PathHistory/> has no children, so it decodes as zero
            // points in the else branch.
            if (asGroup || ! reader.IsEmptyElement) {
                if (! asGroup) {
                    reader.Read();
                    reader.MoveToContent();

                    if (reader.NodeType != XmlNodeType.Element &&
                        reader.NodeType != XmlNodeType.EndElement) {
                    
                        throw new XmlException("tag expected");
                    }
                }

                List<PathPoint> ar0 = new List<PathPoint>();

                // Collects PathPoint children until the end tag. In group mode, the first foreign
                // element ends the list and is left for the caller to read.
                while (reader.NodeType == XmlNodeType.Element) {
                    String loc = reader.LocalName;

                    if (loc.Equals("PathPoint")) {
                        PathPoint elt = new  PathPoint();
                        elt.Decode(reader, false);
                        // Skips whitespace after each point so the loop test sees the next tag
                        // rather than text.
                        reader.MoveToContent();

                        if (reader.NodeType != XmlNodeType.Element &&
                            reader.NodeType != XmlNodeType.EndElement) {
                    
                            throw new XmlException("tag expected");
                        }

                        ar0.Add(elt);
                    }
                    else {
                        if (asGroup) {
                            break;
                        }
                        else {
                            throw new Asn1XmlUnexpElemExc(loc);
                        }
                    }
                }

                // A list is used because the XML form gives no count ahead of time. The array is
                // sized only after all children are read.
                elements = new  PathPoint[ar0.Count];
                ar0.CopyTo(elements);

                if (! asGroup) {
                    // A leftover element here means an unrecognised child that the loop did not
                    // consume.
                    if (reader.NodeType == XmlNodeType.Element) {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }     
                    reader.Read();
                }
            }
            else {
                elements = new  PathPoint[0];
                reader.Read();
            }
      	    // The XML path has no size constraint from the buffer, so the 0 to 40 limit is
      	    // enforced by hand after decoding. Length can never be negative, so only the upper
      	    // bound can fail.
      	    if (elements.Length < 0 || elements.Length > 40) {
      	  	    throw new Asn1ConsVioException("elements.Length", elements.Length);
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
                elemName = "PathHistory";
            }

            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();

      	    // The count is checked after the start tag is written. A too-long array therefore
      	    // throws with a partial element already in the output.
      	    if (elements.Length < 0 || elements.Length > 40) {
      	  	    throw new Asn1ConsVioException("elements.Length", elements.Length);
			}   

            for (int i = 0; i < elements.Length; ++i) {
                buffer.Context.EventDispatcher.StartElement(
                      "elements[" + i + "]", -1);
                elements[i].Encode(buffer, "PathPoint");
                buffer.Context.EventDispatcher.EndElement(
                      "elements[" + i + "]", -1);
            }

            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }
}
