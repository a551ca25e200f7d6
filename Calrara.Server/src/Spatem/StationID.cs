using Com.Garlabex.Asn1.Runtime;
namespace Spatem
{
    /// <summary>
    /// Definition of basic integer type
    /// </summary>
    public class StationID : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
    {
        /// <summary>
        ///  Gets the ASN.1 type name, as it appears in the ASN.1 source declaration.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "StationID";
            }
        }
        static StationID()
        {
            StationID._SetKey2(_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Empty Constructor for Integer
        /// </summary>
        public StationID()
        {
        }
        /// <summary>
        /// Value Constructor for Integer
        /// </summary>
        /// <param name="value_">
        /// long value
        /// </param>
        public StationID(long value_) : base(value_)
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
            // The upper bound 4294967295 is the full unsigned 32-bit range, which is why the value
            // is held as a long rather than an int.
            base.Decode(buffer, 0L, 4294967295L);
        }
        /// <summary>
        /// Method to encode data to ASN.1 PER format for Integer
        /// </summary>
        /// <param name="buffer">
        /// Encode Buffer
        /// </param>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            // Must use the same bounds as Decode, or encoded identifiers would be read back
            // differently.
            base.Encode(buffer, 0L, 4294967295L);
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
            // The comparison uses a long literal because 4294967295 does not fit in an int.
            if (base.mValue < 0 || base.mValue > 4294967295L)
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
            // Values outside the unsigned 32-bit range throw before any element is written.
            if (base.mValue < 0 || base.mValue > 4294967295L)
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", base.mValue);
            }
            base.Encode(buffer, elemName);
        }
    }
}
