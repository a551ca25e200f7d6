/*
 * Holds an integer constrained to 0..255 and encodes it in PER or XML, with the range checked on
 * XML decode and encode. The three constants name known codings, but values are not checked
 * against them.
 */
using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace Spatem {

    public class PtActivationType : Asn1Integer, Asn1XerDecodeMethod {

        /// ASN.1 type name
        public string AsnTypeName {
            get {
                return "PtActivationType";
            }
        }

        static PtActivationType() {
            Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }

        public const System.Int32 undefinedCodingType = 0;

        public const System.Int32 r09_16CodingType = 1;

        public const System.Int32 vdv_50149CodingType = 2;

        public PtActivationType () {
        }

        public PtActivationType (System.Int64 value_) : base ( value_ ) {
        }

        /// Decode message from PER encoded buffer
        public override void Decode(Asn1PerDecodeBuffer buffer) {
            // Decode and Encode must pass the same bounds, 0 and 255, so the PER field width
            // agrees in both directions.
            base.Decode(buffer, 0, 255);
        }

        /// Encode message to PER encoded buffer
        public override void Encode(Asn1PerEncodeBuffer buffer) {
            base.Encode(buffer, 0, 255);
        }

        /// Decode XML encoded message from XmlReader
        public void DecodeDocument(XmlReader reader) {
            // Move past start tag
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Asn1Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// Decode XML encoded message from XmlReader - helper function
        public void Decode(XmlReader reader, System.Boolean asGroup) {
            String str = reader.ReadElementContentAsString();
            // The text is parsed first and checked afterwards. For example, 300 is accepted by the
            // parser and then rejected with Asn1ConsVioException; asGroup is ignored.
            DecodeXER(str, null);
            if (mValue < 0L || mValue > 255L) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
        }

        /// Encode message into XML
        public override void Encode(Asn1XerEncoder buffer, string elemName) {
            // Checks before calling the base encoder, so an out-of-range value writes nothing from
            // this call.
            if (mValue < 0L || mValue > 255L) {
                throw new Asn1ConsVioException("mValue", mValue);
            }
            base.Encode(buffer, elemName);
        }
    }
}
