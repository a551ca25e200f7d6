/*
 * Holds an extensible ASN.1 SEQUENCE of seven optional node attributes plus a slot for extension
 * data, and converts it to and from PER bit streams and XML. PER decoding reads an extension bit,
 * then seven presence bits in field order, then each present member, then any extension block. PER
 * encoding writes the same layout based on which fields are non-null, so field order and null-ness
 * form the wire contract. XML decoding walks child elements in the same fixed order and keeps any
 * trailing elements it does not match as raw open types in extElem1. Each member's encode or
 * decode is bracketed by StartElement/EndElement events on the buffer context's dispatcher.
 */
using System;
using Com.Garlabex.Asn1.Runtime;

namespace DSRC {

public class NodeAttributeSetXY : Asn1Seq, Asn1XerDecodeMethod {
    /// <summary>
    /// Each of the seven members below is optional: null means absent, and this drives both the PER
    /// presence bits and whether an XML child element is written.
    /// </summary>
    public NodeAttributeXYList localNode;		// optional
    public SegmentAttributeXYList disabled;		// optional
    public SegmentAttributeXYList enabled;		// optional
    public LaneDataAttributeList data;		// optional
    public Offset_B10 dWidth;		// optional
    public Offset_B10 dElevation;		// optional
    public NodeAttributeSetXY_regional regional;		// optional
    /// <summary>
    /// Holds extension additions that are not mapped to named members. When it is null or empty, no
    /// extension block is encoded. Decoding fills it only when the PER extension bit is set or
    /// extra trailing XML elements appear.
    /// </summary>
    public Asn1OpenExt extElem1;

    //	The root type's name
    public string AsnTypeName {
        get { return "NodeAttributeSetXY"; }	
    }
/// <summary>
/// Runs once for the type before first use and hands _DSRCValues._rtkey to the inherited _SetKey2.
/// </summary>
static NodeAttributeSetXY () 
{
  _SetKey2 (_DSRCValues._rtkey);
}

////////////////////////////////////////////////////////
    public NodeAttributeSetXY() {
		// Starts with every member null, so all optional fields are absent until they are
		// assigned.
		Init();
	}////
    /// <summary>
    /// Takes ready-made member objects. Any of them may be null to mark it absent, and extElem1
    /// stays null, so no extension block is emitted.
    /// </summary>
    public NodeAttributeSetXY(
        NodeAttributeXYList localNode_,
        SegmentAttributeXYList disabled_,
        SegmentAttributeXYList enabled_,
        LaneDataAttributeList data_,
        Offset_B10 dWidth_,
        Offset_B10 dElevation_,
        NodeAttributeSetXY_regional regional_) {
		localNode = localNode_;
		disabled = disabled_;
		enabled = enabled_;
		data = data_;
		dWidth = dWidth_;
		dElevation = dElevation_;
		regional = regional_;
	}////
    /// <summary>
    /// Wraps the two raw offsets in Offset_B10. With this overload dWidth and dElevation can never
    /// be null, so both are always encoded as present.
    /// </summary>
    public NodeAttributeSetXY(
        NodeAttributeXYList localNode_,
        SegmentAttributeXYList disabled_,
        SegmentAttributeXYList enabled_,
        LaneDataAttributeList data_,
        long dWidth_,
        long dElevation_,
        NodeAttributeSetXY_regional regional_) {
		localNode = localNode_;
		disabled = disabled_;
		enabled = enabled_;
		data = data_;
		dWidth = new Offset_B10 (dWidth_);
		dElevation = new Offset_B10 (dElevation_);
		regional = regional_;
	}////

/////////////////////////////////////////////////////////
	public void Init() {
		localNode = null;
		disabled = null;
		enabled = null;
		data = null;
		dWidth = null;
		dElevation = null;
		regional = null;
		extElem1 = null;
	}////

//////////////////////////////////////////////////////
	public override int GetElementCount() {
		// Counts the seven named members plus the extension slot, matching indexes 0 to 7 in
		// GetElementValue and GetElementName.
		return 8;
	}////

    //////////////////////////////////////////////////////
	    public override object GetElementValue (int index)
    {
        switch (index) {
        case 0: return (localNode);
        case 1: return (disabled);
        case 2: return (enabled);
        case 3: return (data);
        case 4: return (dWidth);
        case 5: return (dElevation);
        case 6: return (regional);
        case 7: return (extElem1);
        default: return (null);
        }
    }////

    //////////////////////////////////////////////////////
	public override String GetElementName(int index) {
		switch (index) {
		case 0: return ("localNode");
		case 1: return ("disabled");
		case 2: return ("enabled");
		case 3: return ("data");
		case 4: return ("dWidth");
		case 5: return ("dElevation");
		case 6: return ("regional");
		// The extension slot has no element name, so index 7 yields null, just as an out-of-range
		// index does.
		case 7: return (null);
		default: return (null);
		}
	} ////

	///////////////////////////////////////////////////
	public override void Decode (Asn1PerDecodeBuffer buffer)
	{
		Init();

    // The first bit says whether an extension block follows the root members. It must be read
    // before the presence bits because Encode writes it first.
    bool extbit = buffer.DecodeBit ("extbit");	// extension bit


		// Decode bits for presence of optional members
		bool localNodePresent = buffer.DecodeBit("localNodePresent");
		bool disabledPresent = buffer.DecodeBit("disabledPresent");
		bool enabledPresent = buffer.DecodeBit("enabledPresent");
		bool dataPresent = buffer.DecodeBit("dataPresent");
		bool dWidthPresent = buffer.DecodeBit("dWidthPresent");
		bool dElevationPresent = buffer.DecodeBit("dElevationPresent");
		bool regionalPresent = buffer.DecodeBit("regionalPresent");

		// Members are read in declaration order, matching the bit sequence Encode writes.
		// Reordering these blocks would misalign every later field in the stream.
		if (localNodePresent) {
      		buffer.Context.EventDispatcher.StartElement ("localNode", -1);		
			localNode = new NodeAttributeXYList ();
			localNode.Decode(buffer);
      		buffer.Context.EventDispatcher.EndElement ("localNode", -1);
		}
		else
			localNode = null;

		if (disabledPresent) {
      		buffer.Context.EventDispatcher.StartElement ("disabled", -1);		
			disabled = new SegmentAttributeXYList ();
			disabled.Decode(buffer);
      		buffer.Context.EventDispatcher.EndElement ("disabled", -1);
		}
		else
			disabled = null;

		if (enabledPresent) {
      		buffer.Context.EventDispatcher.StartElement ("enabled", -1);		
			enabled = new SegmentAttributeXYList ();
			enabled.Decode(buffer);
      		buffer.Context.EventDispatcher.EndElement ("enabled", -1);
		}
		else
			enabled = null;

		if (dataPresent) {
      		buffer.Context.EventDispatcher.StartElement ("data", -1);		
			data = new LaneDataAttributeList ();
			data.Decode(buffer);
      		buffer.Context.EventDispatcher.EndElement ("data", -1);
		}
		else
			data = null;

		if (dWidthPresent) {
      		buffer.Context.EventDispatcher.StartElement ("dWidth", -1);		
			dWidth = new Offset_B10 ();
			dWidth.Decode(buffer);
      		buffer.Context.EventDispatcher.EndElement ("dWidth", -1);
		}
		else
			dWidth = null;

		if (dElevationPresent) {
      		buffer.Context.EventDispatcher.StartElement ("dElevation", -1);		
			dElevation = new Offset_B10 ();
			dElevation.Decode(buffer);
      		buffer.Context.EventDispatcher.EndElement ("dElevation", -1);
		}
		else
			dElevation = null;

		if (regionalPresent) {
      		buffer.Context.EventDispatcher.StartElement ("regional", -1);		
			regional = new NodeAttributeSetXY_regional ();
			regional.Decode(buffer);
      		buffer.Context.EventDispatcher.EndElement ("regional", -1);
		}
		else
			regional = null;

		if (extbit) {
        // The extension block starts with a small-length count of extension positions, followed by
        // one presence bit per position. For example, length 3 with bits 1,0,1 means two open-type
        // values follow.
        int _length0 = buffer.DecodeSmallLength ();
        int _count0 = 0;
        	long _end0 = buffer.BitOffset + _length0;
        
        bool[] _extbits = new bool[_length0];
        while (_count0 < _length0) {
        _extbits[_count0++] = buffer.DecodeBit ("unknown");
        }
        // Decode the extension elements which are present
        _count0 = 0;
        // No extension position is matched to a named member, so every position is stored by index
        // in extElem1.
        if (_count0 < _length0) {		// unknown extension(s) present
        Asn1OpenType _octype = null;
        extElem1 = new Asn1OpenExt();
        int _extIndex = 0;
        	for (; _count0 < _length0; _count0++) {
        // Decode any unknown extension elements
        if (_extbits[_count0]) {
        	buffer.Context.EventDispatcher.StartElement ("...", -1);
        // A set bit means an open-type value is present. It is decoded from the buffer and stored
        // at the next index.
        _octype = extElem1.DecodeOpenType (buffer, true, _extIndex++);
        	buffer.Context.EventDispatcher.EndElement ("...", -1);
        } else {
        	// A cleared bit still uses up an index and stores null, so extElem1 keeps one slot per
        	// extension bit in wire order.
        	extElem1.SetOpenType (null, _extIndex++);
        }
        } // Loop thru extension elements
        } // End if unknown extension present
        } // End if extended bit is set

	}//EndOfMethod : Decode()

///////////////////////////////////////////////////
    public override void Encode (Asn1PerEncodeBuffer buffer)
{
    // The extension bit is set only when extElem1 exists and holds at least one value.
    bool extbit2 = (extElem1 != null && extElem1.mValue.Count != 0);
    buffer.EncodeBit (extbit2, "extbit");	// Encode extension bit

		// Presence bits
		buffer.EncodeBit(localNode != null, null);
		buffer.EncodeBit(disabled != null, null);
		buffer.EncodeBit(enabled != null, null);
		buffer.EncodeBit(data != null, null);
		buffer.EncodeBit(dWidth != null, null);
		buffer.EncodeBit(dElevation != null, null);
		buffer.EncodeBit(regional != null, null);


		// Encode members
		if (localNode != null) {
		    buffer.Context.EventDispatcher.StartElement ("localNode", -1);		
			localNode.Encode(buffer);
		    buffer.Context.EventDispatcher.EndElement ("localNode", -1);
		}

		if (disabled != null) {
		    buffer.Context.EventDispatcher.StartElement ("disabled", -1);		
			disabled.Encode(buffer);
		    buffer.Context.EventDispatcher.EndElement ("disabled", -1);
		}

		if (enabled != null) {
		    buffer.Context.EventDispatcher.StartElement ("enabled", -1);		
			enabled.Encode(buffer);
		    buffer.Context.EventDispatcher.EndElement ("enabled", -1);
		}

		if (data != null) {
		    buffer.Context.EventDispatcher.StartElement ("data", -1);		
			data.Encode(buffer);
		    buffer.Context.EventDispatcher.EndElement ("data", -1);
		}

		if (dWidth != null) {
		    buffer.Context.EventDispatcher.StartElement ("dWidth", -1);		
			dWidth.Encode(buffer);
		    buffer.Context.EventDispatcher.EndElement ("dWidth", -1);
		}

		if (dElevation != null) {
		    buffer.Context.EventDispatcher.StartElement ("dElevation", -1);		
			dElevation.Encode(buffer);
		    buffer.Context.EventDispatcher.EndElement ("dElevation", -1);
		}

		if (regional != null) {
		    buffer.Context.EventDispatcher.StartElement ("regional", -1);		
			regional.Encode(buffer);
		    buffer.Context.EventDispatcher.EndElement ("regional", -1);
		}

    if (extbit2) {	// Encode extension bits and elements
        int _length3 = 0;
        if (extElem1 != null)
        	_length3 += (extElem1.mValue.Count);
        // Writes the slot count, then the per-slot presence bits through EncodeExtBits, then the
        // values. This matches the order Decode reads them. An empty extElem1 never reaches this
        // point, because extbit2 would be false.
        buffer.EncodeSmallLength (_length3);
        if (extElem1 != null && extElem1.mValue.Count > 0)
        	extElem1.EncodeExtBits (buffer);
        if (extElem1 != null && extElem1.mValue.Count > 0) {
        	extElem1.Encode (buffer);
        }
    }

	}//EndOfMethod : Encode()


///////////////////////////////////////////////////
	public void DecodeDocument (System.Xml.XmlReader reader)
	{
		// Moves to the first node and requires a start tag, then decodes that root element as a
		// non-group.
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
	    Init();
    // An empty element such as <NodeAttributeSetXY/> means all members are absent. Init has
    // already nulled them, so the reader only moves past it.
    if (!asGroup && reader.IsEmptyElement) {
        reader.Read ();
    } else {
        
String typeName = null;
// Outside group mode the reader sits on this type's own start tag, so it steps inside to the first
// child. In group mode the children are read from the current position.
if (!asGroup) {
	reader.Read();
	reader.MoveToContent();

    
if ((reader.NodeType != System.Xml.XmlNodeType.Element) &&
 (reader.NodeType != System.Xml.XmlNodeType.EndElement))
{
	throw new System.Xml.XmlException("tag expected");
}

} 
// Children are matched in fixed declaration order, and each name is checked once. typeName is
// updated after each consumed child, so an element that appears out of order is not matched here
// and falls through to the extension loop below.
if (reader.NodeType == System.Xml.XmlNodeType.Element) {
typeName = reader.LocalName;


	if (typeName.Equals ("localNode")) {
		localNode = new NodeAttributeXYList ();
        localNode.Decode (reader, false);

            // After a child is decoded, the reader must land on another element or a closing tag.
            // Any other node, such as stray text, raises an XmlException.
            reader.MoveToContent();
    if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
    {
    	throw new System.Xml.XmlException("tag expected");
    }
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
    typeName = reader.LocalName;
    ; }
; }

	if (typeName.Equals ("disabled")) {
		disabled = new SegmentAttributeXYList ();
        disabled.Decode (reader, false);

            reader.MoveToContent();
    if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
    {
    	throw new System.Xml.XmlException("tag expected");
    }
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
    typeName = reader.LocalName;
    ; }
; }

	if (typeName.Equals ("enabled")) {
		enabled = new SegmentAttributeXYList ();
        enabled.Decode (reader, false);

            reader.MoveToContent();
    if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
    {
    	throw new System.Xml.XmlException("tag expected");
    }
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
    typeName = reader.LocalName;
    ; }
; }

	if (typeName.Equals ("data")) {
		data = new LaneDataAttributeList ();
        data.Decode (reader, false);

            reader.MoveToContent();
    if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
    {
    	throw new System.Xml.XmlException("tag expected");
    }
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
    typeName = reader.LocalName;
    ; }
; }

	if (typeName.Equals ("dWidth")) {
		dWidth = new Offset_B10 ();
        dWidth.Decode (reader, false);

            reader.MoveToContent();
    if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
    {
    	throw new System.Xml.XmlException("tag expected");
    }
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
    typeName = reader.LocalName;
    ; }
; }

	if (typeName.Equals ("dElevation")) {
		dElevation = new Offset_B10 ();
        dElevation.Decode (reader, false);

            reader.MoveToContent();
    if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
    {
    	throw new System.Xml.XmlException("tag expected");
    }
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
    typeName = reader.LocalName;
    ; }
; }

	if (typeName.Equals ("regional")) {
		regional = new NodeAttributeSetXY_regional ();
        regional.Decode (reader, false);

            reader.MoveToContent();
    if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
    {
    	throw new System.Xml.XmlException("tag expected");
    }
    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
    typeName = reader.LocalName;
    ; }
; }
; }

    // Each remaining child element is captured verbatim as XML text and stored in extElem1 in
    // document order, starting at index 0. extElem1 is created only if at least one such element
    // exists.
    int _count1 = 0;
    while (reader.NodeType == System.Xml.XmlNodeType.Element) {
            Asn1OpenType _ot1 = new Asn1OpenType();
            _ot1.SetCharData (
                    Asn1XmlUtil.CaptureElement (reader, false, false), 3);

            reader.MoveToContent();
    if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
    {
    	throw new System.Xml.XmlException("tag expected");
    }

        if (extElem1 == null)
        extElem1 = new Asn1OpenExt();
    	extElem1.SetOpenType (_ot1, _count1++);

    } // End while
    // Outside group mode the closing tag is consumed here. In group mode the reader is left where
    // the loop stopped, for the caller to continue.
    if (!asGroup ) {
        if (reader.NodeType == System.Xml.XmlNodeType.Element)
        throw new Asn1XmlUnexpElemExc (reader.LocalName);
    reader.Read();
    }
}
	}//EndOfMethod

///////////////////////////////////////////////////
	public override void Encode (Asn1XerEncoder buffer, String elemName)
	{
		// A null name falls back to the type name for the outer tag.
		if (elemName == null)
		    elemName = "NodeAttributeSetXY";

		buffer.EncodeStartElement (elemName);
		buffer.IncrLevel ();

		// Encode members
		if (localNode != null) {
		    buffer.Context.EventDispatcher.StartElement ("localNode", -1);		
			localNode.Encode (buffer, "localNode");
		    buffer.Context.EventDispatcher.EndElement ("localNode", -1);
		}

		if (disabled != null) {
		    buffer.Context.EventDispatcher.StartElement ("disabled", -1);		
			disabled.Encode (buffer, "disabled");
		    buffer.Context.EventDispatcher.EndElement ("disabled", -1);
		}

		if (enabled != null) {
		    buffer.Context.EventDispatcher.StartElement ("enabled", -1);		
			enabled.Encode (buffer, "enabled");
		    buffer.Context.EventDispatcher.EndElement ("enabled", -1);
		}

		if (data != null) {
		    buffer.Context.EventDispatcher.StartElement ("data", -1);		
			data.Encode (buffer, "data");
		    buffer.Context.EventDispatcher.EndElement ("data", -1);
		}

		if (dWidth != null) {
		    buffer.Context.EventDispatcher.StartElement ("dWidth", -1);		
			dWidth.Encode (buffer, "dWidth");
		    buffer.Context.EventDispatcher.EndElement ("dWidth", -1);
		}

		if (dElevation != null) {
		    buffer.Context.EventDispatcher.StartElement ("dElevation", -1);		
			dElevation.Encode (buffer, "dElevation");
		    buffer.Context.EventDispatcher.EndElement ("dElevation", -1);
		}

		if (regional != null) {
		    buffer.Context.EventDispatcher.StartElement ("regional", -1);		
			regional.Encode (buffer, "regional");
		    buffer.Context.EventDispatcher.EndElement ("regional", -1);
		}

    // Extension content is written after all root members, which is where XML decode collects
    // elements it does not match.
    if (extElem1 != null) {	// Encode all extension elements in order
    	extElem1.Encode (buffer);
    }

		buffer.DecrLevel();
		buffer.EncodeEndElement (elemName);
	}//EndOfMethod : Encode()

}////EndOfClass : NodeAttributeSetXY

}
