using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace Spatem {

    /// <summary>
    /// Octet string limited to 1 to 20 bytes in every encoding.
    /// </summary>
    public class PtActivationData : Asn1OctetString, Asn1XerDecodeMethod {

    	/// ASN.1 type name
    	public string AsnTypeName {
    		get {
    			return	"PtActivationData";
    		}
    	}

    	static PtActivationData() {
    		Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
    	}

    	////////////////////////////////////////////////
    	// Class constructors

    	public PtActivationData() : base ()
    	{
    	}

    	public PtActivationData(byte[] data) : base ( data )
    	{
    	}

    	public PtActivationData(byte[] data, int offset, int nbytes) : base ( data, offset, nbytes )
    	{
    	}

    	public PtActivationData(string value_) : base ( value_ )
    	{
    	}
    	////////////////////////////////////////////////
    	// Query methods - override the query method as needed for each class

    	/// Decode message from PER encoded buffer
    	public override void Decode(Asn1PerDecodeBuffer buffer) {
    		// Size bounds drive the length prefix in the packed form; the same limits are checked
    		// explicitly in the XML paths.
    		base.Decode(buffer, 1, 20);
    	}

    	/// Encode message to PER encoded buffer
    	public override void Encode(Asn1PerEncodeBuffer buffer) {
    		base.Encode(buffer, 1, 20);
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
    		// Consumes the whole element, so the reader ends up past its end tag.
    		String str = reader.ReadElementContentAsString();
    		DecodeXER(str, null, false);
    		// Checked after decoding, because the content's length is only known once parsed; an
    		// empty element fails with length 0.
    		if (Length < 1 || Length > 20) {
    			throw new Asn1ConsVioException("Length", (long) Length);
    		}
    	}

    	/// Encode message into XML
    	public override void Encode(Asn1XerEncoder buffer, string elemName) {
    		if (elemName == null)
    			elemName = "PtActivationData";
    		// Checked before writing anything, so an out-of-range value produces no partial
    		// output.
    		if (Length < 1 || Length > 20) {
    			throw new Asn1ConsVioException("Length", (long) Length);
    		}
    		base.Encode(buffer, elemName);
    	}
    }
}
