using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace Spatem
{
    /// <summary>
    /// IA5 string of exactly 6 characters. Both PER and XML reject any other length.
    /// </summary>
    public class VDS : Asn1IA5String, Asn1XerDecodeMethod
    {
        /** See {@link Asn1Object#getAsnTypeName} */
        public string AsnTypeName
        {
            get
            {
                return "VDS"; 
            }
        }


        static VDS()
        {
	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public VDS () : base () { }
        public VDS (string value_) : base (value_) { }

        public override void Decode (Asn1PerDecodeBuffer buffer)
        { 
            // With a fixed size of 6, PER writes no length field, so the encoder and decoder must
            // both use 6 and 6.
            base.Decode (buffer, (long)6, (long)6);
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            base.Encode (buffer, (long)6, (long)6);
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

            // Empty content gives a length of 0, which fails the exact-length check below.
            string _s = reader.ReadElementContentAsString();
            this.DecodeXER (_s,null); 

            /* Check constraint: Length == (int)6*/ 
            if (Length != (int)6)
            {
                throw new Asn1ConsVioException ("Length", (long)Length); 
            }
        }

        /// <summary>Encodes this object using the specified XER encoder.</summary>
        ///
        /// <param name="buffer">XER encoder to use.</param>
        /// <param name="elemName">Element name to use; null if the default type name is to be uses.</param>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // The default element name is set before the length check, and nothing is written to
            // the buffer if the check fails.
            if (elemName == null) elemName = "VDS";

            /* Check constraint: Length == 6*/ 
            if (Length != (int)6)
            {
                throw new Asn1ConsVioException ("Length", (long)Length); 
            }
            base.Encode (buffer, elemName);
        }
    }
}
