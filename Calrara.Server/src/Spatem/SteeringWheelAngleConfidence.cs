using Com.Garlabex.Asn1.Runtime;
namespace Spatem
{
    /// <summary>
    /// Definition of basic integer type
    /// </summary>
    public class SteeringWheelAngleConfidence : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
    {
        /// <summary>
        /// Value = 1
        /// </summary>
        public const int equalOrWithinOnePointFiveDegree = 1;
        /// <summary>
        /// Value = 126
        /// </summary>
        public const int outOfRange = 126;
        /// <summary>
        /// Value = 127
        /// </summary>
        public const int unavailable = 127;
        /// <summary>
        ///  Gets the ASN.1 type name, as it appears in the ASN.1 source declaration.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "SteeringWheelAngleConfidence";
            }
        }
        static SteeringWheelAngleConfidence()
        {
            SteeringWheelAngleConfidence._SetKey2(_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Empty Constructor for Integer
        /// </summary>
        public SteeringWheelAngleConfidence()
        {
        }
        /// <summary>
        /// Value Constructor for Integer
        /// </summary>
        /// <param name="value_">
        /// long value
        /// </param>
        public SteeringWheelAngleConfidence(long value_) : base(value_)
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
            // The range starts at 1, so zero is invalid; 126 and 127 are the named out-of-range
            // and unavailable values, which lie inside 1..127.
            base.Decode(buffer, 1L, 127L);
        }
        /// <summary>
        /// Method to encode data to ASN.1 PER format for Integer
        /// </summary>
        /// <param name="buffer">
        /// Encode Buffer
        /// </param>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            // Must use the same 1..127 bounds as Decode.
            base.Encode(buffer, 1L, 127L);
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
            // Zero and negative text values are rejected here even though they parse as integers.
            if (base.mValue < 1 || base.mValue > 127)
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
            if (base.mValue < 1 || base.mValue > 127)
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", base.mValue);
            }
            base.Encode(buffer, elemName);
        }
    }
}
