/*
 * Holds an integer limited to -150 through 150 and converts it to and from PER bits and XER text.
 * The PER pair passes those bounds to the inherited integer coder. The XER pair adds an explicit
 * range check after parsing and before writing.
 */
#region using directives
using System;
using Com.Garlabex.Asn1.Runtime;
#endregion

namespace DSRC
{
    public class DeltaAngle:Asn1Integer, Asn1XerDecodeMethod
    {
        static DeltaAngle()
        {
            // Runs once before first use, passing the shared _DSRCValues._rtkey to the runtime
            // like the other DSRC types.
            _SetKey2(_DSRCValues._rtkey);
        } // Static constructor
        
        public DeltaAngle()
        {
        } // Constructor
        
        public DeltaAngle(long value_):base(value_)
        {
        } // Constructor
        
        public System.String AsnTypeName
        {
            get
            {
                return ("DeltaAngle");
            }
            
        }
        public override void  Decode(Asn1PerDecodeBuffer buffer)
        {
            // The bounds allow 301 values, sent as the offset from -150: -150 goes out as 0, 25 as
            // 175 and 150 as 300.
            base.Decode(buffer, - 150, 150);
        }
        
        public override void  Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, - 150, 150);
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
            // Text such as 151 parses first and is then rejected with that value.
            if (mValue < - 150 || mValue > 150)
            {
                throw new Asn1ConsVioException("mValue", ((System.Int64) this.mValue));
            }
        }
        
        public override void Encode(Asn1XerEncoder buffer, System.String elemName)
        {
            // Checked before writing, so nothing reaches the output for a bad value.
            if (mValue < - 150 || mValue > 150)
            {
                throw new Asn1ConsVioException("mValue", ((System.Int64) this.mValue));
            }
            base.Encode(buffer, elemName);
        }
    }
}
