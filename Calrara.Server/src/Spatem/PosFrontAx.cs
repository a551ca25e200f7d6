namespace Spatem {
    using Com.Garlabex.Asn1.Runtime;
    using System;
    using System.Xml;
    
    /**
     * <remarks>
     * This class corresponds to ASN.1 type " PosFrontAx ". Definition of the ASN.1 type is:
     * <code>
     * PosFrontAx ::= INTEGER {
     *                  tenCentimeters (1), -- 10 cm, LSB,
     *                  unavailable    (20) -- a value outside of the range
     *                } (1..20)
     * </code>
     * </remarks>
     */
    public class PosFrontAx : Asn1Integer, Asn1XerDecodeMethod {
        /// <summary>
        /// Each unit is 10 cm, so 15 means 1.5 m. The value 20 is reserved to mean unavailable.
        /// </summary>
        public const int tenCentimeters = 1;
        public const int unavailable = 20;
        
    public String AsnTypeName {
        get { return "PosFrontAx"; }
    }

        static PosFrontAx() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PosFrontAx() {
        }
        
        /* Constructor.
         * @param value_ Initialize with value_
         */
        public PosFrontAx(long value_) : base(value_) {
        }
        /** 
         * <remarks>
         * Decode ASN.1 type "PosFrontAx" and set its value.
         * </remarks>
         * @param buffer    APER encoded message buffer to read and decode from.
         */        
    /*
     * Decode PosFrontAx from a PER encoded packet contained in buffer.
     * @param buffer	The buffer which contains the packet to be decoded
     */
    public override void Decode(Asn1PerDecodeBuffer buffer) {
        // The range 1 to 20 covers 20 values and fits in five bits under PER.
        base.Decode(buffer, 1, 20);
    }
        
        /**
         * <remarks>
         * Encode and output value of  PosFrontAx using ASN.1 PER rules.
         * </remarks>
         * @param buffer    APER encoded message buffer to encode into.
         */
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // These bounds must match Decode, because both sides derive the bit width from them.
            base.Encode(buffer, 1, 20);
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
         * Decode <code> PosFrontAxr </code>ASN.1 type from the XER encoding in a 
         * <code> XmlReader </code>. This type corresponds to the 
         * following ASN.1 definition:
         * <code>
         *  PosFrontAx ::= INTEGER {
         *                   tenCentimeters (1), -- 10 cm, LSB,
         *                   unavailable    (20) -- a value outside of the range
         *                 } (1..20)
         * </code>
         * @param reader An <code>XmlReader</code> which is connected to a 
         * XML stream containing the encoding of the object
         * to be decoded.
         * @param asGroup If true, the decoding should occur excluding the element start
         and stop tags.
         */
        public void Decode(XmlReader reader, bool asGroup) {
            String strval = reader.ReadElementContentAsString();
            DecodeXER(strval, null);
            // XML text is checked by hand against 1 to 20, because the parser applies no bounds.
            if ((mValue < 1) || (mValue > 20)) {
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
        // The range is checked before any output, so a bad value writes nothing.
        if ((mValue < 1) || (mValue > 20)) {
            throw new Asn1ConsVioException("mValue", mValue);
        }            
        base.Encode(buffer, elemName);
    }
    }
}
