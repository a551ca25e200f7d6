namespace Spatem {
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

    
/// <summary>
/// Integer sub-cause code limited to 0..255; the named constants cover only 0..3, and other values
/// in range are still accepted.
/// </summary>
public class HumanPresenceOnTheRoadSubCauseCode : Asn1Integer, Asn1XerDecodeMethod {

    /// <summary>
    /// Member constant unavailable
    /// </summary>
    public const int unavailable = 0;
    
    /// <summary>
    /// Member constant childrenOnRoadway
    /// </summary>
    public const int childrenOnRoadway = 1;
    
    /// <summary>
    /// Member constant cyclistOnRoadway
    /// </summary>
    public const int cyclistOnRoadway = 2;
    
    /// <summary>
    /// Member constant motorcyclistOnRoadway
    /// </summary>
    public const int motorcyclistOnRoadway = 3;
    





#region Constructors

static HumanPresenceOnTheRoadSubCauseCode() {
    Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public HumanPresenceOnTheRoadSubCauseCode() {
}







public HumanPresenceOnTheRoadSubCauseCode(long value_) : base(value_) {
}

#endregion

#region Properties
    public string AsnTypeName {
        get {
            return "HumanPresenceOnTheRoadSubCauseCode";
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
    	// The bounds 0 and 255 must match the checks in both XML methods.
    	Decode(buffer, 0, 255);
    }
    
    /// <summary>
    /// Encodes this type to aligned PER form.
    /// </summary>
    /// <param name="buffer">An instance of type Asn1PerEncodeBuffer.</param>
    /// <returns>None.</returns>
    public override void Encode(Asn1PerEncodeBuffer buffer) {
    	Encode(buffer, 0, 255);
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
    /// Reads the whole element text, then checks the range after parsing.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {    	
        string val = reader.ReadElementContentAsString();
        DecodeXER(val, null);
    	if (mValue < 0 || mValue > 255) {
            throw new Asn1ConsVioException("mValue", mValue);
    	}
    }
    
        
    /// <summary>
    /// The range check runs before any XML is written.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName) {
        if (mValue < 0 || mValue > 255)
        {
            throw new Asn1ConsVioException("mValue", mValue);
        }
    	base.Encode(buffer, elemName);
    }

#endregion

}
}
