/*
 * Represents a three-valued hard shoulder status and converts it to and from aligned PER and XML.
 * Each value is a shared instance built once in the static constructor, and ValueOf maps a code to
 * that instance. For PER, Encode writes the code as a constrained whole number bounded by 3, and
 * the nested Decoder reads it back through DecodeEnumValue and ValueOf. For XML, the value travels
 * as an empty child element named after the identifier, such as <closed/>. Decoder.Decode reads
 * that element name, and ParseValue then ValueOf turn it back into the shared instance.
 */
namespace Spatem
{
    using System;
    using System.Text;
    using System.Xml;
    using Com.Garlabex.Asn1.Runtime;

    
public  class HardShoulderStatus : Asn1Enumerated {

    /// <summary>
    /// Member constant _AVAILABLEFORSTOPPING
    /// </summary>
    public const int _AVAILABLEFORSTOPPING = 0;
    
    /// <summary>
    /// Member constant _CLOSED
    /// </summary>
    public const int _CLOSED = 1;
    
    /// <summary>
    /// Member constant _AVAILABLEFORDRIVING
    /// </summary>
    public const int _AVAILABLEFORDRIVING = 2;
    

    /// <summary>
    /// One shared instance per value, so ValueOf, the accessors and both decode paths hand out the
    /// same object each time a given code comes up.
    /// </summary>
    private static HardShoulderStatus _availableForStopping;
    private static HardShoulderStatus _closed;
    private static HardShoulderStatus _availableForDriving;

    /// <summary>
    /// Static decoder entry point for both PER and XML, because the protected constructor leaves no
    /// public way to build a value and then decode into it.
    /// </summary>
    public static readonly Decoder DECODER = new Decoder();

#region Constructors

    /// <summary>
    /// Fills the three shared instances before any accessor or ValueOf can return them, then passes
    /// _ITS_ContainerValues._rtkey to Asn1Type._SetKey2 once for the type.
    /// </summary>
    static HardShoulderStatus() {
        _availableForStopping = new HardShoulderStatus(_AVAILABLEFORSTOPPING);
        _closed = new HardShoulderStatus(_CLOSED);
        _availableForDriving = new HardShoulderStatus(_AVAILABLEFORDRIVING);
        Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
    }
    
    /// <summary>
    /// Protected, so code outside this class and its subclasses cannot create values beyond the
    /// three shared ones.
    /// </summary>
    protected HardShoulderStatus(int value_) : base(value_) { }
    public static HardShoulderStatus availableForStopping() {
        return _availableForStopping;
    }
    public static HardShoulderStatus closed() {
        return _closed;
    }
    public static HardShoulderStatus availableForDriving() {
        return _availableForDriving;
    }
    /// <summary>
    /// Any code other than 0, 1 or 2 throws Asn1InvalidEnumException; for example, ValueOf(1)
    /// returns the same object as closed().
    /// </summary>
    public static HardShoulderStatus ValueOf(int _value) {
        switch (_value) {
            case _AVAILABLEFORSTOPPING:
                return availableForStopping();
            case _CLOSED:
                return closed();
            case _AVAILABLEFORDRIVING:
                return availableForDriving();
            default:
                throw new Asn1InvalidEnumException(_value);
        }
    }

    /// <summary>
    /// Reads a constrained whole number with the same bound of 3 that Encode writes. Decoded
    /// indices 0, 1 and 2 map straight to the constants of the same value, and any other index
    /// throws before TypeCode is set.
    /// </summary>
    public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
    {
        int val = (int)buffer.DecodeConsWholeNumber(3);
        int retVal = 0;
        
        switch (val) {
        case 0:
            retVal = _AVAILABLEFORSTOPPING;
            break;
            
        case 1:
            retVal = _CLOSED;
            break;
            
        case 2:
            retVal = _AVAILABLEFORDRIVING;
            break;
            
        default:
            throw new Asn1InvalidEnumException((long)val);
        }
        buffer.TypeCode = (short)10;
        return retVal;

    }
#endregion

#region Properties
    public string AsnTypeName {
        get {
            return "HardShoulderStatus";
        }
    }
#endregion

#region User Code
#endregion

#region Implementation
    /// <summary>
    /// Turns the current code into its PER index, which here equals the code; for example, closed
    /// gives mValue 1, which is written as 1 with bound 3. A code outside the three throws before
    /// anything is written.
    /// </summary>
    public override void Encode(Asn1PerEncodeBuffer buffer) {
        int val = 0;
        switch (mValue) {
            case _AVAILABLEFORSTOPPING:
                val = 0;
                break;

            case _CLOSED:
                val = 1;
                break;

            case _AVAILABLEFORDRIVING:
                val = 2;
                break;

            default:
                throw new Asn1InvalidEnumException(mValue);
        }
        
        buffer.EncodeConsWholeNumber((long)val, 3);
    }    
    
    /// <summary>
    /// Validates first, then writes the identifier as a named value inside elemName, which defaults
    /// to "HardShoulderStatus" when null.
    /// </summary>
    public override void Encode(Asn1XerEncoder buffer, string elemName) {
        if (mValue != _AVAILABLEFORSTOPPING && 
            mValue != _CLOSED && 
            mValue != _AVAILABLEFORDRIVING)
        {
            throw new Asn1InvalidEnumException(mValue);
        }
        
        if (elemName == null) {
            elemName = "HardShoulderStatus";
        }

        if (mValue == _AVAILABLEFORSTOPPING) {
            buffer.EncodeNamedValue("availableForStopping", elemName);
        }
        else if (mValue == _CLOSED) {
            buffer.EncodeNamedValue("closed", elemName);
        }
        else if (mValue == _AVAILABLEFORDRIVING) {
            buffer.EncodeNamedValue("availableForDriving", elemName);
        }
        else {
            base.Encode(buffer, elemName);
        }
        
    }

    /// <summary>
    /// Maps an identifier to its code by exact, case-sensitive match. Any other text gives -999,
    /// which ValueOf then rejects with Asn1InvalidEnumException.
    /// </summary>
    public static int ParseValue(string value_) 
    {
        // Convert to int
        if (value_.Equals("availableForStopping")) {
            return _AVAILABLEFORSTOPPING;
        }
        else if (value_.Equals("closed")) {
            return _CLOSED;
        }
        else if (value_.Equals("availableForDriving")) {
            return _AVAILABLEFORDRIVING;
        }
        else {
            return -999;
        }
    }
#endregion
    public class Decoder : Asn1PerDecoder, Asn1XerDecoder {

        public Com.Garlabex.Asn1.Runtime.Asn1Type Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            return ValueOf(DecodeEnumValue(buffer));
        }
        
        /// <summary>
        /// With asGroup false, the reader starts on the outer element, and the method steps into it
        /// to find exactly one child element. With asGroup true, the reader is already on that
        /// child. Either way, the child's local name is the identifier, and it must have no
        /// content.
        /// </summary>
        public Asn1Type Decode(XmlReader reader, bool asGroup) {
            
            if (!asGroup) {
                if (reader.IsEmptyElement) {
                    throw new Asn1Exception("unexpected empty element");
                }
                // An outer element whose first content is its own end tag means no identifier was
                // given, so it throws "empty element content" rather than "tag expected".
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element && 
                    reader.NodeType != XmlNodeType.EndElement) {
                    throw new XmlException("tag expected");
                }
                if (reader.NodeType != XmlNodeType.Element) {
                    throw new Asn1Exception("empty element content");
                }
            }
            HardShoulderStatus retval;
            string elemName = reader.LocalName;
            // A child written as start and end tags, such as <closed></closed>, is accepted as
            // long as nothing lies between the tags.
            if (!reader.IsEmptyElement) {
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element && 
                    reader.NodeType != XmlNodeType.EndElement) {
                    throw new XmlException("tag expected");
                }
                if (reader.NodeType != XmlNodeType.EndElement) {
                    throw new Asn1Exception("non-empty element content");
                }
            }
            // Only the identifier may sit inside the outer element; a second child element throws
            // here.
            if (!asGroup) {
                reader.Read();
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element && 
                    reader.NodeType != XmlNodeType.EndElement) {
                    throw new XmlException("tag expected");
                }
                if (reader.NodeType != XmlNodeType.EndElement) {
                    throw new Asn1Exception("end of element content expected");
                }
            }
            // Moves past the last end tag, so the caller's reader is left on whatever follows this
            // value.
            reader.Read();
            {
                int val = ParseValue(elemName);
                retval = HardShoulderStatus.ValueOf(val);
            }
        
            return retval;
        }
    }
}
}
