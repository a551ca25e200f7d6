using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Asn1SharpCodeGenerator", "5.5.9.2")]
	public class RoadSegment_regional : Asn1SeqOf, Asn1XerDecodeMethod
	{
	    
	    public string AsnTypeName
	    {
	        get
	        {
	            return "SEQUENCE OF";
	        }
	    }
	    static RoadSegment_regional() {
	        Asn1Type._SetKey2(_DSRCValues._rtkey);
	    }
		public RoadSegment_regional()
		{
			elements = null;
		}

		public RoadSegment_regional(int numRecords)
		{
			elements = new RegionalExtension[numRecords];
		}

		public RoadSegment_regional(RegionalExtension[] elements_)
		{
			elements = elements_;
		}

		public int getLength() {
			return elements.Length;
		}

		public override Asn1Type[] GetElementValues() {
		    Asn1Type[] x = elements; return x;
		}

	    public RegionalExtension[] elements;

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			buffer.SetSizeConstraint(1, 4);
		    elements = new RegionalExtension[buffer.DecodeLength()];

			for (int iter = 0; iter < elements.Length; iter++)
			{
				buffer.Context.EventDispatcher.StartElement("elements", iter);
				elements[iter] = new RegionalExtension();
				elements[iter].Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("elements", iter);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			buffer.SetSizeConstraint(1, 4);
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
                    List<RegionalExtension> tempList0 = new List<RegionalExtension>();
                    while (reader.NodeType == XmlNodeType.Element)
                    {
                        currTag = reader.LocalName;
                        if (currTag.Equals("RegionalExtension"))
                        {
                            RegionalExtension decoder0 = new RegionalExtension();
                            decoder0.Decode(reader, false);
                            reader.MoveToContent();
                            if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                                throw new XmlException("tag expected");
                            tempList0.Add(decoder0);
                        }
                        else if (asGroup) break;
                        else throw new Asn1XmlUnexpElemExc(currTag);
                    }
                    elements = new RegionalExtension[tempList0.Count];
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
                    elements = new RegionalExtension[0];
                    reader.Read();
                }
                if (elements.Length < 1 || elements.Length > 4)
                    throw new Asn1ConsVioException("elements.Length", elements.Length);
            }

		public override void Encode(Asn1XerEncoder buffer, System.String elemName)
		{
            if (elemName == null)
                elemName = "SEQUENCE_OF";
		    buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
			if (elements.Length < 1 || elements.Length > 4)
				throw new Asn1ConsVioException("elements.Length", elements.Length);

			for (int iter0 = 0; iter0 < elements.Length; iter0++)
			{
			    buffer.Context.EventDispatcher.StartElement("elements[" + iter0 + "]", -1);
				elements[iter0].Encode(buffer, "RegionalExtension");
				buffer.Context.EventDispatcher.EndElement("elements[" + iter0 + "]", -1);
			}
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
		}
	}

}
