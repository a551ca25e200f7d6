/*
 * Holds an integer limited to 0 through 65535 and converts it to and from PER bit buffers and XER
 * text. The PER methods hand the bounds to the inherited integer coder. The XER methods parse or
 * write through the base class and add their own range check around that step.
 */
#region using directives
using System;
using Com.Garlabex.Asn1.Runtime;
#endregion

namespace DSRC
{
    public class DSecond:Asn1Integer, Asn1XerDecodeMethod
    {
        static DSecond()
        {
            _SetKey2(_DSRCValues._rtkey);
        } // Static constructor
        
        public DSecond()
        {
        } // Constructor
        
        public DSecond(long value_):base(value_)
        {
        } // Constructor
        
        public System.String AsnTypeName
        {
            get
            {
                return ("DSecond");
            }
            
        }
        public override void  Decode(Asn1PerDecodeBuffer buffer)
        {
            // The range spans 65536 values, so under PER's constrained-integer rule the value
            // fills 16 bits, sent as its offset from the lower bound 0; Encode must use the same
            // bounds or the two sides misread each other.
            base.Decode(buffer, 0, 65535);
        }
        
        public override void  Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, 0, 65535);
        }
        
        public void DecodeDocument(System.Xml.XmlReader reader)
        {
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
            // The test runs after parsing, so text such as 70000 is stored first and then rejected
            // with that value.
            if (mValue < 0 || mValue > 65535)
            {
                throw new Asn1ConsVioException("mValue", ((System.Int64) this.mValue));
            }
        }
        
        public override void Encode(Asn1XerEncoder buffer, System.String elemName)
        {
            // Checked before anything is written, so an out-of-range value leaves the XER output
            // untouched.
            if (mValue < 0 || mValue > 65535)
            {
                throw new Asn1ConsVioException("mValue", ((System.Int64) this.mValue));
            }
            base.Encode(buffer, elemName);
        }
    }
}
