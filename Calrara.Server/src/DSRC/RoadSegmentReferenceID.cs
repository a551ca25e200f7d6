using System;
using System.Linq;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Asn1SharpCodeGenerator", "5.5.9.2")]
	public class RoadSegmentReferenceID : Asn1Seq, Asn1XerDecodeMethod
	{
	    
	    public string AsnTypeName
	    {
	        get
	        {
	            return "RoadSegmentReferenceID";
	        }
	    }
	    static RoadSegmentReferenceID() {
	        Asn1Type._SetKey2(_DSRCValues._rtkey);
	    }
		public RoadSegmentReferenceID()
		{
			Init();
		}

		public RoadSegmentReferenceID(RoadRegulatorID region_, RoadSegmentID id_)
		{
			region = region_;
			id = id_;
		}

		public RoadSegmentReferenceID(RoadSegmentID id_)
		{
			id = id_;
		}

		public RoadSegmentReferenceID(long region_, long id_)
		{
			region = new RoadRegulatorID(region_);
			id = new RoadSegmentID(id_);
		}

		public RoadSegmentReferenceID(long id_)
		{
			id = new RoadSegmentID(id_);
		}

		public void Init()
		{
			region = null;
			id = null;
		}

	    public RoadRegulatorID region;
	    public RoadSegmentID id;

		public override int GetElementCount() { 
			return(2); 
		}
		public override Object GetElementValue(int index) { 
			switch(index) { 
				case 0:{ 
					return (region); 
				}
				case 1:{ 
					return (id); 
				}
				default: return(null); 
			} 
		}
		public override System.String GetElementName(int index) { 
			switch(index) { 
				case 0:{ 
					return ("region"); 
				}
				case 1:{ 
					return ("id"); 
				}
				default: return(null); 
			} 
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Init();
			bool regionPresent = buffer.DecodeBit("regionPresent");


			if (regionPresent) 
			{
				buffer.Context.EventDispatcher.StartElement("region", -1);
				region = new RoadRegulatorID();
				region.Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("region", -1);
			}
			else region = null;
			buffer.Context.EventDispatcher.StartElement("id", -1);
			id = new RoadSegmentID();
			id.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("id", -1);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{

		    buffer.EncodeBit(region != null, null);
			if (region != null) 
			{
				buffer.Context.EventDispatcher.StartElement("region", -1);
				region.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("region", -1);
			}

			if (id != null)
			{
				buffer.Context.EventDispatcher.StartElement("id", -1);
				id.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("id", -1);
			}
			else
				throw new Asn1MissingRequiredException("id");
		}

    public void DecodeDocument(XmlReader reader) 
            {
                reader.Read();
                if (!reader.IsStartElement())
                    throw new Asn1Exception("start tag expected");
                Decode(reader, false);
            }

            public void Decode(XmlReader reader, bool asGroup) 
            {
                Init();
                /* Get values from contained elements */
                if (asGroup || !reader.IsEmptyElement)
                {
                    string currTag = null;
                    if (!asGroup)
                    {
                        reader.Read();
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                    }
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        currTag = reader.LocalName;
                        if (currTag.Equals("region"))
                        {
                            region = new RoadRegulatorID();
                            region.Decode(reader, false);
                            reader.MoveToContent();
                            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                                throw new XmlException("tag expected");
                            if (reader.NodeType == XmlNodeType.Element)
                                currTag = reader.LocalName;
                        }
                    }
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (currTag.Equals("id"))
                        {
                            id = new RoadSegmentID();
                            id.Decode(reader, false);
                            reader.MoveToContent();
                            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                                throw new XmlException("tag expected");
                        }
                        else throw new Asn1XmlUnexpElemExc(currTag);
                    }
                    else throw new Asn1MissingRequiredException("id");
                    if (!asGroup)
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                            throw new Asn1XmlUnexpElemExc(reader.LocalName);
                        reader.Read();
                    }
                    return;
                }
                else throw new Asn1MissingRequiredException("id");
            }

		public override void Encode(Asn1XerEncoder buffer, System.String elemName)
		{
            if (elemName == null)
                elemName = "RoadSegmentReferenceID";
		    buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
			if (region != null)
			{
                buffer.Context.EventDispatcher.StartElement("region", -1);
				region.Encode(buffer, "region");
                buffer.Context.EventDispatcher.EndElement("region", -1);
			}

			buffer.Context.EventDispatcher.StartElement("id", -1);
			id.Encode(buffer, "id");
			buffer.Context.EventDispatcher.EndElement("id", -1);
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
		}
	}

}
