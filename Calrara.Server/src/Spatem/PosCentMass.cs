namespace Spatem {
    using Com.Garlabex.Asn1.Runtime;
    using System;
    using System.Xml;
    
    /**
     * <remarks>
     * This class corresponds to ASN.1 type " PosCentMass ". Definition of the ASN.1 type is:
     * <code>
     * PosCentMass ::= INTEGER {
     *                    tenCentimeters (1), -- 10 cm, LSB,
     *                    unavailable    (63) -- a value outside of the range
     *                  } (1..63)
     * </code>
     * </remarks>
     */
    public class PosCentMass : Asn1Integer, Asn1XerDecodeMethod {
        /// <summary>
        /// Each unit is 10 cm, so a value of 12 means 1.2 m. The value 63 is reserved to mean
        /// unavailable, not 6.3 m.
        /// </summary>
        public const int tenCentimeters = 1;
        public const int unavailable = 63;
        
    public String AsnTypeName {
        get { return "PosCentMass"; }
    }

        static PosCentMass() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PosCentMass() {
        }
        
        /* Constructor.
         * @param value_ Initialize with value_
         */
        public PosCentMass(long value_) : base(value_) {
        }
        /** 
         * <remarks>
         * Decode ASN.1 type "PosCentMass" and set its value.
         * </remarks>
         * @param buffer    APER encoded message buffer to read and decode from.
         */        
    /*
     * Decode PosCentMass from a PER encoded packet contained in buffer.
     * @param buffer	The buffer which contains the packet to be decoded
     */
    public override void Decode(Asn1PerDecodeBuffer buffer) {
        // The range 1 to 63 covers 63 values and fits in six bits. Zero is not allowed.
        base.Decode(buffer, 1, 63);
    }
        
        /**
         * <remarks>
         * Encode and output value of  PosCentMass using ASN.1 PER rules.
         * </remarks>
         * @param buffer    APER encoded message buffer to encode into.
         */
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // These bounds must stay identical to Decode, because the PER field width comes from
            // them.
            base.Encode(buffer, 1, 63);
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
         * Decode <code> PosCentMassr </code>ASN.1 type from the XER encoding in a 
         * <code> XmlReader </code>. This type corresponds to the 
         * following ASN.1 definition:
         * <code>
         *  PosCentMass ::= INTEGER {
         *                     tenCentimeters (1), -- 10 cm, LSB,
         *                     unavailable    (63) -- a value outside of the range
         *                   } (1..63)
         * </code>
         * @param reader An <code>XmlReader</code> which is connected to a 
         * XML stream containing the encoding of the object
         * to be decoded.
         * @param asGroup If true, the decoding should occur excluding the element start
         and stop tags.
         */
        public void Decode(XmlReader reader, bool asGroup) {
            String strval = reader.ReadElementContentAsString();
            // The XML path has no built-in constraint, so 1 to 63 is enforced after parsing. A
            // zero read from XML fails here.
            DecodeXER(strval, null);
            if ((mValue < 1) || (mValue > 63)) {
                throw new Asn1ConsVioException("mValue", mValue);
            }            
        }
    /*
     * Encode this object to a Xml stream.
     *
     * @param buffer	The buffer to encode into.
     * @param elemName	The tag value of this complex type.  If null, the type name is used
     */
    public override void Encode(Asn1XerEncoder buffer, string elemName) 
                                                         {
        // This checks the range before writing, which keeps the XML and PER forms consistent.
        if ((mValue < 1) || (mValue > 63)) {
            throw new Asn1ConsVioException("mValue", mValue);
        }            
        base.Encode(buffer, elemName);
    }
    }
}
