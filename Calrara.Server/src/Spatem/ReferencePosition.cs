/*
 * Holds a four-field sequence, latitude, longitude, a position confidence ellipse and an altitude,
 * and converts it to and from PER and XML. All four fields are mandatory and are handled in the
 * fixed order latitude, longitude, positionConfidenceEllipse, altitude. Each field class encodes
 * its own value, while this class enforces order and presence and raises event-dispatcher start
 * and end notifications around every field. DecodeDocument starts decoding a whole XML document
 * and hands off to Decode(reader, asGroup).
 */
using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace Spatem {

    public class ReferencePosition : Asn1Seq, Asn1XerDecodeMethod {
    	////////////////////////////////////////////////
    	// Class data members

    	public Latitude latitude;

    	public Longitude longitude;

    	public PosConfidenceEllipse positionConfidenceEllipse;

    	public Altitude altitude;

    	////////////////////////////////////////////////
    	// Class properties

    	/// ASN.1 type name
    	public string AsnTypeName {
    		get {
    			return	"ReferencePosition";
    		}
    	}

    	/// <summary>
    	/// Runs once before any use of the class and registers the runtime key with
    	/// Asn1Type._SetKey2.
    	/// </summary>
    	static ReferencePosition() {
    		Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
    	}

    	////////////////////////////////////////////////
    	// Class constructors

    	public ReferencePosition() {
    		this.Init();
    	}
    	/// <summary>
    	/// Stores the given objects as they are; null arguments are accepted here and only fail
    	/// later, when encoding.
    	/// </summary>
    	public ReferencePosition(Latitude latitude_, Longitude longitude_, PosConfidenceEllipse positionConfidenceEllipse_, Altitude altitude_) {
    		this.latitude = latitude_;
    		this.longitude = longitude_;
    		this.positionConfidenceEllipse = positionConfidenceEllipse_;
    		this.altitude = altitude_;
    	}
    	/// <summary>
    	/// Only latitude and longitude are built from raw numbers. The ellipse and altitude objects
    	/// are taken as passed, so they may still be null.
    	/// </summary>
    	public ReferencePosition(System.Int64 latitude_, System.Int64 longitude_, PosConfidenceEllipse positionConfidenceEllipse_, Altitude altitude_) {
    		this.latitude = new Latitude(latitude_);
    		this.longitude = new Longitude(longitude_);
    		this.positionConfidenceEllipse = positionConfidenceEllipse_;
    		this.altitude = altitude_;
    	}

    	////////////////////////////////////////////////
    	// Class methods

    	/// Initialize constructed type members
    	public void Init() {
    		// Resets all four fields. Each Decode calls this first, so a failed decode leaves the
    		// fields before the failure set and the rest null.
    		this.latitude = null;
    		this.longitude = null;
    		this.positionConfidenceEllipse = null;
    		this.altitude = null;
    	}

    	/// Get number of elements - used by event system to identify a group
    	public override int GetElementCount() {
    		// Must match the number of cases in GetElementValue and GetElementName. Valid indexes
    		// are 0 to 3; others return null.
    		return 4;
    	}

    	/// Get the nth element - used by event system to identify a group
    	public override object GetElementValue(int index) {
    		// Index order equals declaration order, which is also the order of the PER and XML
    		// encodings.
    		switch (index) {
    		case 0:
    			return this.latitude;
    		case 1:
    			return this.longitude;
    		case 2:
    			return this.positionConfidenceEllipse;
    		case 3:
    			return this.altitude;
    		default:
    			return null;
    		}
    	}

    	/// Get the ASN.1 element name for yhe nth element - used by event system
    	/// to identify a group
    	public override String GetElementName(int index) {
    		switch (index) {
    		case 0:
    			return "latitude";
    		case 1:
    			return "longitude";
    		case 2:
    			return "positionConfidenceEllipse";
    		case 3:
    			return "altitude";
    		default:
    			return null;
    		}
    	}

    	////////////////////////////////////////////////
    	// Query methods - override the query method as needed for each class

    	/// Decode message from PER encoded buffer
    	public override void Decode(Asn1PerDecodeBuffer buffer) {
    		Init();
    		// PER carries no tags, so the four fields are read strictly in this order. Each
    		// StartElement and EndElement pair brackets one field's decode for the event
    		// dispatcher.
    		buffer.Context.EventDispatcher.StartElement ("latitude", -1);
    		
    		this.latitude = new Latitude();
    		this.latitude.Decode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("latitude", -1);
    		buffer.Context.EventDispatcher.StartElement ("longitude", -1);
    		
    		this.longitude = new Longitude();
    		this.longitude.Decode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("longitude", -1);
    		buffer.Context.EventDispatcher.StartElement ("positionConfidenceEllipse", -1);
    		
    		this.positionConfidenceEllipse = new PosConfidenceEllipse();
    		this.positionConfidenceEllipse.Decode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("positionConfidenceEllipse", -1);
    		buffer.Context.EventDispatcher.StartElement ("altitude", -1);
    		
    		this.altitude = new Altitude();
    		this.altitude.Decode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("altitude", -1);
    	}

    	/// Encode message to PER encoded buffer
    	public override void Encode(Asn1PerEncodeBuffer buffer) {
    		// Each field is checked just before it is written. A null altitude throws
    		// Asn1MissingRequiredException only after latitude, longitude and the ellipse are
    		// already in the buffer.
    		if (latitude != null) {
    		buffer.Context.EventDispatcher.StartElement ("latitude", -1);
    		this.latitude.Encode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("latitude", -1);
    		} else {
    			throw new Asn1MissingRequiredException("latitude");
    		}
    		
    		if (longitude != null) {
    		buffer.Context.EventDispatcher.StartElement ("longitude", -1);
    		this.longitude.Encode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("longitude", -1);
    		} else {
    			throw new Asn1MissingRequiredException("longitude");
    		}
    		
    		if (positionConfidenceEllipse != null) {
    		buffer.Context.EventDispatcher.StartElement ("positionConfidenceEllipse", -1);
    		this.positionConfidenceEllipse.Encode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("positionConfidenceEllipse", -1);
    		} else {
    			throw new Asn1MissingRequiredException("positionConfidenceEllipse");
    		}
    		
    		if (altitude != null) {
    		buffer.Context.EventDispatcher.StartElement ("altitude", -1);
    		this.altitude.Encode(buffer);

    		buffer.Context.EventDispatcher.EndElement ("altitude", -1);
    		} else {
    			throw new Asn1MissingRequiredException("altitude");
    		}
    		
    	}

    	/// Decode XML encoded message from XmlReader
    	public void DecodeDocument(XmlReader reader) {
    		// Move past start tag
    		reader.Read();
    		if (!reader.IsStartElement()) {
    			throw new Asn1Exception("start tag expected");
    		}
    		// asGroup false makes Decode consume this element's own start and end tags.
    		this.Decode(reader, false);
    	}

    	/// Decode XML encoded message from XmlReader - helper function
    	public void Decode(XmlReader reader, System.Boolean asGroup) {
    		Init();
    		// An empty element, e.g. <ReferencePosition/>, is reported as a missing latitude, the
    		// first required field.
    		if (!asGroup && reader.IsEmptyElement) {
    			throw new Asn1MissingRequiredException("latitude");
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

    		// Each of the four blocks expects the next child to carry exactly that field's local
    		// name. Another name throws Asn1XmlUnexpElemExc, and reaching the end tag early throws
    		// Asn1MissingRequiredException for that field.
    		if (reader.NodeType == XmlNodeType.Element) {
    			elName = reader.LocalName;
    			if (elName.Equals("latitude")) {
    				this.latitude = new Latitude();
    				this.latitude.Decode(reader, false);
    				// After the child decoder returns, skipping whitespace and comments leaves the
    				// reader on the next child or on this element's end tag. Text content there is
    				// rejected.
    				reader.MoveToContent();
    				if (reader.NodeType != XmlNodeType.Element
    					&& reader.NodeType != XmlNodeType.EndElement)
    					throw new XmlException("tag expected");
    			} else {
    				throw new Asn1XmlUnexpElemExc(elName);
    			}
    		} else {
    			throw new Asn1MissingRequiredException("latitude");
    		}

    		if (reader.NodeType == XmlNodeType.Element) {
    			elName = reader.LocalName;
    			if (elName.Equals("longitude")) {
    				this.longitude = new Longitude();
    				this.longitude.Decode(reader, false);
    				reader.MoveToContent();
    				if (reader.NodeType != XmlNodeType.Element
    					&& reader.NodeType != XmlNodeType.EndElement)
    					throw new XmlException("tag expected");
    			} else {
    				throw new Asn1XmlUnexpElemExc(elName);
    			}
    		} else {
    			throw new Asn1MissingRequiredException("longitude");
    		}

    		if (reader.NodeType == XmlNodeType.Element) {
    			elName = reader.LocalName;
    			// A child out of order, e.g. altitude before positionConfidenceEllipse, fails here
    			// because the name does not match.
    			if (elName.Equals("positionConfidenceEllipse")) {
    				this.positionConfidenceEllipse = new PosConfidenceEllipse();
    				this.positionConfidenceEllipse.Decode(reader, false);
    				reader.MoveToContent();
    				if (reader.NodeType != XmlNodeType.Element
    					&& reader.NodeType != XmlNodeType.EndElement)
    					throw new XmlException("tag expected");
    			} else {
    				throw new Asn1XmlUnexpElemExc(elName);
    			}
    		} else {
    			throw new Asn1MissingRequiredException("positionConfidenceEllipse");
    		}

    		if (reader.NodeType == XmlNodeType.Element) {
    			elName = reader.LocalName;
    			if (elName.Equals("altitude")) {
    				this.altitude = new Altitude();
    				this.altitude.Decode(reader, false);
    				reader.MoveToContent();
    				if (reader.NodeType != XmlNodeType.Element
    					&& reader.NodeType != XmlNodeType.EndElement)
    					throw new XmlException("tag expected");
    			} else {
    				throw new Asn1XmlUnexpElemExc(elName);
    			}
    		} else {
    			throw new Asn1MissingRequiredException("altitude");
    		}

    		// After altitude, a fifth child element is rejected. Otherwise the reader is on the
    		// end tag and steps past it, leaving the caller on the following node.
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
    			elemName = "ReferencePosition";

    		// Writes a start tag, raises the nesting level for the children, and lowers it before
    		// the end tag. The level changes must stay paired.
    		buffer.EncodeStartElement(elemName);
    		((Asn1XmlXerEncoder) buffer).IncrLevel();
    		
    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.StartElement ("latitude", -1);
    		// There are no null checks here, unlike the PER path, so all four fields must be set.
    		// The buffer must be an Asn1XmlXerEncoder for the casts to succeed.
    		this.latitude.Encode(buffer, "latitude");

    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.EndElement ("latitude", -1);
    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.StartElement ("longitude", -1);
    		this.longitude.Encode(buffer, "longitude");

    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.EndElement ("longitude", -1);
    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.StartElement ("positionConfidenceEllipse", -1);
    		this.positionConfidenceEllipse.Encode(buffer, "positionConfidenceEllipse");

    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.EndElement ("positionConfidenceEllipse", -1);
    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.StartElement ("altitude", -1);
    		this.altitude.Encode(buffer, "altitude");

    		((Asn1XmlXerEncoder) buffer).Context.EventDispatcher.EndElement ("altitude", -1);

    		((Asn1XmlXerEncoder) buffer).DecrLevel();
    		buffer.EncodeEndElement(elemName);
    	}
    }
}
