using System;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace DSRC
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Asn1SharpCodeGenerator", "5.5.9.2")]
	public class Scale_B12 : Asn1Integer, Asn1XerDecodeMethod
	{

	    public string AsnTypeName
	    {
	        get
	        {
	            return "Scale-B12";
	        }
	    }
	    static Scale_B12() {
	        Asn1Type._SetKey2(_DSRCValues._rtkey);
	    }
		public Scale_B12() : base()
		{}
		public Scale_B12(long value_) : base(value_)
		{}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, -2048, 2047);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, -2048, 2047);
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
            if (mValue < -2048 || mValue > 2047)
                throw new Asn1ConsVioException("mValue", mValue);
        }

		public override void Encode(Asn1XerEncoder buffer, System.String elemName)
		{
            if (mValue < -2048 || mValue > 2047)
                throw new Asn1ConsVioException("mValue", mValue);

			base.Encode(buffer, elemName);
		}
	}

}
