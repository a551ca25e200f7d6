/*
 * Represents PriorityRequestType, an extensible ASN.1 ENUMERATED with four root values 0 through
 * 3, and converts it between integers, PER bits and XER named elements. One shared static instance
 * exists per root value, plus one for the undefined sentinel. ValueOf hands these out and maps any
 * unlisted integer to the undefined one. PER decoding runs through DecodeEnumValue and the nested
 * Decoder, and XER decoding reads the value's name from a child element and maps it with
 * ParseValue and ValueOf. The two Encode overrides reverse these mappings from mValue.
 */
using System;
using System.Xml;
using System.Text; 
using Com.Garlabex.Asn1.Runtime;


namespace DSRC
{
    public class PriorityRequestType : Asn1Enumerated
    {
    public const int _PRIORITYREQUESTTYPERESERVED = 0;
    public const int _PRIORITYREQUEST = 1;
    public const int _PRIORITYREQUESTUPDATE = 2;
    public const int _PRIORITYCANCELLATION = 3;
    /// <summary>
    /// This sentinel lies outside 0..3. It stands for names, integers and PER extension values that
    /// match no root value.
    /// </summary>
    public const int __UNDEFINED = -999;

    private static PriorityRequestType _priorityRequestTypeReserved;
    private static PriorityRequestType _priorityRequest;
    private static PriorityRequestType _priorityRequestUpdate;
    private static PriorityRequestType _priorityCancellation;
    private static PriorityRequestType __undefined;

        /// <summary>
        /// DECODER is created after the instances it hands out, and because it is readonly it is
        /// assigned only here.
        /// </summary>
        static PriorityRequestType(){
        
        _priorityRequestTypeReserved = new PriorityRequestType(_PRIORITYREQUESTTYPERESERVED);        
        _priorityRequest = new PriorityRequestType(_PRIORITYREQUEST);        
        _priorityRequestUpdate = new PriorityRequestType(_PRIORITYREQUESTUPDATE);        
        _priorityCancellation = new PriorityRequestType(_PRIORITYCANCELLATION);        
        __undefined = new PriorityRequestType(__UNDEFINED);        
        DECODER = new Decoder();
            
        Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        
    public static readonly Decoder DECODER;
    
        /// <summary>
        /// Protected, so instances come only from the accessors, ValueOf or subclasses.
        /// </summary>
        protected PriorityRequestType(int value_) : base(value_)
        {
        
        }
        
        public static PriorityRequestType priorityRequestTypeReserved() {            
                return _priorityRequestTypeReserved;
        }        
        
        public static PriorityRequestType priorityRequest() {            
                return _priorityRequest;
        }        
        
        public static PriorityRequestType priorityRequestUpdate() {            
                return _priorityRequestUpdate;
        }        
        
        public static PriorityRequestType priorityCancellation() {            
                return _priorityCancellation;
        }        
        
        protected static PriorityRequestType __undefined_() {            
                return __undefined;
        }        
        

        /// <summary>
        /// For example, ValueOf(3) returns the priorityCancellation() instance, while ValueOf(7)
        /// returns the undefined instance rather than throwing.
        /// </summary>
        public static PriorityRequestType ValueOf(int _value)
        {
            switch (_value)
            {
            
            case _PRIORITYREQUESTTYPERESERVED:
                return priorityRequestTypeReserved();
            
            case _PRIORITYREQUEST:
                return priorityRequest();
            
            case _PRIORITYREQUESTUPDATE:
                return priorityRequestUpdate();
            
            case _PRIORITYCANCELLATION:
                return priorityCancellation();
            default:
                return __undefined_();
            }
        }
        
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            int intValue;
            int retVal;
            // Reads the leading extension bit; true means the sender used a value outside the four
            // root values.
            Boolean extbit = (Boolean)buffer.DecodeBit("extbit");
            if (extbit)
            {
                // The number is read only to keep the buffer in step. It is then dropped, and the
                // result is the sentinel.
                intValue = buffer.DecodeSmallNonNegWholeNumber();
                retVal = __UNDEFINED;
            }
            else
            {
                // The argument matches the four root values, giving indexes 0 to 3. An index the
                // switch does not list throws Asn1InvalidEnumException.
                intValue = (int)buffer.DecodeConsWholeNumber(4);
                switch (intValue)
                {
                
                case 0:
                    retVal = _PRIORITYREQUESTTYPERESERVED;
                    break;
                
                case 1:
                    retVal = _PRIORITYREQUEST;
                    break;
                
                case 2:
                    retVal = _PRIORITYREQUESTUPDATE;
                    break;
                
                case 3:
                    retVal = _PRIORITYCANCELLATION;
                    break;
                default:
                    throw new Asn1InvalidEnumException(intValue);
                }
            }

            buffer.TypeCode = Asn1Type.UNIVERSAL_ENUMERATED;
            return retVal;
        }
        
        public override void  Encode(Asn1PerEncodeBuffer buffer)
        {
            int intValue;
            Boolean extbit = false;
            
            // Each root constant here equals its index, so _PRIORITYREQUESTUPDATE goes out as 2.
            switch (mValue)
            {
            
            case _PRIORITYREQUESTTYPERESERVED:
                intValue = 0;
                break;
            
            case _PRIORITYREQUEST:
                intValue = 1;
                break;
            
            case _PRIORITYREQUESTUPDATE:
                intValue = 2;
                break;
            
            case _PRIORITYCANCELLATION:
                intValue = 3;
                break;
                default:
                // Any other value except the sentinel is sent as an extension. For example, mValue
                // 5 gives a true bit and then 5 as a small non-negative number, which
                // DecodeEnumValue reads back as the sentinel.
                if (mValue == __UNDEFINED)
                    throw new Asn1InvalidEnumException(mValue);
                intValue = mValue;
                extbit = true;
                break;
            }
            buffer.EncodeBit(extbit, "extbit");	
            if (extbit)
                buffer.EncodeSmallNonNegWholeNumber(intValue);
            else
            {
                // Uses the same 4 as DecodeEnumValue, so both sides read the index the same way.
                buffer.EncodeConsWholeNumber(intValue, 4);
            }
        }
    
        public override void  Encode(Asn1XerEncoder buffer, String elemName)
        {
        	if (elemName == null)
        		elemName = "PriorityRequestType";
        	
            // A known value becomes an element named after it inside elemName, for example
            // <PriorityRequestType><priorityRequest/></PriorityRequestType>. Other values go to
            // the base class encoder.
            if (mValue == _PRIORITYREQUESTTYPERESERVED)
                buffer.EncodeNamedValue("priorityRequestTypeReserved", elemName);
            else if (mValue == _PRIORITYREQUEST)
                buffer.EncodeNamedValue("priorityRequest", elemName);
            else if (mValue == _PRIORITYREQUESTUPDATE)
                buffer.EncodeNamedValue("priorityRequestUpdate", elemName);
            else if (mValue == _PRIORITYCANCELLATION)
                buffer.EncodeNamedValue("priorityCancellation", elemName);
            else
                base.Encode(buffer, elemName);
        }
        

        /// <summary>
        /// Equals compares the whole string and is case-sensitive, so priorityRequest never matches
        /// priorityRequestUpdate. Names that match nothing return __UNDEFINED.
        /// </summary>
        public static int ParseValue(String value_)
        {
            if (value_.Equals("priorityRequestTypeReserved"))
                return _PRIORITYREQUESTTYPERESERVED;
            
            if (value_.Equals("priorityRequest"))
                return _PRIORITYREQUEST;
            
            if (value_.Equals("priorityRequestUpdate"))
                return _PRIORITYREQUESTUPDATE;
            
            if (value_.Equals("priorityCancellation"))
                return _PRIORITYCANCELLATION;
            return __UNDEFINED;
        }
        
        /* [RtType=Asn1EnumeratedType] */

        /* [RtType=Asn1SimpleTypeWithContainedSubtypes] */
        public String AsnTypeName
        {
            get
            {
                return "PriorityRequestType";
            }
        }
           /// <summary>
           /// Both methods finish in ValueOf, so decoded results are always the shared instances.
           /// </summary>
           public class Decoder : Asn1PerDecoder, Asn1XerDecoder
            {
            
                public Asn1Type Decode(Asn1PerDecodeBuffer buffer) 
                {
                    return PriorityRequestType.ValueOf(DecodeEnumValue(buffer));
                }

                public Asn1Type Decode(XmlReader reader, Boolean asGroup) 
                {
                    String elemName;
                    PriorityRequestType retVal;
                    // When there is a wrapper, it must be non-empty, and its first content node
                    // must be an element, the one whose name carries the value.
                    if (!asGroup) {
                        if (reader.IsEmptyElement)
                            throw new Asn1Exception("unexpected empty element");
                        reader.Read();  /* read start element -- get content */
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                        if (reader.NodeType != XmlNodeType.Element)
                            throw new Asn1Exception("empty element content");
                    }
                    elemName = reader.LocalName;
                    // The named child must be empty. Text inside it raises tag expected, and a
                    // nested element raises non-empty element content.
                    if (!reader.IsEmptyElement)
                    {
                        reader.Read();  /* read string value */
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element &&
                            reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                        if (reader.NodeType != XmlNodeType.EndElement)
                            throw new Asn1Exception("non-empty element content");
                    }
                    // The wrapper must close right after the child, so a second child raises end
                    // of element content expected.
                    if (!asGroup) {
                        reader.Read();  /* read end element */
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                        if (reader.NodeType != XmlNodeType.EndElement)
                            throw new Asn1Exception("end of element content expected");
                    }
                    // Leaves the reader past this value: after the wrapper in normal mode, or
                    // after the child in group mode.
                    reader.Read();  /* step over end element */
                    int intVal = ParseValue(elemName);
                    retVal = PriorityRequestType.ValueOf(intVal);
                    return retVal;
                }

            }

    }
}
