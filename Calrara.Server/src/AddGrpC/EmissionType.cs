/*
 * Models an extensible ASN.1 enumeration with six root values numbered 0 to 5, plus the sentinel
 * -999 for anything else, and encodes it in PER and XML. Values are shared static instances handed
 * out by the named factory methods and ValueOf; the constructor is protected. PER writes an
 * extension bit, then either the root index as a constrained whole number or an extension number
 * as a small non-negative number, and XML writes the value as a named element. The nested Decoder
 * exposes both decode paths through the runtime decoder interfaces, and DECODER holds one instance
 * of it.
 */
namespace AddGrpC {
	public class EmissionType : Com.Garlabex.Asn1.Runtime.Asn1Enumerated {
		public const int _EURO1 = 0;
		public const int _EURO2 = 1;
		public const int _EURO3 = 2;
		public const int _EURO4 = 3;
		public const int _EURO5 = 4;
		public const int _EURO6 = 5;
		/// <summary>
		/// This sentinel stands for values outside the six root values; DecodeEnumValue, ValueOf
		/// and ParseValue map unknown input to it, and PER Encode refuses to write it.
		/// </summary>
		public const int __UNDEFINED = -999;
		private static EmissionType _euro1 = new EmissionType((int)_EURO1);
		private static EmissionType _euro2 = new EmissionType((int)_EURO2);
		private static EmissionType _euro3 = new EmissionType((int)_EURO3);
		private static EmissionType _euro4 = new EmissionType((int)_EURO4);
		private static EmissionType _euro5 = new EmissionType((int)_EURO5);
		private static EmissionType _euro6 = new EmissionType((int)_EURO6);
		private static EmissionType __undefined = new EmissionType(__UNDEFINED);

		public string AsnTypeName {
			get {
				return "EmissionType";
			}
		}

		static EmissionType() {
			Com.Garlabex.Asn1.Runtime.Asn1Type._SetKey2(_AddGrpCValues._rtkey);
		}

		protected EmissionType(int value_) : base(value_) {
		}

		public static EmissionType euro1() {
			return _euro1;
		}

		public static EmissionType euro2() {
			return _euro2;
		}

		public static EmissionType euro3() {
			return _euro3;
		}

		public static EmissionType euro4() {
			return _euro4;
		}

		public static EmissionType euro5() {
			return _euro5;
		}

		public static EmissionType euro6() {
			return _euro6;
		}

		protected static EmissionType __undefined_() {
			return __undefined;
		}

		/// <summary>
		/// Any int other than 0 to 5, for example 7 or -1, yields the shared __undefined instance
		/// rather than null.
		/// </summary>
		public static EmissionType ValueOf(int _value) {
			EmissionType ret = null;
			do {
				switch (_value) {
				case _EURO1:
					ret = euro1();
					break;
				case _EURO2:
					ret = euro2();
					break;
				case _EURO3:
					ret = euro3();
					break;
				case _EURO4:
					ret = euro4();
					break;
				case _EURO5:
					ret = euro5();
					break;
				case _EURO6:
					ret = euro6();
					break;
				default:
					ret = __undefined_();
					break;
				}
			} while (false);
			return ret;
		}

		public static int DecodeEnumValue(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
			int idx;
			int val;
			bool extbit = buffer.DecodeBit("extbit");
			if (extbit) {
				// With the extension bit set, the small whole number is an extension index outside
				// the root, so the value is returned as __UNDEFINED.
				idx = buffer.DecodeSmallNonNegWholeNumber();
				val = __UNDEFINED;
			} else {
				// A root value travels as an index constrained to six possibilities and equal to
				// the value here, so index 3 decodes to _EURO4; an index of 6 or more raises
				// Asn1InvalidEnumException.
				idx = (int)buffer.DecodeConsWholeNumber(6);
				switch (idx) {
				case 0:
					val = _EURO1;
					break;
				case 1:
					val = _EURO2;
					break;
				case 2:
					val = _EURO3;
					break;
				case 3:
					val = _EURO4;
					break;
				case 4:
					val = _EURO5;
					break;
				case 5:
					val = _EURO6;
					break;
				default:
					throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(idx);
				}
			}
			buffer.TypeCode = 10;
			return val;
		}

		/// <summary>
		/// This is the mirror of DecodeEnumValue: _EURO5 writes extension bit false and index 4 in
		/// the constrained field, while a non-root value such as 8 writes bit true and then 8 as a
		/// small non-negative number.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer) {
			bool extbit = false;
			int idx;
			switch (mValue) {
			case _EURO1:
				idx = 0;
				break;
			case _EURO2:
				idx = 1;
				break;
			case _EURO3:
				idx = 2;
				break;
			case _EURO4:
				idx = 3;
				break;
			case _EURO5:
				idx = 4;
				break;
			case _EURO6:
				idx = 5;
				break;
			default:
				// Any value outside the root is written as an extension number equal to mValue;
				// __UNDEFINED (-999), being negative, is not a valid small non-negative number.
				if (mValue == __UNDEFINED) {
					throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidEnumException(mValue);
				}
				idx = (int)mValue;
				extbit = true;
				break;
			}
			buffer.EncodeBit(extbit, "extbit");
			if (extbit) {
				buffer.EncodeSmallNonNegWholeNumber(idx);
			} else {
				buffer.EncodeConsWholeNumber(idx, 6);
			}
		}

		/// <summary>
		/// Root values are written as the named values euro1 to euro6; any other value, including
		/// the sentinel, falls through to the base Asn1Enumerated encoder.
		/// </summary>
		public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1XerEncoder buffer, System.String elemName) {
			if (elemName == null) {
				elemName = "EmissionType";
			}
			if (mValue == _EURO1) {
				buffer.EncodeNamedValue(@"euro1", elemName);
				return;
			} else {
				if (mValue == _EURO2) {
					buffer.EncodeNamedValue(@"euro2", elemName);
					return;
				} else {
					if (mValue == _EURO3) {
						buffer.EncodeNamedValue(@"euro3", elemName);
						return;
					} else {
						if (mValue == _EURO4) {
							buffer.EncodeNamedValue(@"euro4", elemName);
							return;
						} else {
							if (mValue == _EURO5) {
								buffer.EncodeNamedValue(@"euro5", elemName);
								return;
							} else {
								if (mValue == _EURO6) {
									buffer.EncodeNamedValue(@"euro6", elemName);
									return;
								}
							}
						}
					}
				}
			}
			base.Encode(buffer, elemName);
		}

		/// <summary>
		/// The match is exact and case-sensitive, so unknown text such as EURO1 returns __UNDEFINED
		/// instead of throwing, and ValueOf then turns that into the shared undefined instance.
		/// </summary>
		public static int ParseValue(System.String value_) {
			if (value_.Equals(@"euro1")) {
				return _EURO1;
			} else {
				if (value_.Equals(@"euro2")) {
					return _EURO2;
				} else {
					if (value_.Equals(@"euro3")) {
						return _EURO3;
					} else {
						if (value_.Equals(@"euro4")) {
							return _EURO4;
						} else {
							if (value_.Equals(@"euro5")) {
								return _EURO5;
							} else {
								if (value_.Equals(@"euro6")) {
									return _EURO6;
								} else {
									return __UNDEFINED;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The decoder has no fields, so the single DECODER instance can be shared; both methods
		/// return the shared instances from ValueOf.
		/// </summary>
		public class Decoder : Com.Garlabex.Asn1.Runtime.Asn1PerDecoder, Com.Garlabex.Asn1.Runtime.Asn1XerDecoder {
			public Com.Garlabex.Asn1.Runtime.Asn1Type Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer) {
				return EmissionType.ValueOf(EmissionType.DecodeEnumValue(buffer));
			}

			/// <summary>
			/// Without asGroup, the reader starts on a wrapping element that must contain exactly
			/// one child element; with asGroup, it starts on the value element itself. Tracing
			/// &lt;w&gt;&lt;euro2/&gt;&lt;/w&gt; without asGroup: buf is euro2, the next tag must
			/// be the end of w, the final Read consumes it, and euro2() is returned.
			/// </summary>
			public Com.Garlabex.Asn1.Runtime.Asn1Type Decode(System.Xml.XmlReader reader, bool asGroup) {
 if (!asGroup) {
 if (reader.IsEmptyElement) {
 throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("unexpected empty element");
 }
 reader.Read();
 reader.MoveToContent();
 if (reader.NodeType != System.Xml.XmlNodeType.Element &&
 reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new System.Xml.XmlException("tag expected");
 }
 if (reader.NodeType != System.Xml.XmlNodeType.Element) {
 throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("empty element content");
 }
 }
 EmissionType ret;
 System.String buf = reader.LocalName;
 if (!reader.IsEmptyElement) {
 reader.Read();
 reader.MoveToContent();
 if (reader.NodeType != System.Xml.XmlNodeType.Element &&
 reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new System.Xml.XmlException("tag expected");
 }
 if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("non-empty element content");
 }
 }
 if (!asGroup) {
 reader.Read();
 reader.MoveToContent();
 if (reader.NodeType != System.Xml.XmlNodeType.Element &&
 reader.NodeType != System.Xml.XmlNodeType.EndElement) {
 throw new System.Xml.XmlException("tag expected");
 }
 if (reader.NodeType != System.Xml.XmlNodeType.EndElement) {
throw new Com.Garlabex.Asn1.Runtime.Asn1Exception("end of element content expected");
 }
 }
 // Consumes the wrapper's end tag, or in group mode the value element's end tag or the empty value
 // element itself.
 reader.Read();
 int val = EmissionType.ParseValue(buf);
 ret = EmissionType.ValueOf(val);
return ret;
 }
		}

		public static readonly EmissionType.Decoder DECODER = new EmissionType.Decoder();
	}
}
