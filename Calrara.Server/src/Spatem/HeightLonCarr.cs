namespace Spatem {
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

    
/// <summary>
/// Height limited to 1..100, where 1 is one centimetre and 100 means unavailable, so measured
/// heights run from 1 to 99 cm.
/// </summary>
public class HeightLonCarr : Asn1Integer, Asn1XerDecodeMethod {

    /// <summary>
    /// Member constant oneCentimeter
    /// </summary>
    public const int oneCentimeter = 1;
    
    /// <summary>
    /// Member constant unavailable
    /// </summary>
    public const int unavailable = 100;
    



#region Constructors

static HeightLonCarr() {
    Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public HeightLonCarr() {
}



public HeightLonCarr(long value_) : base(value_) {
}



#endregion

#region Properties
    public string AsnTypeName {
        get {
            return "HeightLonCarr";
        }
    }
#endregion

#region User Code
#endregion

#region Implementation
    /// <summary>
    /// Decodes this type from encoded form.
    /// </summary>
    /// <param name="buffer">An instance of type Asn1PerDecodeBuffer.</param>
    /// <returns>None.</returns>
    public override void Decode(Asn1PerDecodeBuffer buffer) {
    	// The lower bound is 1, so 0 is never valid on the wire.
    	Decode(buffer, 1, 100);
    }
    
    /// <summary>
    /// Encodes this type to aligned PER form.
    /// </summary>
    /// <param name="buffer">An instance of type Asn1PerEncodeBuffer.</param>
    /// <returns>None.</returns>
    public override void Encode(Asn1PerEncodeBuffer buffer) {
    	Encode(buffer, 1, 100);
    }
    
    /// <summary>
    /// Moves the reader to the first start tag of the document; a document that does not begin with
    /// an element throws.
    /// </summary>
    public void DecodeDocument(XmlReader reader) {
        reader.Read();
        if (!reader.IsStartElement()) {
            throw new Asn1Exception("start tag expected");
        }
        Decode(reader, false);
    }
    
    /// <summary>
    /// Parses the text first and then checks the 1..100 range.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {    	
        string val = reader.ReadElementContentAsString();
        DecodeXER(val, null);
    	if (mValue < 1 || mValue > 100) {
            throw new Asn1ConsVioException("mValue", mValue);
    	}
    }
    
        
    /// <summary>
    /// Out-of-range values throw instead of being written.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName) {
        if (mValue < 1 || mValue > 100)
        {
            throw new Asn1ConsVioException("mValue", mValue);
        }
    	base.Encode(buffer, elemName);
    }

#endregion

}
}
