using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace Spatem
{
    /// <summary>
    /// Sub-cause integer in the range 0 to 255. Only 0 to 8 are named, but any value in range is
    /// accepted.
    /// </summary>
    public class VehicleBreakdownSubCauseCode : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int unavailable = 0;
        public const int lackOfFuel = 1;
        public const int lackOfBatteryPower = 2;
        public const int engineProblem = 3;
        public const int transmissionProblem = 4;
        public const int engineCoolingProblem = 5;
        public const int brakingSystemProblem = 6;
        public const int steeringProblem = 7;
        public const int tyrePuncture = 8;

        /** See {@link Asn1Object#getAsnTypeName} */
        public string AsnTypeName
        {
            get
            {
                return "VehicleBreakdownSubCauseCode"; 
            }
        }


        static VehicleBreakdownSubCauseCode()
        {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public VehicleBreakdownSubCauseCode () : base () { }
        public VehicleBreakdownSubCauseCode (long value_) : base (value_) { }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        { 
            // The range 0 to 255 uses 8 bits in PER. It must stay identical to the Encode bounds.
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

            // The value is read from element text and range-checked after parsing, just as in the
            // XML encode path.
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
