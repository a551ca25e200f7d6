/*
 * Holds an integer limited to -122 through 121 and converts it to and from PER bits and XER text.
 * The PER methods pass those bounds to the inherited integer coder, while the XER methods add
 * their own range test around parsing and writing.
 */
#region using directives
using System;
using Com.Garlabex.Asn1.Runtime;
#endregion

namespace DSRC
{
    public class DeltaTime:Asn1Integer, Asn1XerDecodeMethod
    {
        static DeltaTime()
        {
            _SetKey2(_DSRCValues._rtkey);
        } // Static constructor
        
        public DeltaTime()
        {
        } // Constructor
        
        public DeltaTime(long value_):base(value_)
        {
        } // Constructor
        
        public System.String AsnTypeName
        {
            get
            {
                return ("DeltaTime");
            }
            
        }
        public override void  Decode(Asn1PerDecodeBuffer buffer)
        {
            // The bounds allow 244 values, which fit in 8 bits as the offset from -122: -122 is
            // sent as 0, 0 as 122 and 121 as 243.
            base.Decode(buffer, - 122, 121);
        }
        
        public override void  Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, - 122, 121);
        }
        
        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            // Read moves onto the first node, and IsStartElement skips whitespace and the XML
            // declaration and then demands an element tag.
            reader.Read();
            if (reader.IsStartElement() == false)
            {
                throw new Asn1Exception("start tag expected");
            }
            Decode(reader, false);
        }
        
        public void  Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            System.String tmpstr = reader.ReadElementContentAsString();
            DecodeXER(tmpstr, null);
            // Text such as -123 or 122 parses first and is then rejected with that value.
            if (mValue < - 122 || mValue > 121)
            {
                throw new Asn1ConsVioException("mValue", ((System.Int64) this.mValue));
            }
        }
        
        public override void Encode(Asn1XerEncoder buffer, System.String elemName)
        {
            // Checked before writing, so an out-of-range value produces no output.
            if (mValue < - 122 || mValue > 121)
            {
                throw new Asn1ConsVioException("mValue", ((System.Int64) this.mValue));
            }
            base.Encode(buffer, elemName);
        }
    }
}
