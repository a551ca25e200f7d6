/*
 * Holds a BER-encoded sequence of a required IA5 server URL, a required list of product entries
 * and any trailing extension elements, and converts it to and from bytes. Decode reads the
 * elements in order under context-specific tags 0 and 1, then gathers whatever remains of the
 * sequence into extElem1. Encode emits them last to first, adding each tag and length after its
 * content, and wraps the result in a SEQUENCE tag when explicit tagging is requested. The element
 * count, value and name accessors expose the same three fields by index for generic traversal.
 */
namespace Com.Garlabex.Asn1.Runtime
{
    public class FloatLicInfo : Asn1Seq 
    {
        private const short ContextClass = 0x80;

        public Asn1IA5String serverURL;
        public _SeqOfFloatLicProductInfo products;
        /// <summary>
        /// Collects every element found after products when decoding; it is null when none remain
        /// and is left out of the encoding when null.
        /// </summary>
        public Asn1OpenExt extElem1;

        static FloatLicInfo () {
        }

        public
        FloatLicInfo ()
        {
          Init();
        } // FloatLicInfo()

        public
        FloatLicInfo (Asn1IA5String serverURL_, _SeqOfFloatLicProductInfo products_)
        {
          serverURL = serverURL_;
          products = products_;
        } // FloatLicInfo()

        public
        FloatLicInfo (string serverURL_, _SeqOfFloatLicProductInfo products_)
        {
          serverURL = new Asn1IA5String(serverURL_);
          products = products_;
        } // FloatLicInfo()
        
        public string AsnTypeName
        {
          get
          {
            return r.fd(-1929256046);
          }
        }

        public void
        Init()
        {
          serverURL = null;
          products = null;
          extElem1 = null;
        } // Init()

        public override int
        GetElementCount()
        {
          // The count includes the extension slot, so index 2 is valid even though GetElementName
          // gives it no name.
          return(3);
        } // GetElementCount()

        public override object
        GetElementValue(int index)
        {
          switch (index) {
            case 0  : return serverURL;
            case 1  : return products;
            case 2  : return extElem1;
            default : return null;
          }
        } // GetElementValue()

        public override string
        GetElementName(int index)
        {
          switch (index) {
            case 0  : return r.fd(-1929256351);
            case 1  : return r.fd(-1929256335);
            case 2  : return null;
            default : return null;
          }
        } // GetElementName()


        /* decode methods */

        public override void
        Decode (Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
        {
	  // With explicit tagging the outer SEQUENCE tag is read here and its length is used;
	  // otherwise the caller has already consumed the tag and passes the length in.
	  int len = explicitTagging ?
            Asn1Type.MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;      
	  // Clears earlier field values so a reused object holds only what this call decodes.
	  Init();

	  Asn1BerDecodeContext context =
	    new Asn1BerDecodeContext(buffer, len);

	  IntHolder lenHolder = new IntHolder();

	  if (context.MatchElemTag(ContextClass, 0, 0, lenHolder, true)) {
	    int startIndex = buffer.ByteCount;
	    serverURL = new Asn1IA5String();
	    serverURL.Decode(buffer, false, lenHolder.mValue);
            // Checks that the string consumed exactly its declared length; a length of -9999 skips
            // the check.
            if (buffer.ByteCount - startIndex != lenHolder.mValue &&
                lenHolder.mValue != -9999) {
              throw new Asn1InvalidLengthException();                            
            }
	  }
	  else {
	    throw new Asn1MissingRequiredException(buffer);
	  }

	  if (context.MatchElemTag(ContextClass, 32, 1, lenHolder, true)) {
	    int startIndex = buffer.ByteCount;
	    products = new _SeqOfFloatLicProductInfo();
	    products.Decode(buffer, false, lenHolder.mValue);
            if (buffer.ByteCount - startIndex != lenHolder.mValue &&
                lenHolder.mValue != -9999) {
              throw new Asn1InvalidLengthException();                            
            }
            // When the products length is -9999, an end-of-contents tag is matched right after the
            // products element.
            if (lenHolder.mValue == -9999) {
              Asn1Type.MatchTag(buffer, Asn1Tag.EOC);
            }
	  }
	  else {
	    throw new Asn1MissingRequiredException(buffer);
	  }
	
	  // Any bytes left in the sequence after products are taken as extension elements and read one
	  // at a time until the context runs out.
	  if (!context.Expired()) {
	    extElem1 = new Asn1OpenExt();
	    while (!context.Expired()) {
	      extElem1.DecodeComponent(buffer);
	    }
	  }
	  else {
	    extElem1 = null;
	  }

          // An outer sequence read with length -9999 likewise has its end-of-contents tag matched
          // here.
          if (explicitTagging && len == -9999) {
            Asn1Type.MatchTag(buffer, Asn1Tag.EOC);
          }
        } // Decode()

        /* encode methods */

        public override int
        Encode (Asn1BerEncodeBuffer buffer, bool explicitTagging)
        {
	  int totalLength = 0;
	  int len;

	  // Elements are written last to first, the reverse of Decode's reading order, so each tag and
	  // length is added after the content it covers.
	  if (extElem1 != null) {
	    len = extElem1.Encode(buffer, false);
	    totalLength += len;
	  }

	  // This requires products and serverURL to be set; only extElem1 may be null here.
	  len = products.Encode(buffer, false);
	  len += buffer.EncodeTagAndLength(ContextClass, 32, 1, len);
	  totalLength += len;

	  len = serverURL.Encode(buffer, false);
	  len += buffer.EncodeTagAndLength(ContextClass, 0, 0, len);
	  totalLength += len;

	  if (explicitTagging) {
	    totalLength +=
	      buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, totalLength);
	  }

	  // The returned count covers every byte this call wrote, including the SEQUENCE header when
	  // explicit tagging is used.
	  return totalLength;
        } // Encode()

    } // class FloatLicInfo

} // namespace
