namespace Spatem {
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

    
/// <summary>
/// Heading in tenths of a degree from north, 0..3601, with 3601 meaning unavailable; for example,
/// east is 90.0 degrees, stored as 900.
/// </summary>
public class HeadingValue : Asn1Integer, Asn1XerDecodeMethod {

    /// <summary>
    /// Member constant wgs84North
    /// </summary>
    public const int wgs84North = 0;
    
    /// <summary>
    /// Member constant wgs84East
    /// </summary>
    public const int wgs84East = 900;
    
    /// <summary>
    /// Member constant wgs84South
    /// </summary>
    public const int wgs84South = 1800;
    
    /// <summary>
    /// Member constant wgs84West
    /// </summary>
    public const int wgs84West = 2700;
    
    /// <summary>
    /// Member constant unavailable
    /// </summary>
    public const int unavailable = 3601;
    





#region Constructors

static HeadingValue() {
    Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public HeadingValue() {
}








public HeadingValue(long value_) : base(value_) {
}


#endregion

#region Properties
    public string AsnTypeName {
        get {
            return "HeadingValue";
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
    	// A range of 3602 values needs 12 bits in PER; the bounds must stay the same in all four
    	// methods.
    	Decode(buffer, 0, 3601);
    }
    
    /// <summary>
    /// Encodes this type to aligned PER form.
    /// </summary>
    /// <param name="buffer">An instance of type Asn1PerEncodeBuffer.</param>
    /// <returns>None.</returns>
    public override void Encode(Asn1PerEncodeBuffer buffer) {
    	Encode(buffer, 0, 3601);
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
    /// Values above 3601, such as 3700, are rejected after parsing.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {    	
        string val = reader.ReadElementContentAsString();
        DecodeXER(val, null);
    	if (mValue < 0 || mValue > 3601) {
            throw new Asn1ConsVioException("mValue", mValue);
    	}
    }
    
        
    /// <summary>
    /// The range is checked before writing, so the XML output always stays within 0..3601.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName) {
        if (mValue < 0 || mValue > 3601)
        {
            throw new Asn1ConsVioException("mValue", mValue);
        }
    	base.Encode(buffer, elemName);
    }

#endregion

}
}
