/*
 * Holds the header's protocol version as an integer within 0 to 255, encoded and decoded through
 * PER and XML (XER) with the same bounds on each path; currentVersion names the value 1, but
 * nothing here requires it. AsnTypeName reports the generic INTEGER.
 */
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
    public class ItsPduHeader_protocolVersion : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int currentVersion = 1;

        /**
		 * Initialize from a value.
		 */
        public ItsPduHeader_protocolVersion(long value_)
            : base(value_)
        {
        }

        /**
		 * Default constructor.
		 */
        public ItsPduHeader_protocolVersion()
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

        static ItsPduHeader_protocolVersion()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

    public override void Decode(Asn1PerDecodeBuffer buffer){
                // The bounds 0..255 give 256 values, an 8-bit constrained field.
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
		// ReadElementContentAsString reads the text and moves the reader past the closing tag,
		// which ItsPduHeader relies on before it looks for the next field.
		string content = reader.ReadElementContentAsString();
		DecodeXER (content, null);
		if ((mValue < 0) || (mValue > 255))
			throw new Asn1ConsVioException ("mValue", mValue);
	}

	public override void Encode (Asn1XerEncoder buffer, string elemName) {
		// The check comes before base.Encode, so a value such as 256 writes no XML at all.
		if ((mValue < 0) || (mValue > 255))
			throw new Asn1ConsVioException ("mValue", mValue);
		base.Encode (buffer, elemName);
	}
}

}
