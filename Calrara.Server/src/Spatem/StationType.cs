using Com.Garlabex.Asn1.Runtime;
namespace Spatem
{
    /// <summary>
    /// Definition of basic integer type
    /// </summary>
    public class StationType : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
    {
        /// <summary>
        /// Value = 0
        /// </summary>
        public const int unknown = 0;
        /// <summary>
        /// Value = 1
        /// </summary>
        public const int pedestrian = 1;
        /// <summary>
        /// Value = 2
        /// </summary>
        public const int cyclist = 2;
        /// <summary>
        /// Value = 3
        /// </summary>
        public const int moped = 3;
        /// <summary>
        /// Value = 4
        /// </summary>
        public const int motorcycle = 4;
        /// <summary>
        /// Value = 5
        /// </summary>
        public const int passengerCar = 5;
        /// <summary>
        /// Value = 6
        /// </summary>
        public const int bus = 6;
        /// <summary>
        /// Value = 7
        /// </summary>
        public const int lightTruck = 7;
        /// <summary>
        /// Value = 8
        /// </summary>
        public const int heavyTruck = 8;
        /// <summary>
        /// Value = 9
        /// </summary>
        public const int trailer = 9;
        /// <summary>
        /// Value = 10
        /// </summary>
        public const int specialVehicles = 10;
        /// <summary>
        /// Value = 11
        /// </summary>
        public const int tram = 11;
        /// <summary>
        /// Value = 15
        /// </summary>
        public const int roadSideUnit = 15;
        /// <summary>
        ///  Gets the ASN.1 type name, as it appears in the ASN.1 source declaration.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "StationType";
            }
        }
        static StationType()
        {
            StationType._SetKey2(_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Empty Constructor for Integer
        /// </summary>
        public StationType()
        {
        }
        /// <summary>
        /// Value Constructor for Integer
        /// </summary>
        /// <param name="value_">
        /// long value
        /// </param>
        public StationType(long value_) : base(value_)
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
            // Any value in 0..255 is accepted, including numbers that have no named constant, such
            // as 12..14 or 16 and above.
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
            // Same bounds as Decode; the named constants are not enforced here.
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
            // The text is range-checked after parsing; it is not checked against the named
            // constants.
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
            // Rejects out-of-range values before output; values without a name are still encoded.
            if (base.mValue < 0 || base.mValue > 255)
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", base.mValue);
            }
            base.Encode(buffer, elemName);
        }
    }
}
