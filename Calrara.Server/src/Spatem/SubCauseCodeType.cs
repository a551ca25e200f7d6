using Com.Garlabex.Asn1.Runtime;
namespace Spatem
{
    /// <summary>
    /// Specialized basic integer type
    /// </summary>
    public class SubCauseCodeType : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
    {
        /// <summary>
        ///  Gets the ASN.1 type name, as it appears in the ASN.1 source declaration.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "SubCauseCodeType";
            }
        }
        static SubCauseCodeType()
        {
            SubCauseCodeType._SetKey2(_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Empty Constructor for Integer
        /// </summary>
        public SubCauseCodeType()
        {
        }
        /// <summary>
        /// Value Constructor for Integer
        /// </summary>
        /// <param name="value_">
        /// long value
        /// </param>
        public SubCauseCodeType(long value_) : base(value_)
        {
        }
        /// <summary>
        /// Method to decode ASN.1 encoded data for Integer
        /// </summary>
        /// <param name="buffer">
        /// Decode Buffer
        /// </param>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            // The field is eight bits wide, spanning 0..255; there are no named values, so every
            // value in range is accepted.
            base.Decode(buffer, 0L, 255L);
        }
        /// <summary>
        /// Method to encode data to ASN.1 PER format for Integer
        /// </summary>
        /// <param name="buffer">
        /// Encode Buffer
        /// </param>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            // Same bounds as Decode so that encoded values are read back unchanged.
            base.Encode(buffer, 0L, 255L);
        }
        ///<summary>
        /// XERDecode for Integer
        ///</summary>
        ///<param name="reader">
        /// XmlReader to parse xer document from
        ///</param>
        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            reader.Read();
            if ( ! reader.IsStartElement())
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
            }
            Decode(reader, false);
        }
        /// <summary>
        /// XERDecode for Integer
        /// </summary>
        /// <param name="reader">
        /// XMLReader to parse
        /// </param>
        /// <param name="asGroup">
        /// true if type is being decoded as an element group
        /// </param>
        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            System.String str = reader.ReadElementContentAsString();
            base.DecodeXER(str, null);
            // The XML text is parsed and then checked against 0..255, because parsing does not
            // enforce the range.
            if (base.mValue < 0 || base.mValue > 255)
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", base.mValue);
            }
        }
        ///<summary>
        /// Encode Method for Integer
        ///</summary>
        ///<param name="buffer">
        /// Encode Buffer.
        ///</param>
        ///<param name="elemName">
        /// element name.
        ///</param>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, System.String elemName)
        {
            // Out-of-range values throw before any output is written.
            if (base.mValue < 0 || base.mValue > 255)
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", base.mValue);
            }
            base.Encode(buffer, elemName);
        }
    }
}
