/*
 * Holds RegionalExtension, an ASN.1 SEQUENCE of a RegionId and an open-type value, and converts it
 * to and from PER and XER. The two public fields are the only state. Init clears them, and every
 * decode calls it first and then fills regionId and regExtValue in that order. The regExtValue
 * content is kept as an Asn1OpenType whose own Encode and Decode handle it; in XML it is captured
 * as raw element data rather than parsed. GetElementCount, GetElementValue and GetElementName
 * expose the two fields by index 0 and 1.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;


namespace DSRC
{
    public class RegionalExtension : Asn1Seq,
                            Asn1XerDecodeMethod
    {
    
        /* [RtType=Asn1CompactedRootType] */

        /* [RtType=Asn1SequenceType] */
        public String AsnTypeName
        {
            get
            {
                return "RegionalExtension";
            }
        }

        static RegionalExtension(){
        
            Asn1Type._SetKey2(_DSRCValues._rtkey);
            
        }

        //<summary>Zero argument constructor.</summary>
        public RegionalExtension()
        {
            Init();
        }
        
        //<summary>Initializer that takes all element values plus initializers for
        //         choices and open types.</summary>
        public RegionalExtension(RegionId regionId_, Asn1OpenType regExtValue_)
        {
            // These constructors set both fields directly without calling Init. A null argument
            // stays null and is caught when PER encoding checks the fields.
            regionId = regionId_;
            regExtValue = regExtValue_;
        }

        public RegionalExtension(long regionId_, Asn1OpenType regExtValue_)
        {
            // Wraps the number in a RegionId; no range check happens at this point.
            regionId = new RegionId(regionId_);
            regExtValue = regExtValue_;
        }

        public void Init()
        {
            regionId = null;
            regExtValue = null;
        }
        
        //<summary>Returns the number of elements in this SEQUENCE.</summary>
        public override int GetElementCount()
        {
            return 2;
        }

        //<summary>Returns the value of the indexed element.</summary>
        public override Object GetElementValue(int index)
        {
            // Index 0 is regionId and index 1 is regExtValue. Any other index returns null, as it
            // does in GetElementName.
            switch (index)
            {
            
            case 0:
                return regionId;
            
            case 1:
                return regExtValue;
            }
            return null;
        }
        
        //<summary>Returns the name of the indexed element.</summary>
        public override String GetElementName(int index)
        {
            switch (index)
            {
            
            case 0:
                return "regionId";
            
            case 1:
                return "regExtValue";
            }
            return null;
        }
        
        public RegionId regionId;
        
        public Asn1OpenType regExtValue;
        
        
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            // Clears both fields first, so a failed decode does not leave values from an earlier
            // one.
            Init();
            
        	/* SEQUENCE decode */
            buffer.Context.EventDispatcher.StartElement("regionId", -1);
            // PER carries no field tags, so regionId must be read before regExtValue, the same
            // order Encode writes them in.
            regionId = new RegionId();
            regionId.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("regionId", -1);
            buffer.Context.EventDispatcher.StartElement("regExtValue", -1);
            regExtValue = new Asn1OpenType();
            regExtValue.Decode(buffer);
            buffer.Context.EventDispatcher.EndElement("regExtValue", -1);
        
        }

        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
        
        	/* SEQUENCE encode */
            if (regionId != null) {
                buffer.Context.EventDispatcher.StartElement("regionId", -1);
                regionId.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("regionId", -1);
        
            }
            else
                throw new Asn1MissingRequiredException ("regionId");
        
        	if (regExtValue != null) {
                buffer.Context.EventDispatcher.StartElement("regExtValue", -1);
                regExtValue.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("regExtValue", -1);
        
            }
            else
        		throw new Asn1MissingRequiredException("regExtValue");
        }

        public void DecodeDocument(XmlReader reader)
        {
            reader.Read(); /* read document -- find root element */
            if (!reader.IsStartElement())
                throw new Asn1Exception("start tag expected");
            Decode(reader, false);
        }

        public void Decode(XmlReader reader, bool asGroup)
        {
        	Init();
        	
        	// An empty element such as <RegionalExtension/> goes to the else branch and fails
        	// because regionId is missing.
        	if (asGroup || !reader.IsEmptyElement)
        	{   
        	    String elemName = null;
        	    if (!asGroup)
        	    {
            		reader.Read();  /* read start element -- get any contents */
            		reader.MoveToContent();
            		if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
            			throw new XmlException("tag expected");
            	}
        	
                // Children must appear as regionId and then regExtValue. Any other element in a
                // slot throws Asn1XmlUnexpElemExc, and reaching the end tag early throws
                // Asn1MissingRequiredException for the absent field.
                if (reader.NodeType == XmlNodeType.Element)
                {
                    elemName = reader.LocalName;
                    if (elemName.Equals("regionId")) {
                        regionId = new RegionId();
                        regionId.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                    }
                    else
        		throw new Asn1XmlUnexpElemExc(elemName);
                }
                else
                    throw new Asn1MissingRequiredException("regionId");
        	
                if (reader.NodeType == XmlNodeType.Element)
                {
                    elemName = reader.LocalName;
                    if (elemName.Equals("regExtValue")) {
                        regExtValue = new Asn1OpenType();
                        // Captures the whole regExtValue element as character data and stores it
                        // in the open type, instead of decoding it into a specific type.
                        regExtValue.SetCharData (Asn1XmlUtil.CaptureElement
                        (reader, true, true), 3);
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                    }
                    else
        		throw new Asn1XmlUnexpElemExc(elemName);
                }
                else
        	    throw new Asn1MissingRequiredException("regExtValue");
        	
            	if (!asGroup)
            	{
            		// A third child element is rejected; otherwise the end tag is consumed.
            		if (reader.NodeType == XmlNodeType.Element) 
            			throw new Asn1XmlUnexpElemExc(reader.LocalName);
            		reader.Read(); /* read end element */
            	}
            }
            else
        	throw new Asn1MissingRequiredException("regionId");

        }

        public override void Encode(Asn1XerEncoder buffer, String elemName)
        {
        	if (elemName == null)
        		elemName = "RegionalExtension";
            buffer.EncodeStartElement(elemName);
            ((Asn1XmlXerEncoder)buffer).IncrLevel();
        
        	/* SEQUENCE encode */
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("regionId", -1);
            // Writes regionId and then regExtValue, each under its field name, matching the names
            // the XML decoder expects.
            regionId.Encode (buffer, "regionId");
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("regionId", -1);
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.StartElement("regExtValue", -1);
            regExtValue.Encode (buffer, "regExtValue");
            ((Asn1XmlXerEncoder)buffer).Context.EventDispatcher.EndElement("regExtValue", -1);
        
            ((Asn1XmlXerEncoder)buffer).DecrLevel();
            buffer.EncodeEndElement(elemName);
        }

    }
}
