namespace Spatem {
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

    
/// <summary>
/// Integer sub-cause code limited to 0..255; the named constants cover only 0..9, and other values
/// in range are still accepted.
/// </summary>
public class HazardousLocation_SurfaceConditionSubCauseCode : Asn1Integer, Asn1XerDecodeMethod {

    /// <summary>
    /// Member constant unavailable
    /// </summary>
    public const int unavailable = 0;
    
    /// <summary>
    /// Member constant rockfalls
    /// </summary>
    public const int rockfalls = 1;
    
    /// <summary>
    /// Member constant earthquakeDamage
    /// </summary>
    public const int earthquakeDamage = 2;
    
    /// <summary>
    /// Member constant sewerCollapse
    /// </summary>
    public const int sewerCollapse = 3;
    
    /// <summary>
    /// Member constant subsidence
    /// </summary>
    public const int subsidence = 4;
    
    /// <summary>
    /// Member constant snowDrifts
    /// </summary>
    public const int snowDrifts = 5;
    
    /// <summary>
    /// Member constant stormDamage
    /// </summary>
    public const int stormDamage = 6;
    
    /// <summary>
    /// Member constant burstPipe
    /// </summary>
    public const int burstPipe = 7;
    
    /// <summary>
    /// Member constant volcanoEruption
    /// </summary>
    public const int volcanoEruption = 8;
    
    /// <summary>
    /// Member constant fallingIce
    /// </summary>
    public const int fallingIce = 9;
    





#region Constructors

static HazardousLocation_SurfaceConditionSubCauseCode() {
    Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public HazardousLocation_SurfaceConditionSubCauseCode() {
}









public HazardousLocation_SurfaceConditionSubCauseCode(long value_) : base(value_) {
}




#endregion

#region Properties
    public string AsnTypeName {
        get {
            return "HazardousLocation-SurfaceConditionSubCauseCode";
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
    	// With the range 0..255, each value fits in one octet in aligned PER.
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
    /// Reads the element text as a decimal integer and checks its range after parsing.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {    	
        string val = reader.ReadElementContentAsString();
        DecodeXER(val, null);
    	if (mValue < 0 || mValue > 255) {
            throw new Asn1ConsVioException("mValue", mValue);
    	}
    }
    
        
    /// <summary>
    /// Out-of-range values throw before anything is written.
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
