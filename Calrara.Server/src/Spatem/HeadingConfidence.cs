namespace Spatem {
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

    
/// <summary>
/// Confidence is limited to 1..127; 126 and 127 are reserved markers, and the constants suggest a
/// unit of 0.1 degree, so 10 means within one degree.
/// </summary>
public class HeadingConfidence : Asn1Integer, Asn1XerDecodeMethod {

    /// <summary>
    /// Member constant equalOrWithinZeroPointOneDegree
    /// </summary>
    public const int equalOrWithinZeroPointOneDegree = 1;
    
    /// <summary>
    /// Member constant equalOrWithinOneDegree
    /// </summary>
    public const int equalOrWithinOneDegree = 10;
    
    /// <summary>
    /// Member constant outOfRange
    /// </summary>
    public const int outOfRange = 126;
    
    /// <summary>
    /// Member constant unavailable
    /// </summary>
    public const int unavailable = 127;
    



#region Constructors

static HeadingConfidence() {
    Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public HeadingConfidence() {
}



public HeadingConfidence(long value_) : base(value_) {
}



#endregion

#region Properties
    public string AsnTypeName {
        get {
            return "HeadingConfidence";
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
    	// The lower bound is 1, not 0, so a confidence of 0 is rejected both on the wire and in
    	// XML.
    	Decode(buffer, 1, 127);
    }
    
    /// <summary>
    /// Encodes this type to aligned PER form.
    /// </summary>
    /// <param name="buffer">An instance of type Asn1PerEncodeBuffer.</param>
    /// <returns>None.</returns>
    public override void Encode(Asn1PerEncodeBuffer buffer) {
    	Encode(buffer, 1, 127);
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
    /// The value is parsed from the element text, and the range is checked after the element has
    /// been consumed.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {    	
        string val = reader.ReadElementContentAsString();
        DecodeXER(val, null);
    	if (mValue < 1 || mValue > 127) {
            throw new Asn1ConsVioException("mValue", mValue);
    	}
    }
    
        
    /// <summary>
    /// Rejects 0 and values above 127 before writing.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName) {
        if (mValue < 1 || mValue > 127)
        {
            throw new Asn1ConsVioException("mValue", mValue);
        }
    	base.Encode(buffer, elemName);
    }

#endregion

}
}
