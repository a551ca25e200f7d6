namespace Spatem {
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

    
/// <summary>
/// Integer sub-cause code limited to 0..255; the named constants cover only 0..5, and other values
/// in range are still accepted.
/// </summary>
public class HazardousLocation_DangerousCurveSubCauseCode : Asn1Integer, Asn1XerDecodeMethod {

    /// <summary>
    /// Member constant unavailable
    /// </summary>
    public const int unavailable = 0;
    
    /// <summary>
    /// Member constant dangerousLeftTurnCurve
    /// </summary>
    public const int dangerousLeftTurnCurve = 1;
    
    /// <summary>
    /// Member constant dangerousRightTurnCurve
    /// </summary>
    public const int dangerousRightTurnCurve = 2;
    
    /// <summary>
    /// Member constant multipleCurvesStartingWithUnknownTurningDirection
    /// </summary>
    public const int multipleCurvesStartingWithUnknownTurningDirection = 3;
    
    /// <summary>
    /// Member constant multipleCurvesStartingWithLeftTurn
    /// </summary>
    public const int multipleCurvesStartingWithLeftTurn = 4;
    
    /// <summary>
    /// Member constant multipleCurvesStartingWithRightTurn
    /// </summary>
    public const int multipleCurvesStartingWithRightTurn = 5;
    



#region Constructors

static HazardousLocation_DangerousCurveSubCauseCode() {
    Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public HazardousLocation_DangerousCurveSubCauseCode() {
}


public HazardousLocation_DangerousCurveSubCauseCode(long value_) : base(value_) {
}
#endregion

#region Properties
    public string AsnTypeName {
        get {
            return "HazardousLocation-DangerousCurveSubCauseCode";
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
    	// The bounds 0 and 255 must match the checks in both XML methods, or PER and XML would
    	// accept different values.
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
    /// The value is parsed from the text content, and the range is checked after the reader has
    /// consumed the element.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {    	
        string val = reader.ReadElementContentAsString();
        DecodeXER(val, null);
    	if (mValue < 0 || mValue > 255) {
            throw new Asn1ConsVioException("mValue", mValue);
    	}
    }
    
        
    /// <summary>
    /// Out-of-range values throw here instead of being written as XML.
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
