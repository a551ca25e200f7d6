using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace Spatem
{
    /// <summary>
    /// Sub-cause integer in the range 0 to 255. The named constants cover only 0 to 8; other values
    /// in range are still encoded and decoded.
    /// </summary>
    public class TrafficConditionSubCauseCode : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int unavailable = 0;
        public const int increasedVolumeOfTraffic = 1;
        public const int trafficJamSlowlyIncreasing = 2;
        public const int trafficJamIncreasing = 3;
        public const int trafficJamStronglyIncreasing = 4;
        public const int trafficStationary = 5;
        public const int trafficJamSlightlyDecreasing = 6;
        public const int trafficJamDecreasing = 7;
        public const int trafficJamStronglyDecreasing = 8;

        /** See {@link Asn1Object#getAsnTypeName} */
        public string AsnTypeName
        {
            get
            {
                return "TrafficConditionSubCauseCode"; 
            }
        }


        static TrafficConditionSubCauseCode()
        {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public TrafficConditionSubCauseCode () : base () { }
        public TrafficConditionSubCauseCode (long value_) : base (value_) { }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        { 
            // The constrained range 0 to 255 spans 256 values, so PER uses 8 bits. The same bounds
            // must be kept in Encode.
            base.Decode (buffer, (long)0, (long)255);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            base.Encode (buffer, (long)0, (long)255);
        }


        /// <summary>Decodes an instance of this class from the specified XML decode buffer.</summary>
        ///
        /// <param name="reader">XML decode buffer to use.</param>
        public void DecodeDocument (System.Xml.XmlReader reader)
        {

            reader.Read();
            if(!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");

            Decode(reader, false);
        }

        /** See {@link Asn1XerDecodeMethod#decode(XmlReader, bool)} */
        public void Decode (XmlReader reader, bool asGroup)
        {

            // The XML form carries the number as element text, and it is range-checked after
            // parsing.
            string _s = reader.ReadElementContentAsString();
            DecodeXER (_s,null); 

            /* Check constraint: mValue >= (long)0 and mValue <= (long)255 */ 
            if (mValue < (long)0L || mValue > (long)255L)
            {
                throw new Asn1ConsVioException ("mValue", mValue); 
            }
        }

        /// <summary>Encodes this object using the specified XER encoder.</summary>
        ///
        /// <param name="buffer">XER encoder to use.</param>
        /// <param name="elemName">Element name to use; null if the default type name is to be uses.</param>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            /* Check constraint: mValue >= (long)0 and mValue <= (long)255 */ 
            if (mValue < (long)0L || mValue > (long)255L)
            {
                throw new Asn1ConsVioException ("mValue", mValue); 
            }
            base.Encode (buffer, elemName);
        }
    }
}
