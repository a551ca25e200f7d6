/*
 * Holds a two-field sequence, an activation type number and an activation data octet string, and
 * converts it to and from PER and XML. Both fields are mandatory and are handled in the fixed
 * order type, then data. Each field's own class encodes the value, while this class supplies
 * order, presence checks and event-dispatcher start and end notifications around each field.
 * DecodeDocument is the entry point for a whole XML document and hands off to Decode(reader,
 * asGroup).
 */
using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace Spatem {

    public class PtActivation : Asn1Seq, Asn1XerDecodeMethod {
    	////////////////////////////////////////////////
    	// Class data members

    	public PtActivationType ptActivationType;

    	public PtActivationData ptActivationData;

    	////////////////////////////////////////////////
    	// Class properties

    	/// ASN.1 type name
    	public string AsnTypeName {
    		get {
    			return	"PtActivation";
    		}
    	}

    	/// <summary>
    	/// Runs once before first use of the class and registers the runtime key through
    	/// Asn1Type._SetKey2.
    	/// </summary>
    	static PtActivation() {
    		Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
    	}

    	////////////////////////////////////////////////
    	// Class constructors

    	public PtActivation() {
    		this.Init();
    	}
    	public PtActivation(PtActivationType ptActivationType_, PtActivationData ptActivationData_) {
    		this.ptActivationType = ptActivationType_;
    		this.ptActivationData = ptActivationData_;
    	}
    	/// <summary>
    	/// Wraps raw values without range checks; an out-of-range type or data length only fails
    	/// later, when PtActivationType or PtActivationData is encoded.
    	/// </summary>
    	public PtActivation(System.Int64 ptActivationType_, System.Byte[] ptActivationData_) {
    		this.ptActivationType = new PtActivationType(ptActivationType_);
    		this.ptActivationData = new PtActivationData(ptActivationData_);
    	}

    	////////////////////////////////////////////////
    	// Class methods

    	/// Initialize constructed type members
    	public void Init() {
    		// Both decoders call this first, so a decode that fails part-way leaves earlier fields
    		// set and later ones null.
    		this.ptActivationType = null;
    		this.ptActivationData = null;
    	}

    	/// Get number of elements - used by event system to identify a group
    	public override int GetElementCount() {
    		// This count and the two index switches below must stay in step with the field order.
    		// An index outside 0..1 returns null.
    		return 2;
    	}

    	/// Get the nth element - used by event system to identify a group
    	public override object GetElementValue(int index) {
    		switch (index) {
    		case 0:
    			return this.ptActivationType;
    		case 1:
    			return this.ptActivationData;
    		default:
    			return null;
    		}
    	}

    	/// Get the ASN.1 element name for yhe nth element - used by event system
    	/// to identify a group
    	public override String GetElementName(int index) {
    		switch (index) {
    		case 0:
    			return "ptActivationType";
    		case 1:
    			return "ptActivationData";
    		default:
    			return null;
    		}
    	}

    	////////////////////////////////////////////////
    	// Query methods - override the query method as needed for each class

    	/// Decode message from PER encoded buffer
    	public override void Decode(Asn1PerDecodeBuffer buffer) {
    		// Fields are read in declaration order because PER carries no field tags; swapping the
    		// two steps would misread the bits.
    		Init();
    		buffer.Context.EventDispatcher.StartElement ("ptActivationType", -1);
    		
    		this.ptActivationType = new PtActivationType();
    		this.ptActivationType.Decode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("ptActivationType", -1);
    		buffer.Context.EventDispatcher.StartElement ("ptActivationData", -1);
    		
    		this.ptActivationData = new PtActivationData();
    		this.ptActivationData.Decode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("ptActivationData", -1);
    	}

    	/// Encode message to PER encoded buffer
    	public override void Encode(Asn1PerEncodeBuffer buffer) {
    		// A null field throws Asn1MissingRequiredException only when reached. If
    		// ptActivationData is null, ptActivationType has already been written to the buffer.
    		if (ptActivationType != null) {
    		buffer.Context.EventDispatcher.StartElement ("ptActivationType", -1);
    		this.ptActivationType.Encode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("ptActivationType", -1);
    		} else {
    			throw new Asn1MissingRequiredException("ptActivationType");
    		}
    		
    		if (ptActivationData != null) {
    		buffer.Context.EventDispatcher.StartElement ("ptActivationData", -1);
    		this.ptActivationData.Encode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("ptActivationData", -1);
    		} else {
    			throw new Asn1MissingRequiredException("ptActivationData");
    		}
    		
    	}

    	/// Decode XML encoded message from XmlReader
    	public void DecodeDocument(XmlReader reader) {
    		// Move past start tag
    		reader.Read();
    		if (!reader.IsStartElement()) {
    			throw new Asn1Exception("start tag expected");
    		}
    		// Non-group mode, so Decode consumes the element's own start and end tags.
    		this.Decode(reader, false);
    	}

    	/// Decode XML encoded message from XmlReader - helper function
    	public void Decode(XmlReader reader, System.Boolean asGroup) {
    		Init();
    		// An empty element such as <PtActivation/> has no children, which is reported as the
    		// first required field missing.
    		if (!asGroup && reader.IsEmptyElement) {
    			throw new Asn1MissingRequiredException("ptActivationType");
    		}

    		string elName = null;

    		if (!asGroup) {
    			// Move past start tag
    			reader.Read();
    			reader.MoveToContent();
    			if (reader.NodeType != XmlNodeType.Element
    				&& reader.NodeType != XmlNodeType.EndElement)
    				throw new XmlException("tag expected");
    		}

    		// Each field must be the next child element with the exact local name. A different
    		// name throws Asn1XmlUnexpElemExc, and an end tag in its place throws
    		// Asn1MissingRequiredException.
    		if (reader.NodeType == XmlNodeType.Element) {
    			elName = reader.LocalName;
    			if (elName.Equals("ptActivationType")) {
    				this.ptActivationType = new PtActivationType();
    				this.ptActivationType.Decode(reader, false);
    				// The child decoder leaves the reader past that child. Skipping whitespace
    				// here puts the reader on the next element or on the parent's end tag for the
    				// following check.
    				reader.MoveToContent();
    				if (reader.NodeType != XmlNodeType.Element
    					&& reader.NodeType != XmlNodeType.EndElement)
    					throw new XmlException("tag expected");
    			} else {
    				throw new Asn1XmlUnexpElemExc(elName);
    			}
    		} else {
    			throw new Asn1MissingRequiredException("ptActivationType");
    		}

    		if (reader.NodeType == XmlNodeType.Element) {
    			elName = reader.LocalName;
    			if (elName.Equals("ptActivationData")) {
    				this.ptActivationData = new PtActivationData();
    				this.ptActivationData.Decode(reader, false);
    				reader.MoveToContent();
    				if (reader.NodeType != XmlNodeType.Element
    					&& reader.NodeType != XmlNodeType.EndElement)
    					throw new XmlException("tag expected");
    			} else {
    				throw new Asn1XmlUnexpElemExc(elName);
    			}
    		} else {
    			throw new Asn1MissingRequiredException("ptActivationData");
    		}

    		// With both fields read, any extra child element is rejected; otherwise the reader is
    		// on the end tag and steps past it. In group mode the enclosing tags are left to the
    		// caller.
    		if (!asGroup) {
    			// Move past end tag
    			if (reader.NodeType == XmlNodeType.Element) {
    				throw new Asn1XmlUnexpElemExc(reader.LocalName);
    			}
    			reader.Read();
    		}
    	}

    	/// Encode message into XML
    	public override void Encode(Asn1XerEncoder buffer, string elemName) {
    		if (elemName == null)
    			elemName = "PtActivation";

    		// Unlike the PER encoder there is no null check, so both fields must be set. The
    		// buffer must also be an Asn1XmlXerEncoder, since nesting level and events are reached
    		// through that cast.
    		buffer.EncodeStartElement(elemName);
    		((Asn1XmlXerEncoder) buffer).IncrLevel();
    		
    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.StartElement ("ptActivationType", -1);
    		this.ptActivationType.Encode(buffer, "ptActivationType");

    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.EndElement ("ptActivationType", -1);
    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.StartElement ("ptActivationData", -1);
    		this.ptActivationData.Encode(buffer, "ptActivationData");

    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.EndElement ("ptActivationData", -1);

    		((Asn1XmlXerEncoder) buffer).DecrLevel();
    		buffer.EncodeEndElement(elemName);
    	}
    }
}
