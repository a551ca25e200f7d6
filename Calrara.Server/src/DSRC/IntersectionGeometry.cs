/*
 * Defines one intersection's geometry record and converts it between objects and two encodings:
 * aligned PER bit buffers and XER (XML). The fields are name, id, revision, refPoint, laneWidth,
 * speedLimits, laneSet, preemptPriorityData, regional, and an open-type holder for unknown
 * extension additions. Both encoders and both decoders handle the fields in the same fixed order,
 * and both encoders raise events on the context's EventDispatcher around each child. The PER
 * Decode and Encode mirror each other: a preamble of presence bits comes first, then the fields,
 * then an optional extension block. The XER Decode walks the reader through expected child
 * elements by local name and keeps any trailing unknown elements as extensions.
 */
using System;
using Com.Garlabex.Asn1.Runtime;
using System.Xml;

namespace DSRC {

public class IntersectionGeometry : Asn1Seq, Asn1XerDecodeMethod {

	/// <summary>
	/// id, revision, refPoint and laneSet are required: PER Encode throws
	/// Asn1MissingRequiredException when one of them is null. The other fields are optional, and
	/// null means absent in every encoder.
	/// </summary>
	public DescriptiveName name;
	public IntersectionReferenceID id;
	public MsgCount revision;
	public Position3D refPoint;
	public LaneWidth laneWidth;
	public SpeedLimitList speedLimits;
	public LaneList laneSet;
	public PreemptPriorityList preemptPriorityData;
	public IntersectionGeometry_regional regional;
	/// <summary>
	/// Holds extension additions that have no field of their own, one Asn1OpenType per slot,
	/// indexed from 0. Null, or an empty mValue, means no extensions are present.
	/// </summary>
	public Asn1OpenExt extElem1;
 
	/// <summary>
	/// The type name string; the XER Encode uses the same text as its default root element name.
	/// </summary>
	public string AsnTypeName { 
		get { return "IntersectionGeometry";} 
	}
	
	/// <summary>
	/// Runs once, before the type is first used, and passes _DSRCValues._rtkey to
	/// Asn1Type._SetKey2.
	/// </summary>
	static IntersectionGeometry() {
    Asn1Type._SetKey2(_DSRCValues._rtkey);
  } 
  /// <summary>
  /// Init leaves every field, including extElem1, null, so the instance starts with no optional
  /// parts and no required parts set.
  /// </summary>
  public IntersectionGeometry() {
    Init();

	}   //  end default constructor  
	
	/****** Additional Named Initializers *******/
  
  public IntersectionGeometry (DescriptiveName name_, 
  IntersectionReferenceID id_, 
  MsgCount revision_, 
  Position3D refPoint_, 
  LaneWidth laneWidth_, 
  SpeedLimitList speedLimits_, 
  LaneList laneSet_, 
  PreemptPriorityList preemptPriorityData_, 
  IntersectionGeometry_regional regional_) {    
    
    // Takes every field except extElem1, which keeps its default null, so an object built here
    // never carries extensions.
    this.name = name_;
    this.id = id_;
    this.revision = revision_;
    this.refPoint = refPoint_;
    this.laneWidth = laneWidth_;
    this.speedLimits = speedLimits_;
    this.laneSet = laneSet_;
    this.preemptPriorityData = preemptPriorityData_;
    this.regional = regional_;
    
	}
  
  /// <summary>
  /// Sets only the four required fields; every optional field stays null and is encoded as absent.
  /// </summary>
  public IntersectionGeometry (
  IntersectionReferenceID id_, 
  MsgCount revision_, 
  Position3D refPoint_, 
  LaneList laneSet_) {    
    
    this.id = id_;
    this.revision = revision_;
    this.refPoint = refPoint_;
    this.laneSet = laneSet_;
    
	}
  
  /// <summary>
  /// A convenience overload that wraps plain values: the string becomes a DescriptiveName, and the
  /// two longs become a MsgCount and a LaneWidth. Any range checks happen in those wrapper types.
  /// </summary>
  public IntersectionGeometry (
  string name_, 
  IntersectionReferenceID id_, 
  long revision_, 
  Position3D refPoint_, 
  long laneWidth_, 
  SpeedLimitList speedLimits_, 
  LaneList laneSet_, 
  PreemptPriorityList preemptPriorityData_, 
  IntersectionGeometry_regional regional_) {    

  // A DescriptiveName is built even when name_ is null, so name is never null after this overload
  // and PER Encode always sets its presence bit.
  this.name = new DescriptiveName(name_);
   
    this.id = id_;
    this.revision = new MsgCount (revision_);

    this.refPoint = refPoint_;
    this.laneWidth = new LaneWidth(laneWidth_);

    this.speedLimits = speedLimits_;
    this.laneSet = laneSet_;
    this.preemptPriorityData = preemptPriorityData_;
    this.regional = regional_;
    
	}
  
  /// <summary>
  /// Same as the required-only overload, except that revision is given as a long and wrapped in a
  /// MsgCount.
  /// </summary>
  public IntersectionGeometry (
  IntersectionReferenceID id_, 
  long revision_, 
  Position3D refPoint_, 
  LaneList laneSet_) {    
    
    this.id = id_;
    this.revision = new MsgCount(revision_);
    this.refPoint = refPoint_;
    this.laneSet = laneSet_;
    
	}
  /******  Common Initializer  ******/
  public void Init() 
  {     
  // Init is also called at the start of both Decode methods, so a reused instance keeps nothing
  // from an earlier decode.
  name = null;
  id = null;
  revision = null;
  refPoint = null;
  laneWidth = null;
  speedLimits = null;
  laneSet = null;
  preemptPriorityData = null;
  regional = null;
   extElem1 = null;
	}  

/****** Accessor functions ******/
	public override int GetElementCount () { return 10; }
	
	/// <summary>
	/// Indexes 0 to 9 follow field declaration order, which is also the wire order. Any other index
	/// returns null rather than throwing.
	/// </summary>
	public override Object GetElementValue (int index) 
	{                                             
		switch (index) 
		{    
			/* name */
			case (0) : return name;
			/* id */
			case (1) : return id;
			/* revision */
			case (2) : return revision;
			/* refPoint */
			case (3) : return refPoint;
			/* laneWidth */
			case (4) : return laneWidth;
			/* speedLimits */
			case (5) : return speedLimits;
			/* laneSet */
			case (6) : return laneSet;
			/* preemptPriorityData */
			case (7) : return preemptPriorityData;
			/* regional */
			case (8) : return regional;
			/* extElem1 */
			case (9) : return extElem1;
			default : return null;
    }
	}        

	/// <summary>
	/// Index 9, the extension holder, has no element name and returns null, the same as an
	/// out-of-range index.
	/// </summary>
	public override String GetElementName (int index) 
	{
		switch (index) 
		{    
			/* name */
			case (0) : return "name";
			/* id */
			case (1) : return "id";
			/* revision */
			case (2) : return "revision";
			/* refPoint */
			case (3) : return "refPoint";
			/* laneWidth */
			case (4) : return "laneWidth";
			/* speedLimits */
			case (5) : return "speedLimits";
			/* laneSet */
			case (6) : return "laneSet";
			/* preemptPriorityData */
			case (7) : return "preemptPriorityData";
			/* regional */
			case (8) : return "regional";
			/* extElem1 */
			case (9) : return null;
			default : return null;
    }
	}   

	/****** Methods  ******/
	public override void  Decode(Asn1PerDecodeBuffer buffer)
	{
       
		// Clears all fields first, so optional fields whose presence bit is 0 end up null.
		Init();
     
		// The preamble is the extension bit, then one presence bit each for name, laneWidth,
		// speedLimits, preemptPriorityData and regional. This is the order Encode writes them in,
		// and any change in order shifts every field that follows.
		bool extbit = buffer.DecodeBit("extbit");		
		
		bool namePresent = buffer.DecodeBit("namePresent");
    
		
		bool laneWidthPresent = buffer.DecodeBit("laneWidthPresent");
    
		
		bool speedLimitsPresent = buffer.DecodeBit("speedLimitsPresent");
    
		
		bool preemptPriorityDataPresent = buffer.DecodeBit("preemptPriorityDataPresent");
    
		
		bool regionalPresent = buffer.DecodeBit("regionalPresent");
    
    
    // Each optional field is decoded only when its preamble bit was set. The Start and End events
    // around it let dispatcher listeners see the element boundaries.
    if (namePresent) {
    buffer.Context.EventDispatcher.StartElement("name", -1);
    name = new DescriptiveName();
    ((Asn1Type)(name)).Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("name", -1);

		}
		else
			name = null;                                         
    
    // Required fields have no presence bit and are always read at this point in the sequence.
    buffer.Context.EventDispatcher.StartElement("id", -1);
    id = new IntersectionReferenceID();
    ((Asn1Type)(id)).Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("id", -1);

                                              
    
    buffer.Context.EventDispatcher.StartElement("revision", -1);
    revision = new MsgCount();
    ((Asn1Type)(revision)).Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("revision", -1);

                                              
    
    buffer.Context.EventDispatcher.StartElement("refPoint", -1);
    refPoint = new Position3D();
    ((Asn1Type)(refPoint)).Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("refPoint", -1);

                                              
    
    if (laneWidthPresent) {
    buffer.Context.EventDispatcher.StartElement("laneWidth", -1);
    laneWidth = new LaneWidth();
    ((Asn1Type)(laneWidth)).Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("laneWidth", -1);

		}
		else
			laneWidth = null;                                         
    
    if (speedLimitsPresent) {
    buffer.Context.EventDispatcher.StartElement("speedLimits", -1);
    speedLimits = new SpeedLimitList();
    ((Asn1Type)(speedLimits)).Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("speedLimits", -1);

		}
		else
			speedLimits = null;                                         
    
    buffer.Context.EventDispatcher.StartElement("laneSet", -1);
    laneSet = new LaneList();
    ((Asn1Type)(laneSet)).Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("laneSet", -1);

                                              
    
    if (preemptPriorityDataPresent) {
    buffer.Context.EventDispatcher.StartElement("preemptPriorityData", -1);
    preemptPriorityData = new PreemptPriorityList();
    ((Asn1Type)(preemptPriorityData)).Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("preemptPriorityData", -1);

		}
		else
			preemptPriorityData = null;                                         

    
    if (regionalPresent) {
    buffer.Context.EventDispatcher.StartElement("regional", -1);
    regional = new IntersectionGeometry_regional();
    ((Asn1Type)(regional)).Decode(buffer);
    buffer.Context.EventDispatcher.EndElement("regional", -1);

		}
		else
			regional = null;                                         
		// The extension block exists only if the first preamble bit was 1. It holds a small length
		// n, then n presence bits, then one open-type value for each bit that is set.
		if (extbit) {
      
  // Decode extensions if present
  // Decode normally small length determinent
	  int numExtensions = buffer.DecodeSmallLength();
    
    // extCount first counts the presence bits as they are read into extbits.
    int extCount = 0;
    long endPosition =  buffer.BitOffset + numExtensions;
	  
    // Create list of bits indicating extension presence
     bool [] extbits = new bool[numExtensions];
    
  	// read extension presence bits
    while (extCount < numExtensions)
      extbits[extCount++] = buffer.DecodeBit("unknown");                  
  	
    // The counter is reset so the loop below can reuse it as the index over extbits.
    extCount = 0;
   
    if(extCount < numExtensions) {   	  		  
		 	Asn1OpenType openType = null;
    
    	// A fresh holder is built whenever the length is above zero, even if every presence bit is
    	// 0.
    	extElem1 = new Asn1OpenExt();
    
    	// Decode any fields defined in later versions of the spec
    	// into octet string buffers. If the application determines
     	// that it wants to decode the data, it can invoke the
     	// Decode method of the Asn1OpenType class.
     	for (int elemCount_ = 0; extCount < numExtensions; extCount++)
     	{
       	// Example: the bits 1,0,1 decode open types into slots 0 and 2 and store null in slot 1.
       	// Slot numbers therefore always match bit positions.
       	if (extbits[extCount])
       	{
   
    	buffer.Context.EventDispatcher.StartElement("...", -1);
    // The value is kept as an undecoded open type. The true argument and the running slot index
    // are passed to Asn1OpenExt.
    openType = extElem1.DecodeOpenType(buffer, true, elemCount_++);
    buffer.Context.EventDispatcher.EndElement("...", -1);
       		
       	}
       	else
    		{      		   
 	  		// An absent extension still uses up a slot index, so later slots keep their position.
 	  		extElem1.SetOpenType(null, elemCount_++);
	  		}
	  	}
    }
        
		} // End of extensions present      
  }   // end of Decode routine
	
	
	/// <summary>
	/// Writes the same layout that the PER Decode reads. Required fields that are null cause
	/// Asn1MissingRequiredException partway through, after earlier bits have already gone into the
	/// buffer.
	/// </summary>
	public override void  Encode(Asn1PerEncodeBuffer buffer) 
	{               
	  // Extensions present? 
   	bool hasExtensions = extElem1 != null && extElem1.mValue.Count > 0;

    
  		// Extension Present Bit
		buffer.EncodeBit(hasExtensions, "extbit");
    
    // Optional flag bits
	  buffer.EncodeBit(name != null, null);
    
	  // The presence bits follow the preamble order. Example: with name and speedLimits set and no
	  // extensions, the preamble is 0,1,0,1,0,0.
	  buffer.EncodeBit(laneWidth != null, null);
    
	  buffer.EncodeBit(speedLimits != null, null);
    
	  buffer.EncodeBit(preemptPriorityData != null, null);
    
	  buffer.EncodeBit(regional != null, null);
    
    
    // Optional fields are written only when they are non-null, which matches the presence bit
    // written above.
    if (name != null) {
    buffer.Context.EventDispatcher.StartElement("name", -1);
    ((Asn1Type)(name)).Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("name", -1);

		}
			
	  // Because the presence bits are already out, a missing required field leaves the buffer
	  // holding a partial encoding when this throws.
	  if (id != null) {
    buffer.Context.EventDispatcher.StartElement("id", -1);
    ((Asn1Type)(id)).Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("id", -1);

		}
		else
			throw new Asn1MissingRequiredException("id");
			
	  if (revision != null) {
    buffer.Context.EventDispatcher.StartElement("revision", -1);
    ((Asn1Type)(revision)).Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("revision", -1);

		}
		else
			throw new Asn1MissingRequiredException("revision");
			
	  if (refPoint != null) {
    buffer.Context.EventDispatcher.StartElement("refPoint", -1);
    ((Asn1Type)(refPoint)).Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("refPoint", -1);

		}
		else
			throw new Asn1MissingRequiredException("refPoint");
			
    if (laneWidth != null) {
    buffer.Context.EventDispatcher.StartElement("laneWidth", -1);
    ((Asn1Type)(laneWidth)).Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("laneWidth", -1);

		}										
			
    if (speedLimits != null) {
    buffer.Context.EventDispatcher.StartElement("speedLimits", -1);
    ((Asn1Type)(speedLimits)).Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("speedLimits", -1);

		}										
			
	  if (laneSet != null) {
    buffer.Context.EventDispatcher.StartElement("laneSet", -1);
    ((Asn1Type)(laneSet)).Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("laneSet", -1);

		}
		else
			throw new Asn1MissingRequiredException("laneSet");
			
    if (preemptPriorityData != null) {
    buffer.Context.EventDispatcher.StartElement("preemptPriorityData", -1);
    ((Asn1Type)(preemptPriorityData)).Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("preemptPriorityData", -1);

		}										
			
    if (regional != null) {
    buffer.Context.EventDispatcher.StartElement("regional", -1);
    ((Asn1Type)(regional)).Encode(buffer);
    buffer.Context.EventDispatcher.EndElement("regional", -1);

		}										
      // This runs only when extElem1 has at least one entry, which matches the extension bit
      // written at the start.
      if (hasExtensions)
		{
    	// The count comes only from extElem1. Example: two stored slots write a small length of 2,
    	// then two presence bits, then the open-type data.
    	int numExtensions = 0;
    
    // Calculate number of extensions
  		if (extElem1 != null) {
    	numExtensions += extElem1.mValue.Count;
      }
      
      // Encode normally small extension presence length determinent
      buffer.EncodeSmallLength(numExtensions );
          
    // Encode extension presence bits
    if (extElem1 != null && extElem1.mValue.Count > 0)
    	extElem1.EncodeExtBits(buffer);
      
    // Encode extension data as octet aligned, open types
    if (extElem1 != null && extElem1.mValue.Count > 0)
    	((Asn1Type)(extElem1)).Encode(buffer);
      
		} // extensions
  }   // end ASN1Encode()

/**
 *	Decode Document from XER.
 */
  public void DecodeDocument(XmlReader reader) {
    // Moves to the first node and requires a start tag, which is the root element of this value.
    reader.Read (); // Get start tag
    if (!(reader.IsStartElement ()))
    	throw new Asn1Exception ("start tag expected");
    // false means the reader sits on this type's own start tag, so Decode must step inside it and
    // later consume its end tag.
    this.Decode(reader, false );
  }
        
/**
 *	Decode from XER.
 */
  public void Decode(XmlReader reader, bool asGroup)  {
  
    /* Initialize optional values */
    Init();  

    // localName carries the most recently seen child element name from one field block to the
    // next. The blocks for id, speedLimits and regional compare it without reading it again.
    string localName = null;
    // An empty root element (with asGroup false) has no children and falls to the else branch,
    // which reports id as missing.
    if (asGroup || !reader.IsEmptyElement)
    {
      // With asGroup true, the reader is taken to already be on the first child, so no tag is
      // consumed here.
      if ( !asGroup ) {
        /* If this is a multi-field element such as a sequence or a set,
	    * the next event should be staring element. If it is a simple type
	    * then the next type should be character data. */
        reader.Read();           // Start tag
        // MoveToContent skips whitespace and comments. Anything other than an element or an end
        // tag is rejected.
        reader.MoveToContent();  // Position reader on element
	      if (reader.NodeType != XmlNodeType.Element && 
	          reader.NodeType != XmlNodeType.EndElement) {
	        throw new System.Xml.XmlException ("tag expected");
	      }
      }
      /* Should be on the start element */
      if (reader.NodeType == XmlNodeType.Element) {
	      // If the first child is not name, localName still holds this child's name, and the id
	      // block checks it next.
	      localName = reader.LocalName;

	      /* Is next element a name */
	      if (localName.Equals ("name")) {
	        // Each child's Decode consumes its own element, leaving the reader after that
	        // element's end tag. The MoveToContent that follows then reaches the next sibling.
	        name = new DescriptiveName ();
	        name.Decode (reader, false);
					reader.MoveToContent ();
	        if (reader.NodeType != XmlNodeType.Element  && 
              reader.NodeType != XmlNodeType.EndElement) {
	          throw new System.Xml.XmlException ("tag expected");
	        }
	        // localName is refreshed only when another child follows. When this is the closing
	        // tag, the next block sees a non-element and reports the missing required field.
	        if (reader.NodeType == XmlNodeType.Element) {
		        localName = reader.LocalName;
	        }
	      }

	    } // If more element to decode

	    /* Is next element a id */
	    if (reader.NodeType == XmlNodeType.Element) {
        // id must come next. Any other element name is an unexpected element, not a missing one.
        if (localName.Equals ("id")) {
          id = new IntersectionReferenceID ();
          id.Decode (reader, false);
	        /* Check it next context is an end element */
					reader.MoveToContent ();
	        if (reader.NodeType != XmlNodeType.Element  && 
              reader.NodeType != XmlNodeType.EndElement) {
	          throw new System.Xml.XmlException ("tag expected");
	        }
	      }
	      else {
	        // Out-of-order or unknown children in required positions fail here, because the order
	        // of elements is fixed.
	        throw new Asn1XmlUnexpElemExc (localName);
	      }
	    }
	    else {
	      // Reached when the parent's end tag comes before id, meaning no children remain.
	      throw new Asn1MissingRequiredException ("id");
	    }

	    /* Should be at the start element */
	    if (reader.NodeType == XmlNodeType.Element) {
	      // Required blocks read localName again themselves, because the previous required block
	      // does not refresh it.
	      localName = reader.LocalName;

	      /* Is next element a revision */
	      if (localName.Equals ("revision")) {
	        revision = new MsgCount ();
	        revision.Decode (reader, false);
					reader.MoveToContent ();
	        if (reader.NodeType != XmlNodeType.Element  && 
              reader.NodeType != XmlNodeType.EndElement) {
	          throw new System.Xml.XmlException ("tag expected");
	        }
	      }
	      else {
	        throw new Asn1XmlUnexpElemExc (localName);
	      }
	    }
	    else {
	      throw new Asn1MissingRequiredException ("revision");
	    }

	    /* Should be at the start element */
	    if (reader.NodeType == XmlNodeType.Element) {
	      localName = reader.LocalName;

	      /* Is next element a refPoint */
	      if (localName.Equals ("refPoint")) {
	        refPoint = new Position3D ();
	        refPoint.Decode (reader, false);
					reader.MoveToContent ();
	        if (reader.NodeType != XmlNodeType.Element  && 
              reader.NodeType != XmlNodeType.EndElement) {
	          throw new System.Xml.XmlException ("tag expected");
	        }
	      }
	      else {
	        throw new Asn1XmlUnexpElemExc (localName);
	      }
	    }
	    else {
	      throw new Asn1MissingRequiredException ("refPoint");
	    }

	    /* Upcoming (optional) element. */
	    if (reader.NodeType == XmlNodeType.Element) {
	      // Optional block: a different element name skips laneWidth and leaves localName set for
	      // the speedLimits check.
	      localName = reader.LocalName;

	      /* Is next element a laneWidth */
	      if (localName.Equals ("laneWidth")) {
	        laneWidth = new LaneWidth ();
	        laneWidth.Decode (reader, false);
					reader.MoveToContent ();
	        if (reader.NodeType != XmlNodeType.Element  && 
              reader.NodeType != XmlNodeType.EndElement) {
	          throw new System.Xml.XmlException ("tag expected");
	        }
	        if (reader.NodeType == XmlNodeType.Element) {
		        localName = reader.LocalName;
	        }
	      }

	    } // If more element to decode

	    /* Is next element a speedLimits */
	    if (reader.NodeType == XmlNodeType.Element) {
        if (localName.Equals ("speedLimits")) {
          speedLimits = new SpeedLimitList ();
          speedLimits.Decode (reader, false);
	        /* Check it next context is an end element */
					reader.MoveToContent ();
	        if (reader.NodeType != XmlNodeType.Element  && 
              reader.NodeType != XmlNodeType.EndElement) {
	          throw new System.Xml.XmlException ("tag expected");
	        }
	        if (reader.NodeType == XmlNodeType.Element) {
		        localName = reader.LocalName;
	        }
	      }
	    }	// Optional element, absence does not fail here

	    /* Should be at the start element */
	    if (reader.NodeType == XmlNodeType.Element) {
	      // laneSet is required, so anything other than a laneSet element at this point throws.
	      localName = reader.LocalName;

	      /* Is next element a laneSet */
	      if (localName.Equals ("laneSet")) {
	        laneSet = new LaneList ();
	        laneSet.Decode (reader, false);
					reader.MoveToContent ();
	        if (reader.NodeType != XmlNodeType.Element  && 
              reader.NodeType != XmlNodeType.EndElement) {
	          throw new System.Xml.XmlException ("tag expected");
	        }
	      }
	      else {
	        throw new Asn1XmlUnexpElemExc (localName);
	      }
	    }
	    else {
	      throw new Asn1MissingRequiredException ("laneSet");
	    }

	    /* Upcoming (optional) element. */
	    if (reader.NodeType == XmlNodeType.Element) {
	      // preemptPriorityData and regional follow the same optional pattern as laneWidth and
	      // speedLimits, and regional uses the localName left here.
	      localName = reader.LocalName;

	      /* Is next element a preemptPriorityData */
	      if (localName.Equals ("preemptPriorityData")) {
	        preemptPriorityData = new PreemptPriorityList ();
	        preemptPriorityData.Decode (reader, false);
					reader.MoveToContent ();
	        if (reader.NodeType != XmlNodeType.Element  && 
              reader.NodeType != XmlNodeType.EndElement) {
	          throw new System.Xml.XmlException ("tag expected");
	        }
	        if (reader.NodeType == XmlNodeType.Element) {
		        localName = reader.LocalName;
	        }
	      }

	    } // If more element to decode

	    /* Is next element a regional */
	    if (reader.NodeType == XmlNodeType.Element) {
        if (localName.Equals ("regional")) {
          regional = new IntersectionGeometry_regional ();
          regional.Decode (reader, false);
	        /* Check it next context is an end element */
					reader.MoveToContent ();
	        if (reader.NodeType != XmlNodeType.Element  && 
              reader.NodeType != XmlNodeType.EndElement) {
	          throw new System.Xml.XmlException ("tag expected");
	        }
	        if (reader.NodeType == XmlNodeType.Element) {
		        localName = reader.LocalName;
	        }
	      }
	    }	// Optional element, absence does not fail here
    	  
      // Decode repeated extension data groups. Each extension data group
      // is kept in an Asn1OpenType object
  	  int count = 0;
  	  // Every element left after the known fields is treated as an extension addition, in document
  	  // order, and stops only at the parent's end tag.
  	  while (reader.NodeType == XmlNodeType.Element) {
  	    Asn1OpenType openType = new Asn1OpenType();
  		// CaptureElement takes in the whole element, which moves the reader past it. The captured
  		// text is kept without being decoded further.
  		openType.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 
												 3);
        // Read next element or close tag of sequence
				reader.MoveToContent ();
  	    if (reader.NodeType != XmlNodeType.Element  && 
            reader.NodeType != XmlNodeType.EndElement) {
  	      throw new System.Xml.XmlException ("tag expected");
  	    }
  		
  	    // Create list to hold extension data
  	    if(extElem1 == null) { 
  	  		// The holder is created only when at least one extension element exists, so extElem1
  	  		// stays null otherwise.
  	  		extElem1 = new Asn1OpenExt();
  	    }
  	    
  	    // Store the captured extension element
  	    extElem1.SetOpenType(openType, count);
  	    count++;
  	  }
    }
    else {
      /* No elements to decode */
	    throw new Asn1MissingRequiredException ("id");
    }

    /* If we're decoding the root tag, since decode will eventually
     * return to the parent rule which will in turn decode the closing
     * XML tag, this tag needs to be read. */
    if (!asGroup) {      
	    // At this point the reader should be on the closing tag of this value, so a start tag here
	    // is rejected.
	    if (reader.NodeType == XmlNodeType.Element) {
        throw new Asn1XmlUnexpElemExc (reader.LocalName);
      }
  	  // Consumes this value's end tag so the caller's reader continues after it. When asGroup is
  	  // true, the caller owns that tag.
  	  reader.Read ();
	  }    
  } // Decode()


	/// <summary>
	/// Writes one element whose children follow the field order. Optional children are skipped when
	/// null, and the required children are written without a null check.
	/// </summary>
	public override void Encode(Asn1XerEncoder buffer, string elemName)
	{    
		// A null elemName means this value is the document root, so the type name is used as the
		// tag.
		if (elemName == null)
			elemName = "IntersectionGeometry";

    // The start tag, IncrLevel, DecrLevel and end tag must stay paired so that the indentation of
    // nested elements is correct.
    buffer.EncodeStartElement(elemName);
    // Increment level
    ((Asn1XmlXerEncoder)buffer).IncrLevel();
    
    // Each child is written under its field name, which is the same local name the XER Decode
    // matches against.
    if (name != null) {
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("name", -1);
    ((Asn1Type)name).Encode(buffer, "name");
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("name", -1);
    
		}
		          	    	
  	
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("id", -1);
    ((Asn1Type)id).Encode(buffer, "id");
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("id", -1);
    	    	
  	
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("revision", -1);
    ((Asn1Type)revision).Encode(buffer, "revision");
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("revision", -1);
    	    	
  	
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("refPoint", -1);
    ((Asn1Type)refPoint).Encode(buffer, "refPoint");
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("refPoint", -1);
    
  	
    // Null optional fields produce no element at all. The decoder reads an absent element as a
    // null field.
    if (laneWidth != null) {
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("laneWidth", -1);
    ((Asn1Type)laneWidth).Encode(buffer, "laneWidth");
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("laneWidth", -1);
    
		}
			
    	
  	
    if (speedLimits != null) {
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("speedLimits", -1);
    ((Asn1Type)speedLimits).Encode(buffer, "speedLimits");
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("speedLimits", -1);
    
		}
			
    	
  	
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("laneSet", -1);
    ((Asn1Type)laneSet).Encode(buffer, "laneSet");
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("laneSet", -1);
    	    	
  	
    if (preemptPriorityData != null) {
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("preemptPriorityData", -1);
    ((Asn1Type)preemptPriorityData).Encode(buffer, "preemptPriorityData");
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("preemptPriorityData", -1);
    
		}
			
    	
  	
    if (regional != null) {
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("regional", -1);
    ((Asn1Type)regional).Encode(buffer, "regional");
    ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("regional", -1);
    
		}
  	
    // Extensions
  	if (extElem1 != null) {
      ((Asn1Type)extElem1).Encode(buffer);
  	}
  	
  	  	
    // Decrement the current indentation level
    ((Asn1XmlXerEncoder)buffer).DecrLevel();
    // Closes the element with the same name used to open it, including the default type name.
    buffer.EncodeEndElement(elemName);

		// Returns after the end tag has been written; nothing further is emitted for this value.
		return;

	} // ASN1Encode()
      
} // End of class IntersectionGeometry

}
