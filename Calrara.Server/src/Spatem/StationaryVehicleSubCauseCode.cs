using Com.Garlabex.Asn1.Runtime;
namespace Spatem
{
    /// <summary>
    /// Definition of basic integer type
    /// </summary>
    public class StationaryVehicleSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
    {
        /// <summary>
        /// Value = 0
        /// </summary>
        public const int unavailable = 0;
        /// <summary>
        /// Value = 1
        /// </summary>
        public const int humanProblem = 1;
        /// <summary>
        /// Value = 2
        /// </summary>
        public const int vehicleBreakdown = 2;
        /// <summary>
        /// Value = 3
        /// </summary>
        public const int postCrash = 3;
        /// <summary>
        /// Value = 4
        /// </summary>
        public const int publicTransportStop = 4;
        /// <summary>
        /// Value = 5
        /// </summary>
        public const int carryingDangerousGoods = 5;
        /// <summary>
        ///  Gets the ASN.1 type name, as it appears in the ASN.1 source declaration.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "StationaryVehicleSubCauseCode";
            }
        }
        static StationaryVehicleSubCauseCode()
        {
            StationaryVehicleSubCauseCode._SetKey2(_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Empty Constructor for Integer
        /// </summary>
        public StationaryVehicleSubCauseCode()
        {
        }
        /// <summary>
        /// Value Constructor for Integer
        /// </summary>
        /// <param name="value_">
        /// long value
        /// </param>
        public StationaryVehicleSubCauseCode(long value_) : base(value_)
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
            // The PER bounds 0..255 fix an eight-bit field; the named codes 0..5 are only part of
            // the accepted range, and any value up to 255 still passes.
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
            // Must use the same bounds as Decode to stay symmetric.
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
            // The XML text is parsed first and range-checked afterwards, because parsing alone
            // does not enforce 0..255.
            base.DecodeXER(str, null);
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
