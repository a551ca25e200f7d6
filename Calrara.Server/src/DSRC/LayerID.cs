/// <summary>
/// Contains the definition for base ASN.1 type LayerID
/// </summary>

namespace DSRC {
using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

    /// <summary>
    /// Integer constrained to the closed range 0..100 in both PER and XML forms; out-of-range
    /// values raise Asn1ConsVioException.
    /// </summary>
    public class LayerID : Asn1Integer, Asn1XerDecodeMethod {

        public string AsnTypeName {
            get { return "LayerID"; }
        }

        static LayerID() {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        public LayerID () {
        }

        public LayerID (long value_) :
            base (value_) {
        }

        public override void Decode (Asn1PerDecodeBuffer buffer) {
            // PER reads the value as a constrained whole number with bounds 0 and 100, so the bit
            // width follows from that range and must match the encoder.
            base.Decode (buffer, 0L, 100L);
        }
    

        public override void Encode (Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 0L, 100L);
        }

        /// <summary>
        /// Advances to the first node before the range-checked decode; anything other than a start
        /// element is rejected.
        /// </summary>
        public void DecodeDocument(XmlReader reader) {
            reader.Read();
            if (!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");
            Decode(reader, false);
        }

    
        /// <summary>
        /// Decodes an ASN.1 integer type value from the XML reader
        /// </summary>
        /// <param name="reader">The XML reader.</param>
        /// <param name="asGroup">If false the outer enclosing tags are parsed.</param>
        public void Decode (XmlReader reader, bool asGroup) {
            string dataStr = reader.ReadElementContentAsString();

            DecodeXER(dataStr, (string)null);
            // XML text is parsed first and checked afterwards, so a value such as 150 is stored in
            // mValue before the exception is thrown.
            if (mValue < 0L || mValue > 100L) {
                throw new Asn1ConsVioException ("mValue", mValue);
            }
        }

        public override void Encode (Asn1XerEncoder buffer, String elemName) {
            // The range is checked before any output is written, so a failed encode leaves nothing
            // partial in the buffer.
            if (mValue < 0L || mValue > 100L) {
                throw new Asn1ConsVioException ("mValue", mValue);
            }

            base.Encode (buffer, elemName);
        }

    } // class LayerID

} // namespace DSRC namespace
