namespace Com.Garlabex.Asn1.Runtime {
    /// <summary>This class represents an ASN.1 SEQUENCE OF type.
    /// </summary>
    public class LicenseHost_id : Asn1SeqOf {

        public Asn1OctetString[] elements;

        static LicenseHost_id() {
        }

        /// <summary>Constructor.</summary>

        public LicenseHost_id() {
            // Left null until Decode runs or a caller assigns it. Encode and getLength throw on
            // null.
            elements = null;
        }

        /// <summary>Constructor.</summary>

        public LicenseHost_id(int numRecords) {
            // Slots start null and must be filled before Encode.
            elements = new Asn1OctetString [numRecords];
        }

        /// <summary>Constructor.</summary>

        public LicenseHost_id(Asn1OctetString[] elements_) {
            elements = elements_;
        }

        public string AsnTypeName {
            get { return "LicenseHost_id"; }
        }

        /// <summary>Gets the number of elements.</summary>
        /// <returns>The number of elements in the array.</returns>
        public int getLength() {
            return elements.Length;
        }

        /// <summary>Retrieves the array of elements of the sequence of.</summary>
        /// <returns>The array of elements of the sequence of.</returns>
        public override Asn1Type[] GetElementValues() {
            return elements;
        }

        /// <summary>Decodes an instance of this sequence of from the specified decode buffer.</summary>
        /// <param name="buffer">Decode buffer.</param>
        /// <param name="explicitTagging">If true, member is tagged explicitly (has tag and length fields).</param>
        /// <param name="implicitLength">Implicit length value read from type containing this member.</param>
        public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength) {
            int len = explicitTagging ? (int) Asn1Type.MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;

            System.Collections.ArrayList lelements = new System.Collections.ArrayList();

            Asn1BerDecodeContext context = new Asn1BerDecodeContext(buffer, len);
            while (!context.Expired()) {
                Asn1OctetString element = new Asn1OctetString();
                element.Decode(buffer, true, 0);

                if (element.Length < (int) 1 || element.Length > (int) 8)
                     throw new Asn1ConsVioException("elements constraint violated by ",
                        (long) element.Length);

                lelements.Add(element);
            }

            elements = new Asn1OctetString [lelements.Count];
            Asn1Util.ToArray(lelements, elements);

            // Checked after the loop, so a SEQUENCE with no contents is rejected.
            if (elements.Length < (int) 1)
                 throw new Asn1ConsVioException("elements constraint violated by ",
                    (long) elements.Length);

            // With explicit tagging and a length of -9999 from MatchTag, an end-of-contents tag
            // follows the elements and is read here.
            if (explicitTagging && (len == -9999))
                Asn1Type.MatchTag(buffer, Asn1Tag.EOC);
        }

        /// <summary>Encodes this instance of this sequence of to the specified encode buffer.</summary>
        /// <param name="buffer">Encode buffer.</param>
        /// <param name="explicitTagging">If true, member is tagged explicitly (has tag and length fields).</param>
        public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging) {
            int totalEncodedLength = (int) 0;
            int elemLen;
            int i;

            // Checked before anything is written, so an empty list leaves the buffer untouched.
            if ( elements.Length < (int) 1)
            throw new Asn1ConsVioException(
            "elements constraint violated by ",
            (long) elements.Length );

            // Walks from the last element because the tag and length are written after the
            // contents, so the buffer is built back to front. A forward loop would reverse the
            // element order.
            for (i = elements.Length-1; i >= 0; i--) {
                // An element outside 1 to 8 bytes throws after the higher-indexed elements are
                // already in the buffer.
                if ( (elements[i].Length < (int) 1) || (elements[i].Length > (int) 8) )
                    throw new Asn1ConsVioException(
                        "elements constraint violated by ",
                        (long) elements[i].Length );

                elemLen = elements[i].Encode(buffer, true);
                totalEncodedLength += elemLen;
            }

            if (explicitTagging)
                totalEncodedLength += buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, totalEncodedLength);

            return totalEncodedLength;
        }
    } // Asn1 LicenseHost_id


} // Com.Garlabex.Asn1.Runtime
