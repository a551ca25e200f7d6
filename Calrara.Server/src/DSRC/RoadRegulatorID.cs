namespace DSRC
{
    using Com.Garlabex.Asn1.Runtime;
    using System.Xml;

    /// <summary>Generated from ASN.1 module "DSRC", starting at text line 1.</summary>
    /// <seealso cref="DSRC._DSRCValues" />
    /// <remarks>Generated from ASN.1 INTEGER type defined starting at text line 2206,
    /// column 16.</remarks>
    public class RoadRegulatorID : Asn1Integer, Asn1XerDecodeMethod
    {
        /// <summary>Annotated ASN.1 Specification text</summary>
        /// <remarks>ASN.1 Source Text:
        /// <code>
        /// RoadRegulatorID ::= INTEGER (0..65535)
        /// </code></remarks>
        public string AsnTypeName
        {
            get { return "RoadRegulatorID"; }
        }



        /// <summary>Constructor</summary>
        static RoadRegulatorID()
        {
            Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        /// <summary>Constructor</summary>
        public RoadRegulatorID()
        {
        }

        /// <summary>Constructor with initial value</summary>
        public RoadRegulatorID(long value_) : base(value_) { }

        /// <summary>Decodes this instance</summary>
        /// <param name="buffer">PER message buffer containing data to be decoded</param>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            {
                // The range 0 to 65535 makes PER write the value as a fixed-width constrained
                // integer; Encode must pass the same range or the bits will not match.
                Decode(buffer, 0, 65535);
            }
        }

        /// <summary>Encodes this instance</summary>
        /// <param name="buffer">PER message buffer for encoding output</param>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            {
                // The bounds must match Decode exactly; a value outside 0 to 65535 is rejected by
                // the runtime.
                Encode(buffer, 0, 65535);
            }
        }  // Encode

        /// <summary>Decodes an instance of this class from an XML document.</summary>
        /// <param name="reader">.NET XmlReader instance housing the ASN.1 value to be
        /// decoded</param>
        public void DecodeDocument(XmlReader reader)
        {
            reader.Read();
            if (!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");
            this.Decode(reader, false);
        }


        /// <summary>Called by a parent element to decode member values of this
        /// instance.</summary>
        /// <param name="reader">.NET XmlReader instance housing the ASN.1 value to be
        /// decoded</param>
        /// <param name="asGroup">When false, this instance will be treated as a model
        /// group; that is, the next element in the XML document will be decoded into
        /// this instance.</param>
        public void Decode(XmlReader reader, bool asGroup)
        {
            // This reads the whole element text and moves the reader past its end tag, so asGroup
            // makes no difference for this type.
            string xmlBuf0 = reader.ReadElementContentAsString();
            DecodeXER(xmlBuf0, null);
            // XER text has no implicit range, so the bounds are checked by hand after parsing; for
            // example "70000" parses but fails here.
            if (mValue < 0 || mValue > 65535)
                throw new Asn1ConsVioException("mValue", mValue);
        }

        /// <summary>Xer encodes an instance of this type.</summary>
        /// <param name="buffer">XER Encoding output stream</param>
        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // The range is checked before writing so an out-of-range value produces no partial
            // element.
            if (mValue < 0 || mValue > 65535)
                throw new Asn1ConsVioException("mValue", mValue);
            base.Encode(buffer, elemName);
        }
    }
}
