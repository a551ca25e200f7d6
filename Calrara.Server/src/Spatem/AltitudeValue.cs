/*
 * Holds an altitude in centimetres as an ASN.1 integer limited to -100000..800001, where 800001
 * means unavailable. The packed encoder and decoder pass these bounds to the base integer. The XML
 * paths check the range themselves: decoding checks after parsing, and encoding checks before any
 * output is written.
 */
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
    /// <summary>
    /// AltitudeValue ::= INTEGER {referenceEllipsoidSurface(0), oneCentimeter(1), unavailable(800001)}
    /// (-100000..800001), in centimetres.
    /// </summary>
    public class AltitudeValue : Asn1Integer, Asn1XerDecodeMethod
    {
        /// <summary>
        /// These named values are plain numbers, so the range checks treat them like any other
        /// value.
        /// </summary>
        public const int referenceEllipsoidSurface = 0;
        public const int oneCentimeter = 1;
        public const int unavailable = 800001;

        public AltitudeValue(long value_)
            : base(value_)
        {
        }

        public AltitudeValue()
            : base()
        {
        }

        public string AsnTypeName
        {
            get
            {
                return "AltitudeValue";
            }
        }

        static AltitudeValue()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            Decode(buffer, -100000, unavailable);
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            Encode(buffer, -100000, unavailable);
        }

        public void Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            string content = reader.ReadElementContentAsString();
            DecodeXER(content, null);
            // The number has already been stored when this throws, so mValue keeps the rejected
            // value.
            if ((mValue < -100000) || (mValue > unavailable))
                throw new Asn1ConsVioException("mValue", mValue);
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if ((mValue < -100000) || (mValue > unavailable))
                throw new Asn1ConsVioException("mValue", mValue);
            // This point is reached only for values inside the range, for example -250 for 2.5 m
            // below the ellipsoid.
            base.Encode(buffer, elemName);
        }
    }
}
