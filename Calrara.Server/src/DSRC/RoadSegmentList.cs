using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Asn1SharpCodeGenerator", "5.5.9.2")]
	public class RoadSegmentList : Asn1SeqOf, Asn1XerDecodeMethod
	{
	    
	    public string AsnTypeName
	    {
	        get
	        {
	            return "RoadSegmentList";
	        }
	    }
	    static RoadSegmentList() {
	        Asn1Type._SetKey2(_DSRCValues._rtkey);
	    }
		public RoadSegmentList()
		{
			elements = null;
		}

		public RoadSegmentList(int numRecords)
		{
			elements = new RoadSegment[numRecords];
		}

		public RoadSegmentList(RoadSegment[] elements_)
		{
			elements = elements_;
		}

		public int getLength() {
			return elements.Length;
		}

		public override Asn1Type[] GetElementValues() {
		    Asn1Type[] x = elements; return x;
		}

	    public RoadSegment[] elements;

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			buffer.SetSizeConstraint(1, 32);
		    elements = new RoadSegment[buffer.DecodeLength()];

			for (int iter = 0; iter < elements.Length; iter++)
			{
				buffer.Context.EventDispatcher.StartElement("elements", iter);
				elements[iter] = new RoadSegment();
				elements[iter].Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("elements", iter);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			buffer.SetSizeConstraint(1, 32);
			buffer.EncodeLength(elements.Length);

			for (int iter = 0; iter < elements.Length; iter++)
			{
				buffer.Context.EventDispatcher.StartElement("element", iter);
				elements[iter].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", iter);
			}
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
                /* Get values from contained elements */
                if (asGroup || !reader.IsEmptyElement)
                {
                    string currTag;
                    if (!asGroup)
                    {
                        reader.Read();
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                    }
                    List<RoadSegment> tempList0 = new List<RoadSegment>();
                    while (reader.NodeType == XmlNodeType.Element)
                    {
                        currTag = reader.LocalName;
                        if (currTag.Equals("RoadSegment"))
                        {
                            RoadSegment decoder0 = new RoadSegment();
                            decoder0.Decode(reader, false);
                            reader.MoveToContent();
                            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                                throw new XmlException("tag expected");
                            tempList0.Add(decoder0);
                        }
                        else if (asGroup) break;
                        else throw new Asn1XmlUnexpElemExc(currTag);
                    }
                    elements = new RoadSegment[tempList0.Count];
                    tempList0.CopyTo(elements);
                    if (!asGroup)
                    {
                       if (reader.NodeType == XmlNodeType.Element)
                            throw new Asn1XmlUnexpElemExc(reader.LocalName);
                        reader.Read();
                    }
                }
                else
                {
                    elements = new RoadSegment[0];
                    reader.Read();
                }
                if (elements.Length < 1 || elements.Length > 32)
                    throw new Asn1ConsVioException("elements.Length", elements.Length);
            }

		public override void Encode(Asn1XerEncoder buffer, System.String elemName)
		{
            if (elemName == null)
                elemName = "RoadSegmentList";
		    buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
			if (elements.Length < 1 || elements.Length > 32)
				throw new Asn1ConsVioException("elements.Length", elements.Length);

			for (int iter0 = 0; iter0 < elements.Length; iter0++)
			{
			    buffer.Context.EventDispatcher.StartElement("elements[" + iter0 + "]", -1);
				elements[iter0].Encode(buffer, "RoadSegment");
				buffer.Context.EventDispatcher.EndElement("elements[" + iter0 + "]", -1);
			}
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
		}
	}

}
