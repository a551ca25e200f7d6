namespace Spatem {
    using Com.Garlabex.Asn1.Runtime;
    using System;
    using System.Xml;
    
    /**
     * <remarks>
     * This class corresponds to ASN.1 type " PerformanceClass ". Definition of the ASN.1 type is:
     * <code>
     * PerformanceClass ::= INTEGER (0..7)
     * </code>
     * </remarks>
     */
    public class PerformanceClass : Asn1Integer, Asn1XerDecodeMethod {
        /// <summary>
        /// These named values cover only 0 to 2. The encoders and decoders still accept any value
        /// from 0 to 7.
        /// </summary>
        public const int unavailable = 0;
        public const int performanceClassA = 1;
        public const int performanceClassB = 2;
        
    public String AsnTypeName {
        get { return "PerformanceClass"; }
    }

        static PerformanceClass() {
            _SetKey2(_ITS_ContainerValues._rtkey);
        }

        public PerformanceClass() {
        }
        
        /* Constructor.
         * @param value_ Initialize with value_
         */
        public PerformanceClass(long value_) : base(value_) {
        }
        /** 
         * <remarks>
         * Decode ASN.1 type "PerformanceClass" and set its value.
         * </remarks>
         * @param buffer    APER encoded message buffer to read and decode from.
         */        
    /*
     * Decode PerformanceClass from a PER encoded packet contained in buffer.
     * @param buffer	The buffer which contains the packet to be decoded
     */
    public override void Decode(Asn1PerDecodeBuffer buffer) {
        // A PER constrained integer from 0 to 7 takes three bits. Values outside this range are
        // rejected by the runtime.
        base.Decode(buffer, 0, 7);
    }
        
        /**
         * <remarks>
         * Encode and output value of  PerformanceClass using ASN.1 PER rules.
         * </remarks>
         * @param buffer    APER encoded message buffer to encode into.
         */
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            // Must use the same 0 to 7 bounds as Decode, because the bit width is derived from
            // them.
            base.Encode(buffer, 0, 7);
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
         * Decode <code> PerformanceClassr </code>ASN.1 type from the XER encoding in a 
         * <code> XmlReader </code>. This type corresponds to the 
         * following ASN.1 definition:
         * <code>
         *  PerformanceClass ::= INTEGER (0..7)
         * </code>
         * @param reader An <code>XmlReader</code> which is connected to a 
         * XML stream containing the encoding of the object
         * to be decoded.
         * @param asGroup If true, the decoding should occur excluding the element start
         and stop tags.
         */
        public void Decode(XmlReader reader, bool asGroup) {
            // Reads the text and moves past the end tag. The asGroup parameter has no effect for
            // this simple type.
            String strval = reader.ReadElementContentAsString();
            DecodeXER(strval, null);
            // XER text carries no bounds, so the 0 to 7 range is checked by hand after parsing.
            if ((mValue < 0) || (mValue > 7)) {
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
        // The range is checked before anything is written, so a bad value leaves no partial
        // element in the output.
        if ((mValue < 0) || (mValue > 7)) {
            throw new Asn1ConsVioException("mValue", mValue);
        }            
        base.Encode(buffer, elemName);
    }
    }
}
