/*
 * Defines four ASN.1 types as C# classes that encode and decode themselves in PER and XER: three
 * enumerations (eight distance bands, four traffic directions, a request/response flag), an
 * integer sub-cause code limited to 0–255, and a SEQUENCE OF StationType sized one to three unless
 * its extension bit is set. Each enumeration keeps one shared instance per value in static fields.
 * Its nested Decoder turns a PER index or an XML element name into a value constant through
 * DecodeEnumValue or ParseValue, then hands that constant to ValueOf, which returns the shared
 * instance or throws Asn1InvalidEnumException. Encoding runs the other way, from the held constant
 * to a PER index or a named XML element. Each class's static constructor passes
 * _ITS_ContainerValues._rtkey to _SetKey2 before the class is first used.
 */
using Com.Garlabex.Asn1.Runtime;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Spatem {
    /// <summary>
    /// The eight constants 0–7 equal their PER indexes. The constructor is protected, so outside
    /// code gets instances only from the named getters and ValueOf.
    /// </summary>
    public class RelevanceDistance : Asn1Enumerated {
        /// <summary>
        /// Declaration for lessThan50m enumeration value.
        /// </summary>
        public const int _LESSTHAN50M = 0;

        /// <summary>
        /// Declaration for lessThan100m enumeration value.
        /// </summary>
        public const int _LESSTHAN100M = 1;

        /// <summary>
        /// Declaration for lessThan200m enumeration value.
        /// </summary>
        public const int _LESSTHAN200M = 2;

        /// <summary>
        /// Declaration for lessThan500m enumeration value.
        /// </summary>
        public const int _LESSTHAN500M = 3;

        /// <summary>
        /// Declaration for lessThan1000m enumeration value.
        /// </summary>
        public const int _LESSTHAN1000M = 4;

        /// <summary>
        /// Declaration for lessThan5km enumeration value.
        /// </summary>
        public const int _LESSTHAN5KM = 5;

        /// <summary>
        /// Declaration for lessThan10km enumeration value.
        /// </summary>
        public const int _LESSTHAN10KM = 6;

        /// <summary>
        /// Declaration for over10km enumeration value.
        /// </summary>
        public const int _OVER10KM = 7;

        /// <summary>
        /// One shared instance per value, created by static field initializers before the static
        /// constructor body runs. ValueOf and the named getters return these objects, so the same
        /// value decoded twice gives the same reference.
        /// </summary>
        private static RelevanceDistance _lessThan50m = new RelevanceDistance(_LESSTHAN50M);
        private static RelevanceDistance _lessThan100m = new RelevanceDistance(_LESSTHAN100M);
        private static RelevanceDistance _lessThan200m = new RelevanceDistance(_LESSTHAN200M);
        private static RelevanceDistance _lessThan500m = new RelevanceDistance(_LESSTHAN500M);
        private static RelevanceDistance _lessThan1000m = new RelevanceDistance(_LESSTHAN1000M);
        private static RelevanceDistance _lessThan5km = new RelevanceDistance(_LESSTHAN5KM);
        private static RelevanceDistance _lessThan10km = new RelevanceDistance(_LESSTHAN10KM);
        private static RelevanceDistance _over10km = new RelevanceDistance(_OVER10KM);

        /// <summary>
        /// Static decoder object for this class type.
        /// </summary>
        public static readonly Decoder DECODER = new Decoder ();

        /// <summary>
        /// A fixed type name, independent of the element name passed to the XER Encode.
        /// </summary>
        public string AsnTypeName { 
            get {
                return "RelevanceDistance";
            }
        }

        /// <summary>
        /// Runs once, before the first static member access or instance creation, and passes
        /// _ITS_ContainerValues._rtkey to _SetKey2; every class in this namespace makes the same
        /// call.
        /// </summary>
        static RelevanceDistance()
        {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Constructor that accepts a value.
        /// </summary>
        /// <param name="value_">the enumerated value as a int</param>
        protected RelevanceDistance(int value_) : base(value_)
        {
        }
  
        /// <summary>
        /// Gets an instance of type RelevanceDistance whose value is lessThan50m.
        /// </summary>
        public static RelevanceDistance lessThan50m() {
            return _lessThan50m;
        }

        /// <summary>
        /// Gets an instance of type RelevanceDistance whose value is lessThan100m.
        /// </summary>
        public static RelevanceDistance lessThan100m() {
            return _lessThan100m;
        }

        /// <summary>
        /// Gets an instance of type RelevanceDistance whose value is lessThan200m.
        /// </summary>
        public static RelevanceDistance lessThan200m() {
            return _lessThan200m;
        }

        /// <summary>
        /// Gets an instance of type RelevanceDistance whose value is lessThan500m.
        /// </summary>
        public static RelevanceDistance lessThan500m() {
            return _lessThan500m;
        }

        /// <summary>
        /// Gets an instance of type RelevanceDistance whose value is lessThan1000m.
        /// </summary>
        public static RelevanceDistance lessThan1000m() {
            return _lessThan1000m;
        }

        /// <summary>
        /// Gets an instance of type RelevanceDistance whose value is lessThan5km.
        /// </summary>
        public static RelevanceDistance lessThan5km() {
            return _lessThan5km;
        }

        /// <summary>
        /// Gets an instance of type RelevanceDistance whose value is lessThan10km.
        /// </summary>
        public static RelevanceDistance lessThan10km() {
            return _lessThan10km;
        }

        /// <summary>
        /// Gets an instance of type RelevanceDistance whose value is over10km.
        /// </summary>
        public static RelevanceDistance over10km() {
            return _over10km;
        }

        /// <summary>
        /// Gets an instance of RelevanceDistance from an int parameter value.
        /// </summary>
        /// <param name="_value">an int</param>
        public static RelevanceDistance ValueOf(int _value) {
            // Maps a value constant to its shared instance. Any other int, including the -999 that
            // ParseValue returns for unknown names, throws Asn1InvalidEnumException, so callers
            // never receive null.
            switch (_value) {
                case _LESSTHAN50M:
                    return lessThan50m();
                case _LESSTHAN100M:
                    return lessThan100m();
                case _LESSTHAN200M:
                    return lessThan200m();
                case _LESSTHAN500M:
                    return lessThan500m();
                case _LESSTHAN1000M:
                    return lessThan1000m();
                case _LESSTHAN5KM:
                    return lessThan5km();
                case _LESSTHAN10KM:
                    return lessThan10km();
                case _OVER10KM:
                    return over10km();
                default:
                    throw new Asn1InvalidEnumException (_value);
            }
        }

        /// <summary>
        /// Decodes the enumeration index from a PER message buffer.
        /// </summary>
        /// <param name="buffer">the PER message buffer to decode the data from</param>
        public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer)
        {
            // Reads a constrained whole number with 8 as the argument, matching the eight indexes
            // 0–7 that the switch accepts. Encode writes with the same argument, so the two must
            // change together if a value is added.
            int idx = (int)buffer.DecodeConsWholeNumber(8);
            int retVal;

            // Maps the wire index to the value constant. Here each index equals its constant
            // (index 3 gives _LESSTHAN500M, which is 3), but the switch keeps index and constant
            // as separate numbers.
            switch (idx) {
                case 0:
                    retVal = _LESSTHAN50M;
                    break;
                case 1:
                    retVal = _LESSTHAN100M;
                    break;
                case 2:
                    retVal = _LESSTHAN200M;
                    break;
                case 3:
                    retVal = _LESSTHAN500M;
                    break;
                case 4:
                    retVal = _LESSTHAN1000M;
                    break;
                case 5:
                    retVal = _LESSTHAN5KM;
                    break;
                case 6:
                    retVal = _LESSTHAN10KM;
                    break;
                case 7:
                    retVal = _OVER10KM;
                    break;
                default:
                    // An index outside 0–7 throws before TypeCode is assigned, so a failed decode
                    // leaves the buffer's TypeCode unchanged.
                    throw new Asn1InvalidEnumException (idx);
            }

            // Set only after a valid index. The method returns the constant, not an instance;
            // Decoder.Decode wraps it with ValueOf.
            buffer.TypeCode = 10;
            return retVal;
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            int aliasValue;

            // Inverse of DecodeEnumValue's switch, turning the held constant back into the wire
            // index. A value outside the eight constants throws before anything is written to the
            // buffer.
            switch (mValue) {
                case _LESSTHAN50M:
                    aliasValue = 0;
                    break;
                case _LESSTHAN100M:
                    aliasValue = 1;
                    break;
                case _LESSTHAN200M:
                    aliasValue = 2;
                    break;
                case _LESSTHAN500M:
                    aliasValue = 3;
                    break;
                case _LESSTHAN1000M:
                    aliasValue = 4;
                    break;
                case _LESSTHAN5KM:
                    aliasValue = 5;
                    break;
                case _LESSTHAN10KM:
                    aliasValue = 6;
                    break;
                case _OVER10KM:
                    aliasValue = 7;
                    break;
                default:
                    throw new Asn1InvalidEnumException (mValue);
            }
            // Uses the same count, 8, that DecodeEnumValue reads with. For example, lessThan10km
            // holds 6 and is written as index 6.
            buffer.EncodeConsWholeNumber (aliasValue, 8);
        }

        public override void Encode (Asn1XerEncoder buffer, string elemName)
        {
            // Rejects any value outside the eight constants before the encoder is touched, so a
            // failed call writes no XML.
            if (Value != _LESSTHAN50M && Value != _LESSTHAN100M && Value != _LESSTHAN200M
                && Value != _LESSTHAN500M && Value != _LESSTHAN1000M && Value != _LESSTHAN5KM
                && Value != _LESSTHAN10KM && Value != _OVER10KM ) {
                throw new Asn1InvalidEnumException (Value);
            }
            else {
                // A null elemName falls back to the type name. Decoder never checks the wrapper
                // element's name, only the name of the element inside it.
                if (elemName == null)
                    elemName = "RelevanceDistance";

                // Each value is written under the exact text that ParseValue accepts, so XER
                // output round-trips through Decoder. For example, _OVER10KM is written as
                // "over10km", and ParseValue("over10km") returns 7.
                if (mValue == _LESSTHAN50M) {
                    buffer.EncodeNamedValue ("lessThan50m", elemName);
                }
                else if (mValue == _LESSTHAN100M) {
                    buffer.EncodeNamedValue ("lessThan100m", elemName);
                }
                else if (mValue == _LESSTHAN200M) {
                    buffer.EncodeNamedValue ("lessThan200m", elemName);
                }
                else if (mValue == _LESSTHAN500M) {
                    buffer.EncodeNamedValue ("lessThan500m", elemName);
                }
                else if (mValue == _LESSTHAN1000M) {
                    buffer.EncodeNamedValue ("lessThan1000m", elemName);
                }
                else if (mValue == _LESSTHAN5KM) {
                    buffer.EncodeNamedValue ("lessThan5km", elemName);
                }
                else if (mValue == _LESSTHAN10KM) {
                    buffer.EncodeNamedValue ("lessThan10km", elemName);
                }
                else if (mValue == _OVER10KM) {
                    buffer.EncodeNamedValue ("over10km", elemName);
                }
                else
                    base.Encode (buffer, elemName);
            }
        }


        /// <summary>
        /// Exact, case-sensitive (ordinal) match of XER names to constants. Unknown names return
        /// -999 instead of throwing, which leaves the rejection to ValueOf. A null argument throws
        /// NullReferenceException from the Equals call.
        /// </summary>
        public static int ParseValue(string value_)
        {
            if (value_.Equals("lessThan50m"))
                return _LESSTHAN50M;
            if (value_.Equals("lessThan100m"))
                return _LESSTHAN100M;
            if (value_.Equals("lessThan200m"))
                return _LESSTHAN200M;
            if (value_.Equals("lessThan500m"))
                return _LESSTHAN500M;
            if (value_.Equals("lessThan1000m"))
                return _LESSTHAN1000M;
            if (value_.Equals("lessThan5km"))
                return _LESSTHAN5KM;
            if (value_.Equals("lessThan10km"))
                return _LESSTHAN10KM;
            if (value_.Equals("over10km"))
                return _OVER10KM;

            // -999 matches no constant, so ValueOf(-999) always throws Asn1InvalidEnumException.
            return -999;
        }

        /// <summary>
        /// Decoder class for this ASN.1 type.
        /// </summary>
        public class Decoder : Asn1PerDecoder, Asn1XerDecoder
        {
            /// <summary>
            /// PER path: DecodeEnumValue reads and checks the index, then ValueOf returns the
            /// shared instance. An invalid index throws in the first call and never reaches
            /// ValueOf.
            /// </summary>
            public Asn1Type Decode (Asn1PerDecodeBuffer buffer)
            {
                return RelevanceDistance.ValueOf (RelevanceDistance.DecodeEnumValue(buffer));
            }

            /// <summary>
            /// With asGroup false, the reader must be on a wrapper start tag, as in
            /// &lt;RelevanceDistance&gt;&lt;lessThan200m/&gt;&lt;/RelevanceDistance&gt;. With
            /// asGroup true, it must already be on the value element itself. In both cases the
            /// value element's name becomes the result.
            /// </summary>
            public Asn1Type Decode (XmlReader reader, bool asGroup)
            {
                // A self-closing wrapper carries no value and is rejected. Otherwise the reader
                // steps into the wrapper, and the first content node must be a start tag; an end
                // tag there means the wrapper was empty.
                if (!asGroup) {
                    if (reader.IsEmptyElement) {
                        throw new Asn1Exception ("unexpected empty element");
                    }
                    else {
                        reader.Read ();
                        reader.MoveToContent ();

                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException ("tag expected");
                        else if (reader.NodeType != XmlNodeType.Element)
                            throw new Asn1Exception ("empty element content");
                    }
                }

                Asn1Type retVal;
                string val;
                // The value is the element's local name, so any namespace prefix on it is ignored.
                val = reader.LocalName;
                // A value element written with separate start and end tags must close at once.
                // Text inside, as in <lessThan50m>x</lessThan50m>, throws XmlException("tag
                // expected"); a nested child element throws Asn1Exception.
                if (!reader.IsEmptyElement) {
                    reader.Read ();
                    reader.MoveToContent ();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException ("tag expected");
                    else if (reader.NodeType != XmlNodeType.EndElement)
                        throw new Asn1Exception ("non-empty element content");
                }

                // Outside group mode, steps from the value element to the wrapper's end tag. A
                // second value element inside the wrapper throws "end of element content
                // expected".
                if(!asGroup) {
                    reader.Read ();
                    reader.MoveToContent ();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException ("tag expected");
                    else if (reader.NodeType != XmlNodeType.EndElement)
                        throw new Asn1Exception ("end of element content expected");
                }
                // Leaves the reader just past the last tag consumed: the wrapper's end tag in
                // normal mode, or the value element in group mode. The caller can then continue
                // with the next sibling.
                reader.Read ();

                // Unknown names become -999 here and make ValueOf throw, so only the eight listed
                // names decode.
                int idx = RelevanceDistance.ParseValue (val);
                retVal = RelevanceDistance.ValueOf (idx);

                return retVal;
            }
        }
    }

    /// <summary>
    /// Same structure as RelevanceDistance with four values, 0–3, whose constants also equal their
    /// PER indexes.
    /// </summary>
    public class RelevanceTrafficDirection : Asn1Enumerated {
        /// <summary>
        /// Declaration for allTrafficDirections enumeration value.
        /// </summary>
        public const int _ALLTRAFFICDIRECTIONS = 0;

        /// <summary>
        /// Declaration for upstreamTraffic enumeration value.
        /// </summary>
        public const int _UPSTREAMTRAFFIC = 1;

        /// <summary>
        /// Declaration for downstreamTraffic enumeration value.
        /// </summary>
        public const int _DOWNSTREAMTRAFFIC = 2;

        /// <summary>
        /// Declaration for oppositeTraffic enumeration value.
        /// </summary>
        public const int _OPPOSITETRAFFIC = 3;

        /// <summary>
        /// Shared instances returned by the getters and ValueOf, so equal values are the same
        /// reference.
        /// </summary>
        private static RelevanceTrafficDirection _allTrafficDirections = new RelevanceTrafficDirection(_ALLTRAFFICDIRECTIONS);
        private static RelevanceTrafficDirection _upstreamTraffic = new RelevanceTrafficDirection(_UPSTREAMTRAFFIC);
        private static RelevanceTrafficDirection _downstreamTraffic = new RelevanceTrafficDirection(_DOWNSTREAMTRAFFIC);
        private static RelevanceTrafficDirection _oppositeTraffic = new RelevanceTrafficDirection(_OPPOSITETRAFFIC);

        /// <summary>
        /// Static decoder object for this class type.
        /// </summary>
        public static readonly Decoder DECODER = new Decoder ();

        public string AsnTypeName { 
            get {
                return "RelevanceTrafficDirection";
            }
        }

        /// <summary>
        /// Runs once before first use and passes the same _ITS_ContainerValues._rtkey to _SetKey2
        /// as the other classes here.
        /// </summary>
        static RelevanceTrafficDirection()
        {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Constructor that accepts a value.
        /// </summary>
        /// <param name="value_">the enumerated value as a int</param>
        protected RelevanceTrafficDirection(int value_) : base(value_)
        {
        }
  
        /// <summary>
        /// Gets an instance of type RelevanceTrafficDirection whose value is allTrafficDirections.
        /// </summary>
        public static RelevanceTrafficDirection allTrafficDirections() {
            return _allTrafficDirections;
        }

        /// <summary>
        /// Gets an instance of type RelevanceTrafficDirection whose value is upstreamTraffic.
        /// </summary>
        public static RelevanceTrafficDirection upstreamTraffic() {
            return _upstreamTraffic;
        }

        /// <summary>
        /// Gets an instance of type RelevanceTrafficDirection whose value is downstreamTraffic.
        /// </summary>
        public static RelevanceTrafficDirection downstreamTraffic() {
            return _downstreamTraffic;
        }

        /// <summary>
        /// Gets an instance of type RelevanceTrafficDirection whose value is oppositeTraffic.
        /// </summary>
        public static RelevanceTrafficDirection oppositeTraffic() {
            return _oppositeTraffic;
        }

        /// <summary>
        /// Gets an instance of RelevanceTrafficDirection from an int parameter value.
        /// </summary>
        /// <param name="_value">an int</param>
        public static RelevanceTrafficDirection ValueOf(int _value) {
            // Any int other than 0–3, including ParseValue's -999, throws
            // Asn1InvalidEnumException.
            switch (_value) {
                case _ALLTRAFFICDIRECTIONS:
                    return allTrafficDirections();
                case _UPSTREAMTRAFFIC:
                    return upstreamTraffic();
                case _DOWNSTREAMTRAFFIC:
                    return downstreamTraffic();
                case _OPPOSITETRAFFIC:
                    return oppositeTraffic();
                default:
                    throw new Asn1InvalidEnumException (_value);
            }
        }

        /// <summary>
        /// Decodes the enumeration index from a PER message buffer.
        /// </summary>
        /// <param name="buffer">the PER message buffer to decode the data from</param>
        public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer)
        {
            // Argument 4 matches the four indexes 0–3; Encode must use the same count. Index 2,
            // for example, maps to _DOWNSTREAMTRAFFIC.
            int idx = (int)buffer.DecodeConsWholeNumber(4);
            int retVal;

            switch (idx) {
                case 0:
                    retVal = _ALLTRAFFICDIRECTIONS;
                    break;
                case 1:
                    retVal = _UPSTREAMTRAFFIC;
                    break;
                case 2:
                    retVal = _DOWNSTREAMTRAFFIC;
                    break;
                case 3:
                    retVal = _OPPOSITETRAFFIC;
                    break;
                default:
                    throw new Asn1InvalidEnumException (idx);
            }

            // Assigned only after the index passed the switch, so an invalid index leaves TypeCode
            // unchanged.
            buffer.TypeCode = 10;
            return retVal;
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            int aliasValue;

            // Inverse of the decode switch. Values outside 0–3 throw before the buffer is written.
            switch (mValue) {
                case _ALLTRAFFICDIRECTIONS:
                    aliasValue = 0;
                    break;
                case _UPSTREAMTRAFFIC:
                    aliasValue = 1;
                    break;
                case _DOWNSTREAMTRAFFIC:
                    aliasValue = 2;
                    break;
                case _OPPOSITETRAFFIC:
                    aliasValue = 3;
                    break;
                default:
                    throw new Asn1InvalidEnumException (mValue);
            }
            // Same count, 4, as DecodeEnumValue, which keeps encode and decode symmetric.
            buffer.EncodeConsWholeNumber (aliasValue, 4);
        }

        public override void Encode (Asn1XerEncoder buffer, string elemName)
        {
            // Validation happens before any output, so an invalid value writes nothing.
            if (Value != _ALLTRAFFICDIRECTIONS && Value != _UPSTREAMTRAFFIC && Value != _DOWNSTREAMTRAFFIC && Value != _OPPOSITETRAFFIC ) {
                throw new Asn1InvalidEnumException (Value);
            }
            else {
                if (elemName == null)
                    elemName = "RelevanceTrafficDirection";

                // Names match ParseValue exactly, so for example "oppositeTraffic" written here
                // decodes back to 3.
                if (mValue == _ALLTRAFFICDIRECTIONS) {
                    buffer.EncodeNamedValue ("allTrafficDirections", elemName);
                }
                else if (mValue == _UPSTREAMTRAFFIC) {
                    buffer.EncodeNamedValue ("upstreamTraffic", elemName);
                }
                else if (mValue == _DOWNSTREAMTRAFFIC) {
                    buffer.EncodeNamedValue ("downstreamTraffic", elemName);
                }
                else if (mValue == _OPPOSITETRAFFIC) {
                    buffer.EncodeNamedValue ("oppositeTraffic", elemName);
                }
                else
                    base.Encode (buffer, elemName);
            }
        }


        /// <summary>
        /// Case-sensitive exact match. Unknown text gives -999, which ValueOf turns into
        /// Asn1InvalidEnumException.
        /// </summary>
        public static int ParseValue(string value_)
        {
            if (value_.Equals("allTrafficDirections"))
                return _ALLTRAFFICDIRECTIONS;
            if (value_.Equals("upstreamTraffic"))
                return _UPSTREAMTRAFFIC;
            if (value_.Equals("downstreamTraffic"))
                return _DOWNSTREAMTRAFFIC;
            if (value_.Equals("oppositeTraffic"))
                return _OPPOSITETRAFFIC;

            return -999;
        }

        /// <summary>
        /// Decoder class for this ASN.1 type.
        /// </summary>
        public class Decoder : Asn1PerDecoder, Asn1XerDecoder
        {
            public Asn1Type Decode (Asn1PerDecodeBuffer buffer)
            {
                // DecodeEnumValue checks the index and ValueOf returns the shared instance.
                return RelevanceTrafficDirection.ValueOf (RelevanceTrafficDirection.DecodeEnumValue(buffer));
            }

            /// <summary>
            /// Same element walk as RelevanceDistance.Decoder: an optional wrapper (skipped when
            /// asGroup is true) holding one empty element whose name is the value, as in
            /// &lt;x&gt;&lt;upstreamTraffic/&gt;&lt;/x&gt;.
            /// </summary>
            public Asn1Type Decode (XmlReader reader, bool asGroup)
            {
                if (!asGroup) {
                    if (reader.IsEmptyElement) {
                        throw new Asn1Exception ("unexpected empty element");
                    }
                    else {
                        reader.Read ();
                        reader.MoveToContent ();

                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException ("tag expected");
                        else if (reader.NodeType != XmlNodeType.Element)
                            throw new Asn1Exception ("empty element content");
                    }
                }

                Asn1Type retVal;
                string val;
                // Only the local name is used; the element must have no content.
                val = reader.LocalName;
                if (!reader.IsEmptyElement) {
                    reader.Read ();
                    reader.MoveToContent ();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException ("tag expected");
                    else if (reader.NodeType != XmlNodeType.EndElement)
                        throw new Asn1Exception ("non-empty element content");
                }

                if(!asGroup) {
                    reader.Read ();
                    reader.MoveToContent ();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException ("tag expected");
                    else if (reader.NodeType != XmlNodeType.EndElement)
                        throw new Asn1Exception ("end of element content expected");
                }
                // Steps past the last consumed tag so the caller sees the next sibling.
                reader.Read ();

                // Unrecognised names fail in ValueOf through the -999 returned by ParseValue.
                int idx = RelevanceTrafficDirection.ParseValue (val);
                retVal = RelevanceTrafficDirection.ValueOf (idx);

                return retVal;
            }
        }
    }

    /// <summary>
    /// A two-value enumeration, request = 0 and response = 1, with the same PER and XER handling as
    /// the enumerations above.
    /// </summary>
    public class RequestResponseIndication : Asn1Enumerated {
        /// <summary>
        /// Declaration for request enumeration value.
        /// </summary>
        public const int _REQUEST = 0;

        /// <summary>
        /// Declaration for response enumeration value.
        /// </summary>
        public const int _RESPONSE = 1;

        /// <summary>
        /// Two shared instances; ValueOf never creates new ones.
        /// </summary>
        private static RequestResponseIndication _request = new RequestResponseIndication(_REQUEST);
        private static RequestResponseIndication _response = new RequestResponseIndication(_RESPONSE);

        /// <summary>
        /// Static decoder object for this class type.
        /// </summary>
        public static readonly Decoder DECODER = new Decoder ();

        public string AsnTypeName { 
            get {
                return "RequestResponseIndication";
            }
        }

        static RequestResponseIndication()
        {
            // Registers the same _ITS_ContainerValues._rtkey through _SetKey2 before first use.
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Constructor that accepts a value.
        /// </summary>
        /// <param name="value_">the enumerated value as a int</param>
        protected RequestResponseIndication(int value_) : base(value_)
        {
        }
  
        /// <summary>
        /// Gets an instance of type RequestResponseIndication whose value is request.
        /// </summary>
        public static RequestResponseIndication request() {
            return _request;
        }

        /// <summary>
        /// Gets an instance of type RequestResponseIndication whose value is response.
        /// </summary>
        public static RequestResponseIndication response() {
            return _response;
        }

        /// <summary>
        /// Gets an instance of RequestResponseIndication from an int parameter value.
        /// </summary>
        /// <param name="_value">an int</param>
        public static RequestResponseIndication ValueOf(int _value) {
            // Only 0 and 1 are accepted; anything else, such as -999, throws.
            switch (_value) {
                case _REQUEST:
                    return request();
                case _RESPONSE:
                    return response();
                default:
                    throw new Asn1InvalidEnumException (_value);
            }
        }

        /// <summary>
        /// Decodes the enumeration index from a PER message buffer.
        /// </summary>
        /// <param name="buffer">the PER message buffer to decode the data from</param>
        public static int DecodeEnumValue (Asn1PerDecodeBuffer buffer)
        {
            // Argument 2 matches the two indexes 0 and 1; Encode writes with the same count.
            int idx = (int)buffer.DecodeConsWholeNumber(2);
            int retVal;

            switch (idx) {
                case 0:
                    retVal = _REQUEST;
                    break;
                case 1:
                    retVal = _RESPONSE;
                    break;
                default:
                    throw new Asn1InvalidEnumException (idx);
            }

            // Assigned only after a valid index.
            buffer.TypeCode = 10;
            return retVal;
        }

        public override void Encode (Asn1PerEncodeBuffer buffer)
        {
            int aliasValue;

            // A value other than _REQUEST or _RESPONSE throws before the buffer is touched.
            switch (mValue) {
                case _REQUEST:
                    aliasValue = 0;
                    break;
                case _RESPONSE:
                    aliasValue = 1;
                    break;
                default:
                    throw new Asn1InvalidEnumException (mValue);
            }
            // Same count as DecodeEnumValue, so request round-trips as index 0 and response as
            // index 1.
            buffer.EncodeConsWholeNumber (aliasValue, 2);
        }

        public override void Encode (Asn1XerEncoder buffer, string elemName)
        {
            // Checked before writing, so an invalid value produces no XML.
            if (Value != _REQUEST && Value != _RESPONSE ) {
                throw new Asn1InvalidEnumException (Value);
            }
            else {
                if (elemName == null)
                    elemName = "RequestResponseIndication";

                // "request" and "response" are the exact strings ParseValue accepts.
                if (mValue == _REQUEST) {
                    buffer.EncodeNamedValue ("request", elemName);
                }
                else if (mValue == _RESPONSE) {
                    buffer.EncodeNamedValue ("response", elemName);
                }
                else
                    base.Encode (buffer, elemName);
            }
        }


        /// <summary>
        /// Case-sensitive: "Request" does not match and returns -999.
        /// </summary>
        public static int ParseValue(string value_)
        {
            if (value_.Equals("request"))
                return _REQUEST;
            if (value_.Equals("response"))
                return _RESPONSE;

            return -999;
        }

        /// <summary>
        /// Decoder class for this ASN.1 type.
        /// </summary>
        public class Decoder : Asn1PerDecoder, Asn1XerDecoder
        {
            public Asn1Type Decode (Asn1PerDecodeBuffer buffer)
            {
                // An invalid index throws inside DecodeEnumValue before ValueOf runs.
                return RequestResponseIndication.ValueOf (RequestResponseIndication.DecodeEnumValue(buffer));
            }

            /// <summary>
            /// Expects &lt;wrapper&gt;&lt;request/&gt;&lt;/wrapper&gt; when asGroup is false, or
            /// only &lt;request/&gt; when it is true; the element must be empty.
            /// </summary>
            public Asn1Type Decode (XmlReader reader, bool asGroup)
            {
                if (!asGroup) {
                    if (reader.IsEmptyElement) {
                        throw new Asn1Exception ("unexpected empty element");
                    }
                    else {
                        reader.Read ();
                        reader.MoveToContent ();

                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException ("tag expected");
                        else if (reader.NodeType != XmlNodeType.Element)
                            throw new Asn1Exception ("empty element content");
                    }
                }

                Asn1Type retVal;
                string val;
                val = reader.LocalName;
                if (!reader.IsEmptyElement) {
                    reader.Read ();
                    reader.MoveToContent ();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException ("tag expected");
                    else if (reader.NodeType != XmlNodeType.EndElement)
                        throw new Asn1Exception ("non-empty element content");
                }

                if(!asGroup) {
                    reader.Read ();
                    reader.MoveToContent ();
                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException ("tag expected");
                    else if (reader.NodeType != XmlNodeType.EndElement)
                        throw new Asn1Exception ("end of element content expected");
                }
                // Final step past the last consumed tag, leaving the reader at the following node.
                reader.Read ();

                // ParseValue then ValueOf; an unknown name ends in Asn1InvalidEnumException.
                int idx = RequestResponseIndication.ParseValue (val);
                retVal = RequestResponseIndication.ValueOf (idx);

                return retVal;
            }
        }
    }

    /// <summary>
    /// An INTEGER held by Asn1Integer. The six constants only name values 0–5, while every encode
    /// and decode path allows 0–255, so 6–255 are accepted without a named constant.
    /// </summary>
    public class RescueAndRecoveryWorkInProgressSubCauseCode : Asn1Integer, Asn1XerDecodeMethod {
        /// <summary>
        /// Declaration for unavailable enumeration value.
        /// </summary>
        public const int unavailable = 0;

        /// <summary>
        /// Declaration for emergencyVehicles enumeration value.
        /// </summary>
        public const int emergencyVehicles = 1;

        /// <summary>
        /// Declaration for rescueHelicopterLanding enumeration value.
        /// </summary>
        public const int rescueHelicopterLanding = 2;

        /// <summary>
        /// Declaration for policeActivityOngoing enumeration value.
        /// </summary>
        public const int policeActivityOngoing = 3;

        /// <summary>
        /// Declaration for medicalEmergencyOngoing enumeration value.
        /// </summary>
        public const int medicalEmergencyOngoing = 4;

        /// <summary>
        /// Declaration for childAbductionInProgress enumeration value.
        /// </summary>
        public const int childAbductionInProgress = 5;


        public string AsnTypeName { 
            get {
                return "RescueAndRecoveryWorkInProgressSubCauseCode";
            }
        }

        static RescueAndRecoveryWorkInProgressSubCauseCode()
        {
            // Same _SetKey2 registration as the other classes, run once before first use.
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public RescueAndRecoveryWorkInProgressSubCauseCode()
        {
        }

        /// <summary>
        /// Class extended constructor.
        /// </summary>
        /// <param name="value_">initial value for this object (type long)</param>
        public RescueAndRecoveryWorkInProgressSubCauseCode(long value_) : base(value_)
        {
        }


        /// <summary>
        /// Constrained PER Decode
        /// </summary>
        /// <param name="buffer">the PER message buffer to decode the data from</param>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        { 
            // Passes the bounds 0 and 255 to the base PER decoder. Encode passes the same bounds,
            // which keeps the two bit layouts matched.
            base.Decode(buffer, 0, 255);
        }

        /// <summary>
        /// Constrained PER Encode
        /// </summary>
        /// <param name="buffer">the PER message buffer to encode the data into</param>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        { 
            // Must keep the same bounds as Decode, or values would be read back differently.
            base.Encode(buffer, 0, 255);
        }

        /// <summary>
        /// Read moves to the first node, and IsStartElement first calls MoveToContent, so an XML
        /// declaration, whitespace or comments before the root are skipped. Anything other than a
        /// start tag then throws.
        /// </summary>
        public void DecodeDocument (XmlReader reader)
        {
            reader.Read ();
            if (!reader.IsStartElement ()) {
                throw new Asn1Exception ("start tag expected");
            }
            Decode (reader, false);
        }

        public void Decode (XmlReader reader, bool asGroup)
        {

            // Reads the element's text and moves past its end tag; <x>4</x> gives "4".
            string str = reader.ReadElementContentAsString ();
            // The range test below reads mValue after this call, so an out-of-range number such as
            // 300 is already stored when Asn1ConsVioException is thrown.
            DecodeXER(str, null);
            if ( mValue < 0 || mValue > 255 ) { 
                throw new Asn1ConsVioException ("mValue", mValue); 
            }
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        { 
            // Checked before base.Encode, so -1 or 256 throws with nothing written.
            if ( mValue < 0 || mValue > 255 ) { 
                throw new Asn1ConsVioException ("mValue", mValue); 
            }
            base.Encode(buffer, elemName);
        }
    }

    /// <summary>
    /// A SEQUENCE OF StationType. PER encodes a count of 1–3 as a constrained length and any other
    /// count through the extension bit with an unconstrained length; XER uses a wrapper element
    /// holding StationType children. elements is public and stays null until a constructor, a
    /// Decode or the caller sets it.
    /// </summary>
    public class RestrictedTypes : Asn1SeqOf, Asn1XerDecodeMethod {
        /// <summary>
        /// Public array of elements.
        /// </summary>
        public StationType[] elements;

        public string AsnTypeName { 
            get {
                return "RestrictedTypes";
            }
        }

        /// <summary>
        /// Registers _ITS_ContainerValues._rtkey through _SetKey2 once, before first use.
        /// </summary>
        static RestrictedTypes()
        {
            _SetKey2 (_ITS_ContainerValues._rtkey);
        }

        /// <summary>
        /// Class constructor.
        /// </summary>
        public RestrictedTypes()
        {
            // elements stays null until set; Encode and getLength dereference it, so they need it
            // assigned first.
            elements = null;
        }

        /// <summary>
        /// Class initialize constructor.
        /// </summary>
        public RestrictedTypes(int numRecords)
        {
            // Creates numRecords empty slots. Each slot must be filled before Encode, which calls
            // Encode on every entry.
            elements = new StationType[numRecords];
        }

        /// <summary>
        /// Class extended constructor.
        /// </summary>
        /// <param name="elements_">initial value for this object (type StationType[])</param>
        public RestrictedTypes(StationType[] elements_)
        {
            // Keeps the caller's array reference, not a copy, so later changes to that array show
            // up here.
            elements = elements_;
        }

        public int getLength()
        {
            // Throws NullReferenceException while elements is still null.
            return elements.Length;
        }

        public override Asn1Type[] GetElementValues()
        {
            Asn1Type[] retArray;
            // Array covariance returns the same array object, not a copy; storing a
            // non-StationType through the returned Asn1Type[] throws ArrayTypeMismatchException.
            retArray = elements;
            return retArray;
        }

        /// <summary>
        /// Constrained PER Decoding Function
        /// </summary>
        /// <param name="buffer">the PER message buffer to decode the data from</param>
        public override void Decode(Asn1PerDecodeBuffer buffer)
        {
            int elemCount = 0;

            // The extension bit comes first and chooses the length form: false means a length
            // constrained to 1–3, true means an unconstrained length that can be 0 or larger than
            // 3.
            bool extbit = buffer.DecodeBit("extbit");
            if (!extbit)
            { 
                // The size constraint must be set before DecodeLength, so the length is read in
                // its constrained form; Encode does the same before EncodeLength.
                buffer.SetSizeConstraint(1, 3); 
                elemCount = (int)buffer.DecodeLength();
            }
            else
            { 
                elemCount = (int)buffer.DecodeUnconsLength();
            }
            // A fresh array replaces any previous contents, and its size comes from the decoded
            // count.
            elements = new StationType[elemCount];
            for (int i = 0; i < elements.Length; i++)
            {
                // Each element's decode is bracketed by StartElement and EndElement with its
                // index, so dispatcher listeners see which entry is being read.
                buffer.Context.EventDispatcher.StartElement("elements", i);
                elements[i] = new StationType();
                elements[i].Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("elements", i);
            }
        }

        /// <summary>
        /// Constrained PER Encoding Function
        /// </summary>
        /// <param name="buffer">the PER message buffer to encode the data into</param>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            // Mirrors the decoder's choice. For example, 2 elements give extbit false and a
            // constrained length, while 0 or 4 elements give extbit true and an unconstrained
            // length.
            bool extbit = (elements.Length < 1 || elements.Length > 3) ? true : false; 
            buffer.EncodeBit(extbit, "extbit"); 
            if( extbit ) {
                buffer.EncodeUnconsLength(elements.Length);
            }
            else { 
                // Same 1–3 bounds as Decode, set before EncodeLength.
                buffer.SetSizeConstraint(1, 3); 
                buffer.EncodeLength(elements.Length);
            }
            // Elements are written in array order, the order Decode reads them back; a null entry
            // throws here.
            for (int i = 0; i < elements.Length; i++)
            {
                buffer.Context.EventDispatcher.StartElement("element", i);
                elements[i].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("element", i);
            }
        }

        public void DecodeDocument (XmlReader reader)
        {
            // Read moves to the first node; IsStartElement skips to content and must find the root
            // start tag.
            reader.Read ();
            if (!reader.IsStartElement ()) {
                throw new Asn1Exception ("start tag expected");
            }
            Decode (reader, false);
        }

        public void Decode (XmlReader reader, bool asGroup)
        {
            // An empty wrapper such as <RestrictedTypes/> yields no decode here: the else branch
            // skips it and leaves elements empty.
            if ( asGroup || !reader.IsEmptyElement ) {
                // Outside group mode, steps into the wrapper; the first content node must be a
                // child start tag or the wrapper's end tag.
                if (!asGroup) {
                    reader.Read ();
                    reader.MoveToContent ();

                    if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                        throw new XmlException ("tag expected");
                }

                List <StationType> newvals = new List < StationType >();
                // Collects children while the reader sits on a start tag. In group mode, a reader
                // that is not on a start tag produces an empty list.
                while (reader.NodeType == XmlNodeType.Element) {
                    string xmlTag;

                    xmlTag = reader.LocalName;
                    // Only children named "StationType" are accepted, the same tag that Encode
                    // writes.
                    if ( xmlTag.Equals("StationType"))
                    {
                        StationType retVal = new StationType();
                        retVal.Decode(reader, false);
                        // Skips whitespace after each child so the loop test sees the next tag;
                        // text content there throws XmlException.
                        reader.MoveToContent ();
                        if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
                            throw new XmlException ("tag expected");
                        newvals.Add(retVal);
                    } else { 
                        // In group mode, a foreign tag ends the list and is left for the caller;
                        // in normal mode it throws Asn1XmlUnexpElemExc.
                        if ( asGroup ) { break; }
                        else
                           throw new Asn1XmlUnexpElemExc(xmlTag);
                    }
                    
                }// element loop

                // XER decoding has no size check, so it accepts 0 or more than 3 children, which
                // PER would then send through the extension bit.
                elements = new StationType[newvals.Count];
                newvals.CopyTo(elements);

                // In normal mode, the reader must now be on the wrapper's end tag; Read steps past
                // it.
                if( !asGroup ) {
                    if (reader.NodeType == XmlNodeType.Element)
                        throw new Asn1XmlUnexpElemExc( reader.LocalName ); 
                    reader.Read ();
                }
    
            } else {
                elements = new StationType[0];
                reader.Read ();
            }
        }

        public override void Encode(Asn1XerEncoder buffer, string elemName)
        {
            // A null elemName falls back to "RestrictedTypes".
            if (elemName == null)
                elemName = "RestrictedTypes";

            // The start tag and IncrLevel here are paired with DecrLevel and the end tag after the
            // loop; the children are written between them.
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();

            for (int elemCnt = 0; elemCnt < elements.Length; elemCnt++)
            {
                // The dispatcher gets the indexed name "elements[n]" with -1 as the index
                // argument, unlike the PER paths, which pass the index separately.
                buffer.Context.EventDispatcher.StartElement("elements[" + elemCnt + "]", -1);
                // Every child is written as "StationType", the only tag Decode accepts, so XER
                // output round-trips. No size check is made, so any number of elements is written.
                elements[elemCnt].Encode(buffer, "StationType");
                buffer.Context.EventDispatcher.EndElement("elements[" + elemCnt + "]", -1);
            }

            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
    }
}
