/*
 * Wraps an IA5String limited to 1 to 3 characters and encodes or decodes it in PER and XER. The
 * PER paths pass the size bounds to the base routines, and the XER paths check the length
 * themselves.
 */
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace Spatem
{
    /// <summary>
    /// WMInumber ::= IA5String (SIZE(1..3)), the World Manufacturer Identifier.
    /// </summary>
    public class WMInumber : Asn1IA5String, Asn1XerDecodeMethod
    {
        public string AsnTypeName
        {
            get
            {
                return "WMInumber";
            }
        }

        static WMInumber()
        {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public WMInumber () : base () { }
        public WMInumber (string value_) : base (value_) { }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        {
            base.Decode (buffer, (long)1, (long)3);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            base.Encode (buffer, (long)1, (long)3);
        }

        public void Decode (XmlReader reader, bool asGroup)
        {
            string _s = reader.ReadElementContentAsString();
            this.DecodeXER (_s, null);
            // This runs after DecodeXER, so it tests the decoded text. ABCD has length 4 and
            // throws Asn1ConsVioException, and so does an empty element, with length 0.
            if (Length < 1 || Length > 3)
            {
                throw new Asn1ConsVioException ("Length", (long)Length);
            }
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (elemName == null) elemName = "WMInumber";
            // A bad length throws before the base encoder is called, so nothing is written for a
            // value that breaks the constraint.
            if (Length < 1 || Length > 3)
            {
                throw new Asn1ConsVioException ("Length", (long)Length);
            }
            base.Encode (buffer, elemName);
        }
    }
}
