using System;
using System.Collections.Generic;

namespace AddGrpC
{
    /// <summary>
    /// Lista di PRIO Response
    /// </summary>
    public class PrioritizationResponseList : Com.Garlabex.Asn1.Runtime.Asn1SeqOf, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
        static PrioritizationResponseList() {
            // Runs once before the type is first used and passes _AddGrpCValues._rtkey to
            // Asn1Type._SetKey2. It sits ahead of any constructor or decode call on this type.
            Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_AddGrpCValues._rtkey);

        }
        /// <summary>
        /// Default constructor; does not automatically initialize component fields.
        /// </summary>
        public PrioritizationResponseList() {
            // Leaves elements null. getLength, GetElementValues consumers and both Encode methods
            // need the array to be set first, either by the caller or by one of the Decode
            // methods, which always replace it.
            elements = null;

        }

        public PrioritizationResponseList(int numRecords) {
            // Creates numRecords empty slots. Every slot must be filled before Encode, because
            // Encode calls Encode on each element in turn.
            elements = new AddGrpC.PrioritizationResponse[numRecords];
        }
        /// <summary>
        /// Initializing constructor.  This constructor will set all of the component fields listed.
        /// </summary>
        public PrioritizationResponseList(AddGrpC.PrioritizationResponse[] elements_) {
            // Keeps the caller's array reference rather than a copy, so later changes to that
            // array show up in this list.
            elements = elements_;

        }

        /// <summary>
        /// Reports the array length, so elements must be non-null when this is called.
        /// </summary>
        public int getLength() {
            return elements.Length;
        }

        public override Com.Garlabex.Asn1.Runtime.Asn1Type[] GetElementValues() {
            // Array covariance lets the PrioritizationResponse array be returned as Asn1Type[]
            // without copying. Storing an Asn1Type of another subtype into the returned array
            // throws ArrayTypeMismatchException.
            Com.Garlabex.Asn1.Runtime.Asn1Type[] list = elements;
            return (list);
        }

        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            // PER decoding: the size range 1 to 10 is set before the length is read, so the count
            // is interpreted against that range. It has to match the constraint set in Encode for
            // both sides to agree on the layout.
            buffer.SetSizeConstraint(1, 10);
            long nelem_1 = buffer.DecodeLength();
            // The array is sized from the decoded count and filled in wire order. A count of 3
            // yields three fresh PrioritizationResponse objects, each decoded from the buffer one
            // after another.
            elements = new AddGrpC.PrioritizationResponse[(int)nelem_1];
            for (int i_1 = 0; i_1 < elements.Length; i_1++) {
                // Brackets each element with start and end events, using the element name and its
                // index, so listeners on the dispatcher can follow the position in the list.
                buffer.Context.EventDispatcher.StartElement("elements", i_1);
                elements[i_1] = new AddGrpC.PrioritizationResponse();
                elements[i_1].Decode(buffer);
                buffer.Context.EventDispatcher.EndElement("elements", i_1);
            }

        }

        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            // Uses the same 1 to 10 size range as Decode. The length goes out first, then each
            // element's PER encoding in array order.
            buffer.SetSizeConstraint(1, 10);
            buffer.EncodeLength(elements.Length);
            for (int i_1 = 0; i_1 < elements.Length; i_1++) {
                buffer.Context.EventDispatcher.StartElement("element", i_1);
                elements[i_1].Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("element", i_1);
            }

        }

        /// <summary>
        /// Entry point for a whole XML document. Read advances to the first node, IsStartElement
        /// skips declarations and whitespace to check for a start tag, and the element-level Decode
        /// then consumes the list element itself.
        /// </summary>
        public void DecodeDocument(System.Xml.XmlReader reader) {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// With asGroup false the reader is on this list's own start tag, which is consumed along
        /// with its end tag. With asGroup true there is no wrapping element and the reader is
        /// already on the first child.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup) {
            // A self-closing list element such as <PrioritizationResponseList/> skips to the else
            // branch. It yields zero elements and then fails the size check below.
            if (asGroup || !reader.IsEmptyElement) {
                if (!asGroup) {
                    reader.Read();
                    reader.MoveToContent();
                    // After stepping into the element, only a child start tag or the closing tag
                    // may follow. Text content is rejected here.
                    if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
                List<AddGrpC.PrioritizationResponse> list_1 = new List<AddGrpC.PrioritizationResponse>();
                // Collects consecutive child elements. Each child's Decode consumes that child and
                // leaves the reader after it, and MoveToContent then skips whitespace before the
                // next test.
                while (reader.NodeType == System.Xml.XmlNodeType.Element) {
                    String localname_1 = reader.LocalName;
                    if (localname_1.Equals("PrioritizationResponse")) {
                        AddGrpC.PrioritizationResponse elem_1 = new AddGrpC.PrioritizationResponse();
                        elem_1.Decode(reader, false);
                        reader.MoveToContent();
                        if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        list_1.Add(elem_1);
                    } else {
                        // In group mode, a foreign element marks the end of the list and is left
                        // in place for the caller. Inside a wrapping element, it is an error.
                        if (asGroup) {
                            break;
                        } else {
                            throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(localname_1);
                        }
                    }
                }
                // Copies the collected children into a new array in document order, replacing any
                // previous contents.
                elements = new AddGrpC.PrioritizationResponse[list_1.Count];
                list_1.CopyTo(elements);
                if (!asGroup) {
                    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                    // Consumes this list's own end tag so the caller continues after it.
                    reader.Read();
                }
            } else {
                elements = new AddGrpC.PrioritizationResponse[0];
                reader.Read();
            }
            // Enforces the same 1 to 10 range as the PER size constraint after XML decoding. Zero
            // children or, for example, eleven children throw with the offending count.
            if ((elements.Length < 1) || (elements.Length > 10)) {
                throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", elements.Length);
            }

        }

        /// <summary>
        /// XER encoding. A null elemName falls back to the type name as the wrapping tag.
        /// </summary>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
            if (elemName == null) {
                elemName = "PrioritizationResponseList";
            }
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            // The range check runs after the start tag and level increase have gone to the
            // encoder, so a failing list has already written those before the exception.
            if ((elements.Length < 1) || (elements.Length > 10)) {
                throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", elements.Length);
            }
            for (int i_1 = 0; i_1 < elements.Length; i_1++) {
                // Events for XER carry the position in the name, for example "elements[2]", with
                // -1 as the index argument.
                buffer.Context.EventDispatcher.StartElement((("elements[" + (i_1.ToString())) + "]"), -1);
                // Each child is written under the tag PrioritizationResponse, which is the only
                // child name the XML Decode accepts.
                elements[i_1].Encode(buffer, "PrioritizationResponse");
                buffer.Context.EventDispatcher.EndElement((("elements[" + (i_1.ToString())) + "]"), -1);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }

        public AddGrpC.PrioritizationResponse[] elements;

        public String AsnTypeName {
            get {
                return "PrioritizationResponseList";
            }

        }

    }

    /// <summary>
    /// Enumerated type with five root values 0 to 4, each a single shared instance, plus an
    /// undefined instance holding -999. PER writes an extension bit followed by an index. XER
    /// writes the value's name as an empty child element, and unknown XML names or PER extension
    /// indexes turn into the undefined instance instead of an error.
    /// </summary>
    public class PtvRequestType : Com.Garlabex.Asn1.Runtime.Asn1Enumerated {
        /// <summary>
        /// Holds no state, so the single instance in DECODER can be shared by all callers.
        /// </summary>
        public class Decoder : Com.Garlabex.Asn1.Runtime.Asn1PerDecoder, Com.Garlabex.Asn1.Runtime.Asn1XerDecoder {
            public Com.Garlabex.Asn1.Runtime.Asn1Type Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
                // PER path: DecodeEnumValue reads the bits and ValueOf maps the resulting integer
                // onto one of the shared instances.
                return (AddGrpC.PtvRequestType.ValueOf(AddGrpC.PtvRequestType.DecodeEnumValue(buffer)));
            }

            /// <summary>
            /// Expects XER input shaped like
            /// &lt;PtvRequestType&gt;&lt;mainRequest/&gt;&lt;/PtvRequestType&gt; when asGroup is
            /// false. When asGroup is true, the reader is already on the inner value element.
            /// </summary>
            public Com.Garlabex.Asn1.Runtime.Asn1Type Decode(System.Xml.XmlReader reader, bool asGroup) {
                if (!asGroup) {
                    if (reader.IsEmptyElement) {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("unexpected empty element");
                    }
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    if (reader.NodeType != System.Xml.XmlNodeType.Element) {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("empty element content");
                    }
                }
                AddGrpC.PtvRequestType rcvrNamedVal;
                // The value is carried by the local name of the inner element, not by text
                // content.
                String strValue = reader.LocalName;
                // Also accepts the long form <mainRequest></mainRequest>, but any child content
                // inside the value element is rejected.
                if (!reader.IsEmptyElement) {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("non-empty element content");
                    }
                }
                // Only outside group mode does a wrapping element exist whose end tag must follow
                // the value.
                if (!asGroup) {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("end of element content expected");
                    }
                }
                reader.Read();
                // Names outside the five known ones parse to __UNDEFINED, so ValueOf returns the
                // undefined instance rather than throwing.
                int rcvrIntVal = AddGrpC.PtvRequestType.ParseValue(strValue);
                rcvrNamedVal = AddGrpC.PtvRequestType.ValueOf(rcvrIntVal);
                return (rcvrNamedVal);
            }

        }

        static PtvRequestType() {
            Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_AddGrpCValues._rtkey);

        }

        /// <summary>
        /// Protected, so outside code obtains values only through the static accessors and ValueOf.
        /// That keeps one instance per known value.
        /// </summary>
        protected PtvRequestType(int value_) : base(value_) { }

        public static AddGrpC.PtvRequestType preRequest() {
            return _preRequest;
        }

        public static AddGrpC.PtvRequestType mainRequest() {
            return _mainRequest;
        }

        public static AddGrpC.PtvRequestType doorCloseRequest() {
            return _doorCloseRequest;
        }

        public static AddGrpC.PtvRequestType cancelRequest() {
            return _cancelRequest;
        }

        public static AddGrpC.PtvRequestType emergencyRequest() {
            return _emergencyRequest;
        }

        protected static AddGrpC.PtvRequestType __undefined_() {
            return __undefined;
        }

        /// <summary>
        /// Shared decoder that callers can use to obtain PtvRequestType values without an existing
        /// instance.
        /// </summary>
        public static readonly AddGrpC.PtvRequestType.Decoder DECODER = new AddGrpC.PtvRequestType.Decoder();

        public String AsnTypeName {
            get {
                return "PtvRequestType";
            }

        }

        /// <summary>
        /// Maps an integer to its shared instance. For example, 2 gives doorCloseRequest, while 7
        /// or -999 both give the undefined instance.
        /// </summary>
        public static AddGrpC.PtvRequestType ValueOf(int _value) {
            switch (_value) {
                case 0 : return preRequest();
                case 1 : return mainRequest();
                case 2 : return doorCloseRequest();
                case 3 : return cancelRequest();
                case 4 : return emergencyRequest();
            }
            return __undefined_();

        }

        public static int DecodeEnumValue(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            int _magVal, _value;
            // The leading bit marks a value outside the five root values. Its index is read as a
            // small non-negative number with no upper bound and the value is __UNDEFINED, which
            // ValueOf maps to the undefined instance rather than failing.
            bool extbit = buffer.DecodeBit("extbit");
            if (extbit) {
                _magVal = (int)buffer.DecodeSmallNonNegWholeNumber();
                _value = __UNDEFINED;
            } else {
                // Root branch: the index is read as a constrained whole number over the five root
                // values. Any result outside 0 to 4 is rejected as an invalid enum.
                _magVal = (int)buffer.DecodeConsWholeNumber(5);
                switch (_magVal) {
                    case 0 : _value = 0;
                        break;
                    case 1 : _value = 1;
                        break;
                    case 2 : _value = 2;
                        break;
                    case 3 : _value = 3;
                        break;
                    case 4 : _value = 4;
                        break;
                    default :
                        throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(_magVal);
                }
            }
            buffer.TypeCode = 10;
            return _value;
        }

        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            int _magIdx;
            bool extbit = false;
            // Root values 0 to 4 map to the same index and go out with the extension bit cleared.
            switch (mValue) {
                case 0 : _magIdx = 0;
                    break;
                case 1 : _magIdx = 1;
                    break;
                case 2 : _magIdx = 2;
                    break;
                case 3 : _magIdx = 3;
                    break;
                case 4 : _magIdx = 4;
                    break;
                default :
                    // Any value outside 0 to 4 is written through the extension branch, except
                    // __UNDEFINED (-999), which has no encoding.
                    if (mValue == __UNDEFINED)
                        throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(mValue);
                    // For example, mValue 7 goes out as extension bit set followed by the small
                    // number 7. DecodeEnumValue reads that index but returns __UNDEFINED, so it
                    // comes back as the undefined instance.
                    _magIdx = mValue;
                    extbit = true;
                    break;
            }
            buffer.EncodeBit(extbit, "extbit");
            if (extbit) {
                buffer.EncodeSmallNonNegWholeNumber(_magIdx);
            } else {
                // The constraint of 5 matches DecodeConsWholeNumber(5) on the decode side.
                buffer.EncodeConsWholeNumber(_magIdx, 5);
            }
        }

        /// <summary>
        /// XER: each known value is written as a named empty element inside elemName. A null
        /// elemName defaults to the type name.
        /// </summary>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
            if (elemName == null) {
                elemName = "PtvRequestType";
            }
            if (mValue == 0) {
                buffer.EncodeNamedValue("preRequest", elemName);
                return;
            }
            if (mValue == 1) {
                buffer.EncodeNamedValue("mainRequest", elemName);
                return;
            }
            if (mValue == 2) {
                buffer.EncodeNamedValue("doorCloseRequest", elemName);
                return;
            }
            if (mValue == 3) {
                buffer.EncodeNamedValue("cancelRequest", elemName);
                return;
            }
            if (mValue == 4) {
                buffer.EncodeNamedValue("emergencyRequest", elemName);
                return;
            }
            base.Encode(buffer, elemName); //bydefault encode the integer value
        }

        /// <summary>
        /// The comparison is exact and case-sensitive, so "MainRequest" returns __UNDEFINED. A null
        /// argument throws from the Equals call.
        /// </summary>
        public static int ParseValue(String value_) {
            if (value_.Equals("preRequest")) {
                return 0;
            }
            if (value_.Equals("mainRequest")) {
                return 1;
            }
            if (value_.Equals("doorCloseRequest")) {
                return 2;
            }
            if (value_.Equals("cancelRequest")) {
                return 3;
            }
            if (value_.Equals("emergencyRequest")) {
                return 4;
            }
            return __UNDEFINED;

        }

        /// <summary>
        /// Sentinel used both by ParseValue for unknown names and for the undefined instance. PER
        /// Encode refuses to write it.
        /// </summary>
        public const int __UNDEFINED = -999;
        // preRequest
        private static AddGrpC.PtvRequestType _preRequest = new AddGrpC.PtvRequestType(0);
        // mainRequest
        private static AddGrpC.PtvRequestType _mainRequest = new AddGrpC.PtvRequestType(1);
        // doorCloseRequest
        private static AddGrpC.PtvRequestType _doorCloseRequest = new AddGrpC.PtvRequestType(2);
        // cancelRequest
        private static AddGrpC.PtvRequestType _cancelRequest = new AddGrpC.PtvRequestType(3);
        // emergencyRequest
        private static AddGrpC.PtvRequestType _emergencyRequest = new AddGrpC.PtvRequestType(4);
        // __undefined;
        private static AddGrpC.PtvRequestType __undefined = new AddGrpC.PtvRequestType(__UNDEFINED);

        /// <summary>
        /// Integer constants equal to the values above, usable in switch statements on an
        /// instance's value.
        /// </summary>
        public const int _PREREQUEST = 0;
        public const int _MAINREQUEST = 1;
        public const int _DOORCLOSEREQUEST = 2;
        public const int _CANCELREQUEST = 3;
        public const int _EMERGENCYREQUEST = 4;
    }

    /// <summary>
    /// Sequence with one optional emission field followed by an extension marker. Unrecognised
    /// extension additions are kept in extElem1 as open types so they can be written out again in
    /// their original positions by Encode.
    /// </summary>
    public class RestrictionUserType_addGrpC : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {

        static RestrictionUserType_addGrpC() {
            Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_AddGrpCValues._rtkey);
        }

        public RestrictionUserType_addGrpC() {
            // Init clears both fields, so a new instance starts with emission absent and no
            // extensions.
            Init();
        }

        /// <summary>
        /// Sets only emission. extElem1 keeps its default null, so PER Encode writes the extension
        /// bit as clear.
        /// </summary>
        public RestrictionUserType_addGrpC(AddGrpC.EmissionType emission_) {
            emission = emission_;
        }

        /// <summary>
        /// Called first by both Decode methods, so values left over from an earlier decode on a
        /// reused instance do not survive.
        /// </summary>
        public void Init() {
            this.emission = null;
            this.extElem1 = null;
        }

        public String AsnTypeName {
            get {
                return "RestrictionUserType-addGrpC";
            }
        }

        /// <summary>
        /// Counts emission and the extension slot together.
        /// </summary>
        public override int GetElementCount() {
            return 2;
        }

        public override Object GetElementValue(int index) {
            switch (index) {
                case 0 : return this.emission;
                case 1 : return this.extElem1;
                default : return null;
            }

        }

        public override String GetElementName(int index) {
            switch (index) {
                case 0 : return "emission";
                // The extension slot has no component name.
                case 1 : return null;
                default : return null;
            }

        }

        /// <summary>
        /// PER order: extension bit, then the presence bit for emission, then emission if present,
        /// then extension additions if the extension bit was set.
        /// </summary>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
            Init();
            bool extbit_1;
            bool preamble_0;
            extbit_1 = buffer.DecodeBit("extbit");
            preamble_0 = buffer.DecodeBit("emissionPresent");
            if (preamble_0 == true) {
                buffer.Context.EventDispatcher.StartElement("emission", -1);
                int idx0;
                idx0 = AddGrpC.EmissionType.DecodeEnumValue(buffer);
                this.emission = AddGrpC.EmissionType.ValueOf(idx0);
                buffer.Context.EventDispatcher.EndElement("emission", -1);
            } else {
                this.emission = null;
            }
            if (extbit_1) {
                int n2bits_2;
                int numbits_3;
                // Reads how many extension additions follow, then one presence bit for each.
                numbits_3 = buffer.DecodeSmallLength();
                n2bits_2 = 0;
                // The offset after the extension additions is computed here but never read in the
                // shown code.
                long nextpos_4 = buffer.BitOffset + numbits_3;
                bool[] extbits_5 = new bool[numbits_3];
                while (n2bits_2 < numbits_3) {
                    extbits_5[n2bits_2++] = buffer.DecodeBit("unknown");
                }
                n2bits_2 = 0;
                // n2bits_2 is reset to 0 just above, so this runs whenever at least one addition
                // bit was read.
                if (n2bits_2 < numbits_3) {
                    Com.Garlabex.Asn1.Runtime.Asn1OpenType tmpOpenType_6 = null;
                    this.extElem1 = new Com.Garlabex.Asn1.Runtime.Asn1OpenExt();
                    int numOpenTypesIdx0_6 = 0;
                    for (; n2bits_2 < numbits_3; n2bits_2++) {
                        // Positions are preserved. For example, with bits 1,0,1, open types are
                        // decoded into slots 0 and 2 and slot 1 is set to null, leaving the
                        // counter at 3.
                        if (extbits_5[n2bits_2] == true) {
                            buffer.Context.EventDispatcher.StartElement("...", -1);
                            tmpOpenType_6 = this.extElem1.DecodeOpenType(buffer, true, numOpenTypesIdx0_6);
                            numOpenTypesIdx0_6++;
                            buffer.Context.EventDispatcher.EndElement("...", -1);
                        } else {
                            this.extElem1.SetOpenType(null, numOpenTypesIdx0_6++);
                        }
                    }

                }
            }
        }

        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            // The extension bit is set only when extElem1 exists and holds at least one entry.
            bool extbit_7 = this.extElem1 != null && this.extElem1.mValue.Count != 0;
            buffer.EncodeBit(extbit_7, "extbit");
            // Presence bit for emission, written before its value to match the order Decode reads.
            buffer.EncodeBit((this.emission != null), null);
            //optionality bitmap
            if (this.emission != null) {
                buffer.Context.EventDispatcher.StartElement("emission", -1);
                this.emission.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("emission", -1);
            }
            if (extbit_7) {
                int numOpenTypes0_8 = 0;
                if (this.extElem1 != null) {
                    numOpenTypes0_8 = numOpenTypes0_8 + this.extElem1.mValue.Count;
                }
                // Writes the addition count, then the presence bitmap, then the open type
                // contents. This is the same sequence Decode reads them back in.
                buffer.EncodeSmallLength(numOpenTypes0_8);
                if ((this.extElem1 != null) && (this.extElem1.mValue.Count > 0)) {
                    this.extElem1.EncodeExtBits(buffer);
                }
                if ((this.extElem1 != null) && (this.extElem1.mValue.Count > 0)) {
                    this.extElem1.Encode(buffer);
                }
            }
        }

        public void DecodeDocument(System.Xml.XmlReader reader) {
            reader.Read();
            if (!reader.IsStartElement()) {
                throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
            }
            this.Decode(reader, false);
        }

        /// <summary>
        /// XER decode. After Init, an absent emission or absent extensions leave those fields null.
        /// </summary>
        public void Decode(System.Xml.XmlReader reader, bool asGroup) {
            Init();
            if (asGroup || !reader.IsEmptyElement) {
                String localname_9 = null;
                if (!asGroup) {
                    reader.Read();
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                }
                if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                    localname_9 = reader.LocalName;
                    // emission is optional. If the first child has another name, this block is
                    // skipped and the child is captured as an extension below.
                    if (localname_9.Equals("emission")) {
                        if (reader.IsEmptyElement) {
                            throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("unexpected empty element");
                        }
                        reader.Read();
                        reader.MoveToContent();
                        if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        if (reader.NodeType != System.Xml.XmlNodeType.Element) {
                            throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("empty element content");
                        }
                        // The emission value is the local name of the empty element nested inside
                        // <emission>.
                        String strValue_10 = reader.LocalName;
                        if (!reader.IsEmptyElement) {
                            reader.Read();
                            reader.MoveToContent();
                            if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                                throw new System.Xml.XmlException("tag expected");
                            }
                            if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                                throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("non-empty element content");
                            }
                        }
                        reader.Read();
                        reader.MoveToContent();
                        if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        // After the value element, only the closing </emission> may follow.
                        if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                            throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("end of element content expected");
                        }
                        reader.Read();
                        // Maps the value name through EmissionType's own ParseValue and ValueOf,
                        // in the same way PtvRequestType handles its names.
                        int rcvrIntVal_12 = AddGrpC.EmissionType.ParseValue(strValue_10);
                        this.emission = AddGrpC.EmissionType.ValueOf(rcvrIntVal_12);
                        reader.MoveToContent();
                        if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                            throw new System.Xml.XmlException("tag expected");
                        }
                        if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                            localname_9 = reader.LocalName;
                        }
                    }
                }
                int numOpenTypes0_17 = 0;
                // Every remaining child element is captured as raw XML into an open type and
                // stored in order. For example, <emission>..</emission><x/><y/> puts x in slot 0
                // and y in slot 1.
                while (reader.NodeType == System.Xml.XmlNodeType.Element) {
                    Com.Garlabex.Asn1.Runtime.Asn1OpenType tmpOpenType_17 = new Com.Garlabex.Asn1.Runtime.Asn1OpenType();
                    tmpOpenType_17.SetCharData(Com.Garlabex.Asn1.Runtime.Asn1XmlUtil.CaptureElement(reader, false, false), 3);
                    reader.MoveToContent();
                    if (reader.NodeType != System.Xml.XmlNodeType.Element && reader.NodeType != System.Xml.XmlNodeType.EndElement) {
                        throw new System.Xml.XmlException("tag expected");
                    }
                    // extElem1 is created only when at least one extra element is present, so a
                    // document without extensions leaves it null.
                    if (this.extElem1 == null) {
                        this.extElem1 = new Com.Garlabex.Asn1.Runtime.Asn1OpenExt();
                    }
                    this.extElem1.SetOpenType(tmpOpenType_17, numOpenTypes0_17);
                    numOpenTypes0_17++;
                }

                if (!asGroup) {
                    if (reader.NodeType == System.Xml.XmlNodeType.Element) {
                        throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(reader.LocalName);
                    }
                }
                if (!asGroup) {
                    // Consumes this sequence's own end tag outside group mode.
                    reader.Read();
                }
            } else {
                // A self-closing element carries no fields, so both stay null from Init.
                reader.Read();
            }
        }

        /// <summary>
        /// XER encode: emission is omitted when null, and any stored extension content is written
        /// after it inside the same element.
        /// </summary>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
            if (elemName == null) {
                elemName = "RestrictionUserType-addGrpC";
            }
            buffer.EncodeStartElement(elemName);
            buffer.IncrLevel();
            if (this.emission != null) {
                buffer.Context.EventDispatcher.StartElement("emission", -1);
                this.emission.Encode(buffer, "emission");
                buffer.Context.EventDispatcher.EndElement("emission", -1);
            }
            if (this.extElem1 != null) {
                this.extElem1.Encode(buffer);
            }
            buffer.DecrLevel();
            buffer.EncodeEndElement(elemName);
        }
        /// emission
        public AddGrpC.EmissionType emission;
        /// <summary>
        /// Holds extension additions as open types by position. It is null when there are none, and
        /// PER Encode treats an empty one the same as null.
        /// </summary>
        public Com.Garlabex.Asn1.Runtime.Asn1OpenExt extElem1;
    }

}
