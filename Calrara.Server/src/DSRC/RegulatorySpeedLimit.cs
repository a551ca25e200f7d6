/*
 * Holds a record of two required parts, a SpeedLimitType value and a Velocity, and converts it to
 * and from binary (PER) and XML (XER) form. Every codec path handles type first and speed second.
 * PER encoding throws when a part is null, and XML decoding throws when either element is absent.
 * Each part is wrapped in StartElement/EndElement calls on the context's event dispatcher, using
 * the same names as the XML elements.
 */
namespace DSRC {
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

public class RegulatorySpeedLimit :
	Asn1Seq, Asn1XerDecodeMethod {

	/// <summary>
	/// Index 0 in the GetElement methods; it stays null until a constructor or a decode sets it.
	/// </summary>
	public SpeedLimitType type;
	  
	public Velocity speed;

	//  Statics
	
	public String AsnTypeName {
		get {
			return "RegulatorySpeedLimit";
		}
	}
	  

	//  Static Constructor

	static RegulatorySpeedLimit ()
	{
		_SetKey2 (_DSRCValues._rtkey);
	}


	//  Constructors

	public RegulatorySpeedLimit () {
		Init ();
    	}

	public RegulatorySpeedLimit ( SpeedLimitType type_ , Velocity speed_ ) {
		type = type_;
		speed = speed_;
    	}

	public RegulatorySpeedLimit ( SpeedLimitType type_ , long speed_ ) {
		type = type_;
		speed = new Velocity (speed_);
    	}

	/// <summary>
	/// Every Decode overload calls this first, so a reused object that fails part way through
	/// decoding keeps nothing from an earlier message.
	/// </summary>
	public void Init () {
		type = null;
		speed = null;
    	}

	public override int GetElementCount () {
		return 2;
    	}

	/// <summary>
	/// Index 0 is type and 1 is speed, matching GetElementName; any other index returns null rather
	/// than throwing.
	/// </summary>
	public override Object GetElementValue (int index) {
   		switch (index) {
		case 0:
			return type;
		case 1:
			return speed;
		default:
			return null;
		}
    	}

	public override String GetElementName (int index) {
   		switch (index) {
		case 0:
			return "type";
		case 1:
			return "speed";
		default:
			return null;
		}
    	}
  
	/// <summary>
	/// Reads the parts in declaration order: the enumerated index through DecodeEnumValue, mapped
	/// to a shared instance by ValueOf, then the Velocity. PER carries no field tags, so this order
	/// must match Encode exactly.
	/// </summary>
	public override void Decode (Asn1PerDecodeBuffer buffer)
	{
		Init ();
		buffer.Context.EventDispatcher.StartElement ("type", -1);
      
		int _v = SpeedLimitType.DecodeEnumValue (buffer);
		type = (SpeedLimitType)SpeedLimitType.ValueOf (_v);

		buffer.Context.EventDispatcher.EndElement ("type", -1);
      
		buffer.Context.EventDispatcher.StartElement ("speed", -1);
      
      		speed = new Velocity ();
		speed.Decode (buffer);

		buffer.Context.EventDispatcher.EndElement ("speed", -1);
	}
      

	/// <summary>
	/// If type is null, nothing is written; a null speed is only found after type is already in the
	/// buffer.
	/// </summary>
	public override void Encode (Asn1PerEncodeBuffer buffer)
	{
		if (type != null) {

			buffer.Context.EventDispatcher.StartElement ("type", -1);
			type.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("type", -1);

		} else {
			throw new Asn1MissingRequiredException ("type");
		}

		if (speed != null) {

			buffer.Context.EventDispatcher.StartElement ("speed", -1);
			speed.Encode (buffer);
			buffer.Context.EventDispatcher.EndElement ("speed", -1);

		} else {
			throw new Asn1MissingRequiredException ("speed");
		}

	}

	/// <summary>
	/// IsStartElement skips any declaration or whitespace before checking for the root start tag,
	/// which Decode then treats as this record's own element.
	/// </summary>
	public void DecodeDocument (XmlReader reader)
	{
		reader.Read ();
        	if (!reader.IsStartElement ()) {
		      throw new Asn1Exception ("start tag expected");
		}

		Decode (reader, false);
	}
    
	/// <summary>
	/// Parses
	/// &lt;elem&gt;&lt;type&gt;&lt;name/&gt;&lt;/type&gt;&lt;speed&gt;…&lt;/speed&gt;&lt;/elem&gt;,
	/// where name is the enumerator name. With asGroup, the reader is already on &lt;type&gt; and
	/// no wrapper is read or consumed.
	/// </summary>
	public void Decode (XmlReader reader, bool asGroup) 
	{
		Init ();

		// A self-closed wrapper has no children, so it is reported as missing type, the first
		// required part.
		if (asGroup || !reader.IsEmptyElement) {
      
			String _elemName;

          		if (!asGroup) {
              			reader.Read ();
              			reader.MoveToContent ();

              			if (reader.NodeType != XmlNodeType.Element &&
                   		    reader.NodeType != XmlNodeType.EndElement) {

					throw new XmlException ("tag expected");
			    	}
          		}

			if (reader.NodeType == XmlNodeType.Element) {
	        		_elemName = reader.LocalName;

				if (_elemName.Equals ("type")) {
			    
					if (reader.IsEmptyElement) {
                          			throw new Asn1Exception
                              				("unexpected empty element");
                      			}

                      			reader.Read ();
                      			reader.MoveToContent ();

					if (reader.NodeType != XmlNodeType.Element && 
					    reader.NodeType != XmlNodeType.EndElement) {
						throw new XmlException ("tag expected");
					}

					// <type></type> reaches an end tag here and fails, because the value must be a
					// child element.
					if (reader.NodeType != XmlNodeType.Element) {
                          			throw new Asn1Exception
						      ("empty element content");
                      			}

					// The value is the child's local name; the child may be self-closed or an
					// empty pair, but it must hold nothing.
					String s = reader.LocalName;

			    		if (!reader.IsEmptyElement) {

                          			reader.Read ();
                          			reader.MoveToContent ();

						if (reader.NodeType != XmlNodeType.Element && 
						    reader.NodeType != XmlNodeType.EndElement) {
							throw new XmlException ("tag expected");
						}

						if (reader.NodeType != XmlNodeType.EndElement) {
							throw new Asn1Exception 
							        ("non-empty element content");
						}
			    		}

                      			reader.Read ();
                      			reader.MoveToContent ();

					if (reader.NodeType != XmlNodeType.Element && 
					    reader.NodeType != XmlNodeType.EndElement) {
						throw new XmlException ("tag expected");
					}

					if (reader.NodeType != XmlNodeType.EndElement) {
                          			throw new Asn1Exception 
						     ("end of element content expected");
					}

                      			// The name is converted only after the markup checks; an unknown
                      			// name makes ValueOf throw.
                      			reader.Read ();

			    		int _v = SpeedLimitType.ParseValue (s);
                      			type =  (SpeedLimitType)
                             			      SpeedLimitType.ValueOf (_v);

                      			reader.MoveToContent ();

					if (reader.NodeType != XmlNodeType.Element && 
					    reader.NodeType != XmlNodeType.EndElement) {
						throw new XmlException ("tag expected");
					}

				} else {
					throw new Asn1XmlUnexpElemExc (_elemName);
				}
			} else {
				throw new Asn1MissingRequiredException ("type");
			}
    
			// An end tag here means speed was left out.
			if (reader.NodeType == XmlNodeType.Element) {
    
		  		_elemName = reader.LocalName;
		  
		  		if (_elemName.Equals ("speed")) {

		      			speed = new Velocity ();
		      			speed.Decode (reader, false);
              				reader.MoveToContent ();
                          		if (reader.NodeType != XmlNodeType.Element && 
					    reader.NodeType != XmlNodeType.EndElement) {
					   throw new XmlException ("tag expected");
				     	}

		  		} else {
		      			throw new Asn1XmlUnexpElemExc (_elemName);
		  		}
			} else {
				throw new Asn1MissingRequiredException ("speed");
			}
    
                  	// In wrapper mode any element after speed is rejected; the Read consumes the
                  	// wrapper's end tag.
                  	if (!asGroup) {
                      		if (reader.NodeType == XmlNodeType.Element) {
                          		throw new Asn1XmlUnexpElemExc (reader.LocalName);
                      		}
                      		reader.Read ();
                  	}
      
		} else {
	    		throw new Asn1MissingRequiredException ("type");
		}
    	}

	/// <summary>
	/// With a null elemName the wrapper is named RegulatorySpeedLimit. Both parts must be set
	/// before calling, because they are used here with no null check.
	/// </summary>
	public override void Encode (Asn1XerEncoder buffer, String elemName) 
	{
		if (elemName == null) {
			elemName = "RegulatorySpeedLimit";
		}

		buffer.EncodeStartElement (elemName);
      
      		buffer.IncrLevel ();
      
		buffer.Context.EventDispatcher.StartElement ("type", -1);
		type.Encode (buffer, "type");
		buffer.Context.EventDispatcher.EndElement ("type", -1);
      
		buffer.Context.EventDispatcher.StartElement ("speed", -1);
		speed.Encode (buffer, "speed");
		buffer.Context.EventDispatcher.EndElement ("speed", -1);
      
		buffer.DecrLevel ();
      
		buffer.EncodeEndElement (elemName);
	}
} // RegulatorySpeedLimit
} // DSRC
