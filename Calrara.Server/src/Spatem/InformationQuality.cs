/*
 * Holds an integer limited to the range from the constant unavailable (0) to highest (7) and
 * converts it to and from PER and XML (XER), with the same bounds applied on every path. The
 * constants double as the range limits, so changing unavailable or highest changes both the PER
 * field and which XML values are accepted.
 */
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
    public class InformationQuality : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int unavailable = 0;
        public const int lowest = 1;
        public const int highest = 7;

        /**
		 * Initialize from a value.
		 */
        public InformationQuality(long value_)
            : base(value_)
        {
        }

        /**
		 * Default constructor.
		 */
        public InformationQuality()
            : base()
        {
        }

        public string AsnTypeName
        {
            get
            {
                return "InformationQuality";
            }
        }

        static InformationQuality()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

    /// <summary>
    /// Eight values from 0 to 7 fit a 3-bit constrained field in PER.
    /// </summary>
    public override void Decode(Asn1PerDecodeBuffer buffer){
                Decode(buffer, unavailable, highest);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer){
                Encode(buffer, unavailable, highest);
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
		if ((mValue < unavailable) || (mValue > highest))
			throw new Asn1ConsVioException ("mValue", mValue);
	}

	/// <summary>
	/// Checking before the base call means nothing is written for a value such as 8.
	/// </summary>
	public override void Encode (Asn1XerEncoder buffer, string elemName) {
		if ((mValue < unavailable) || (mValue > highest))
			throw new Asn1ConsVioException ("mValue", mValue);
		base.Encode (buffer, elemName);
	}
}

}
