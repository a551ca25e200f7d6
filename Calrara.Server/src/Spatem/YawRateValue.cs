/*
 * ASN.1 integer for a yaw rate, constrained to -32766..32767, encoded and decoded through the
 * runtime's PER buffers and XER XML. The named constants mark one step to the right as -1,
 * straight as 0, one step to the left as 1, and unavailable as 32767, the top of the range. The
 * PER methods pass the bounds to the base class, while the XML methods check them directly.
 */
namespace Spatem
{
    using Com.Garlabex.Asn1.Runtime;
    using System.Xml;

    public class YawRateValue : Asn1Integer, Asn1XerDecodeMethod
    {
        public const int degSec_000_01ToRight = -1;
        public const int straight = 0;
        public const int degSec_000_01ToLeft = 1;
        public const int unavailable = 0x7fff;

        static YawRateValue()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public YawRateValue()
        {
        }

        public YawRateValue(long value_) : base(value_)
        {
        }

        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // The range -32766..32767 holds 65534 values; the PER and XML methods repeat the same
            // bounds, so changing one means changing all four.
            base.Decode(buffer, -32766L, 0x7fffL);
        }

        /// <summary>
        /// The reader must sit before the root element; anything other than a start tag after Read
        /// throws.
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
            // Checked after DecodeXER stores the value, so -32767, one below the lower bound,
            // throws Asn1ConsVioException even though it fits a 16-bit signed integer.
            if ((this.mValue < -32766L) || (this.mValue > 0x7fffL))
            {
                throw new Asn1ConsVioException("mValue", this.mValue);
            }
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, -32766L, 0x7fffL);
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // The same bounds guard XML output, so an out-of-range value throws before anything is
            // written.
            if ((this.mValue < -32766L) || (this.mValue > 0x7fffL))
            {
                throw new Asn1ConsVioException("mValue", this.mValue);
            }
            base.Encode(buffer, elemName);
        }

        public string AsnTypeName
        {
            get
            {
                return "YawRateValue";
            }
        }
    }
}
