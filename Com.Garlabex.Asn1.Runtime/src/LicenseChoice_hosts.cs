/*
 * Holds a list of LicenseHost values and converts it to and from BER as a SEQUENCE OF, with every
 * element wrapped in the constructed context tag [0]. Decode rebuilds the array from the buffer
 * and Encode writes it back, while GetElementValues hands the same array to the base class.
 */
using System.Collections;
using Com.Garlabex.Asn1.Runtime;

namespace Com.Garlabex.Asn1.Runtime
{
/**************************************************************
 * 
 *    LicenseChoice_hosts
 *    This class was generated from the ASN.1 type LicenseChoice_hosts
 * 
 *************************************************************/
public class LicenseChoice_hosts : Asn1SeqOf
{
    /// <summary>
    /// Stays null after the default constructor until Decode or a caller assigns it, and both
    /// getLength and Encode read its Length.
    /// </summary>
    public LicenseHost[] elements;

    public LicenseChoice_hosts()
    {
        elements = null;
    }

    public LicenseChoice_hosts(int numRecords)
    {
        elements = new LicenseHost[numRecords];
    }

    public LicenseChoice_hosts(LicenseHost[] elements_)
    {
        elements = elements_;
    }

    /**
     * 
     * @return ASN.1 type name for this class
     */
    public  string AsnTypeName
    {
        get
        {
            return "LicenseChoice_hosts";
        }
    }

    public int getLength()
    {
        return elements.Length;
    }

    public override Asn1Type[] GetElementValues()
    {
        return elements;
    }

	/**
	 * This module performs BER decoding of type LicenseChoice_hosts.
	 *
	 */

	public override void Decode(Asn1BerDecodeBuffer buffer,
				bool explicitTagging,
				int implicitLength)
	{
		// Without explicit tagging the caller has already read the outer tag and passes its length
		// in here.
		int seqTagLen = (explicitTagging) ? 
			Asn1Type.MatchTag(buffer, Asn1Tag.SEQUENCE) 
			: implicitLength;

		ArrayList dl = new ArrayList();

		Asn1BerDecodeContext lcxt = new Asn1BerDecodeContext(buffer, seqTagLen);
		LicenseHost s;
		int llen = 0;

		while (!lcxt.Expired())
		{
			// Each element must carry tag [0] constructed (class 128, form 32), and the length
			// read here is used to decode the LicenseHost implicitly.
			llen = Asn1Type.MatchTag(buffer, (short)128, (short)32, 0);
			
			s = new LicenseHost();
			s.Decode(buffer, false, llen);
			dl.Add(s);

			// A length of -9999 marks an indefinite length, so the element's end-of-contents
			// octets are consumed before the next tag is read.
			if (llen == -9999)
				Asn1Type.MatchTag(buffer, Asn1Tag.EOC);

		}
		elements = new LicenseHost[dl.Count];
		Asn1Util.ToArray(dl,elements);

		if (explicitTagging && seqTagLen == -9999)
			Asn1Type.MatchTag(buffer, Asn1Tag.EOC);

	}

	/**
	 * This module performs BER encoding of type LicenseChoice_hosts.
	 *
	 */

	public override int Encode( Asn1BerEncodeBuffer buffer,
		 bool explicitTagging)
	{
		int totalLen = 0;
		int encodeLen = 0;  

		// Contents are written before their tag and length, so the buffer fills back to front, and
		// starting at the last element keeps the original order in the output.
		for (int i1 = elements.Length-1; i1 >= 0; i1--) 
		{
			encodeLen = elements[i1].Encode(buffer, false);
     
			encodeLen += buffer.EncodeTagAndLength((short)128, (short)32, 0, encodeLen);
			totalLen += encodeLen;

		}

		if (explicitTagging)
		{
			totalLen += buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, totalLen);
		}

		return(totalLen);
	}
}
}
