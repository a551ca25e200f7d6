using Com.Garlabex.Asn1.Runtime;
namespace Spatem
{
    /// <summary>
    /// Definition of basic integer type
    /// </summary>
    public class SpeedValue : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
    {
        /// <summary>
        /// Value = 0
        /// </summary>
        public const int standstill = 0;
        /// <summary>
        /// Value = 1
        /// </summary>
        public const int oneCentimeterPerSec = 1;
        /// <summary>
        /// Value = 16383
        /// </summary>
        public const int unavailable = 16383;
        /// <summary>
        ///  Gets the ASN.1 type name, as it appears in the ASN.1 source declaration.
        /// </summary>
        public string AsnTypeName
        {
            get
            {
                return "SpeedValue";
            }
        }
        static SpeedValue()
        {
            SpeedValue._SetKey2(_ITS_ContainerValues._rtkey);
        }
        /// <summary>
        /// Empty Constructor for Integer
        /// </summary>
        public SpeedValue()
        {
        }
        /// <summary>
        /// Value Constructor for Integer
        /// </summary>
        /// <param name="value_">
        /// long value
        /// </param>
        public SpeedValue(long value_) : base(value_)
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
            // PER decoding reads the value as a constrained whole number in 0..16383, so the bit
            // width on the wire follows from this range; changing either bound changes the
            // encoding and breaks interoperability with existing peers.
            base.Decode(buffer, 0L, 16383L);
        }
        /// <summary>
        /// Method to encode data to ASN.1 PER format for Integer
        /// </summary>
        /// <param name="buffer">
        /// Encode Buffer
        /// </param>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            // The bounds must match those in Decode exactly, or values written here will be read
            // back differently by the decoder.
            base.Encode(buffer, 0L, 16383L);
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
            // Reads the text content of the current element and moves the reader past its end tag,
            // so the caller sees the next node afterwards.
            System.String str = reader.ReadElementContentAsString();
            base.DecodeXER(str, null);
            // The XML text is not range-checked by parsing, so values outside 0..16383 are
            // rejected here instead of being accepted silently; 16383 is the highest accepted
            // value and is also the named unavailable value.
            if (base.mValue < 0 || base.mValue > 16383)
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
            // The range is checked before writing, so an out-of-range value raises an exception
            // and no XML element is emitted for it.
            if (base.mValue < 0 || base.mValue > 16383)
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", base.mValue);
            }
            base.Encode(buffer, elemName);
        }
    }
}
