/*
 * ASN.1 integer type for a wrong-way driving sub-cause, constrained to 0..255, that encodes and
 * decodes through the runtime's PER buffers and through XER XML. The PER methods hand the bounds
 * to the base class, while the XML methods check the range themselves. The named constants cover
 * only 0, 1 and 2, but any value up to 255 passes the checks.
 */
namespace Spatem
{
    using Com.Garlabex.Asn1.Runtime;
    using System.Xml;

    public class WrongWayDrivingSubCauseCode : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int unavailable = 0;
        public const int wrongLane = 1;
        public const int wrongDirection = 2;

        static WrongWayDrivingSubCauseCode()
        {
            // Passes the shared _ITS_ContainerValues array to the runtime once, before the type is
            // first used.
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public WrongWayDrivingSubCauseCode()
        {
        }

        public WrongWayDrivingSubCauseCode(long value_) : base(value_)
        {
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Bounds 0 and 0xff give 256 possible values; keep them equal to the XML checks below.
            base.Decode(buffer, 0L, 0xffL);
        }

        /// <summary>
        /// The reader must sit before the root; Read moves onto it, and anything other than a start
        /// tag throws.
        /// </summary>
        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement())
            {
                throw new Asn1Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        public void Decode(XmlReader reader, bool asGroup)
        {
            string value_ = reader.ReadElementContentAsString();
            this.DecodeXER(value_, null);
            // The range check runs after DecodeXER has stored the value, so a stored 256 or -1
            // throws Asn1ConsVioException here.
            if ((this.mValue < 0L) || (this.mValue > 0xffL))
            {
                throw new Asn1ConsVioException("mValue", this.mValue);
            }
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 0L, 0xffL);
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // Validates first, so a value outside 0..255, for instance one given to the long
            // constructor, throws before any XML is written.
            if ((this.mValue < 0L) || (this.mValue > 0xffL))
            {
                throw new Asn1ConsVioException("mValue", this.mValue);
            }
            base.Encode(buffer, elemName);
        }

        public string AsnTypeName
        {
            get
            {
                return "WrongWayDrivingSubCauseCode";
            }
        }
    }
}
