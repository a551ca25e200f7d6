/*
 * Represents PrioritizationResponseStatus, an extensible ASN.1 ENUMERATED with eight root values 0
 * through 7, and converts it between integers, PER bits and XER named elements. Each known value
 * exists as one shared static instance built in the static constructor. ValueOf maps an integer to
 * that instance and maps anything else to the single undefined instance. PER decoding goes through
 * DecodeEnumValue, which yields a constant that the nested Decoder passes to ValueOf. XER decoding
 * reads the value's name from an empty child element and passes it through ParseValue and ValueOf,
 * and the two Encode overrides map mValue back the other way.
 */
using System;
using System.Xml;
using System.Text; 
using Com.Garlabex.Asn1.Runtime;


namespace DSRC
{
    public class PrioritizationResponseStatus : Asn1Enumerated
    {
    public const int _UNKNOWN = 0;
    public const int _REQUESTED = 1;
    public const int _PROCESSING = 2;
    public const int _WATCHOTHERTRAFFIC = 3;
    public const int _GRANTED = 4;
    public const int _REJECTED = 5;
    public const int _MAXPRESENCE = 6;
    public const int _RESERVICELOCKED = 7;
    /// <summary>
    /// This sentinel lies outside the 0..7 root range. It stands for integers and names that match
    /// no root value, and for extension values read from PER.
    /// </summary>
    public const int __UNDEFINED = -999;

    private static PrioritizationResponseStatus _unknown;
    private static PrioritizationResponseStatus _requested;
    private static PrioritizationResponseStatus _processing;
    private static PrioritizationResponseStatus _watchOtherTraffic;
    private static PrioritizationResponseStatus _granted;
    private static PrioritizationResponseStatus _rejected;
    private static PrioritizationResponseStatus _maxPresence;
    private static PrioritizationResponseStatus _reserviceLocked;
    private static PrioritizationResponseStatus __undefined;

        /// <summary>
        /// Builds the shared instances and then DECODER. Because DECODER is readonly, it can only
        /// be assigned here.
        /// </summary>
        static PrioritizationResponseStatus(){
        
        _unknown = new PrioritizationResponseStatus(_UNKNOWN);        
        _requested = new PrioritizationResponseStatus(_REQUESTED);        
        _processing = new PrioritizationResponseStatus(_PROCESSING);        
        _watchOtherTraffic = new PrioritizationResponseStatus(_WATCHOTHERTRAFFIC);        
        _granted = new PrioritizationResponseStatus(_GRANTED);        
        _rejected = new PrioritizationResponseStatus(_REJECTED);        
        _maxPresence = new PrioritizationResponseStatus(_MAXPRESENCE);        
        _reserviceLocked = new PrioritizationResponseStatus(_RESERVICELOCKED);        
        __undefined = new PrioritizationResponseStatus(__UNDEFINED);        
        DECODER = new Decoder();
            
        Asn1Type._SetKey2(_DSRCValues._rtkey);
        }

        
    /// <summary>
    /// Entry point for decoding values of this type; its PER and XML methods both return one of the
    /// shared instances.
    /// </summary>
    public static readonly Decoder DECODER;
    
        /// <summary>
        /// Protected, so outside code gets instances only through the static accessors and ValueOf,
        /// or through subclasses.
        /// </summary>
        protected PrioritizationResponseStatus(int value_) : base(value_)
        {
        
        }
        
        public static PrioritizationResponseStatus unknown() {            
                return _unknown;
        }        
        
        public static PrioritizationResponseStatus requested() {            
                return _requested;
        }        
        
        public static PrioritizationResponseStatus processing() {            
                return _processing;
        }        
        
        public static PrioritizationResponseStatus watchOtherTraffic() {            
                return _watchOtherTraffic;
        }        
        
        public static PrioritizationResponseStatus granted() {            
                return _granted;
        }        
        
        public static PrioritizationResponseStatus rejected() {            
                return _rejected;
        }        
        
        public static PrioritizationResponseStatus maxPresence() {            
                return _maxPresence;
        }        
        
        public static PrioritizationResponseStatus reserviceLocked() {            
                return _reserviceLocked;
        }        
        
        /// <summary>
        /// Protected accessor for the undefined instance, reached from the default case of ValueOf.
        /// </summary>
        protected static PrioritizationResponseStatus __undefined_() {            
                return __undefined;
        }        
        

        /// <summary>
        /// Returns the shared instance for a constant, so ValueOf(4) gives the same object as
        /// granted(). Any other integer, for example 42 or -999, gives the undefined instance
        /// rather than throwing.
        /// </summary>
        public static PrioritizationResponseStatus ValueOf(int _value)
        {
            switch (_value)
            {
            
            case _UNKNOWN:
                return unknown();
            
            case _REQUESTED:
                return requested();
            
            case _PROCESSING:
                return processing();
            
            case _WATCHOTHERTRAFFIC:
                return watchOtherTraffic();
            
            case _GRANTED:
                return granted();
            
            case _REJECTED:
                return rejected();
            
            case _MAXPRESENCE:
                return maxPresence();
            
            case _RESERVICELOCKED:
                return reserviceLocked();
            default:
                return __undefined_();
            }
        }
        
        public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            int intValue;
            int retVal;
            // PER writes an extension bit first: false means a root value follows, and true means
            // a value outside the root list.
            Boolean extbit = (Boolean)buffer.DecodeBit("extbit");
            if (extbit)
            {
                // The extension number is read so the buffer stays in step, but it is not kept.
                // The result is __UNDEFINED whatever number was sent.
                intValue = buffer.DecodeSmallNonNegWholeNumber();
                retVal = __UNDEFINED;
            }
            else
            {
                // The argument equals the count of root values, 8, giving indexes 0 to 7. Any
                // index the switch does not list throws Asn1InvalidEnumException.
                intValue = (int)buffer.DecodeConsWholeNumber(8);
                switch (intValue)
                {
                
                case 0:
                    retVal = _UNKNOWN;
                    break;
                
                case 1:
                    retVal = _REQUESTED;
                    break;
                
                case 2:
                    retVal = _PROCESSING;
                    break;
                
                case 3:
                    retVal = _WATCHOTHERTRAFFIC;
                    break;
                
                case 4:
                    retVal = _GRANTED;
                    break;
                
                case 5:
                    retVal = _REJECTED;
                    break;
                
                case 6:
                    retVal = _MAXPRESENCE;
                    break;
                
                case 7:
                    retVal = _RESERVICELOCKED;
                    break;
                default:
                    throw new Asn1InvalidEnumException(intValue);
                }
            }

            // Records the ENUMERATED universal type code on the buffer once the value has been
            // read.
            buffer.TypeCode = Asn1Type.UNIVERSAL_ENUMERATED;
            return retVal;
        }
        
        public override void  Encode(Asn1PerEncodeBuffer buffer)
        {
            int intValue;
            Boolean extbit = false;
            
            // Maps mValue to its root index. Here each root constant equals its index, so _GRANTED
            // gives 4.
            switch (mValue)
            {
            
            case _UNKNOWN:
                intValue = 0;
                break;
            
            case _REQUESTED:
                intValue = 1;
                break;
            
            case _PROCESSING:
                intValue = 2;
                break;
            
            case _WATCHOTHERTRAFFIC:
                intValue = 3;
                break;
            
            case _GRANTED:
                intValue = 4;
                break;
            
            case _REJECTED:
                intValue = 5;
                break;
            
            case _MAXPRESENCE:
                intValue = 6;
                break;
            
            case _RESERVICELOCKED:
                intValue = 7;
                break;
                default:
                // Values outside the root list go out as extensions, and only the -999 sentinel is
                // refused. For example, mValue 9 sends an extension bit of true followed by 9 as a
                // small non-negative number, and DecodeEnumValue reads that back as __UNDEFINED.
                if (mValue == __UNDEFINED)
                    throw new Asn1InvalidEnumException(mValue);
                intValue = mValue;
                extbit = true;
                break;
            }
            // The bit goes first and the number second, matching the read order in
            // DecodeEnumValue.
            buffer.EncodeBit(extbit, "extbit");	
            if (extbit)
                buffer.EncodeSmallNonNegWholeNumber(intValue);
            else
            {
                // Uses the same count of 8 as DecodeEnumValue, so both sides agree on how the
                // index is sized.
                buffer.EncodeConsWholeNumber(intValue, 8);
            }
        }
    
        public override void  Encode(Asn1XerEncoder buffer, String elemName)
        {
        	if (elemName == null)
        		elemName = "PrioritizationResponseStatus";
        	
            // XER writes a known value as an element named after it, for example granted inside
            // the elemName wrapper. Values without a name fall through to the base class encoder.
            if (mValue == _UNKNOWN)
                buffer.EncodeNamedValue("unknown", elemName);
            else if (mValue == _REQUESTED)
                buffer.EncodeNamedValue("requested", elemName);
            else if (mValue == _PROCESSING)
                buffer.EncodeNamedValue("processing", elemName);
            else if (mValue == _WATCHOTHERTRAFFIC)
                buffer.EncodeNamedValue("watchOtherTraffic", elemName);
            else if (mValue == _GRANTED)
                buffer.EncodeNamedValue("granted", elemName);
            else if (mValue == _REJECTED)
                buffer.EncodeNamedValue("rejected", elemName);
            else if (mValue == _MAXPRESENCE)
                buffer.EncodeNamedValue("maxPresence", elemName);
            else if (mValue == _RESERVICELOCKED)
                buffer.EncodeNamedValue("reserviceLocked", elemName);
            else
                base.Encode(buffer, elemName);
        }
        

        /// <summary>
        /// Matches an element name to its constant using a case-sensitive comparison of the whole
        /// string. An unknown name such as Granted returns __UNDEFINED instead of throwing.
        /// </summary>
        public static int ParseValue(String value_)
        {
            if (value_.Equals("unknown"))
                return _UNKNOWN;
            
            if (value_.Equals("requested"))
                return _REQUESTED;
            
            if (value_.Equals("processing"))
                return _PROCESSING;
            
            if (value_.Equals("watchOtherTraffic"))
                return _WATCHOTHERTRAFFIC;
            
            if (value_.Equals("granted"))
                return _GRANTED;
            
            if (value_.Equals("rejected"))
                return _REJECTED;
            
            if (value_.Equals("maxPresence"))
                return _MAXPRESENCE;
            
            if (value_.Equals("reserviceLocked"))
                return _RESERVICELOCKED;
            return __UNDEFINED;
        }
        
        /* [RtType=Asn1EnumeratedType] */

        /* [RtType=Asn1SimpleTypeWithContainedSubtypes] */
        public String AsnTypeName
        {
            get
            {
                return "PrioritizationResponseStatus";
            }
        }
           /// <summary>
           /// Pairs the PER and XER decoders for this type. Both end in ValueOf, so their results
           /// are the shared instances.
           /// </summary>
           public class Decoder : Asn1PerDecoder, Asn1XerDecoder
            {
            
                public Asn1Type Decode(Asn1PerDecodeBuffer buffer) 
                {
                    return PrioritizationResponseStatus.ValueOf(DecodeEnumValue(buffer));
                }

                public Asn1Type Decode(XmlReader reader, Boolean asGroup) 
                {
                    String elemName;
                    PrioritizationResponseStatus retVal;
                    // Outside group mode the reader stands on the wrapper, which must hold a child
                    // element. An empty wrapper, or one holding only text, fails before the name
                    // is read.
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
                    // The child's element name is the value, for example granted in
                    // <PrioritizationResponseStatus><granted/></PrioritizationResponseStatus>.
                    elemName = reader.LocalName;
                    // A child written with separate tags must close at once. Text inside it fails
                    // as tag expected, and a nested element fails as non-empty element content.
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
                    // Moves past the child to the wrapper's end tag, which must come next, so a
                    // second child is rejected.
                    if (!asGroup) {
                        reader.Read();  /* read end element */
                        reader.MoveToContent();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException("tag expected");
                        if (reader.NodeType != XmlNodeType.EndElement)
                            throw new Asn1Exception("end of element content expected");
                    }
                    // Steps over the last node read: the wrapper's end tag, or in group mode the
                    // child itself or its end tag.
                    reader.Read();  /* step over end element */
                    // An unknown name becomes the undefined instance here, and no exception is
                    // raised for it.
                    int intVal = ParseValue(elemName);
                    retVal = PrioritizationResponseStatus.ValueOf(intVal);
                    return retVal;
                }

            }

    }
}
