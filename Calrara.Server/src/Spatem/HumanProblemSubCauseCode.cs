/*
 * Holds an integer in the range 0 to 255 and converts it to and from PER and XML (XER), applying
 * the same bounds on every path; the three constants name particular values inside that range. PER
 * goes through the base class's constrained Decode and Encode with the bounds passed in, while XER
 * reads the element text and parses it with DecodeXER.
 */
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
    public class HumanProblemSubCauseCode : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int unavailable = 0;
        public const int glycemiaProblem = 1;
        public const int heartProblem = 2;

        /**
		 * Initialize from a value.
		 */
        public HumanProblemSubCauseCode(long value_)
            : base(value_)
        {
        }

        /**
		 * Default constructor.
		 */
        public HumanProblemSubCauseCode()
            : base()
        {
        }

        public string AsnTypeName
        {
            get
            {
                return "HumanProblemSubCauseCode";
            }
        }

        static HumanProblemSubCauseCode()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

    /// <summary>
    /// The bounds 0..255 span 256 values, so the constrained number fits in 8 bits.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer){
                Decode(buffer, 0, 255);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer){
                Encode(buffer, 0, 255);
    }
    public void DecodeDocument (System.Xml.XmlReader reader) {
		// advance to the document element */
		reader.Read ();
		if (reader.IsStartElement() == false)
			throw new Asn1Exception ("start tag expected");
		Decode (reader, false);
	}

	public void Decode(System.Xml.XmlReader reader, bool asGroup) {
		string content = reader.ReadElementContentAsString();
		DecodeXER (content, null);
		// The check runs after parsing, so an out-of-range value such as 300 is already stored in
		// mValue when the exception is thrown.
		if ((mValue < 0) || (mValue > 255))
			throw new Asn1ConsVioException ("mValue", mValue);
	}

	public override void Encode (Asn1XerEncoder buffer, string elemName) {
		if ((mValue < 0) || (mValue > 255))
			throw new Asn1ConsVioException ("mValue", mValue);
		base.Encode (buffer, elemName);
	}
}

}
