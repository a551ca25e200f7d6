/*
 * Defines ASN.1 value types for several DSRC data elements, each of which can be written and read
 * both in PER bit-packed form and in XER XML form through the Com.Garlabex runtime. Each top-level
 * class registers the _DSRCValues runtime key with Asn1Type in its static constructor. The PER
 * paths pass size or value bounds to the base runtime calls. The XML paths check the same bounds
 * themselves, both after decoding and before encoding. Each DecodeDocument moves to the first
 * start tag and then hands off to Decode(reader, false).
 */
namespace DSRC
{
	using System.Collections;
	using System.Xml;
	using Com.Garlabex.Asn1.Runtime;

	/**
	    * @class AdvisorySpeedType
	    */
	public class AdvisorySpeedType : Com.Garlabex.Asn1.Runtime.Asn1Enumerated
	{
		/// <summary>
		/// Known values come only from the shared static instances below, so ValueOf returns one
		/// shared object for each known value.
		/// </summary>
		protected AdvisorySpeedType(int value_) : base(value_)
		{
		}
		public const int _NONE = 0;
		private static AdvisorySpeedType _none = new AdvisorySpeedType(_NONE);
		public static AdvisorySpeedType none()
		{
			return _none;
		}
		public const int _GREENWAVE = 1;
		private static AdvisorySpeedType _greenwave = new AdvisorySpeedType(_GREENWAVE);
		public static AdvisorySpeedType greenwave()
		{
			return _greenwave;
		}
		public const int _ECODRIVE = 2;
		private static AdvisorySpeedType _ecoDrive = new AdvisorySpeedType(_ECODRIVE);
		public static AdvisorySpeedType ecoDrive()
		{
			return _ecoDrive;
		}
		public const int _TRANSIT = 3;
		private static AdvisorySpeedType _transit = new AdvisorySpeedType(_TRANSIT);
		public static AdvisorySpeedType transit()
		{
			return _transit;
		}
		/// <summary>
		/// Sentinel for names or extension indices that this type does not know. Encode throws if
		/// asked to write it.
		/// </summary>
		public const int __UNDEFINED = -999;
		private static AdvisorySpeedType __undefined = new AdvisorySpeedType(__UNDEFINED);
		protected static AdvisorySpeedType __undefined_()
		{
			return __undefined;
		}
		/// <summary>
		/// Unknown integers map to the shared undefined instance instead of throwing. For example,
		/// ValueOf(2) returns ecoDrive(), and ValueOf(7) returns __undefined_().
		/// </summary>
		public static AdvisorySpeedType ValueOf(int _value)
		{
			switch (_value)
			{
				case _NONE:
					return none();
				case _GREENWAVE:
					return greenwave();
				case _ECODRIVE:
					return ecoDrive();
				case _TRANSIT:
					return transit();
				default:
					return __undefined_();
			}
		}
		public string AsnTypeName
		{
			get
			{
				return "AdvisorySpeedType";
			}
		}
		/// <summary>
		/// Reads the extension bit first. When the bit is clear, the next field is an index
		/// constrained to the four root values, so bit 0 followed by index 2 yields _ECODRIVE. Any
		/// index outside 0..3 throws Asn1InvalidEnumException.
		/// </summary>
		public static int DecodeEnumValue(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			int _enumValue;
			int __tmpValue42;
			bool _enumValueExtended = buffer.DecodeBit("extbit");

			// An extension index is returned as __UNDEFINED instead of being rejected, so a
			// receiver does not fail on values added later.
			if (_enumValueExtended)
			{
				// The extension index must still be read so the buffer advances past it. Its value
				// is discarded and the result becomes __UNDEFINED.
				__tmpValue42 = buffer.DecodeSmallNonNegWholeNumber();
				_enumValue = __UNDEFINED;
			}
			else
			{
				__tmpValue42 = (int)buffer.DecodeConsWholeNumber(
					4);
				switch (__tmpValue42)
				{
					case 0:
						_enumValue = _NONE;
						break;
					case 1:
						_enumValue = _GREENWAVE;
						break;
					case 2:
						_enumValue = _ECODRIVE;
						break;
					case 3:
						_enumValue = _TRANSIT;
						break;
					default:
						throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(
							(long)__tmpValue42);
				}
			}
			// TypeCode is set on both branches, after the value has been read.
			buffer.TypeCode = (short)10;
			return _enumValue;
		}

		/// <summary>
		/// Runs when the class is first used. It registers the runtime key from _DSRCValues with
		/// Asn1Type.
		/// </summary>
		static AdvisorySpeedType()
		{
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}

		/// <summary>
		/// Holds no state, so the single DECODER instance can be shared. PER decoding combines
		/// DecodeEnumValue with ValueOf, which turns an extension value into the undefined
		/// instance.
		/// </summary>
		public class Decoder : Com.Garlabex.Asn1.Runtime.Asn1PerDecoder, Com.Garlabex.Asn1.Runtime.Asn1XerDecoder
		{
			public Com.Garlabex.Asn1.Runtime.Asn1Type Decode(
				Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
			{
				int value_ = AdvisorySpeedType.DecodeEnumValue(buffer);
				AdvisorySpeedType decodedValue = AdvisorySpeedType.ValueOf(value_);
				return decodedValue;
			}
			/// <summary>
			/// Expects the value as an empty child element named after the enumerator, for example
			/// &lt;AdvisorySpeedType&gt;&lt;ecoDrive/&gt;&lt;/AdvisorySpeedType&gt;. When asGroup
			/// is false, the reader starts on the outer element and steps into it. When asGroup is
			/// true, the reader is already on the value element.
			/// </summary>
			public Com.Garlabex.Asn1.Runtime.Asn1Type Decode(XmlReader reader, bool asGroup)
			{
				if (!asGroup)
				{
					if (reader.IsEmptyElement)
						throw new Com.Garlabex.Asn1.Runtime.Asn1Exception(
							"unexpected empty element");
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType != XmlNodeType.Element)
						throw new Com.Garlabex.Asn1.Runtime.Asn1Exception(
							"empty element content");
				}
				System.String elemName = reader.LocalName;
				// The value element may also be written as an open and close pair, such as
				// <ecoDrive></ecoDrive>, but any child element inside it is rejected.
				if (!reader.IsEmptyElement)
				{
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType != XmlNodeType.EndElement)
						throw new Com.Garlabex.Asn1.Runtime.Asn1Exception(
							"non-empty element content");
				}
				// Outside group mode, the outer element's end tag must follow immediately after
				// the value element.
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new System.Xml.XmlException("tag expected");
					if (reader.NodeType != XmlNodeType.EndElement)
						throw new Com.Garlabex.Asn1.Runtime.Asn1Exception(
							"end of element content expected");
				}
				// This leaves the reader past the last tag consumed, so the caller continues from
				// the next node. A name ParseValue does not recognise becomes the undefined
				// instance rather than an error.
				reader.Read();
				int value_ = AdvisorySpeedType.ParseValue(elemName);
				AdvisorySpeedType decodedValue = AdvisorySpeedType.ValueOf(value_);
				return decodedValue;
			}
		}

		public static readonly AdvisorySpeedType.Decoder DECODER
						= new AdvisorySpeedType.Decoder();
		protected AdvisorySpeedType(Com.Garlabex.Asn1.Runtime.Asn1OpenType oValue)
			: base(oValue)
		{
		}
		/// <summary>
		/// Root values are written as extension bit false followed by an index among the four root
		/// values; mValue 3 goes out that way. Any other value except __UNDEFINED is written as
		/// extension bit true followed by a small non-negative number; mValue 5 takes this route.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			int __tmpValue40;
			bool __tmpTest41 = false;
			switch (mValue)
			{
				case _NONE:
					__tmpValue40 = _NONE;
					break;
				case _GREENWAVE:
					__tmpValue40 = _GREENWAVE;
					break;
				case _ECODRIVE:
					__tmpValue40 = _ECODRIVE;
					break;
				case _TRANSIT:
					__tmpValue40 = _TRANSIT;
					break;
				default:
					if (mValue == __UNDEFINED)
						throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(mValue);
					__tmpValue40 = mValue;
					__tmpTest41 = true;
					break;
			}
			buffer.EncodeBit(__tmpTest41, "extbit");
			if (__tmpTest41)
				buffer.EncodeSmallNonNegWholeNumber(__tmpValue40);
			else
				buffer.EncodeConsWholeNumber((long)__tmpValue40,
					4);
		}
		/// <summary>
		/// Known values are written by name inside elemName, which defaults to the type name when
		/// null. Any other value is left to the base Encode.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, System.String elemName)
		{
			if (elemName == null) elemName = "AdvisorySpeedType";
			if (mValue == _NONE)
				buffer.EncodeNamedValue("none", elemName);
			else if (mValue == _GREENWAVE)
				buffer.EncodeNamedValue("greenwave", elemName);
			else if (mValue == _ECODRIVE)
				buffer.EncodeNamedValue("ecoDrive", elemName);
			else if (mValue == _TRANSIT)
				buffer.EncodeNamedValue("transit", elemName);
			else
			{
				base.Encode(buffer, elemName);
			}
		}
		/// <summary>
		/// Matching is exact and case-sensitive, so "EcoDrive" returns __UNDEFINED. A null argument
		/// throws at the first Equals call.
		/// </summary>
		public static int ParseValue(System.String value_)
		{
			if (value_.Equals("none"))
				return (_NONE);
			if (value_.Equals("greenwave"))
				return (_GREENWAVE);
			if (value_.Equals("ecoDrive"))
				return (_ECODRIVE);
			if (value_.Equals("transit"))
				return (_TRANSIT);
			return __UNDEFINED;
		}
	} //class AdvisorySpeedType

	/**
	    * @class AdvisorySpeed_regional
	    */
	public class AdvisorySpeed_regional : Com.Garlabex.Asn1.Runtime.Asn1SeqOf, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
	{
		/// <summary>
		/// Stays null after the parameterless constructor, so getLength and both Encode methods
		/// throw NullReferenceException until it is set or filled by a Decode.
		/// </summary>
		public RegionalExtension[] elements;
		static AdvisorySpeed_regional()
		{
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}
		public AdvisorySpeed_regional()
		{
			elements = null;
		}
		/// <summary>
		/// Creates an array of null slots. Each slot must be filled before Encode, which calls
		/// Encode on every element.
		/// </summary>
		public AdvisorySpeed_regional(int numRecords)
		{
			elements = new RegionalExtension[numRecords];
		}
		public AdvisorySpeed_regional(RegionalExtension[] elements_)
		{
			elements = elements_;
		}
		public string AsnTypeName
		{
			get
			{
				return "SEQUENCE OF";
			}
		}
		public int getLength()
		{
			return elements.Length;
		}
		/// <summary>
		/// Returns the same array through array covariance, not a copy. Storing a
		/// non-RegionalExtension through the returned reference throws ArrayTypeMismatchException.
		/// </summary>
		public override Com.Garlabex.Asn1.Runtime.Asn1Type[] GetElementValues()
		{
			Com.Garlabex.Asn1.Runtime.Asn1Type[] te = elements;
			return (te);
		}
		/// <summary>
		/// The size constraint of 1 to 4 must be set before DecodeLength so the length is read
		/// within those bounds. The array is then rebuilt with n fresh elements, each decoded in
		/// order and bracketed by dispatcher events carrying its index.
		/// </summary>
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			int i;
			int n;

			buffer.SetSizeConstraint(1, 4);
			n = (int)buffer.DecodeLength();
			elements = new RegionalExtension[n];
			for (i = 0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement(
						"elements", i);
				elements[i] = new RegionalExtension();
				elements[i].Decode(buffer);
				buffer.Context.EventDispatcher.EndElement(
						"elements", i);
			}
		}
		/// <summary>
		/// Mirrors Decode by writing the length under the same 1 to 4 constraint and then each
		/// element in order.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			int i;

			buffer.SetSizeConstraint(1, 4);
			buffer.EncodeLength(elements.Length);
			for (i = 0; i < elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement(
						"element", i);
				elements[i].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(
						"element", i);
			}
		}
		/// <summary>
		/// Read moves onto the first node, and IsStartElement skips non-content nodes to require a
		/// start tag. Because of this, the reader should be positioned before the root element.
		/// </summary>
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception(
						"start tag expected");
			Decode(reader, false);
		}
		/// <summary>
		/// Collects RegionalExtension child elements into a list and then copies them into a new
		/// array. The 1 to 4 size check runs only after decoding. An empty element such as
		/// &lt;X/&gt; therefore yields zero elements and throws Asn1ConsVioException, and so does a
		/// fifth child.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			if (asGroup || !reader.IsEmptyElement)
			{
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						throw new System.Xml.XmlException("tag expected");
				}
				System.Collections.Generic.List<RegionalExtension> meltmp0 = new System.Collections.Generic.List<RegionalExtension>();
				// The loop ends at the first node that is not a start element, normally the
				// enclosing end tag.
				while (reader.NodeType == XmlNodeType.Element)
				{
					System.String elemName = reader.LocalName;
					if (elemName.Equals("RegionalExtension"))
					{
						RegionalExtension nextChild = new RegionalExtension();
						nextChild.Decode(reader, false);
						reader.MoveToContent();
						if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
							throw new System.Xml.XmlException("tag expected");
						meltmp0.Add(nextChild);
					}
					else
					{
						// In group mode, an element with another name ends the list and is left
						// for the caller to read.
						if (asGroup) break;
						throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(elemName);
					}
				}
				elements = new RegionalExtension[meltmp0.Count];
				meltmp0.CopyTo(elements);
				// Outside group mode, only an end tag may follow the children. Reading past it
				// leaves the reader on the next node.
				if (!asGroup)
				{
					if (reader.NodeType == XmlNodeType.Element)
						throw new Com.Garlabex.Asn1.Runtime.Asn1XmlUnexpElemExc(reader.LocalName);
					reader.Read(); // moves to next content
				}
			}
			else
			{
				elements = new RegionalExtension[0];
				reader.Read(); // moves to next content
			}
			if (this.elements.Length < 1 || this.elements.Length > 4) throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", this.elements.Length);
		}
		/// <summary>
		/// elemName defaults to "SEQUENCE_OF" when null. Each child is written under the name
		/// RegionalExtension, which is the name Decode accepts.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, System.String elemName)
		{
			if (elemName == null) elemName = "SEQUENCE_OF";
			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();
			if (this.elements.Length < 1 || this.elements.Length > 4) throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("elements.Length", this.elements.Length);
			for (int ai7tmp0 = 0; ai7tmp0 < elements.Length; ai7tmp0++)
			{
				buffer.Context.EventDispatcher.StartElement("elements[" + (ai7tmp0 + ("]")), -1);
				elements[ai7tmp0].Encode(buffer, "RegionalExtension");
				buffer.Context.EventDispatcher.EndElement("elements[" + (ai7tmp0 + ("]")), -1);
			}
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
	} //class AdvisorySpeed_regional

	/**
	    * @class AllowedManeuvers
	    */
	public class AllowedManeuvers : Com.Garlabex.Asn1.Runtime.Asn1BitString, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
	{
		/// <summary>
		/// Bit positions within the fixed twelve-bit string, numbered 0 to 11.
		/// </summary>
		public static readonly int maneuverStraightAllowed = 0;
		public static readonly int maneuverLeftAllowed = 1;
		public static readonly int maneuverRightAllowed = 2;
		public static readonly int maneuverUTurnAllowed = 3;
		public static readonly int maneuverLeftTurnOnRedAllowed = 4;
		public static readonly int maneuverRightTurnOnRedAllowed = 5;
		public static readonly int maneuverLaneChangeAllowed = 6;
		public static readonly int maneuverNoStoppingAllowed = 7;
		public static readonly int yieldAllwaysRequired = 8;
		public static readonly int goWithHalt = 9;
		public static readonly int caution = 10;
		public static readonly int reserved1 = 11;
		static AllowedManeuvers()
		{
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}
		/// <summary>
		/// Two bytes of storage hold the twelve bits.
		/// </summary>
		public AllowedManeuvers()
		{
			mValue = new byte[2];
			this[12] = false;
			this.trimZeroBits = true;
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}

		/// <summary>
		/// The bit count is eight per byte, so a 2-byte array declares 16 bits.
		/// </summary>
		public AllowedManeuvers(byte[] data) : this(data.Length * 8, data)
		{
		}
		public AllowedManeuvers(int numbits_, byte[] data) : base(numbits_, data)
		{
			this.trimZeroBits = true;
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}
		public AllowedManeuvers(bool[] bitValues) : base(bitValues)
		{
			this.trimZeroBits = true;
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}
		public AllowedManeuvers(System.String value_) : base(value_)
		{
			this.trimZeroBits = true;
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}
		public AllowedManeuvers(System.Collections.BitArray bitArray) : base(bitArray)
		{
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}
		public string AsnTypeName
		{
			get
			{
				return "AllowedManeuvers";
			}
		}

		/// <summary>
		/// Passing 12 as both bounds fixes the PER size at exactly twelve bits.
		/// </summary>
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 12, 12);
		}
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 12, 12);

		}
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception(
						"start tag expected");
			Decode(reader, false);
		}
		/// <summary>
		/// Parses the element text as a bit string. A result shorter than 12 bits gets bit 11
		/// written as false, and one longer than 12 throws Asn1ConsVioException.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{

			System.String strValue = reader.ReadElementContentAsString();
			DecodeXER(strValue, null);
			if (this.Length < 12)
				this.Set(11, false);
			else if (this.Length > 12)
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("Length", this.Length);
		}
		/// <summary>
		/// Applies the same length rule as XML Decode before writing. A short value gets bit 11
		/// written as false on this instance itself.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, System.String elemName)
		{
			if (elemName == null) elemName = "AllowedManeuvers";
			if (this.Length < 12)
				this.Set(11, false);
			else if (this.Length > 12)
				throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("Length", this.Length);
			base.Encode(buffer, elemName);
		}
	} //class AllowedManeuvers

	/**
	    * @class Angle
	    */
	public class Angle : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
	{
		static Angle()
		{
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}
		public Angle()
		{
		}
		public Angle(long value_) : base(value_)
		{
		}
		public string AsnTypeName
		{
			get
			{
				return "Angle";
			}
		}


		/// <summary>
		/// Bounds 0 to 28800 are handed to the base PER integer coder.
		/// </summary>
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0, 28800);
		}
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0, 28800);
		}
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception(
						"start tag expected");
			Decode(reader, false);
		}
		/// <summary>
		/// Parses the element text and then checks the range. For example, 28800 is accepted and
		/// 28801 throws Asn1ConsVioException.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			System.String strValue = reader.ReadElementContentAsString();
			DecodeXER(strValue, null);
			if ((this.mValue < 0) || (this.mValue > 28800)) throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", this.mValue);
		}
		/// <summary>
		/// The range is checked before anything is written, so an out-of-range value leaves the
		/// buffer untouched.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, System.String elemName)
		{
			if ((this.mValue < 0) || (this.mValue > 28800)) throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", this.mValue);
			base.Encode(buffer, elemName);
		}
	} //class Angle

	/**
	    * @class ApproachID
	    */
	public class ApproachID : Com.Garlabex.Asn1.Runtime.Asn1Integer, Com.Garlabex.Asn1.Runtime.Asn1XerDecodeMethod
	{
		static ApproachID()
		{
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_DSRCValues._rtkey);
		}
		public ApproachID()
		{
		}
		public ApproachID(long value_) : base(value_)
		{
		}
		public string AsnTypeName
		{
			get
			{
				return "ApproachID";
			}
		}


		/// <summary>
		/// Bounds 0 to 15 are handed to the base PER integer coder.
		/// </summary>
		public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0, 15);
		}
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0, 15);
		}
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
				throw new Com.Garlabex.Asn1.Runtime.Asn1Exception(
						"start tag expected");
			Decode(reader, false);
		}
		/// <summary>
		/// Parses the element text and then checks the range. For example, "15" is accepted and
		/// "16" throws Asn1ConsVioException.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			System.String strValue = reader.ReadElementContentAsString();
			DecodeXER(strValue, null);
			if ((this.mValue < 0) || (this.mValue > 15)) throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", this.mValue);
		}
		/// <summary>
		/// The range is checked before anything is written, matching the XML Decode check.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, System.String elemName)
		{
			if ((this.mValue < 0) || (this.mValue > 15)) throw new Com.Garlabex.Asn1.Runtime.Asn1ConsVioException("mValue", this.mValue);
			base.Encode(buffer, elemName);
		}
	} //class ApproachID
}
