using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Asn1SharpCodeGenerator", "5.5.9.2")]
	public class RoadwayCrownAngle : Asn1Integer, Asn1XerDecodeMethod
	{

	    public string AsnTypeName
	    {
	        get
	        {
	            return "RoadwayCrownAngle";
	        }
	    }
	    static RoadwayCrownAngle() {
	        Asn1Type._SetKey2(_DSRCValues._rtkey);
	    }
		public RoadwayCrownAngle() : base()
		{}
		public RoadwayCrownAngle(long value_) : base(value_)
		{}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, -128, 127);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, -128, 127);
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
            string content = reader.ReadElementContentAsString();
            DecodeXER(content, null);
            if (mValue < -128 || mValue > 127)
                throw new Asn1ConsVioException("mValue", mValue);
        }

		public override void Encode(Asn1XerEncoder buffer, System.String elemName)
		{
            if (mValue < -128 || mValue > 127)
                throw new Asn1ConsVioException("mValue", mValue);

			base.Encode(buffer, elemName);
		}
	}

}
