/*
 * Models a one-value extensible enumeration and converts it to and from PER bits and XML. Values
 * live as two shared singleton instances: ValueOf maps 0 to the cenDsrcTolling instance and every
 * other number to an undefined instance carrying -999, and both decoders end in ValueOf. PER
 * writes an extension bit, then either the root index or a small non-negative number. Unknown
 * input on decode becomes the undefined instance rather than an error, while encoding the
 * undefined instance throws.
 */
using System;
using System.Xml;
using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
    public class ProtectedZoneType : Asn1Enumerated
    {
    	public const System.Int32 _CENDSRCTOLLING = 0;
    	public const System.Int32 __UNDEFINED = -999;
    	
    	private static ProtectedZoneType _cenDsrcTolling;
    	private static ProtectedZoneType __undefined;
    	
    	public static readonly Decoder DECODER = new Decoder();

        public string AsnTypeName
        {
            get { return "ProtectedZoneType"; }
        }

        /// <summary>
        /// Builds the two shared instances once, before first use of the type, and registers the
        /// runtime key. ValueOf and cenDsrcTolling return these same references, so instances can
        /// be compared by reference.
        /// </summary>
        static ProtectedZoneType()
        {
    	    _cenDsrcTolling = new ProtectedZoneType(_CENDSRCTOLLING);
    	    __undefined = new ProtectedZoneType(__UNDEFINED);
        	Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
        }
    	protected ProtectedZoneType(System.Int32 value_) : base(value_) {
    	}
    	
    	public static ProtectedZoneType cenDsrcTolling() 
    	{
    		return _cenDsrcTolling;
    	}
    	
    	protected static ProtectedZoneType __undefined_() 
    	{
    		return __undefined;
    	}
    	
    	/// <summary>
    	/// Only an exact 0 gives the root instance. For example, ValueOf(3) and ValueOf(-999) both
    	/// return the undefined instance, so the original number is not kept.
    	/// </summary>
    	public static ProtectedZoneType ValueOf(System.Int32 _value) 
    	{
    		if (_value == _CENDSRCTOLLING) 
    			return cenDsrcTolling();
    
    		return __undefined_();
    	}
    	
        public static System.Int32 DecodeEnumValue(Asn1PerDecodeBuffer buffer)
        {
            System.Int32 val;
            // A set extension bit marks a value outside the root. Its index is still read so the
            // buffer stays aligned, then discarded, and the result becomes -999.
            if (buffer.DecodeBit(@"extbit"))
            {
                buffer.DecodeSmallNonNegWholeNumber();
                val = __UNDEFINED;
            }
            else
            {
                // Root branch, read with the same argument the encoder passes. Only 0 names a root
                // value, so any other result throws Asn1InvalidEnumException.
                var val2 = (System.Int32)buffer.DecodeConsWholeNumber( 1 );
                if (val2 == 0)
                    val = 0;
                else
                    throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(val2);
            }
            buffer.TypeCode = 10;
            return val;
    	}
    	
    	public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            System.Int32 v;
            System.Boolean ext = false;
            // Worked cases: value 0 writes extension bit false, then the constrained number 0. A
            // value such as 4 writes bit true, then 4 as a small non-negative number, which
            // decodes back as the undefined instance.
            switch (mValue)
            {
    			case _CENDSRCTOLLING :
    				v = _CENDSRCTOLLING;
    				break;
    			
                default:
                    // The undefined sentinel is rejected here; being negative, it cannot be written
                    // as a non-negative number.
                    if (mValue == __UNDEFINED)
                        throw new Asn1InvalidEnumException(mValue);
                    v = mValue;
                    ext = true;
                    break;
            }

            buffer.EncodeBit(ext, "extbit");
            if (ext)
                buffer.EncodeSmallNonNegWholeNumber(v);
            else
                buffer.EncodeConsWholeNumber( v, 1 );
        }
        
    	public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            if (elemName == null)
                elemName = "ProtectedZoneType";

            if (mValue == _CENDSRCTOLLING)
    	        buffer.EncodeNamedValue("cenDsrcTolling", elemName);
            else
    		    base.Encode(buffer, elemName);
        }
    	
    	/// <summary>
    	/// Case-sensitive exact match. Any other name yields -999, and a null argument throws
    	/// NullReferenceException from the Equals call.
    	/// </summary>
    	public static System.Int32 ParseValue(System.String value_) 
    	{
    		if (value_.Equals("cenDsrcTolling")) return _CENDSRCTOLLING;
    
    		return __UNDEFINED;
    	}
    	
        public class Decoder : Asn1PerDecoder, Asn1XerDecoder
        {
            public Asn1Type Decode(Asn1PerDecodeBuffer buffer)
            {
                var val = ProtectedZoneType.DecodeEnumValue(buffer);
                return ValueOf(val);
            }

            /// <summary>
            /// Unless asGroup is set, expects a wrapper element holding exactly one empty child
            /// whose local name is the value, e.g.
            /// &lt;ProtectedZoneType&gt;&lt;cenDsrcTolling/&gt;&lt;/ProtectedZoneType&gt;. With
            /// asGroup, the reader already sits on that child and no wrapper is consumed.
            /// </summary>
            public Asn1Type Decode(XmlReader reader, System.Boolean asGroup)
            {
                if (!asGroup) {
                    if (reader.IsEmptyElement)
                        throw new Asn1Exception("unexpected empty element");
                    reader.Read();				// Move past start tag
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element
                        && reader.NodeType != XmlNodeType.EndElement)
                        throw new System.Xml.XmlException("tag expected");
                    if (reader.NodeType != XmlNodeType.Element)	// EndElement expected
                        throw new Asn1Exception("empty element content");
                }
                ProtectedZoneType val;

                System.String str = reader.LocalName;

                // The value element may be written as <x/> or <x></x>. In the second form it must
                // contain nothing, so the next node has to be its end tag.
                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element
                        && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    if (reader.NodeType != XmlNodeType.EndElement)	// EndElement expected
                        throw new Asn1Exception("non-empty element content");
                }
                if (!asGroup)
                {					// Move past end of element unless
                    reader.Read();		// group (end element follows)
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element
                        && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException("tag expected");
                    if (reader.NodeType != XmlNodeType.EndElement)	// EndElement expected
                        throw new Com.Garlabex.Asn1.Runtime.Asn1Exception(
                            "end of element content expected");
                }
                // Leaves the reader just past the wrapper's end tag, or past the value element
                // when asGroup is set. An unrecognized name maps to the undefined instance instead
                // of throwing.
                reader.Read();		// Move past end tag
                var num = ProtectedZoneType.ParseValue(str);
                val = ValueOf(num);
                return (Asn1Type)val;
            }
        }
    }
}
