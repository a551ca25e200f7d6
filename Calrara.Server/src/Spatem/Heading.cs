/*
 * Holds a heading made of two required, ordered parts, headingValue then headingConfidence, and
 * converts it to and from aligned PER and XML. Init clears both parts, and each decode calls it
 * first, so no part survives from an earlier decode. PER and XML both process the parts in the
 * same fixed order, and the PER paths bracket each part with StartElement and EndElement on the
 * buffer's event dispatcher. The element accessors expose the two parts by index for generic code
 * on the Asn1Seq base.
 */
namespace Spatem {

using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

    
public class Heading : Asn1Seq, Asn1XerDecodeMethod {

    /// <summary>
    /// Range checks happen only when encoding or decoding, in HeadingValue (0 to 3601) and
    /// HeadingConfidence (1 to 127), not when a value is assigned here.
    /// </summary>
    public HeadingValue headingValue  ;
    public HeadingConfidence headingConfidence  ;

#region Init


/// <summary>
/// Resets both parts to null. This is called by the default constructor and at the start of each
/// Decode.
/// </summary>
public void Init() {
    headingValue  = null ;
    headingConfidence  = null ;
}
#endregion

#region Constructors

static Heading() {
    Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
}

public Heading() {
        Init();
}

    public Heading(HeadingValue headingValue_, HeadingConfidence headingConfidence_) {
        headingValue = headingValue_;
        headingConfidence = headingConfidence_;
    }

    /// <summary>
    /// Wraps raw numbers without a range check; for example, Heading(3601, 127) is accepted here,
    /// and a value such as 4000 fails only when it is encoded.
    /// </summary>
    public Heading(long headingValue_, long headingConfidence_) {
        headingValue = new HeadingValue(headingValue_);
        headingConfidence = new HeadingConfidence(headingConfidence_);
    }
#endregion

#region Accessors

/// <summary>
/// The count of 2 must match the indices handled by GetElementValue and GetElementName.
/// </summary>
public override int GetElementCount() {
    return 2;
}

/// <summary>
/// Index 0 is headingValue and index 1 is headingConfidence; any other index gives null instead of
/// throwing.
/// </summary>
public override Object GetElementValue(int index) {
    switch (index) {
        case 0:
            return this.headingValue;
        case 1:
            return this.headingConfidence;
        default:
            return null;
    }
}

public override String GetElementName(int index) {
    switch (index) {
        case 0:
            return "headingValue";
        case 1:
            return "headingConfidence";
        default:
            return null;
    }
}
#endregion

#region Properties
    public string AsnTypeName {
        get {
            return "Heading";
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
        
        // Clears both parts first, so if a part's decode throws, the later part stays null rather
        // than holding an old value.
        Init();

        buffer.Context.EventDispatcher.StartElement("headingValue", -1);
        this.headingValue = new HeadingValue();
        headingValue.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("headingValue", -1);

        buffer.Context.EventDispatcher.StartElement("headingConfidence", -1);
        this.headingConfidence = new HeadingConfidence();
        headingConfidence.Decode(buffer);
        buffer.Context.EventDispatcher.EndElement("headingConfidence", -1);
    }
    
    /// <summary>
    /// Encodes this type to aligned PER form.
    /// </summary>
    /// <param name="buffer">An instance of type Asn1PerEncodeBuffer.</param>
    /// <returns>None.</returns>
    public override void Encode(Asn1PerEncodeBuffer buffer) {
    
        // Fails on a missing part with Asn1MissingRequiredException, since PER carries no presence
        // bits for these parts. The write order must stay the same as the order Decode reads them.
        if (headingValue != null) {
            buffer.Context.EventDispatcher.StartElement("headingValue", -1);
            this.headingValue.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("headingValue", -1);
        } else {
            throw new Asn1MissingRequiredException("headingValue");
        }
        if (headingConfidence != null) {
            buffer.Context.EventDispatcher.StartElement("headingConfidence", -1);
            this.headingConfidence.Encode(buffer);
            buffer.Context.EventDispatcher.EndElement("headingConfidence", -1);
        } else {
            throw new Asn1MissingRequiredException("headingConfidence");
        }

    }
    
    public void DecodeDocument(XmlReader reader) {
        reader.Read();
        if (!reader.IsStartElement()) {
            throw new Asn1Exception("start tag expected");
        }
        Decode(reader, false);
    }
    
    /// <summary>
    /// Expects the child elements in order and requires both. A wrong name throws
    /// Asn1XmlUnexpElemExc, and a missing part throws Asn1MissingRequiredException. An empty
    /// &lt;Heading/&gt; is reported as a missing headingValue.
    /// </summary>
    public void Decode(XmlReader reader, bool asGroup) {
    
        Init();
        if (asGroup || !reader.IsEmptyElement) {
            String elemName = null;

    	    // When asGroup is true, the reader is already on the first child, so no step into an
    	    // outer element is needed.
    	    if (!asGroup) {
                reader.Read();
                reader.MoveToContent();
            
                if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) {
                    throw new XmlException("tag expected");
                }
    	    }


            if (reader.NodeType == XmlNodeType.Element) {
                elemName = reader.LocalName;
                if (elemName.Equals("headingValue")) {
                    this.headingValue = new HeadingValue();
                    // The child decode reads the element's text with ReadElementContentAsString,
                    // which leaves the reader past that child's end tag. MoveToContent then skips
                    // whitespace, so the next check sees either the next tag or the outer end tag.
                    headingValue.Decode(reader, false);
                    
                    // Advance to next element
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && 
                        reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                    
                } else {
                    throw new Asn1XmlUnexpElemExc(elemName);
                }
            } else {
                throw new Asn1MissingRequiredException("headingValue");
            }
            if (reader.NodeType == XmlNodeType.Element) {
                elemName = reader.LocalName;
                if (elemName.Equals("headingConfidence")) {
                    this.headingConfidence = new HeadingConfidence();
                    headingConfidence.Decode(reader, false);
                    
                    // Advance to next element
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element && 
                        reader.NodeType != XmlNodeType.EndElement)
                    {
                        throw new XmlException("tag expected");
                    }
                    
                } else {
                    throw new Asn1XmlUnexpElemExc(elemName);
                }
            } else {
                throw new Asn1MissingRequiredException("headingConfidence");
            }
    	    // Any third child element is rejected. Otherwise Read consumes the outer end tag,
    	    // leaving the reader after this sequence.
    	    if (!asGroup) {
                if (reader.NodeType == XmlNodeType.Element) {
                    throw new Asn1XmlUnexpElemExc(reader.LocalName);
                }
                reader.Read();
            }
        } else {
            throw new Asn1MissingRequiredException("headingValue");
        }
    }
    
    /// <summary>
    /// Writes elemName, which defaults to "Heading", with both parts nested one level deeper.
    /// IncrLevel and DecrLevel must stay paired around the children.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName) {
        if (elemName == null) {
            elemName = "Heading";
        }
    
        buffer.EncodeStartElement(elemName);
        buffer.IncrLevel();

        buffer.Context.EventDispatcher.StartElement("headingValue", -1);
        this.headingValue.Encode(buffer, "headingValue");
        buffer.Context.EventDispatcher.EndElement("headingValue", -1);

        buffer.Context.EventDispatcher.StartElement("headingConfidence", -1);
        this.headingConfidence.Encode(buffer, "headingConfidence");
        buffer.Context.EventDispatcher.EndElement("headingConfidence", -1);

        buffer.DecrLevel();
        buffer.EncodeEndElement(elemName);
    }
#endregion

}
}
