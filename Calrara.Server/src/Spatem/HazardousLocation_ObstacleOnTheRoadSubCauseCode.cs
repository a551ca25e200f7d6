namespace Spatem {
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

    
/// <summary>
/// Integer sub-cause code limited to 0..255; the named constants cover only 0..7, and other values
/// in range are still accepted.
/// </summary>
public class HazardousLocation_ObstacleOnTheRoadSubCauseCode : Asn1Integer, Asn1XerDecodeMethod {

    /// <summary>
    /// Member constant unavailable
    /// </summary>
    public const int unavailable = 0;
    
    /// <summary>
    /// Member constant shedLoad
    /// </summary>
    public const int shedLoad = 1;
    
    /// <summary>
    /// Member constant partsOfVehicles
    /// </summary>
    public const int partsOfVehicles = 2;
    
    /// <summary>
    /// Member constant partsOfTyres
    /// </summary>
    public const int partsOfTyres = 3;
    
    /// <summary>
    /// Member constant bigObjects
    /// </summary>
    public const int bigObjects = 4;
    
    /// <summary>
    /// Member constant fallenTrees
    /// </summary>
    public const int fallenTrees = 5;
    
    /// <summary>
    /// Member constant hubCaps
    /// </summary>
    public const int hubCaps = 6;
    
    /// <summary>
    /// Member constant waitingVehicles
    /// </summary>
    public const int waitingVehicles = 7;
    





#region Constructors

static HazardousLocation_ObstacleOnTheRoadSubCauseCode() {
    Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public HazardousLocation_ObstacleOnTheRoadSubCauseCode() {
}





public HazardousLocation_ObstacleOnTheRoadSubCauseCode(long value_) : base(value_) {
}



#endregion

#region Properties
    public string AsnTypeName {
        get {
            return "HazardousLocation-ObstacleOnTheRoadSubCauseCode";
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
    	// Decodes into the range 0..255; the PER encoder uses the same bounds so the field width
    	// agrees on both sides.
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
    /// The range is checked after the text is parsed, so a value such as 300 is read and then
    /// rejected.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {    	
        string val = reader.ReadElementContentAsString();
        DecodeXER(val, null);
    	if (mValue < 0 || mValue > 255) {
            throw new Asn1ConsVioException("mValue", mValue);
    	}
    }
    
        
    /// <summary>
    /// Applies the same 0..255 rule as decoding, so any value that is encoded can also be decoded.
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
