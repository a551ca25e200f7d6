/*
 * Maps a curvature record and the small enumerated and integer types around it onto the packed
 * (PER) and XML (XER) encoders of the Com.Garlabex.Asn1 runtime. Curvature holds a CurvatureValue
 * and a CurvatureConfidence, and its PER and XER methods always handle them in that fixed order.
 * It hands the integer to CurvatureValue and the enumeration to the static DecodeEnumValue,
 * ParseValue and ValueOf of CurvatureConfidence. The enumerations keep one shared instance per
 * named value, handed out by ValueOf, and a nested Decoder reached through the static DECODER
 * field. The integer types check their XER values against fixed bounds on both read and write, and
 * pass the same bounds to the runtime for PER.
 */
using System;
using System.Text;
using System.Xml;

using Com.Garlabex.Asn1.Runtime;

namespace Spatem
{
	/// <summary>
	/// A sequence of two required members. Any encode or decode visits curvatureValue first and
	/// curvatureConfidence second, and the position of each member in the element accessors follows
	/// that same order.
	/// </summary>
	public class Curvature : Asn1Seq, Asn1XerDecodeMethod
	{
		/// <summary>
		/// Required; PER Encode throws Asn1MissingRequiredException while this is null.
		/// </summary>
		public CurvatureValue curvatureValue;
		/// <summary>
		/// Required as well; it holds one of the shared CurvatureConfidence instances returned by
		/// ValueOf.
		/// </summary>
		public CurvatureConfidence curvatureConfidence;
		
		public String AsnTypeName
		{
			get
			{
				return "Curvature";
			}
		}

		static Curvature()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		/// <summary>
		/// Leaves both members null, so at least one decode or both assignments must happen before
		/// the object can be PER encoded.
		/// </summary>
		public Curvature() { Init(); }

		public Curvature(CurvatureValue curvatureValue_, CurvatureConfidence curvatureConfidence_)
		{
			curvatureValue = curvatureValue_;
			curvatureConfidence = curvatureConfidence_;
		}

		/// <summary>
		/// Wraps the raw number in a new CurvatureValue without checking its range. A bad number
		/// only fails later, when XER Encode runs.
		/// </summary>
		public Curvature(long curvatureValue_, CurvatureConfidence curvatureConfidence_)
		{
			curvatureValue = new CurvatureValue(curvatureValue_);
			curvatureConfidence = curvatureConfidence_;
		}

		/// <summary>
		/// Decode calls this first, so when decoding fails partway, members still unread stay null
		/// instead of keeping values from an earlier decode.
		/// </summary>
		public void Init()
		{
			curvatureValue = null;
			curvatureConfidence = null;
		}
		
		/// <summary>
		/// The generic element accessors below assume this count. They use index 0 for
		/// curvatureValue and 1 for curvatureConfidence, and return null for any other index.
		/// </summary>
		public override int GetElementCount() { return 2; }

		public override Object GetElementValue(int index)
		{
			switch (index)
			{
				case 0:  return curvatureValue;
				case 1:  return curvatureConfidence;
				default: return null;
			}
		}

		public override String GetElementName(int index)
		{
			switch (index)
			{
				case 0:  return "curvatureValue";
				case 1:  return "curvatureConfidence";
				default: return null;
			}

		}
		
		/// <summary>
		/// Reads the members in the same order that Encode writes them. The StartElement and
		/// EndElement calls around each member only notify the context's event dispatcher and do
		/// not read from the buffer.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{

			Init();

			buffer.Context.EventDispatcher.StartElement("curvatureValue", -1);
			curvatureValue = new CurvatureValue();
			curvatureValue.Decode(buffer);
			buffer.Context.EventDispatcher.EndElement("curvatureValue", -1);
			
			buffer.Context.EventDispatcher.StartElement("curvatureConfidence", -1);
			// The enumeration is read as a bare index and then turned into its shared instance; an
			// index outside 0 to 7 throws inside DecodeEnumValue.
			curvatureConfidence = CurvatureConfidence.ValueOf(CurvatureConfidence.DecodeEnumValue(buffer));
			buffer.Context.EventDispatcher.EndElement("curvatureConfidence", -1);
		}
		
		/// <summary>
		/// Checks and writes curvatureValue before curvatureConfidence. When both are null, the
		/// exception therefore names curvatureValue, and nothing of the second member has been
		/// written yet.
		/// </summary>
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			if (curvatureValue != null)
			{
				buffer.Context.EventDispatcher.StartElement("curvatureValue", -1);
				curvatureValue.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("curvatureValue", -1);
			}
			else
				throw new Asn1MissingRequiredException("curvatureValue");

			if (curvatureConfidence != null)
			{
				buffer.Context.EventDispatcher.StartElement("curvatureConfidence", -1);
				curvatureConfidence.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("curvatureConfidence", -1);
			}
			else
				throw new Asn1MissingRequiredException("curvatureConfidence");
		}

		/// <summary>
		/// Expects a whole document whose first node is the Curvature start tag; it moves onto that
		/// tag and then decodes in non-group mode.
		/// </summary>
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!(reader.IsStartElement()))
				throw new Asn1Exception("start tag expected");
			
			Decode(reader, false);
		}

		/// <summary>
		/// In non-group mode the reader starts on the enclosing Curvature element and finishes just
		/// past its end tag. In group mode the caller has already placed it on the first member
		/// element and handles the enclosing element itself.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			Init();
			
			// An empty enclosing element such as <Curvature/> has no children, so it is reported
			// as missing its first required member.
			if (!asGroup && reader.IsEmptyElement)
				throw new Asn1MissingRequiredException("curvatureValue");
			
			String elemName = null;
			// Steps from the enclosing start tag to its first child element, or to the end tag
			// when there is no child; text content here is rejected.
			if (!asGroup)
			{
				reader.Read();
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element &&
					reader.NodeType != XmlNodeType.EndElement)
					throw new XmlException("tag expected");
			}
			
			if (reader.NodeType == XmlNodeType.Element)
			{
				elemName = reader.LocalName;
				// Members must come in order: any other first element, including
				// curvatureConfidence, throws as unexpected.
				if (elemName.Equals("curvatureValue"))
				{
					curvatureValue = new CurvatureValue();
					// CurvatureValue reads the element content as a string, which leaves the
					// reader past the member's end tag. MoveToContent then skips whitespace so the
					// next member can be tested.
					curvatureValue.Decode(reader, false);
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element &&
						reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
				}
				else
					throw new Asn1XmlUnexpElemExc(elemName);
			}
			else
				throw new Asn1MissingRequiredException("curvatureValue");
			
			if (reader.NodeType == XmlNodeType.Element)
			{
				elemName = reader.LocalName;
				if (elemName.Equals("curvatureConfidence"))
				{
					// Decodes the enumeration inline, the same way CurvatureConfidence.Decoder
					// does in non-group mode. It expects a single empty child that names the
					// value, for example
					// <curvatureConfidence><unavailable/></curvatureConfidence>.
					String s;

					if (reader.IsEmptyElement)
						throw new Asn1Exception ("unexpected empty element");
					reader.Read ();
					reader.MoveToContent ();
					if (reader.NodeType != XmlNodeType.Element &&
						reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException ("tag expected");

					if (reader.NodeType != XmlNodeType.Element)
						throw new Asn1Exception ("empty element content");
					s = reader.LocalName;

					// A named child written with a separate end tag is accepted only when nothing
					// sits between its start and end tags.
					if (!reader.IsEmptyElement)
					{
						reader.Read ();
						reader.MoveToContent ();
						if (reader.NodeType != XmlNodeType.Element &&
							reader.NodeType != XmlNodeType.EndElement)
							throw new XmlException ("tag expected");

						if (reader.NodeType != XmlNodeType.EndElement)
							throw new Asn1Exception ("non-empty element content");
					}

					// After the named child, the next node must be the curvatureConfidence end
					// tag; a second child throws.
					reader.Read ();
					reader.MoveToContent ();
					if (reader.NodeType != XmlNodeType.Element &&
						reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException ("tag expected");
					
					if (reader.NodeType != XmlNodeType.EndElement)
						throw new Asn1Exception ("end of element content expected");

					// Moves past the member's end tag before the name is turned into a value. An
					// unknown name gives -999 from ParseValue, and ValueOf then throws
					// Asn1InvalidEnumException.
					reader.Read ();
					Int32 enumValue = CurvatureConfidence.ParseValue(s);
					curvatureConfidence = CurvatureConfidence.ValueOf(enumValue);

					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element &&
						reader.NodeType != XmlNodeType.EndElement)
						throw new XmlException("tag expected");
				}
				else
					throw new Asn1XmlUnexpElemExc(elemName);
			}
			else
				throw new Asn1MissingRequiredException("curvatureConfidence");

			// Any element left after the two members is rejected; otherwise the final Read moves
			// past the enclosing end tag.
			if (!asGroup)
			{
				if (reader.NodeType == XmlNodeType.Element)
					throw new Asn1XmlUnexpElemExc(reader.LocalName);

				reader.Read();
			}
		}

		/// <summary>
		/// Writes the enclosing element under the given name, or "Curvature" when the name is null,
		/// with both members nested one level deeper in fixed order.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			if (elemName == null)
				elemName = "Curvature";

			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();

			buffer.Context.EventDispatcher.StartElement("curvatureValue", -1);
			curvatureValue.Encode(buffer, "curvatureValue");
			buffer.Context.EventDispatcher.EndElement("curvatureValue", -1);

			buffer.Context.EventDispatcher.StartElement("curvatureConfidence", -1);
			curvatureConfidence.Encode (buffer, "curvatureConfidence");
			buffer.Context.EventDispatcher.EndElement("curvatureConfidence", -1);

			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
	}



	/// <summary>
	/// An extensible enumeration with three root values. Values from outside the root travel behind
	/// an extension bit in PER, and XER decoding maps unknown names to a shared undefined instance
	/// instead of throwing.
	/// </summary>
	public class CurvatureCalculationMode : Asn1Enumerated
	{
		public const int _YAWRATEUSED = 0;
		public const int _YAWRATENOTUSED = 1;
		public const int _UNAVAILABLE = 2;
		/// <summary>
		/// A marker for any value that has no named constant. ValueOf maps every unknown integer to
		/// the single __undefined instance that holds it.
		/// </summary>
		public const int __UNDEFINED = -999;
		
		static CurvatureCalculationMode _yawRateUsed = new CurvatureCalculationMode(_YAWRATEUSED);
		static CurvatureCalculationMode _yawRateNotUsed = new CurvatureCalculationMode(_YAWRATENOTUSED);
		static CurvatureCalculationMode _unavailable = new CurvatureCalculationMode(_UNAVAILABLE);

		static CurvatureCalculationMode __undefined = new CurvatureCalculationMode(__UNDEFINED);


		static CurvatureCalculationMode()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		/// <summary>
		/// Protected, so outside code gets instances only through the named accessors and ValueOf.
		/// </summary>
		protected CurvatureCalculationMode(System.Int32 value_) : base(value_) {}

		public static CurvatureCalculationMode yawRateUsed() { return _yawRateUsed; }

		public static CurvatureCalculationMode yawRateNotUsed() { return _yawRateNotUsed; }

		public static CurvatureCalculationMode unavailable() { return _unavailable; }

		protected static CurvatureCalculationMode __undefined_() { return __undefined; }
		
		public String AsnTypeName
		{
			get
			{
				return "CurvatureCalculationMode";
			}
		}
		
		/// <summary>
		/// Never throws. For example, 1 returns the shared yawRateNotUsed instance, while 5 or -999
		/// returns the shared undefined instance.
		/// </summary>
		public static CurvatureCalculationMode ValueOf(Int32 _value)
		{
			switch (_value)
			{
				case _YAWRATEUSED:     return yawRateUsed();
				case _YAWRATENOTUSED:     return yawRateNotUsed();
				case _UNAVAILABLE:     return unavailable();
				default: return __undefined_();
			}
		}
		
		/// <summary>
		/// The leading bit tells the two forms apart. When it is clear, a constrained number with a
		/// range argument of 3 gives a root index from 0 to 2; any other index throws
		/// Asn1InvalidEnumException.
		/// </summary>
		public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
		{
			int ret;

			bool extBit = buffer.DecodeBit("extbit");
			if (extBit)
			{
   				// An extension value is an index outside the root values, so __UNDEFINED is
   				// returned. ValueOf then maps it to the shared undefined instance.
   				int value_ = buffer.DecodeSmallNonNegWholeNumber();
				ret = __UNDEFINED;
			}
			else
			{
                int ui = (int)buffer.DecodeConsWholeNumber(3);
                switch (ui)
                {
                    case 0:
                        ret = _YAWRATEUSED;
                        break;
                    case 1:
                        ret = _YAWRATENOTUSED;
                        break;
                    case 2:
                        ret = _UNAVAILABLE;
                        break;
                    default:
                        throw new Asn1InvalidEnumException(ui);
                }
			}
			buffer.TypeCode = (short)10;
			
			return ret;
		}

        /// <summary>
        /// Root values 0 to 2 are written as a cleared extension bit followed by a constrained
        /// number with range argument 3, the form DecodeEnumValue reads back.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int encodeValue;
			
			bool extBit = false;
			switch (base.mValue)
			{
				case _YAWRATEUSED : 
					encodeValue = _YAWRATEUSED;
					break;
				case _YAWRATENOTUSED : 
					encodeValue = _YAWRATENOTUSED;
					break;
				case _UNAVAILABLE : 
					encodeValue = _UNAVAILABLE;
					break;
				// Any value outside the root goes to the extension branch; __UNDEFINED has no
				// encoding and is rejected.
				default : 
					if (mValue == __UNDEFINED)
						throw new Asn1InvalidEnumException(mValue);
					encodeValue = mValue;
					extBit = true;
					break;
			}

			// The extension bit always comes first, because DecodeEnumValue reads it before it
			// decides how to read the rest.
			buffer.EncodeBit(extBit, "extbit");
			if (extBit)
			{
				buffer.EncodeSmallNonNegWholeNumber(encodeValue);
			}
			else
			{
				buffer.EncodeConsWholeNumber(encodeValue, 3);
			}
		}
		
		/// <summary>
		/// Each root value is written as its named-value element, for example yawRateUsed inside
		/// the given element name. Any other value is left to the base Asn1Enumerated encoder.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			if (elemName == null)
				elemName = "CurvatureCalculationMode";

			if (mValue == (int)_YAWRATEUSED)
			{
				buffer.EncodeNamedValue("yawRateUsed", elemName);
				return;
			}
			if (mValue == (int)_YAWRATENOTUSED)
			{
				buffer.EncodeNamedValue("yawRateNotUsed", elemName);
				return;
			}
			if (mValue == (int)_UNAVAILABLE)
			{
				buffer.EncodeNamedValue("unavailable", elemName);
				return;
			}
			{
				base.Encode(buffer, elemName);
			}
		}
		
		/// <summary>
		/// Compares names exactly and with case, and returns __UNDEFINED for anything else. A null
		/// argument is not guarded against here.
		/// </summary>
		public static int ParseValue(String value_)
		{
			if (value_.Equals("yawRateUsed"))
			{
				return _YAWRATEUSED;
			}
			if (value_.Equals("yawRateNotUsed"))
			{
				return _YAWRATENOTUSED;
			}
			if (value_.Equals("unavailable"))
			{
				return _UNAVAILABLE;
			}
			return __UNDEFINED;
		}
		
		/// <summary>
		/// A single shared decoder that returns the shared instances through ValueOf, so decoding
		/// creates no new enumeration objects.
		/// </summary>
		public static readonly Decoder DECODER = new Decoder();
		
		public class Decoder : Asn1PerDecoder, Asn1XerDecoder
		{
			
			public Asn1Type Decode(Asn1PerDecodeBuffer buffer) { return CurvatureCalculationMode.ValueOf(CurvatureCalculationMode.DecodeEnumValue(buffer)); }
			
			
			/// <summary>
			/// In non-group mode the reader starts on the wrapper element and must find exactly one
			/// empty named child, then the wrapper's end tag. In group mode it starts on the named
			/// child itself. Either way, the final Read moves past the last tag it consumed.
			/// </summary>
			public Asn1Type Decode(XmlReader reader, bool asGroup)
			{
				CurvatureCalculationMode val_;
				if (!asGroup)
				{
					if (reader.IsEmptyElement)
						throw new Asn1Exception("unexpected empty element");
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");

					if (reader.NodeType != XmlNodeType.Element)
						throw new Asn1Exception("empty element content");
				}
				
				String s = reader.LocalName;
				if (!reader.IsEmptyElement)
				{
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");

					if (reader.NodeType != XmlNodeType.EndElement)
						throw new Asn1Exception("non-empty element content");
				}
				
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");
					
					if (reader.NodeType != XmlNodeType.EndElement)
						throw new Asn1Exception("end of element content expected");
				}
				
				reader.Read();
				Int32 enumValue = CurvatureCalculationMode.ParseValue(s);
				val_ = CurvatureCalculationMode.ValueOf(enumValue);
				return val_;
			}
		}
	}



	/// <summary>
	/// A non-extensible enumeration of eight values. Unlike CurvatureCalculationMode, an unknown
	/// index or name makes ValueOf throw rather than return an undefined instance.
	/// </summary>
	public class CurvatureConfidence : Asn1Enumerated
	{
		public const int _ONEPERMETER_0_00002 = 0;
		public const int _ONEPERMETER_0_0001 = 1;
		public const int _ONEPERMETER_0_0005 = 2;
		public const int _ONEPERMETER_0_002 = 3;
		public const int _ONEPERMETER_0_01 = 4;
		public const int _ONEPERMETER_0_1 = 5;
		public const int _OUTOFRANGE = 6;
		public const int _UNAVAILABLE = 7;

		static CurvatureConfidence _onePerMeter_0_00002 = new CurvatureConfidence(_ONEPERMETER_0_00002);
		static CurvatureConfidence _onePerMeter_0_0001 = new CurvatureConfidence(_ONEPERMETER_0_0001);
		static CurvatureConfidence _onePerMeter_0_0005 = new CurvatureConfidence(_ONEPERMETER_0_0005);
		static CurvatureConfidence _onePerMeter_0_002 = new CurvatureConfidence(_ONEPERMETER_0_002);
		static CurvatureConfidence _onePerMeter_0_01 = new CurvatureConfidence(_ONEPERMETER_0_01);
		static CurvatureConfidence _onePerMeter_0_1 = new CurvatureConfidence(_ONEPERMETER_0_1);
		static CurvatureConfidence _outOfRange = new CurvatureConfidence(_OUTOFRANGE);
		static CurvatureConfidence _unavailable = new CurvatureConfidence(_UNAVAILABLE);

		static CurvatureConfidence()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		protected CurvatureConfidence(System.Int32 value_) : base(value_) {}

		public static CurvatureConfidence onePerMeter_0_00002() { return _onePerMeter_0_00002; }

		public static CurvatureConfidence onePerMeter_0_0001() { return _onePerMeter_0_0001; }

		public static CurvatureConfidence onePerMeter_0_0005() { return _onePerMeter_0_0005; }

		public static CurvatureConfidence onePerMeter_0_002() { return _onePerMeter_0_002; }

		public static CurvatureConfidence onePerMeter_0_01() { return _onePerMeter_0_01; }

		public static CurvatureConfidence onePerMeter_0_1() { return _onePerMeter_0_1; }

		public static CurvatureConfidence outOfRange() { return _outOfRange; }

		public static CurvatureConfidence unavailable() { return _unavailable; }
		
		public String AsnTypeName
		{
			get
			{
				return "CurvatureConfidence";
			}
		}
		
		/// <summary>
		/// Maps 0 to 7 to the shared instances and throws Asn1InvalidEnumException for anything
		/// else, including the -999 that ParseValue gives for an unknown name.
		/// </summary>
		public static CurvatureConfidence ValueOf(Int32 _value)
		{
			switch (_value)
			{
				case 0:     return onePerMeter_0_00002();
				case 1:     return onePerMeter_0_0001();
				case 2:     return onePerMeter_0_0005();
				case 3:     return onePerMeter_0_002();
				case 4:     return onePerMeter_0_01();
				case 5:     return onePerMeter_0_1();
				case 6:     return outOfRange();
				case 7:     return unavailable();
				default: throw new Asn1InvalidEnumException(_value);
			}
		}
		
		/// <summary>
		/// There is no extension bit. The whole value is a constrained number with range argument
		/// 8, and the switch turns indexes 0 to 7 into the matching constants.
		/// </summary>
		public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
		{
			int ret;

            int ui = (int)buffer.DecodeConsWholeNumber(8);
            switch (ui)
            {
                case 0:
                    ret = _ONEPERMETER_0_00002;
                    break;
                case 1:
                    ret = _ONEPERMETER_0_0001;
                    break;
                case 2:
                    ret = _ONEPERMETER_0_0005;
                    break;
                case 3:
                    ret = _ONEPERMETER_0_002;
                    break;
                case 4:
                    ret = _ONEPERMETER_0_01;
                    break;
                case 5:
                    ret = _ONEPERMETER_0_1;
                    break;
                case 6:
                    ret = _OUTOFRANGE;
                    break;
                case 7:
                    ret = _UNAVAILABLE;
                    break;
                default:
                    throw new Asn1InvalidEnumException(ui);
            }
			buffer.TypeCode = (short)10;
			
			return ret;
		}

        /// <summary>
        /// Writes only the constrained number with range argument 8, matching DecodeEnumValue; a
        /// value outside 0 to 7 throws before anything is written.
        /// </summary>
        public override void Encode(Asn1PerEncodeBuffer buffer)
        {
            int encodeValue;
			switch (base.mValue)
			{
				case _ONEPERMETER_0_00002 : 
					encodeValue = _ONEPERMETER_0_00002;
					break;
				case _ONEPERMETER_0_0001 : 
					encodeValue = _ONEPERMETER_0_0001;
					break;
				case _ONEPERMETER_0_0005 : 
					encodeValue = _ONEPERMETER_0_0005;
					break;
				case _ONEPERMETER_0_002 : 
					encodeValue = _ONEPERMETER_0_002;
					break;
				case _ONEPERMETER_0_01 : 
					encodeValue = _ONEPERMETER_0_01;
					break;
				case _ONEPERMETER_0_1 : 
					encodeValue = _ONEPERMETER_0_1;
					break;
				case _OUTOFRANGE : 
					encodeValue = _OUTOFRANGE;
					break;
				case _UNAVAILABLE : 
					encodeValue = _UNAVAILABLE;
					break;
				default : 
					throw new Asn1InvalidEnumException(mValue);
			}
			buffer.EncodeConsWholeNumber(encodeValue, 8);
		}
		
		/// <summary>
		/// Validates the value before choosing an element name, so a value outside 0 to 7 throws
		/// before the encoder writes anything. Each valid value is then written as its hyphenated
		/// named-value element.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			if (Value != _ONEPERMETER_0_00002 &&
				Value != _ONEPERMETER_0_0001 &&
				Value != _ONEPERMETER_0_0005 &&
				Value != _ONEPERMETER_0_002 &&
				Value != _ONEPERMETER_0_01 &&
				Value != _ONEPERMETER_0_1 &&
				Value != _OUTOFRANGE &&
				Value != _UNAVAILABLE)
				throw new Asn1InvalidEnumException(Value);

			if (elemName == null)
				elemName = "CurvatureConfidence";

			if (mValue == (int)_ONEPERMETER_0_00002)
			{
				buffer.EncodeNamedValue("onePerMeter-0-00002", elemName);
				return;
			}
			if (mValue == (int)_ONEPERMETER_0_0001)
			{
				buffer.EncodeNamedValue("onePerMeter-0-0001", elemName);
				return;
			}
			if (mValue == (int)_ONEPERMETER_0_0005)
			{
				buffer.EncodeNamedValue("onePerMeter-0-0005", elemName);
				return;
			}
			if (mValue == (int)_ONEPERMETER_0_002)
			{
				buffer.EncodeNamedValue("onePerMeter-0-002", elemName);
				return;
			}
			if (mValue == (int)_ONEPERMETER_0_01)
			{
				buffer.EncodeNamedValue("onePerMeter-0-01", elemName);
				return;
			}
			if (mValue == (int)_ONEPERMETER_0_1)
			{
				buffer.EncodeNamedValue("onePerMeter-0-1", elemName);
				return;
			}
			if (mValue == (int)_OUTOFRANGE)
			{
				buffer.EncodeNamedValue("outOfRange", elemName);
				return;
			}
			if (mValue == (int)_UNAVAILABLE)
			{
				buffer.EncodeNamedValue("unavailable", elemName);
				return;
			}
			{
				base.Encode(buffer, elemName);
			}
		}
		
		/// <summary>
		/// Names use hyphens where the constants use underscores. For example, "onePerMeter-0-01"
		/// gives 4, while "onePerMeter_0_01" is unknown and gives -999.
		/// </summary>
		public static int ParseValue(String value_)
		{
			if (value_.Equals("onePerMeter-0-00002"))
			{
				return _ONEPERMETER_0_00002;
			}
			if (value_.Equals("onePerMeter-0-0001"))
			{
				return _ONEPERMETER_0_0001;
			}
			if (value_.Equals("onePerMeter-0-0005"))
			{
				return _ONEPERMETER_0_0005;
			}
			if (value_.Equals("onePerMeter-0-002"))
			{
				return _ONEPERMETER_0_002;
			}
			if (value_.Equals("onePerMeter-0-01"))
			{
				return _ONEPERMETER_0_01;
			}
			if (value_.Equals("onePerMeter-0-1"))
			{
				return _ONEPERMETER_0_1;
			}
			if (value_.Equals("outOfRange"))
			{
				return _OUTOFRANGE;
			}
			if (value_.Equals("unavailable"))
			{
				return _UNAVAILABLE;
			}

			return -999;
		}
		
		public static readonly Decoder DECODER = new Decoder();
		
		public class Decoder : Asn1PerDecoder, Asn1XerDecoder
		{
			
			public Asn1Type Decode(Asn1PerDecodeBuffer buffer) { return CurvatureConfidence.ValueOf(CurvatureConfidence.DecodeEnumValue(buffer)); }
			
			
			/// <summary>
			/// Follows the same reader path as CurvatureCalculationMode.Decoder. The only
			/// difference is that an unknown child name ends in Asn1InvalidEnumException from
			/// ValueOf.
			/// </summary>
			public Asn1Type Decode(XmlReader reader, bool asGroup)
			{
				CurvatureConfidence val_;
				if (!asGroup)
				{
					if (reader.IsEmptyElement)
						throw new Asn1Exception("unexpected empty element");
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");

					if (reader.NodeType != XmlNodeType.Element)
						throw new Asn1Exception("empty element content");
				}
				
				String s = reader.LocalName;
				if (!reader.IsEmptyElement)
				{
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");

					if (reader.NodeType != XmlNodeType.EndElement)
						throw new Asn1Exception("non-empty element content");
				}
				
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if ((reader.NodeType != XmlNodeType.Element) && (reader.NodeType != XmlNodeType.EndElement))
						throw new XmlException("tag expected");
					
					if (reader.NodeType != XmlNodeType.EndElement)
						throw new Asn1Exception("end of element content expected");
				}
				
				reader.Read();
				Int32 enumValue = CurvatureConfidence.ParseValue(s);
				val_ = CurvatureConfidence.ValueOf(enumValue);
				return val_;
			}
		}
	}



	/// <summary>
	/// An integer limited to the range from -30000 to 30001, with the lower bound passed to the
	/// runtime for PER and checked directly for XER. Within that range, -30000 and 30000 are the
	/// two extremes and 30001 is a separate named value, unavailable.
	/// </summary>
	public class CurvatureValue : Asn1Integer, Asn1XerDecodeMethod
	{
		public const int reciprocalOf1MeterRadiusToRight   = -30000;
		public const int straight                          = 0;
		public const int reciprocalOf1MeterRadiusToLeft    = 30000;
		public const int unavailable                       = 30001;
		
		static CurvatureValue()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public CurvatureValue() : base() { }

		public CurvatureValue(System.Int64 value_) : base(value_) { }
		
		public String AsnTypeName
		{
			get
			{
				return "CurvatureValue";
			}
		}
		
		/// <summary>
		/// Passes the lower and upper bounds to the base Asn1Integer, which does the constrained
		/// PER read.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, reciprocalOf1MeterRadiusToRight, unavailable);
		}
		
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, reciprocalOf1MeterRadiusToRight, unavailable);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!(reader.IsStartElement()))
				throw new Asn1Exception("start tag expected");
			
			Decode(reader, false);
		}

		/// <summary>
		/// Reads the element text, parses it, and only then checks the range, so the parsed value
		/// is stored even when the check throws. For example, text 30002 sets mValue and then
		/// raises Asn1ConsVioException. The asGroup flag is not used.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
			if (mValue < reciprocalOf1MeterRadiusToRight || mValue > unavailable)
				throw new Asn1ConsVioException("mValue", mValue);
		}

		/// <summary>
		/// Checks the same bounds before writing, so an out-of-range value never reaches the base
		/// encoder.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			if (mValue < reciprocalOf1MeterRadiusToRight || mValue > unavailable)
				throw new Asn1ConsVioException("mValue", mValue);

            base.Encode(buffer, elemName);
		}
	}


	/// <summary>
	/// An integer from 0 to 255. Only 0 to 4 have named constants, so values from 5 to 255, such as
	/// 200, pass every check here without a name.
	/// </summary>
	public class DangerousEndOfQueueSubCauseCode : Asn1Integer, Asn1XerDecodeMethod
	{
		public const int unavailable                           = 0;
		public const int suddenEndOfQueue                      = 1;
		public const int queueOverHill                         = 2;
		public const int queueAroundBend                       = 3;
		public const int queueInTunnel                         = 4;
		
		static DangerousEndOfQueueSubCauseCode()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public DangerousEndOfQueueSubCauseCode() : base() { }

		public DangerousEndOfQueueSubCauseCode(System.Int64 value_) : base(value_) { }
		
		public String AsnTypeName
		{
			get
			{
				return "DangerousEndOfQueueSubCauseCode";
			}
		}
		
		/// <summary>
		/// Uses the unavailable constant, 0, as the PER lower bound, with 255 as the upper bound.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, unavailable, 255);
		}
		
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, unavailable, 255);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!(reader.IsStartElement()))
				throw new Asn1Exception("start tag expected");
			
			Decode(reader, false);
		}

		/// <summary>
		/// Like CurvatureValue, it parses the text before the range check, so for example -1 or 256
		/// is stored first and then rejected with Asn1ConsVioException.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			String s = reader.ReadElementContentAsString();
			DecodeXER(s, null);
			if (mValue < unavailable || mValue > 255)
				throw new Asn1ConsVioException("mValue", mValue);
		}

		public override void Encode(Asn1XerEncoder buffer, String elemName)
		{
			if (mValue < unavailable || mValue > 255)
				throw new Asn1ConsVioException("mValue", mValue);

            base.Encode(buffer, elemName);
		}
	}

}
