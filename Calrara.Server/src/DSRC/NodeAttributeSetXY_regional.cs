/*
 * Holds the regional list used by NodeAttributeSetXY as an array of one to four RegionalExtension
 * values, and converts it to and from PER and XML. PER encoding writes the array length under a
 * 1..4 size constraint and then each element in order, and decoding reads them back the same way.
 * XML decoding gathers consecutive RegionalExtension children into a list, then copies them into
 * the array and enforces the same 1..4 bound. XML encoding checks that bound before writing
 * anything after the start tag.
 */
using System;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {

public class NodeAttributeSetXY_regional : Asn1SeqOf, Asn1XerDecodeMethod {
    /// <summary>
    /// getLength and both Encode methods dereference this array, so it must be set by a constructor
    /// or a decode before they are called.
    /// </summary>
    public RegionalExtension[] elements;

    // The root type's name
    public string AsnTypeName {
        get { return "SEQUENCE OF"; }	    
    }
static NodeAttributeSetXY_regional () 
{
  _SetKey2 (_DSRCValues._rtkey);
}

//////////////////////////////////////////////////////
    public NodeAttributeSetXY_regional() {
		elements = null;
	}////
	/// <summary>
	/// Creates numRecords empty slots. The caller must fill every slot before encoding, because
	/// Encode calls a method on each element.
	/// </summary>
	public NodeAttributeSetXY_regional(int numRecords) {
 		elements = new RegionalExtension[numRecords];
	}
	public NodeAttributeSetXY_regional(RegionalExtension[] elements_) {
		elements = elements_;
	}

	public int getLength() {
		return elements.Length;
	}

//////////////////////////////////////////////////////
    public override Asn1Type[] GetElementValues() {
        Asn1Type[] _array = elements;
		return _array;
	}////

	///////////////////////////////////////////////////
	public override void Decode (Asn1PerDecodeBuffer buffer)
	{
    // The size constraint is set before the length is read, so the count is decoded within the
    // 1..4 bounds. For example, a decoded length of 3 creates a three-slot array, and each slot is
    // filled in order.
    buffer.SetSizeConstraint (1, 4);
    int _size0 = (int)buffer.DecodeLength ();

    elements = new RegionalExtension[_size0];
        for (int e0 = 0; e0 < elements.Length; e0++) {
          buffer.Context.EventDispatcher.StartElement ("elements", e0);		
            elements[e0] = new RegionalExtension ();
            elements[e0].Decode (buffer);
          buffer.Context.EventDispatcher.EndElement ("elements", e0);		

        }
	}//EndOfMethod : Decode()

///////////////////////////////////////////////////
    public override void Encode (Asn1PerEncodeBuffer buffer)
{
    // Sets the same 1..4 constraint before writing the length, so the encoded count matches what
    // Decode expects.
    buffer.SetSizeConstraint (1, 4);
    buffer.EncodeLength ((long)elements.Length);
        for (int e0 = 0; e0 < elements.Length; e0++) {
          buffer.Context.EventDispatcher.StartElement ("element", e0);		
            elements[e0].Encode (buffer);
          buffer.Context.EventDispatcher.EndElement ("element", e0);			
        }

	}//EndOfMethod : Encode()


///////////////////////////////////////////////////
	public void DecodeDocument (System.Xml.XmlReader reader)
	{
		reader.Read ();
		if (!reader.IsStartElement ())
		{
			throw new Asn1Exception ("start tag expected");
	    }
	    
		Decode (reader, false);
	}//EndOfMethod DecodeDocument()

///////////////////////////////////////////////////
	public void Decode (System.Xml.XmlReader reader, bool asGroup)
	{
    // An empty element yields a zero-length array, which the size check at the end then rejects.
    if (!asGroup && reader.IsEmptyElement) {
        elements = new RegionalExtension[0];
        reader.Read ();
    } else {
        
if (!asGroup) {
	reader.Read();
	reader.MoveToContent();

    
if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
 (reader.NodeType != System.Xml.XmlNodeType.EndElement))
{
	throw new System.Xml.XmlException("tag expected");
}

} 
System.Collections.Generic.List<RegionalExtension> _siq0 = 
new System.Collections.Generic.List<RegionalExtension>();
// Reads consecutive RegionalExtension children. In group mode, a differently named element ends
// the list and is left for the caller. Otherwise it raises Asn1XmlUnexpElemExc.
while (reader.NodeType == System.Xml.XmlNodeType.Element) {
String typeName = reader.LocalName;


	if (typeName.Equals ("RegionalExtension")) {
		RegionalExtension _tmp0 = new RegionalExtension ();
        _tmp0.Decode (reader, false);

            reader.MoveToContent();
    if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
    {
    	throw new System.Xml.XmlException("tag expected");
    }
    _siq0.Add (_tmp0);
;
	} else {
		if (asGroup) break;		// Break out of while loop
		else throw new Asn1XmlUnexpElemExc (typeName);
	}
} // End while
    // The list is copied into a right-sized array only after all children have been read.
    elements = new RegionalExtension[_siq0.Count];
    _siq0.CopyTo (elements);
    if (!asGroup ) {
        if (reader.NodeType == System.Xml.XmlNodeType.Element)
        throw new Asn1XmlUnexpElemExc (reader.LocalName);
    reader.Read();
    }
} /* is not an empty element */
  // check size constraint
  if (elements.Length < 1 || elements.Length > 4)
    { throw new Asn1ConsVioException("elements.Length", elements.Length); }

	}//EndOfMethod

///////////////////////////////////////////////////
	public override void Encode (Asn1XerEncoder buffer, String elemName)
	{
		if (elemName == null)
		    elemName = "SEQUENCE_OF";

		buffer.EncodeStartElement (elemName);
		buffer.IncrLevel ();

		// check size constraint
  if (elements.Length < 1 || elements.Length > 4)
    { throw new Asn1ConsVioException("elements.Length", elements.Length); }

        // Each element is written under the fixed tag RegionalExtension, which is the name XML
        // decode looks for.
        for (int i = 0; i < elements.Length; i++) {
		    buffer.Context.EventDispatcher.StartElement ("elements[" + i + "]", -1);
            elements[i].Encode (buffer, "RegionalExtension");
        buffer.Context.EventDispatcher.EndElement ("elements[" + i + "]", -1);
        }
		buffer.DecrLevel();
		buffer.EncodeEndElement (elemName);
	}//EndOfMethod : Encode()

}////EndOfClass : NodeAttributeSetXY_regional

}
