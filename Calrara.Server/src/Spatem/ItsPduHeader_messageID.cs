/*
 * Holds the header's message-type integer within 0 to 255 and converts it to and from PER and XML
 * (XER) under the same bounds; the constants name values 1 to 7, and other numbers within 0..255
 * pass the checks too. AsnTypeName reports the generic INTEGER rather than the class name.
 */
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
    public class ItsPduHeader_messageID : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int denm = 1;
        public const int cam = 2;
        public const int poi = 3;
        public const int spat = 4;
        public const int map = 5;
        public const int ivi = 6;
        public const int ev_rsr = 7;

        /**
		 * Initialize from a value.
		 */
        public ItsPduHeader_messageID(long value_)
            : base(value_)
        {
        }

        /**
		 * Default constructor.
		 */
        public ItsPduHeader_messageID()
            : base()
        {
        }

        public string AsnTypeName
        {
            get
            {
                return "INTEGER";
            }
        }

        static ItsPduHeader_messageID()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

    public override void Decode(Asn1PerDecodeBuffer buffer){
                // 256 possible values fit an 8-bit constrained field.
                Decode(buffer, 0, 255);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer){
                Encode(buffer,0,255);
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
		// The value is parsed and stored before the range check, so a rejected number such as 256
		// remains in mValue.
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
