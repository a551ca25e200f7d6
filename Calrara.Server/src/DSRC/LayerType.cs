/// <summary>
/// Contains the definition for base ASN.1 type LayerType
/// </summary>

namespace DSRC {
using System;
using System.Text;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;


/// <summary>Class definition for enumerated type LayerType.</summary>
public class LayerType : Asn1Enumerated {

    public string AsnTypeName {
        get { return "LayerType"; }
    }

    /// <summary>
    /// Values 0 to 7 are the root identifiers in both PER and XER. __UNDEFINED marks a value
    /// outside that set: ValueOf and ParseValue return it for unknown input, and PER Encode refuses
    /// to write it.
    /// </summary>
    public const int
          _NONE = 0,
          _MIXEDCONTENT = 1,
          _GENERALMAPDATA = 2,
          _INTERSECTIONDATA = 3,
          _CURVEDATA = 4,
          _ROADWAYSECTIONDATA = 5,
          _PARKINGAREADATA = 6,
          _SHAREDLANEDATA = 7,
          __UNDEFINED = -999 /* Impossible value */ ;

    /// <summary>
    /// Each identifier has one cached static instance. Its accessor returns that same object on
    /// every call rather than building a new one.
    /// </summary>
    static LayerType _none = new LayerType(_NONE);
    /// <summary>Creates new LayerType.none enumerated value.</summary>
    public static LayerType none() {
        return _none;
    }

    static LayerType _mixedContent = new LayerType(_MIXEDCONTENT);
    /// <summary>Creates new LayerType.mixedContent enumerated value.</summary>
    public static LayerType mixedContent() {
        return _mixedContent;
    }

    static LayerType _generalMapData = new LayerType(_GENERALMAPDATA);
    /// <summary>Creates new LayerType.generalMapData enumerated value.</summary>
    public static LayerType generalMapData() {
        return _generalMapData;
    }

    static LayerType _intersectionData = new LayerType(_INTERSECTIONDATA);
    /// <summary>Creates new LayerType.intersectionData enumerated value.</summary>
    public static LayerType intersectionData() {
        return _intersectionData;
    }

    static LayerType _curveData = new LayerType(_CURVEDATA);
    /// <summary>Creates new LayerType.curveData enumerated value.</summary>
    public static LayerType curveData() {
        return _curveData;
    }

    static LayerType _roadwaySectionData = new LayerType(_ROADWAYSECTIONDATA);
    /// <summary>Creates new LayerType.roadwaySectionData enumerated value.</summary>
    public static LayerType roadwaySectionData() {
        return _roadwaySectionData;
    }

    static LayerType _parkingAreaData = new LayerType(_PARKINGAREADATA);
    /// <summary>Creates new LayerType.parkingAreaData enumerated value.</summary>
    public static LayerType parkingAreaData() {
        return _parkingAreaData;
    }

    static LayerType _sharedLaneData = new LayerType(_SHAREDLANEDATA);
    /// <summary>Creates new LayerType.sharedLaneData enumerated value.</summary>
    public static LayerType sharedLaneData() {
        return _sharedLaneData;
    }

    /// <summary>
    /// This single instance stands for every integer outside 0 to 7. It is reached only through
    /// ValueOf or subclasses.
    /// </summary>
    static LayerType __undefined = new LayerType(__UNDEFINED);

    /// <summary>Creates new LayerType.__undefined enumerated value.</summary>
    protected static LayerType __undefined_() {
        return __undefined;
    }

    /// <summary>Returns the LayerType instance for the given value.</summary>
    public static LayerType ValueOf (int _value) {
        // Any unlisted input, for example 9 or -1, yields the __undefined instance rather than an
        // exception. Callers must therefore check for it themselves.
        switch (_value) {
           case 0:
                return none();
            case 1:
                return mixedContent();
            case 2:
                return generalMapData();
            case 3:
                return intersectionData();
            case 4:
                return curveData();
            case 5:
                return roadwaySectionData();
            case 6:
                return parkingAreaData();
            case 7:
                return sharedLaneData();
        
            default: return __undefined_ ();
        }
    }

        /// <summary>
        /// Sets the runtime key from _DSRCValues when the class is first used, the same call
        /// LayerID and ManeuverAssistList make.
        /// </summary>
        static LayerType () {
        Asn1Type._SetKey2 (_DSRCValues._rtkey);
    }

    /// <summary>
    /// Protected, so code outside the class hierarchy gets values only through the accessors or
    /// ValueOf.
    /// </summary>
    protected LayerType(int value_) : base (value_) {
    }

    /// <summary>Decodes a PER encoded LayerType value.</summary>
    public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer) {
       int _v;
       int _enumNo;
       // The leading bit tells which form follows. When it is set, the value is read as a small
       // non-negative number but then discarded, so an extension value decodes to __UNDEFINED and
       // ValueOf maps it to the undefined instance.
       bool _extBit = buffer.DecodeBit ("extbit");
           if (_extBit == true) {
        _v = buffer.DecodeSmallNonNegWholeNumber();

        _enumNo = __UNDEFINED;
    }
    else {
        // Root values are read as a constrained whole number with bound 8. Values 0 to 7 map one
        // to one, so 3 gives _INTERSECTIONDATA; any other number throws Asn1InvalidEnumException.
        _v = (int)buffer.DecodeConsWholeNumber (8);
        switch (_v) {
            case 0 : _enumNo =  _NONE;
            break;
            case 1 : _enumNo =  _MIXEDCONTENT;
            break;
            case 2 : _enumNo =  _GENERALMAPDATA;
            break;
            case 3 : _enumNo =  _INTERSECTIONDATA;
            break;
            case 4 : _enumNo =  _CURVEDATA;
            break;
            case 5 : _enumNo =  _ROADWAYSECTIONDATA;
            break;
            case 6 : _enumNo =  _PARKINGAREADATA;
            break;
            case 7 : _enumNo =  _SHAREDLANEDATA;
            break;

            default:
                throw new Asn1InvalidEnumException (_v);
        }
    }

    buffer.TypeCode = (short)10; /* ENUMERATED */
    return _enumNo;
}

    /// <summary>
    /// Root values are written with the bit clear and their index. Any other value except
    /// __UNDEFINED is written with the bit set and its raw number; for example, mValue 9 gives bit
    /// 1, then the small number 9. __UNDEFINED itself throws.
    /// </summary>
    public override void Encode (Asn1PerEncodeBuffer buffer) {
        int _v;
        bool _extBit = false;
        switch (mValue) {
            case _NONE: _v = 0;
            break;
            case _MIXEDCONTENT: _v = 1;
            break;
            case _GENERALMAPDATA: _v = 2;
            break;
            case _INTERSECTIONDATA: _v = 3;
            break;
            case _CURVEDATA: _v = 4;
            break;
            case _ROADWAYSECTIONDATA: _v = 5;
            break;
            case _PARKINGAREADATA: _v = 6;
            break;
            case _SHAREDLANEDATA: _v = 7;
            break;
            
            default: if (mValue == __UNDEFINED)
                        throw new Asn1InvalidEnumException (mValue);
                    _v = mValue;
                    _extBit = true;
            break;
        }

        // The bit is written before the number because DecodeEnumValue reads it first to pick the
        // number format.
        buffer.EncodeBit (_extBit, "extbit");

        if (_extBit == true) {
        buffer.EncodeSmallNonNegWholeNumber (_v);
    }
    else {
        buffer.EncodeConsWholeNumber (_v, 8);
    }
    }

            /// <summary>
            /// elemName defaults to "LayerType". Each root value is written as its identifier name,
            /// and values outside the root are handed to the base class encoder.
            /// </summary>
            public override void Encode (Asn1XerEncoder buffer, String elemName)
    {
        if (elemName == null)
            elemName = "LayerType";

        switch (mValue) {
            case _NONE:
                buffer.EncodeNamedValue ("none", elemName);
                break;
            case _MIXEDCONTENT:
                buffer.EncodeNamedValue ("mixedContent", elemName);
                break;
            case _GENERALMAPDATA:
                buffer.EncodeNamedValue ("generalMapData", elemName);
                break;
            case _INTERSECTIONDATA:
                buffer.EncodeNamedValue ("intersectionData", elemName);
                break;
            case _CURVEDATA:
                buffer.EncodeNamedValue ("curveData", elemName);
                break;
            case _ROADWAYSECTIONDATA:
                buffer.EncodeNamedValue ("roadwaySectionData", elemName);
                break;
            case _PARKINGAREADATA:
                buffer.EncodeNamedValue ("parkingAreaData", elemName);
                break;
            case _SHAREDLANEDATA:
                buffer.EncodeNamedValue ("sharedLaneData", elemName);
                break;
            
            default:
                base.Encode (buffer, elemName);
                return;
        }
    }

    /// <summary>
    /// Matching is exact and case-sensitive against the same names Encode writes, so "None" returns
    /// __UNDEFINED. A null argument throws, because Equals is called on it.
    /// </summary>
    public static int ParseValue (String value_) {
        if (value_.Equals ("none")) {
            return _NONE;
        }
        else if (value_.Equals ("mixedContent")) {
            return _MIXEDCONTENT;
        }
        else if (value_.Equals ("generalMapData")) {
            return _GENERALMAPDATA;
        }
        else if (value_.Equals ("intersectionData")) {
            return _INTERSECTIONDATA;
        }
        else if (value_.Equals ("curveData")) {
            return _CURVEDATA;
        }
        else if (value_.Equals ("roadwaySectionData")) {
            return _ROADWAYSECTIONDATA;
        }
        else if (value_.Equals ("parkingAreaData")) {
            return _PARKINGAREADATA;
        }
        else if (value_.Equals ("sharedLaneData")) {
            return _SHAREDLANEDATA;
        }
        else {
            return __UNDEFINED;
        }
    }

                        /// <summary>
                        /// One shared decoder serves both PER and XER, and both paths return the
                        /// cached instances through ValueOf.
                        /// </summary>
                        public static readonly Decoder DECODER = new Decoder();
    public class Decoder : Asn1PerDecoder, Asn1XerDecoder {
    public Asn1Type Decode (Asn1PerDecodeBuffer buffer) {
        return LayerType.ValueOf (LayerType.DecodeEnumValue (buffer));
    }

    
    /// <summary>
    /// The value is carried as the local name of a child element, as in
    /// &lt;LayerType&gt;&lt;curveData/&gt;&lt;/LayerType&gt;. With asGroup false, the reader starts
    /// on the outer element and steps into it.
    /// </summary>
    public Asn1Type Decode (XmlReader reader, bool asGroup) {
        LayerType _c;
        if (!asGroup) {
            // An empty outer element such as <LayerType/> holds no identifier and is rejected.
            if (reader.IsEmptyElement)
                throw new Asn1Exception ("unexpected empty element");
            reader.Read();
            reader.MoveToContent();

            if (reader.NodeType != XmlNodeType.Element
                && reader.NodeType != XmlNodeType.EndElement)
                throw new System.Xml.XmlException ("tag expected");

            // Reaching the outer end tag here means the wrapper had no identifier element inside
            // it.
            if (reader.NodeType != XmlNodeType.Element)
                throw new Asn1Exception ("empty element content");
        }
        // The identifier is taken from the child element's name, not from its text.
        String _s = reader.LocalName;
    // Both <curveData/> and <curveData></curveData> are accepted. The second form is stepped
    // through and must close right away.
    if (!reader.IsEmptyElement) {
        reader.Read();
        reader.MoveToContent();

        if (reader.NodeType != XmlNodeType.Element
            && reader.NodeType != XmlNodeType.EndElement)
            throw new System.Xml.XmlException ("tag expected");

        if (reader.NodeType != XmlNodeType.EndElement)
            throw new Asn1Exception ("non-empty element content");
    }
        // With the wrapper present, the next node must be its end tag, so a second identifier
        // element is rejected.
        if (!asGroup) {
            reader.Read();
            reader.MoveToContent();

            if (reader.NodeType != XmlNodeType.Element
                && reader.NodeType != XmlNodeType.EndElement)
                throw new System.Xml.XmlException ("tag expected");

            if (reader.NodeType != XmlNodeType.EndElement)
                throw new Asn1Exception ("end of element content expected");
        }
        // Moves past the last consumed tag: the outer end tag, or the identifier element when
        // asGroup is true. The caller then continues at the following node.
        reader.Read();

        // An unknown name does not throw here. ParseValue gives __UNDEFINED, which ValueOf turns
        // into the undefined instance.
        int _v = ParseValue (_s);
        _c = ValueOf(_v);
        return (_c);
    }
    } // Decoder

} // end class LayerType

} // end namespace DSRC
