/*
 * Defines field types of an ITS container message as classes over an ASN.1 runtime, each able to
 * read and write itself in packed encoding (PER, through the runtime's encode and decode buffers)
 * and in XML encoding (XER, through XmlReader and Asn1XerEncoder). The enumerated RoadType maps
 * four codes to shared instances and to empty named XML elements, and hands decoding to a nested
 * stateless Decoder. The integer types pass their bounds to the runtime for PER and check the same
 * bounds themselves for XER. SpecialTransportType keeps a fixed size of four bits, and Speed nests
 * a SpeedValue and a SpeedConfidence, always in that order. Each type's static constructor calls
 * Asn1Type._SetKey2 with _ITS_ContainerValues._rtkey before the type is first used.
 */
using System;
using System.Xml;

namespace Spatem
{
    /**
     * <summary>definition of an ASN.1 ENUMERATED type</summary>
     */
    public class RoadType : Com.Garlabex.Asn1.Runtime.Asn1Enumerated
	{
		/// <summary>
		/// Protected, so code outside this class and its subclasses gets instances only from the
		/// four shared statics, through the named factory methods or ValueOf.
		/// </summary>
		protected RoadType(int value_) : base(value_)
		{ }

		/// <summary>
		/// Runs once, before the first use of RoadType; the same call sits in the static
		/// constructor of every type in this namespace.
		/// </summary>
		static RoadType()
		{ Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey); }

		/// <summary>
		/// These are the codes kept in mValue; they match the wire index Encode writes, so each
		/// switch below maps a number onto itself.
		/// </summary>
		public const int _URBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES = 0;

		public const int _URBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES = 1;

		public const int _NONURBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES = 2;

		public const int _NONURBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES = 3;

		/// <summary>
		/// One shared instance per code; ValueOf and the factory methods return these same objects,
		/// so two decoded values with the same code are the same reference.
		/// </summary>
		private static RoadType _urban_NoStructuralSeparationToOppositeLanes = new RoadType(0);

		private static RoadType _urban_WithStructuralSeparationToOppositeLanes = new RoadType(1);

		private static RoadType _nonUrban_NoStructuralSeparationToOppositeLanes = new RoadType(2);

		private static RoadType _nonUrban_WithStructuralSeparationToOppositeLanes = new RoadType(3);

		public static RoadType urban_NoStructuralSeparationToOppositeLanes() {
			return _urban_NoStructuralSeparationToOppositeLanes;
		}

		public static RoadType urban_WithStructuralSeparationToOppositeLanes() {
			return _urban_WithStructuralSeparationToOppositeLanes;
		}

		public static RoadType nonUrban_NoStructuralSeparationToOppositeLanes() {
			return _nonUrban_NoStructuralSeparationToOppositeLanes;
		}

		public static RoadType nonUrban_WithStructuralSeparationToOppositeLanes() {
			return _nonUrban_WithStructuralSeparationToOppositeLanes;
		}

		/// <summary>
		/// Maps a code to its shared instance; any other number throws, e.g. the -999 that
		/// ParseValue returns for an unknown name ends here as an Asn1InvalidEnumException.
		/// </summary>
		public static RoadType ValueOf(int _value) {
			switch (_value)
			{
				case 0: return urban_NoStructuralSeparationToOppositeLanes();
				case 1: return urban_WithStructuralSeparationToOppositeLanes();
				case 2: return nonUrban_NoStructuralSeparationToOppositeLanes();
				case 3: return nonUrban_WithStructuralSeparationToOppositeLanes();
				default: throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException((long) _value);
			}
		}

		/// <summary>
		/// Reads a constrained whole number with a range of four values, 0 to 3, which PER fits in
		/// two bits; a read of 2 returns _NONURBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES.
		/// </summary>
		public static int DecodeEnumValue(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			long _val = buffer.DecodeConsWholeNumber(4L);
			int _value;
			switch ((int) _val)
			{
				case 0: _value = _URBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES; break;
				case 1: _value = _URBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES; break;
				case 2: _value = _NONURBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES; break;
				case 3: _value = _NONURBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES; break;
				default: throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException((long) (int) _val);
			}
			// Reached only on a valid value, so a throw in the switch leaves TypeCode as it was.
			buffer.TypeCode = 10;
			return _value;
		}

		/// <summary>
		/// Turns mValue back into the wire index; a code outside 0..3 throws before anything is
		/// written to the buffer.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
			long _val = 0;
			switch (mValue)
			{
				case _URBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES: _val = 0; break;
				case _URBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES: _val = 1; break;
				case _NONURBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES: _val = 2; break;
				case _NONURBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES: _val = 3; break;
				default: throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(mValue);
			}
			// The range 4L must equal the one in DecodeEnumValue, or the two sides would disagree
			// on the field's width.
			buffer.EncodeConsWholeNumber(_val, 4L);
		}

		/// <summary>
		/// Enumerated values are shared and never filled in place, so decoding goes through this
		/// object, which returns the matching instance instead of setting a field.
		/// </summary>
		public class Decoder : Com.Garlabex.Asn1.Runtime.Asn1PerDecoder, Com.Garlabex.Asn1.Runtime.Asn1XerDecoder {
			public Com.Garlabex.Asn1.Runtime.Asn1Type Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
			{
				return ValueOf(DecodeEnumValue(buffer));
			}

			/// <summary>
			/// The XML form is an empty child named after the enumerator, e.g.
			/// &lt;RoadType&gt;&lt;urban-WithStructuralSeparationToOppositeLanes/&gt;&lt;/RoadType&gt;;
			/// with asGroup false the reader starts on the wrapper, with asGroup true it starts on
			/// the value element itself.
			/// </summary>
			public Com.Garlabex.Asn1.Runtime.Asn1Type Decode(XmlReader reader, bool asGroup)
			{
				// Steps into the wrapper: an empty wrapper, text in place of a tag, or an end tag
				// straight away each throw.
				if (!asGroup)
				{
					if (reader.IsEmptyElement)
						throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("unexpected empty element");

					reader.Read(); reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");
						
					if (reader.NodeType != XmlNodeType.Element)
						throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("empty element content");
				}
				String elemName = reader.LocalName;
				// The value element may be written as <x/> or <x></x>; a child inside raises
				// "non-empty element content" and text raises "tag expected".
				if (!reader.IsEmptyElement)
				{
					reader.Read(); reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");
						
					if (reader.NodeType != XmlNodeType.EndElement)
						throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("non-empty element content");
				}
				// After the value element the wrapper's end tag must follow, so a second value
				// element throws here.
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");
						
					if (reader.NodeType != XmlNodeType.EndElement)
						throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("end of element content expected");
				}
				// Moves past the last tag consumed (the wrapper's end tag, or the value element in
				// group mode), leaving the reader on whatever follows for the caller.
				reader.Read();
				// The name becomes a code only after all tags are consumed, so an unknown name
				// throws in ValueOf after the reader has already moved on.
				int _value = ParseValue(elemName);
                RoadType _newVal = ValueOf(_value);
                return _newVal;
			}
		}

		/// <summary>
		/// Stateless, so this one instance can serve every decode.
		/// </summary>
		public static readonly Decoder DECODER = new Decoder();

		/// <summary>
		/// Writes the enumerator's hyphenated name as an empty element inside elemName, e.g. code 2
		/// produces nonUrban-NoStructuralSeparationToOppositeLanes; a null elemName becomes
		/// "RoadType"; a code outside the four throws before anything is written.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
			if ((Value != _URBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES) && (Value != _URBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES) && (Value != _NONURBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES) && (Value != _NONURBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES))
				throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(Value);
			if (elemName == null)
				elemName = AsnTypeName;
			if (mValue == _URBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES)
				buffer.EncodeNamedValue("urban-NoStructuralSeparationToOppositeLanes", elemName);
			else if (mValue == _URBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES)
				buffer.EncodeNamedValue("urban-WithStructuralSeparationToOppositeLanes", elemName);
			else if (mValue == _NONURBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES)
				buffer.EncodeNamedValue("nonUrban-NoStructuralSeparationToOppositeLanes", elemName);
			else if (mValue == _NONURBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES)
				buffer.EncodeNamedValue("nonUrban-WithStructuralSeparationToOppositeLanes", elemName);
			else
				base.Encode(buffer, elemName);
		}

		/// <summary>
		/// Case-sensitive comparisons with the hyphenated ASN.1 names; any other text returns -999,
		/// which ValueOf rejects, and a null argument raises NullReferenceException from the Equals
		/// call.
		/// </summary>
		public static int ParseValue(String value_) {
			if (value_.Equals("urban-NoStructuralSeparationToOppositeLanes")) return _URBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES;
			if (value_.Equals("urban-WithStructuralSeparationToOppositeLanes")) return _URBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES;
			if (value_.Equals("nonUrban-NoStructuralSeparationToOppositeLanes")) return _NONURBAN_NOSTRUCTURALSEPARATIONTOOPPOSITELANES;
			if (value_.Equals("nonUrban-WithStructuralSeparationToOppositeLanes")) return _NONURBAN_WITHSTRUCTURALSEPARATIONTOOPPOSITELANES;
			return -999;
		}

		/// <summary>
		/// Element name used by the XER Encode when the caller passes null.
		/// </summary>
		public String AsnTypeName
		{
			get { return "RoadType"; }
		}
    };

    /**
     * <summary>definition of an ASN.1 INTEGER type</summary>
     */
    public class RoadworksSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
		static RoadworksSubCauseCode() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}
		public RoadworksSubCauseCode() { }
        public RoadworksSubCauseCode(long value_) : base(value_) { }
		/// <summary>
		/// Named codes 0 to 6 inside the wider range 0..255; since only the bounds are checked,
		/// values 7 to 255 also pass both encoders.
		/// </summary>
		public const int unavailable = 0;

		public const int majorRoadworks = 1;

		public const int roadMarkingWork = 2;

		public const int slowMovingRoadMaintenance = 3;

		public const int shortTermStationaryRoadworks = 4;

		public const int streetCleaning = 5;

		public const int winterService = 6;

		/// <summary>
		/// The bounds 0 and 255 make this a constrained integer that PER fits in eight bits; Encode
		/// must pass the same pair.
		/// </summary>
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			base.Decode(buffer, 0, 255);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
			base.Encode(buffer, 0, 255);
		}

		/// <summary>
		/// Entry point for a whole XML document: the first Read lands on the first node,
		/// IsStartElement skips to content and demands a start tag, then decoding goes on with
		/// asGroup false.
		/// </summary>
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			Decode(reader, false);
		}

		/// <summary>
		/// ReadElementContentAsString takes the element's text and moves the reader past its end
		/// tag; DecodeXER parses that text into mValue, and the bounds are checked only afterwards,
		/// so "300" is parsed and then rejected with Asn1ConsVioException. asGroup is not read.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
			if ((mValue < 0) || (mValue > 255))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
		}

		/// <summary>
		/// The bounds are checked before base.Encode, so an out-of-range value writes nothing.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
			if ((mValue < 0) || (mValue > 255))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
			base.Encode(buffer, elemName);
		}

		public String AsnTypeName
		{
			get { return "RoadworksSubCauseCode"; }
		}
    };

    /**
     * <summary>definition of an ASN.1 INTEGER type</summary>
     */
    public class SemiAxisLength : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
		static SemiAxisLength() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}
		public SemiAxisLength() { }
        public SemiAxisLength(long value_) : base(value_) { }
		/// <summary>
		/// Named values inside 0..4095: 4094 and 4095 sit at the top of the range, apart from
		/// ordinary lengths.
		/// </summary>
		public const int oneCentimeter = 1;

		public const int outOfRange = 4094;

		public const int unavailable = 4095;

		/// <summary>
		/// A range of 4096 values, 0 to 4095, which PER fits in twelve bits.
		/// </summary>
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			base.Decode(buffer, 0, 4095);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
			base.Encode(buffer, 0, 4095);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			Decode(reader, false);
		}

		/// <summary>
		/// Text such as "4096" parses but fails the range check that follows.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
			if ((mValue < 0) || (mValue > 4095))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
			if ((mValue < 0) || (mValue > 4095))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
			base.Encode(buffer, elemName);
		}

		public String AsnTypeName
		{
			get { return "SemiAxisLength"; }
		}
    };

    /**
     * <summary>definition of an ASN.1 INTEGER type</summary>
     */
    public class SequenceNumber : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
		static SequenceNumber() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}
		public SequenceNumber() { }
        public SequenceNumber(long value_) : base(value_) { }
		/// <summary>
		/// A range of 65536 values, 0 to 65535, which PER fits in sixteen bits; no named values are
		/// defined.
		/// </summary>
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			base.Decode(buffer, 0, 65535);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
			base.Encode(buffer, 0, 65535);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			Decode(reader, false);
		}

		public void Decode(XmlReader reader, bool asGroup)
		{
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
			if ((mValue < 0) || (mValue > 65535))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
			if ((mValue < 0) || (mValue > 65535))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
			base.Encode(buffer, elemName);
		}

		public String AsnTypeName
		{
			get { return "SequenceNumber"; }
		}
    };

    /**
     * <summary>definition of an ASN.1 INTEGER type</summary>
     */
    public class SignalViolationSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
		static SignalViolationSubCauseCode() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}
		public SignalViolationSubCauseCode() { }
        public SignalViolationSubCauseCode(long value_) : base(value_) { }
		/// <summary>
		/// Named codes 0 to 3 inside the range 0..255; higher numbers up to 255 still pass the
		/// checks.
		/// </summary>
		public const int unavailable = 0;

		public const int stopSignViolation = 1;

		public const int trafficLightViolation = 2;

		public const int turningRegulationViolation = 3;

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			base.Decode(buffer, 0, 255);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
			base.Encode(buffer, 0, 255);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			Decode(reader, false);
		}

		public void Decode(XmlReader reader, bool asGroup)
		{
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
			if ((mValue < 0) || (mValue > 255))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
			if ((mValue < 0) || (mValue > 255))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
			base.Encode(buffer, elemName);
		}

		public String AsnTypeName
		{
			get { return "SignalViolationSubCauseCode"; }
		}
    };

    /**
     * <summary>definition of an ASN.1 INTEGER type</summary>
     */
    public class SlowVehicleSubCauseCode : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
		static SlowVehicleSubCauseCode() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}
		public SlowVehicleSubCauseCode() { }
        public SlowVehicleSubCauseCode(long value_) : base(value_) { }
		/// <summary>
		/// Named codes 0 to 8 inside the range 0..255; higher numbers up to 255 still pass the
		/// checks.
		/// </summary>
		public const int unavailable = 0;

		public const int maintenanceVehicle = 1;

		public const int vehiclesSlowingToLookAtAccident = 2;

		public const int abnormalLoad = 3;

		public const int abnormalWideLoad = 4;

		public const int convoy = 5;

		public const int snowplough = 6;

		public const int deicing = 7;

		public const int saltingVehicles = 8;

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			base.Decode(buffer, 0, 255);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
			base.Encode(buffer, 0, 255);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			Decode(reader, false);
		}

		public void Decode(XmlReader reader, bool asGroup)
		{
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
			if ((mValue < 0) || (mValue > 255))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
			if ((mValue < 0) || (mValue > 255))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
			base.Encode(buffer, elemName);
		}

		public String AsnTypeName
		{
			get { return "SlowVehicleSubCauseCode"; }
		}
    };

    /**
     * <summary>definition of an ASN.1 BIT STRING type</summary>
     */
    public class SpecialTransportType : Com.Garlabex.Asn1.Runtime.Asn1BitString, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
		static SpecialTransportType() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}
		/// <summary>
		/// Each constructor except the BitArray one sets trimZeroBits, and each repeats the key
		/// call from the static constructor.
		/// </summary>
		public SpecialTransportType() { mValue = new byte[1]; this[4] = false; trimZeroBits = true; Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey); }
        /// <summary>
        /// The bit count is the byte count times eight, e.g. a one-byte array gives numbits 8.
        /// </summary>
        public SpecialTransportType(byte[] data) : this(data.Length * 8, data) { }
        public SpecialTransportType(int numbits_, byte[] data) : base(numbits_, data) { trimZeroBits = true; Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey); }
        public SpecialTransportType(bool[] bitValues) : base(bitValues) { trimZeroBits = true; Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey); }
        public SpecialTransportType(String value_) : base(value_) { trimZeroBits = true; Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey); }
        public SpecialTransportType(System.Collections.BitArray bitArray) : base(bitArray) { Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey); }
		/// <summary>
		/// Positions 0 to 3 of the four-bit string; static readonly fields, not constants.
		/// </summary>
		public static readonly int heavyLoad = 0;

		public static readonly int excessWidth = 1;

		public static readonly int excessLength = 2;

		public static readonly int excessHeight = 3;

		/// <summary>
		/// Both bounds are 4, a fixed size, so under PER no length is written before the bits.
		/// </summary>
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			base.Decode(buffer, 4, 4);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
			base.Encode(buffer, 4, 4);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			Decode(reader, false);
		}

		/// <summary>
		/// After DecodeXER, a value shorter than four bits gets false written at position 3
		/// (excessHeight); one longer than four throws Asn1ConsVioException with the length.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
			if (Length < 4)
			{
				Set(3, false);
			}
			else if (Length > 4)
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("Length", Length);
		}

		/// <summary>
		/// Does the same length handling as Decode before writing, so encoding a short value also
		/// changes this object through Set.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
			if (elemName == null)
				elemName = AsnTypeName;
			if (Length < 4)
			{
				Set(3, false);
			}
			else if (Length > 4)
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("Length", Length);
			base.Encode(buffer, elemName);
		}

		public String AsnTypeName
		{
			get { return "SpecialTransportType"; }
		}
    };

    /**
     * <summary>definition of an ASN.1 SEQUENCE type</summary>
     */
    public class Speed : Com.Garlabex.Asn1.Runtime.Asn1Seq, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
		static Speed() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}
		/// <summary>
		/// Leaves both members null; they must be set before either Encode.
		/// </summary>
		public Speed() { Init(); }
        public Speed(SpeedValue speedValue_, SpeedConfidence speedConfidence_) {
			speedValue = speedValue_;
			speedConfidence = speedConfidence_;
		}
        /// <summary>
        /// Wraps raw numbers in member objects; this class makes no range check here, only when
        /// encoding or decoding.
        /// </summary>
        public Speed(long speedValue_, long speedConfidence_) {
			this.speedValue = new SpeedValue(speedValue_);
			this.speedConfidence = new SpeedConfidence(speedConfidence_);
		}
        public SpeedValue speedValue;
		public SpeedConfidence speedConfidence;

		/// <summary>
		/// Clears both members; the decoders call it first, so a decode that fails midway leaves
		/// unread members null, not old values.
		/// </summary>
		public void Init() {
			speedValue = null;
            speedConfidence = null;
		}

		/// <summary>
		/// Positional access for the runtime: index 0 is speedValue, 1 is speedConfidence, and any
		/// other index gives null from both the value and name lookups.
		/// </summary>
		public override int GetElementCount() { return 2; }

		public override Object GetElementValue(int index) {
			switch (index)
			{
				case 0: return speedValue;
				case 1: return speedConfidence;
				default: return null;
			}
		}

		public override String GetElementName(int index) {
			switch (index) {
				case 0: return "speedValue";
				case 1: return "speedConfidence";
				default: return null;
			}
		}

		/// <summary>
		/// Both members are required, so PER writes no presence bits; they are read back to back in
		/// declaration order, each between StartElement and EndElement events on the context's
		/// dispatcher.
		/// </summary>
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			Init();
            buffer.Context.EventDispatcher.StartElement("speedValue", -1);
			speedValue = new SpeedValue(); ((Com.Garlabex.Asn1.Runtime.Asn1Type) speedValue).Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("speedValue", -1);
            buffer.Context.EventDispatcher.StartElement("speedConfidence", -1);
			speedConfidence = new SpeedConfidence(); ((Com.Garlabex.Asn1.Runtime.Asn1Type) speedConfidence).Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("speedConfidence", -1);
		}

		/// <summary>
		/// A null member throws Asn1MissingRequiredException naming it; if only speedConfidence is
		/// null, speedValue's bits are already in the buffer when the exception is raised.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
            if (speedValue != null)
            {
				buffer.Context.EventDispatcher.StartElement("speedValue", -1);
				((Com.Garlabex.Asn1.Runtime.Asn1Type) speedValue).Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("speedValue", -1);
            }
			else
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("speedValue");
            if (speedConfidence != null)
            {
				buffer.Context.EventDispatcher.StartElement("speedConfidence", -1);
				((Com.Garlabex.Asn1.Runtime.Asn1Type) speedConfidence).Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("speedConfidence", -1);
            }
			else
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("speedConfidence");
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			Decode(reader, false);
		}

		/// <summary>
		/// Expects speedValue then speedConfidence as child elements in that order; with asGroup
		/// true the reader already sits on the first member, and an empty wrapper throws as a
		/// missing speedValue.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			Init();
			if (asGroup || !reader.IsEmptyElement)
			{
				String elementName = null;

				if (!asGroup)
				{
				   reader.Read(); reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");
				}

				// The first child must be named speedValue; another name throws
				// Asn1XmlUnexpElemExc and an end tag throws as a missing member.
				if (reader.NodeType == XmlNodeType.Element)
				{
					elementName = reader.LocalName;
					if (elementName.Equals("speedValue"))
					{
						speedValue = new SpeedValue();
						speedValue.Decode(reader, false);
						// Skips whitespace after the member so the next check sees a tag.
						reader.MoveToContent();
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
							throw new XmlException("tag expected");
					}
					else
						throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(elementName);
				}
				else
					throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("speedValue");

				// Reached with the reader on the second child; members in swapped order fail here
				// as an unexpected element.
				if (reader.NodeType == XmlNodeType.Element)
				{
					elementName = reader.LocalName;
					if (elementName.Equals("speedConfidence"))
					{
						speedConfidence = new SpeedConfidence();
						speedConfidence.Decode(reader, false);
						reader.MoveToContent();
						if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
							throw new XmlException("tag expected");
					}
					else
						throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(elementName);
				}
				else
					throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("speedConfidence");

				// Only in non-group mode: a third child throws, else the Read consumes the
				// wrapper's end tag; in group mode that tag is left to the caller.
				if (!asGroup)
				{
					if (reader.NodeType == XmlNodeType.Element)
						throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(reader.LocalName);
					reader.Read();
				}
			}
			else
				throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("speedValue");
		}

		/// <summary>
		/// The buffer must be an Asn1XmlXerEncoder or the cast throws InvalidCastException; both
		/// members are used directly, so they must be set, and the level is raised around them and
		/// lowered before the end tag.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
			Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder xmlBuffer = (Com.Garlabex.Asn1.Runtime.Asn1XmlXerEncoder) buffer;
			if (elemName == null)
				elemName = AsnTypeName;
			buffer.EncodeStartElement(elemName);
			xmlBuffer.IncrLevel();
			xmlBuffer.Context.EventDispatcher.StartElement("speedValue", -1);
			speedValue.Encode(buffer, "speedValue");
			xmlBuffer.Context.EventDispatcher.EndElement("speedValue", -1);
			xmlBuffer.Context.EventDispatcher.StartElement("speedConfidence", -1);
			speedConfidence.Encode(buffer, "speedConfidence");
			xmlBuffer.Context.EventDispatcher.EndElement("speedConfidence", -1);
			xmlBuffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}

		public String AsnTypeName
		{
			get { return "Speed"; }
		}
    };

    /**
     * <summary>definition of an ASN.1 INTEGER type</summary>
     */
    public class SpeedConfidence : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
		static SpeedConfidence() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}
		public SpeedConfidence() { }
        public SpeedConfidence(long value_) : base(value_) { }
		/// <summary>
		/// Unlike the other integers here the range starts at 1: 1 to 127, 127 values, which PER
		/// fits in seven bits; "0" is rejected by the XER decode.
		/// </summary>
		public const int equalOrWithinOneCentimeterPerSec = 1;

		public const int equalOrWithinOneMeterPerSec = 100;

		public const int outOfRange = 126;

		public const int unavailable = 127;

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			base.Decode(buffer, 1, 127);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
			base.Encode(buffer, 1, 127);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			Decode(reader, false);
		}

		public void Decode(XmlReader reader, bool asGroup)
		{
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
			if ((mValue < 1) || (mValue > 127))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
			if ((mValue < 1) || (mValue > 127))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
			base.Encode(buffer, elemName);
		}

		public String AsnTypeName
		{
			get { return "SpeedConfidence"; }
		}
    };

    /**
     * <summary>definition of an ASN.1 INTEGER type</summary>
     */
    public class SpeedLimit : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod {
		static SpeedLimit() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}
		public SpeedLimit() { }
        public SpeedLimit(long value_) : base(value_) { }
		/// <summary>
		/// Range 1 to 255, 255 values, which PER fits in eight bits; zero is outside it.
		/// </summary>
		public const int oneKmPerHour = 1;

		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			base.Decode(buffer, 1, 255);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
			base.Encode(buffer, 1, 255);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("start tag expected");
			Decode(reader, false);
		}

		public void Decode(XmlReader reader, bool asGroup)
		{
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
			if ((mValue < 1) || (mValue > 255))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
		}

		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, String elemName) {
			if ((mValue < 1) || (mValue > 255))
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", mValue);
			base.Encode(buffer, elemName);
		}

		public String AsnTypeName
		{
			get { return "SpeedLimit"; }
		}
    };
}
