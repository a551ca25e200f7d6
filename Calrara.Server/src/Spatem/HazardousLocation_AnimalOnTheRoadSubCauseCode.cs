namespace Spatem {
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

    
/// <summary>
/// Integer sub-cause code limited to 0..255; the named constants cover only 0..4, and other values
/// in range are still accepted.
/// </summary>
public class HazardousLocation_AnimalOnTheRoadSubCauseCode : Asn1Integer, Asn1XerDecodeMethod {

    /// <summary>
    /// Member constant unavailable
    /// </summary>
    public const int unavailable = 0;
    
    /// <summary>
    /// Member constant wildAnimals
    /// </summary>
    public const int wildAnimals = 1;
    
    /// <summary>
    /// Member constant herdOfAnimals
    /// </summary>
    public const int herdOfAnimals = 2;
    
    /// <summary>
    /// Member constant smallAnimals
    /// </summary>
    public const int smallAnimals = 3;
    
    /// <summary>
    /// Member constant largeAnimals
    /// </summary>
    public const int largeAnimals = 4;
    



#region Constructors

static HazardousLocation_AnimalOnTheRoadSubCauseCode() {
    Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public HazardousLocation_AnimalOnTheRoadSubCauseCode() {
}




public HazardousLocation_AnimalOnTheRoadSubCauseCode(long value_) : base(value_) {
}

#endregion

#region Properties
    public string AsnTypeName {
        get {
            return "HazardousLocation-AnimalOnTheRoadSubCauseCode";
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
    	// With 256 possible values, each code takes one full octet in aligned PER.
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
    
    public void DecodeDocument(XmlReader reader) {
        reader.Read();
        if (!reader.IsStartElement()) {
            throw new Asn1Exception("start tag expected");
        }
        Decode(reader, false);
    }
    
    /// <summary>
    /// Reads the whole element text and then checks the range, so an out-of-range value is rejected
    /// only after the reader has moved past the element.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {    	
        string val = reader.ReadElementContentAsString();
        DecodeXER(val, null);
    	if (mValue < 0 || mValue > 255) {
            throw new Asn1ConsVioException("mValue", mValue);
    	}
    }
    
        
    /// <summary>
    /// The range is checked before writing, so an invalid value produces no output.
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
