/*
 * Carries four optional IA5 text fields of 1 to 255 characters each, plus any unknown extension
 * additions, and converts the set to and from PER bits and XER text. Both decoders call Init
 * first, so a reused object keeps nothing from an earlier message. They then fill the fields in
 * the fixed order processMethod, processAgency, lastCheckedDate, geoidUsed. The PER pair writes
 * and reads a preamble of one extension bit and four presence bits before the field bodies, and
 * the XER pair walks child elements in the same order. On both paths, extension content lands in
 * extElem1, indexed from 0.
 */
#region using directives
using System;
using Com.Garlabex.Asn1.Runtime;
#endregion

namespace DSRC
{
    public class DataParameters: Asn1Seq, Asn1XerDecodeMethod
    {
        #region Constructors
        /// <summary>
        /// Runs once before the type's first use and passes the shared _DSRCValues._rtkey to the
        /// runtime, as every DSRC type in these files does.
        /// </summary>
        static DataParameters()
        {
            _SetKey2(_DSRCValues._rtkey);
        } // Static constructor
        
        public DataParameters()
        {
            Init();
        } // Constructor
        
        /// <summary>
        /// Stores the given instances themselves, so later changes to them show through here; a
        /// null argument leaves that field absent for both encoders, and extElem1 stays null.
        /// </summary>
        public DataParameters(Asn1IA5String processMethod_,
                              Asn1IA5String processAgency_,
                              Asn1IA5String lastCheckedDate_,
                              Asn1IA5String geoidUsed_)
        {
            this.processMethod = processMethod_;
            this.processAgency = processAgency_;
            this.lastCheckedDate = lastCheckedDate_;
            this.geoidUsed = geoidUsed_;
        } // Constructor

        /// <summary>
        /// Wraps each string in a new Asn1IA5String, so all four fields count as present on encode;
        /// the 1..255 length limit is not checked here.
        /// </summary>
        public DataParameters(System.String processMethod_,
                              System.String processAgency_,
                              System.String lastCheckedDate_,
                              System.String geoidUsed_)
        {
            this.processMethod = new Asn1IA5String(processMethod_);
            this.processAgency = new Asn1IA5String(processAgency_);
            this.lastCheckedDate = new Asn1IA5String(lastCheckedDate_);
            this.geoidUsed = new Asn1IA5String(geoidUsed_);
        } // Constructor
        
        /// <summary>
        /// Sets every member to null, which both encoders treat as absent; the default constructor
        /// and both Decode overloads call it first.
        /// </summary>
        public void Init()
        { 
            this.processMethod = null;
            this.processAgency = null;
            this.lastCheckedDate = null;
            this.geoidUsed = null;
            this.extElem1 = null;
        } // Init
        #endregion
        
        public System.String AsnTypeName
        {
            get
            {
                return ("DataParameters");
            }
            
        }
        
        public Asn1IA5String processMethod;
        
        public Asn1IA5String processAgency;
        
        public Asn1IA5String lastCheckedDate;
        
        public Asn1IA5String geoidUsed;
        
        /// <summary>
        /// Holds extension additions this type does not name, kept as open types by position; null
        /// or an empty list means no extension content.
        /// </summary>
        public Asn1OpenExt extElem1; // optional
        
        /// <summary>
        /// Counts the four named fields plus extElem1; indices 0 to 4 here line up with
        /// GetElementValue and GetElementName, so adding a member means changing all three.
        /// </summary>
        public override int GetElementCount()
        {
            return 5;
        } // GetElementCount
        
        public override System.Object GetElementValue(int index)
        {
            switch(index)
            {
                case 0: 
                    return this.processMethod;
                    
                case 1: 
                    return this.processAgency;
                    
                case 2: 
                    return this.lastCheckedDate;
                    
                case 3: 
                    return this.geoidUsed;
                    
                case 4: 
                    return this.extElem1;
                    
            }
            // Any index outside 0 to 4, negative ones included, yields null rather than an error.
            return null;
        } // GetElementValue
        
        public override System.String GetElementName(int index)
        {
            switch(index)
            {
                case 0: 
                    return "processMethod";
                    
                case 1: 
                    return "processAgency";
                    
                case 2: 
                    return "lastCheckedDate";
                    
                case 3: 
                    return "geoidUsed";
                    
                // The extension slot has no element name, so index 4 reports null just like an
                // unknown index.
                case 4: 
                    return null;
                    
                default: 
                    return null;
                    
            }
        } // GetElementName
        
        public override void  Decode(Asn1PerDecodeBuffer buffer)
        {
            // Clears old values first; without it, a field absent from this message would keep
            // whatever an earlier decode left.
            Init();
            // The preamble order is fixed: the extension bit, then one presence bit per field in
            // field order. Encode writes them in exactly this order, so reordering either side
            // shifts every later bit.
            bool extbit = buffer.DecodeBit("extbit");
            bool preProcessMethod = buffer.DecodeBit("processMethodPresent");
            bool preProcessAgency = buffer.DecodeBit("processAgencyPresent");
            bool preLastCheckedDate = buffer.DecodeBit("lastCheckedDatePresent");
            bool preGeoidUsed = buffer.DecodeBit("geoidUsedPresent");
            // A body is read only when its presence bit is set, as an IA5String bounded to 1..255
            // characters; the StartElement and EndElement calls bracket it so event listeners see
            // the member name.
            if (preProcessMethod)
            {
                buffer.Context.EventDispatcher.StartElement("processMethod", - 1);
                this.processMethod = new Asn1IA5String();
                this.processMethod.Decode(buffer, null, 1, 255);
                buffer.Context.EventDispatcher.EndElement("processMethod", - 1);
            }
            else
                this.processMethod = null;
            if (preProcessAgency)
            {
                buffer.Context.EventDispatcher.StartElement("processAgency", - 1);
                this.processAgency = new Asn1IA5String();
                this.processAgency.Decode(buffer, null, 1, 255);
                buffer.Context.EventDispatcher.EndElement("processAgency", - 1);
            }
            else
                this.processAgency = null;
            if (preLastCheckedDate)
            {
                buffer.Context.EventDispatcher.StartElement("lastCheckedDate", - 1);
                this.lastCheckedDate = new Asn1IA5String();
                this.lastCheckedDate.Decode(buffer, null, 1, 255);
                buffer.Context.EventDispatcher.EndElement("lastCheckedDate", - 1);
            }
            else
                this.lastCheckedDate = null;
            if (preGeoidUsed)
            {
                buffer.Context.EventDispatcher.StartElement("geoidUsed", - 1);
                this.geoidUsed = new Asn1IA5String();
                this.geoidUsed.Decode(buffer, null, 1, 255);
                buffer.Context.EventDispatcher.EndElement("geoidUsed", - 1);
            }
            else
                this.geoidUsed = null;
            if (extbit)
            {
                // With the extension bit set, a small length gives how many extension additions
                // follow, and then one flag bit per addition marks which of them are actually
                // present.
                System.Int32 extCount = buffer.DecodeSmallLength();
                System.Int32 i_extn = 0;
                long extEnd = buffer.BitOffset + extCount;
                // An array of extension flags
                bool[] extbits = new bool[extCount];
                while (i_extn < extCount)
                {
                    extbits[i_extn++] = buffer.DecodeBit("unknown");
                }
                i_extn = 0;
                // i_extn was just reset to 0, so this test only means extCount is above 0;
                // extElem1 is created only in that case.
                if (i_extn < extCount)
                {
                    Asn1OpenType elem1;
                    this.extElem1 = new Asn1OpenExt();
                    int octetIndex1 = 0;
                    while (i_extn < extCount)
                    {
                        // Every position gets a slot, decoded or null, so slot indices stay
                        // aligned with the flag bits: with extCount 3 and flags 1,0,1, slots 0 and
                        // 2 hold decoded open types and slot 1 is null.
                        if (extbits[i_extn])
                        {
                            buffer.Context.EventDispatcher.StartElement("...", - 1);
                            elem1 = extElem1.DecodeOpenType(buffer, true, octetIndex1++);
                            buffer.Context.EventDispatcher.EndElement("...", - 1);
                        }
                        else
                            extElem1.SetOpenType(null, octetIndex1++);
                        i_extn++;
                    }
                }
            }
        } // Decode
        
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // The extension bit is set only when extElem1 exists and holds at least one entry, so
            // an empty list goes out exactly like no list.
            bool extbit = ((this.extElem1 != (Asn1OpenExt) null) && (this.extElem1.mValue.Count != 0));
            buffer.EncodeBit(extbit, "extbit");
            // One presence bit per field, in the order Decode reads them; a null field costs a
            // single zero bit and no body.
            buffer.EncodeBit(!(this.processMethod == null), null);
            buffer.EncodeBit(!(this.processAgency == null), null);
            buffer.EncodeBit(!(this.lastCheckedDate == null), null);
            buffer.EncodeBit(!(this.geoidUsed == null), null);
            if (this.processMethod != null)
            {
                buffer.Context.EventDispatcher.StartElement("processMethod", - 1);
                this.processMethod.Encode(buffer, null, 1, 255);
                buffer.Context.EventDispatcher.EndElement("processMethod", - 1);
            }
            if (this.processAgency != null)
            {
                buffer.Context.EventDispatcher.StartElement("processAgency", - 1);
                this.processAgency.Encode(buffer, null, 1, 255);
                buffer.Context.EventDispatcher.EndElement("processAgency", - 1);
            }
            if (this.lastCheckedDate != null)
            {
                buffer.Context.EventDispatcher.StartElement("lastCheckedDate", - 1);
                this.lastCheckedDate.Encode(buffer, null, 1, 255);
                buffer.Context.EventDispatcher.EndElement("lastCheckedDate", - 1);
            }
            if (this.geoidUsed != null)
            {
                buffer.Context.EventDispatcher.StartElement("geoidUsed", - 1);
                this.geoidUsed.Encode(buffer, null, 1, 255);
                buffer.Context.EventDispatcher.EndElement("geoidUsed", - 1);
            }
            if (extbit)
            {
                int extCount = 0;
                if (this.extElem1 != null)
                    extCount += this.extElem1.mValue.Count;
                // The count is extElem1's entry count. Decode reads it back with DecodeSmallLength
                // and then expects that many flag bits before the open-type contents, which is why
                // EncodeExtBits runs before Encode below.
                buffer.EncodeSmallLength(extCount);
                if (this.extElem1 != (Asn1OpenExt) null && this.extElem1.mValue.Count > 0)
                    this.extElem1.EncodeExtBits(buffer);
                if (this.extElem1 != (Asn1OpenExt) null && this.extElem1.mValue.Count > 0)
                    this.extElem1.Encode(buffer);
            }
        } // Encode
        
        public void DecodeDocument(System.Xml.XmlReader reader)
        {
            // Read moves onto the first node, and IsStartElement then skips the XML declaration,
            // comments and whitespace and demands an element, so a document without one fails
            // here.
            reader.Read();
            if (reader.IsStartElement() == false)
            {
                throw new Asn1Exception("start tag expected");
            }
            Decode(reader, false);
        } // DecodeDocument
        
        public void  Decode(System.Xml.XmlReader reader, bool asGroup)
        {
            // Clears all members so a reused object holds only what this element supplies.
            Init();
            // With asGroup the wrapper tag is neither stepped into nor consumed, and the reader
            // must already sit on the first child. An empty tag such as <DataParameters/> without
            // asGroup takes the else branch and leaves every field null.
            if (asGroup || !reader.IsEmptyElement)
            {
                System.String elemName = null;
                if (!asGroup)
                {
                    // Steps inside the wrapper and skips whitespace; the next node must be a child
                    // element or the wrapper's own end tag.
                    reader.Read();
                    reader.MoveToContent();
                    if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
                System.Int32 optTag;
                if (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    // Children are matched in schema order and each is optional. A name that does
                    // not match falls through to the next test. A known name that arrives out of
                    // order, such as processMethod after geoidUsed, is not tested again and ends
                    // up in the extension loop below.
                    elemName = reader.LocalName;
                    bool endReached = false;
                    if (elemName.Equals("processMethod"))
                    {
                        this.processMethod = new Asn1IA5String();
                        // ReadElementContentAsString consumes the whole child, end tag included,
                        // and leaves the reader on the following node.
                        System.String tmpstr1 = reader.ReadElementContentAsString();
                        this.processMethod.DecodeXER(tmpstr1, null);
                        // An empty child such as <processMethod/> reads as length 0 and is
                        // rejected, as is text over 255 characters.
                        if (this.processMethod.Length < 1 || this.processMethod.Length > 255)
                        {
                            throw new Asn1ConsVioException("processMethod.Length", this.processMethod.Length);
                        }
                        reader.MoveToContent();
                        if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        if (reader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            elemName = reader.LocalName;
                        }
                        else
                        {
                            // Once the wrapper's end tag is reached, endReached skips the
                            // remaining name tests.
                            endReached = true;
                        }
                    }
                    if (!endReached && elemName.Equals("processAgency"))
                    {
                        this.processAgency = new Asn1IA5String();
                        System.String tmpstr2 = reader.ReadElementContentAsString();
                        this.processAgency.DecodeXER(tmpstr2, null);
                        if (this.processAgency.Length < 1 || this.processAgency.Length > 255)
                        {
                            throw new Asn1ConsVioException("processAgency.Length", this.processAgency.Length);
                        }
                        reader.MoveToContent();
                        if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        if (reader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            elemName = reader.LocalName;
                        }
                        else
                        {
                            endReached = true;
                        }
                    }
                    if (!endReached && elemName.Equals("lastCheckedDate"))
                    {
                        this.lastCheckedDate = new Asn1IA5String();
                        System.String tmpstr3 = reader.ReadElementContentAsString();
                        this.lastCheckedDate.DecodeXER(tmpstr3, null);
                        if (this.lastCheckedDate.Length < 1 || this.lastCheckedDate.Length > 255)
                        {
                            throw new Asn1ConsVioException("lastCheckedDate.Length", this.lastCheckedDate.Length);
                        }
                        reader.MoveToContent();
                        if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        if (reader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            elemName = reader.LocalName;
                        }
                        else
                        {
                            endReached = true;
                        }
                    }
                    if (!endReached && elemName.Equals("geoidUsed"))
                    {
                        this.geoidUsed = new Asn1IA5String();
                        System.String tmpstr4 = reader.ReadElementContentAsString();
                        this.geoidUsed.DecodeXER(tmpstr4, null);
                        if (this.geoidUsed.Length < 1 || this.geoidUsed.Length > 255)
                        {
                            throw new Asn1ConsVioException("geoidUsed.Length", this.geoidUsed.Length);
                        }
                        reader.MoveToContent();
                        if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
                        {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        // geoidUsed is the last named member, so no end flag is needed here; any
                        // element after it goes to the extension loop.
                        if (reader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            elemName = reader.LocalName;
                        }
                    }
                }
                // Every remaining child element is captured whole as raw XML into an open type and
                // stored at positions 0, 1, 2 and so on in document order.
                optTag = 0;
                while (reader.NodeType == System.Xml.XmlNodeType.Element)
                {
                    Asn1OpenType tmpXerElem = new Asn1OpenType();
                    tmpXerElem.SetCharData(Asn1XmlUtil.CaptureElement(reader, false, false), 3);
                    reader.MoveToContent();
                    if ((reader.NodeType != System.Xml.XmlNodeType.Element) && (reader.NodeType != System.Xml.XmlNodeType.EndElement))
                    {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    // extElem1 is created only when at least one unmatched child exists, so an
                    // element without any leaves it null.
                    if (this.extElem1 == (Asn1OpenExt) null)
                    {
                        this.extElem1 = new Asn1OpenExt();
                    }
                    this.extElem1.SetOpenType(tmpXerElem, optTag);
                    optTag++;
                }
                if (!asGroup)
                {
                    if (reader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        throw new Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    // Consumes the wrapper's end tag so the caller's reader sits just past this
                    // element.
                    reader.Read();
                }
            }
            else
            {
                // An empty wrapper tag has no separate end tag, so one Read moves past it.
                reader.Read();
            }
        } // Decode
        
        public override void Encode(Asn1XerEncoder buffer, System.String elemName)
        {
            // A null name falls back to the type name.
            if (elemName == null)
            {
                elemName = "DataParameters";
            }
            buffer.EncodeStartElement(elemName);
            // IncrLevel and DecrLevel bracket the children, so they are written one level deeper
            // than the wrapper tags.
            buffer.IncrLevel();
            if (this.processMethod != null)
            {
                buffer.Context.EventDispatcher.StartElement("processMethod", - 1);
                // Each length test runs just before its own field is written, after the start tag
                // and any earlier fields.
                if (this.processMethod.Length < 1 || this.processMethod.Length > 255)
                {
                    throw new Asn1ConsVioException("processMethod.Length", this.processMethod.Length);
                }
                this.processMethod.Encode(buffer, "processMethod");
                buffer.Context.EventDispatcher.EndElement("processMethod", - 1);
            }
            if (this.processAgency != null)
            {
                buffer.Context.EventDispatcher.StartElement("processAgency", - 1);
                if (this.processAgency.Length < 1 || this.processAgency.Length > 255)
                {
                    throw new Asn1ConsVioException("processAgency.Length", this.processAgency.Length);
                }
                this.processAgency.Encode(buffer, "processAgency");
                buffer.Context.EventDispatcher.EndElement("processAgency", - 1);
            }
            if (this.lastCheckedDate != null)
            {
                buffer.Context.EventDispatcher.StartElement("lastCheckedDate", - 1);
                if (this.lastCheckedDate.Length < 1 || this.lastCheckedDate.Length > 255)
                {
                    throw new Asn1ConsVioException("lastCheckedDate.Length", this.lastCheckedDate.Length);
                }
                this.lastCheckedDate.Encode(buffer, "lastCheckedDate");
                buffer.Context.EventDispatcher.EndElement("lastCheckedDate", - 1);
            }
            if (this.geoidUsed != null)
            {
                buffer.Context.EventDispatcher.StartElement("geoidUsed", - 1);
                if (this.geoidUsed.Length < 1 || this.geoidUsed.Length > 255)
                {
                    throw new Asn1ConsVioException("geoidUsed.Length", this.geoidUsed.Length);
                }
                this.geoidUsed.Encode(buffer, "geoidUsed");
                buffer.Context.EventDispatcher.EndElement("geoidUsed", - 1);
            }
            // Here extElem1 is written whenever it exists, even with no entries, always after the
            // named fields.
            if (this.extElem1 != (Asn1OpenExt) null)
            {
                this.extElem1.Encode(buffer);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        } // Encode
    }
}
