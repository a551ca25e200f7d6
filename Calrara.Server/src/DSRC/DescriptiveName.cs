/*
 * Holds an IA5 text value of 1 to 63 characters and converts it to and from PER bits and XER text.
 * The PER pair passes the length bounds to the inherited string coder. The XER pair checks the
 * length itself after parsing and before writing.
 */
#region using directives
using System;
using Com.Garlabex.Asn1.Runtime;
#endregion

namespace DSRC
{
    public class DescriptiveName:Asn1IA5String, Asn1XerDecodeMethod
    {
        static DescriptiveName()
        {
            // Runs once before first use, passing the shared _DSRCValues._rtkey to the runtime as
            // the other DSRC types do.
            _SetKey2(_DSRCValues._rtkey);
        } // Static constructor
        
        public DescriptiveName()
        {
        } // Constructor
        
        public DescriptiveName(System.String value_):base(value_)
        {
        } // Constructor
        
        public System.String AsnTypeName
        {
            get
            {
                return ("DescriptiveName");
            }
            
        }
        public override void  Decode(Asn1PerDecodeBuffer buffer)
        {
            // The bounds limit the character count rather than any value; the same 1 and 63 must
            // be used by Encode or the length field is misread.
            base.Decode(buffer, null, 1, 63);
        }
        
        public override void  Encode(Asn1PerEncodeBuffer buffer)
        {
            base.Encode(buffer, null, 1, 63);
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
            this.DecodeXER(tmpstr);
            // An empty element gives length 0 and is rejected, as is text of 64 or more
            // characters.
            if (this.Length < 1 || this.Length > 63)
            {
                throw new Asn1ConsVioException("Length", this.Length);
            }
        }
        
        public override void Encode(Asn1XerEncoder buffer, System.String elemName)
        {
            // A null name falls back to the type name, so callers may omit it.
            if (elemName == null)
            {
                elemName = "DescriptiveName";
            }
            // The length is checked before any output, so a bad value writes nothing.
            if (this.Length < 1 || this.Length > 63)
            {
                throw new Asn1ConsVioException("Length", this.Length);
            }
            base.Encode(buffer, elemName);
        }
    }
}
