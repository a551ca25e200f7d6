/*
 * Holds a lane index from offTheRoad (-1) to 14 and converts it to and from PER and XML (XER),
 * checking those bounds on every path. The constants name only the first few values; 3 to 14 have
 * no names but are accepted.
 */
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
    public class LanePosition : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int offTheRoad = -1;
        public const int hardShoulder = 0;
        public const int outermostDrivingLane = 1;
        public const int secondLaneFromOutside = 2;

        /**
		 * Initialize from a value.
		 */
        public LanePosition(long value_)
            : base(value_)
        {
        }

        /**
		 * Default constructor.
		 */
        public LanePosition()
            : base()
        {
        }

        public string AsnTypeName
        {
            get
            {
                return "LanePosition";
            }
        }

        static LanePosition()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

    public override void Decode(Asn1PerDecodeBuffer buffer){
                // Sixteen values from -1 to 14 fit in 4 bits in PER, stored as the offset from the
                // lower bound, so -1 goes out as 0 and 14 as 15.
                Decode(buffer, offTheRoad, 14);
    }

    public override void Encode(Asn1PerEncodeBuffer buffer){
                Encode(buffer, offTheRoad, 14);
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
		// Because offTheRoad is -1, the lower check lets through exactly one negative value.
		if ((mValue < offTheRoad) || (mValue > 14))
			throw new Asn1ConsVioException ("mValue", mValue);
	}

	public override void Encode (Asn1XerEncoder buffer, string elemName) {
		if ((mValue < offTheRoad) || (mValue > 14))
			throw new Asn1ConsVioException ("mValue", mValue);
		base.Encode (buffer, elemName);
	}
}
}
