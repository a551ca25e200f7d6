/*
 * Defines ASN.1 value classes that encode and decode themselves in both PER (bit-packed buffers)
 * and XER (XML readers and writers): an extensible positioning-solution enumeration, a fixed
 * 20-bit occupant-flag string, an extensible list of pillar positions, and three range-limited
 * integers. Every class calls Asn1Type._SetKey2 with the same key in its static constructor. For
 * PER, each class writes or reads its bounds or extension bit in the same order on both sides. For
 * XER, the integer and bit-string classes check their range after parsing and before writing.
 * Every XML entry point except the enumeration's is a DecodeDocument that finds the first start
 * tag and then decodes it in non-group mode. The enumeration uses a nested Decoder instead.
 */
using Com.Garlabex.Asn1.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Spatem
{
	/// <summary>
	/// Enumeration with six known codes, 0 to 5, plus one undefined instance. The factory methods
	/// and ValueOf return the same static instances on every call, so decoding does not allocate a
	/// new object for each value.
	/// </summary>
	public class PositioningSolutionType : Asn1Enumerated
	{
		public const int _NOPOSITIONINGSOLUTION = 0;

		public const int _SGNSS = 1;

		public const int _DGNSS = 2;

		public const int _SGNSSPLUSDR = 3;

		public const int _DGNSSPLUSDR = 4;

		public const int _DR = 5;

		/// <summary>
		/// Sentinel code. ParseValue returns it for unknown names, and DecodeEnumValue returns it
		/// for extension values. Encode refuses to write it.
		/// </summary>
		public const int __UNDEFINED = -999;

		private static PositioningSolutionType _noPositioningSolution = new PositioningSolutionType(0);

		private static PositioningSolutionType _sGNSS = new PositioningSolutionType(1);

		private static PositioningSolutionType _dGNSS = new PositioningSolutionType(2);

		private static PositioningSolutionType _sGNSSplusDR = new PositioningSolutionType(3);

		private static PositioningSolutionType _dGNSSplusDR = new PositioningSolutionType(4);

		private static PositioningSolutionType _dR = new PositioningSolutionType(5);

		private static PositioningSolutionType __undefined = new PositioningSolutionType(-999);

		/// <summary>
		/// Decoder has no fields, so this one shared instance serves both PER and XER decoding. It
		/// builds its results through ValueOf.
		/// </summary>
		public static readonly PositioningSolutionType.Decoder DECODER = new PositioningSolutionType.Decoder();

		public string AsnTypeName
		{
			get
			{
				return "PositioningSolutionType";
			}
		}

		static PositioningSolutionType()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		protected PositioningSolutionType(int value_) : base(value_)
		{
		}

		public static PositioningSolutionType noPositioningSolution()
		{
			return PositioningSolutionType._noPositioningSolution;
		}

		public static PositioningSolutionType sGNSS()
		{
			return PositioningSolutionType._sGNSS;
		}

		public static PositioningSolutionType dGNSS()
		{
			return PositioningSolutionType._dGNSS;
		}

		public static PositioningSolutionType sGNSSplusDR()
		{
			return PositioningSolutionType._sGNSSplusDR;
		}

		public static PositioningSolutionType dGNSSplusDR()
		{
			return PositioningSolutionType._dGNSSplusDR;
		}

		public static PositioningSolutionType dR()
		{
			return PositioningSolutionType._dR;
		}

		protected static PositioningSolutionType __undefined_()
		{
			return PositioningSolutionType.__undefined;
		}

		/// <summary>
		/// Any code outside 0 to 5 collapses to the single undefined instance, so the original
		/// number is lost. For example, ValueOf(7) returns the instance holding -999, not one
		/// holding 7.
		/// </summary>
		public static PositioningSolutionType ValueOf(int _value)
		{
			int num = _value;
			switch (num)
			{
			case 0:
				return PositioningSolutionType.noPositioningSolution();
			case 1:
				return PositioningSolutionType.sGNSS();
			case 2:
				return PositioningSolutionType.dGNSS();
			case 3:
				return PositioningSolutionType.sGNSSplusDR();
			case 4:
				return PositioningSolutionType.dGNSSplusDR();
			case 5:
				return PositioningSolutionType.dR();
			default:
				return PositioningSolutionType.__undefined_();
			}
		}

		/// <summary>
		/// Reads the extension bit first. When it is set, the index is taken as a small
		/// non-negative number and __UNDEFINED is returned, which ValueOf maps to the undefined
		/// instance. When it is clear, the value is constrained to 6 roots (0 to 5) and anything
		/// else throws.
		/// </summary>
		public static int DecodeEnumValue(Asn1PerDecodeBuffer buffer)
		{
			int num;
			bool flag = buffer.DecodeBit("extbit");
			int num2;
			if (flag)
			{
				// The index is read so that the buffer position moves past it, but its value is
				// not kept.
				num = buffer.DecodeSmallNonNegWholeNumber();
				num2 = __UNDEFINED;
			}
			else
			{
				// A constrained number over six values takes ceil(log2 6) = 3 bits under PER. For
				// example, 4 is read from the bits 100.
				num = (int)buffer.DecodeConsWholeNumber(6L);
				int num3 = num;
				switch (num3)
				{
				case 0:
					num2 = 0;
					break;
				case 1:
					num2 = 1;
					break;
				case 2:
					num2 = 2;
					break;
				case 3:
					num2 = 3;
					break;
				case 4:
					num2 = 4;
					break;
				case 5:
					num2 = 5;
					break;
				default:
					throw new Asn1InvalidEnumException((long)num);
				}
			}
			buffer.TypeCode = 10;
			return num2;
		}

		/// <summary>
		/// Mirror of DecodeEnumValue: values 0 to 5 go as a constrained number of 6 roots with the
		/// extension bit clear; any other value sets the extension bit and is written as a small
		/// non-negative number, except -999, which is rejected.
		/// </summary>
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			int num = 0;
			bool flag = false;
			// The switch keeps codes 0 to 5 in the root form. Every other code except the sentinel
			// goes through default and is sent as an extension. For example, a value of 8 writes
			// extension bit 1 followed by 8 as a small non-negative number.
			int mValue = this.mValue;
			int num2 = mValue;
			switch (num2)
			{
			case 0:
				num = 0;
				break;
			case 1:
				num = 1;
				break;
			case 2:
				num = 2;
				break;
			case 3:
				num = 3;
				break;
			case 4:
				num = 4;
				break;
			case 5:
				num = 5;
				break;
			default:
				if (mValue == __UNDEFINED)
				{
					throw new Asn1InvalidEnumException(mValue);
				}
				num = mValue;
				flag = true;
				break;
			}
			// The extension bit must come first, because DecodeEnumValue reads it before deciding
			// which of the two number forms follows.
			buffer.EncodeBit(flag, "extbit");
			if (flag)
			{
				buffer.EncodeSmallNonNegWholeNumber(num);
			}
			else
			{
				buffer.EncodeConsWholeNumber((long)num, 6L);
			}
		}

		/// <summary>
		/// Known codes are written as an empty child element named after the value inside elemName.
		/// For example, 2 gives a dGNSS child inside PositioningSolutionType, which is the shape
		/// the nested Decoder reads back. Codes outside 0 to 5 are passed to the base encoder.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null)
			{
				elemName = "PositioningSolutionType";
			}
			if (this.mValue == 0)
			{
				buffer.EncodeNamedValue("noPositioningSolution", elemName);
				return;
			}
			if (this.mValue == 1)
			{
				buffer.EncodeNamedValue("sGNSS", elemName);
				return;
			}
			if (this.mValue == 2)
			{
				buffer.EncodeNamedValue("dGNSS", elemName);
				return;
			}
			if (this.mValue == 3)
			{
				buffer.EncodeNamedValue("sGNSSplusDR", elemName);
				return;
			}
			if (this.mValue == 4)
			{
				buffer.EncodeNamedValue("dGNSSplusDR", elemName);
				return;
			}
			if (this.mValue == 5)
			{
				buffer.EncodeNamedValue("dR", elemName);
				return;
			}
			base.Encode(buffer, elemName);
		}

		/// <summary>
		/// Uses String.Equals, so the match is ordinal and case-sensitive ("dgnss" does not match).
		/// An unknown name returns -999 instead of throwing.
		/// </summary>
		public static int ParseValue(string value_)
		{
			if (value_.Equals("noPositioningSolution"))
			{
				return 0;
			}
			if (value_.Equals("sGNSS"))
			{
				return 1;
			}
			if (value_.Equals("dGNSS"))
			{
				return 2;
			}
			if (value_.Equals("sGNSSplusDR"))
			{
				return 3;
			}
			if (value_.Equals("dGNSSplusDR"))
			{
				return 4;
			}
			if (value_.Equals("dR"))
			{
				return 5;
			}
			return -999;
		}

		/// <summary>
		/// Pairs the PER and XER decode paths for the enumeration. Both paths end in ValueOf, so
		/// each returns one of the shared instances.
		/// </summary>
		public class Decoder : Asn1PerDecoder, Asn1XerDecoder
		{
			public Asn1Type Decode(Asn1PerDecodeBuffer buffer)
			{
				return PositioningSolutionType.ValueOf(PositioningSolutionType.DecodeEnumValue(buffer));
			}

			/// <summary>
			/// In non-group mode, the reader must be on the wrapper element. The method steps into
			/// it, requires a child start tag, and later requires the wrapper's end tag. In group
			/// mode, the reader is already on the child. For example, a wrapper holding an
			/// sGNSSplusDR child yields code 3.
			/// </summary>
			public Asn1Type Decode(XmlReader reader, bool asGroup)
			{
				if (!asGroup)
				{
					if (reader.IsEmptyElement)
					{
						throw new Asn1Exception("unexpected empty element");
					}
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
					{
						throw new XmlException("tag expected");
					}
					if (reader.NodeType != XmlNodeType.Element)
					{
						throw new Asn1Exception("empty element content");
					}
				}
				// The child's local name is the value, so it is saved here before later Read calls
				// move the reader off the element.
				string localName = reader.LocalName;
				// The child must carry no content. A non-empty child is accepted only when its
				// next node is its own end tag.
				if (!reader.IsEmptyElement)
				{
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
					{
						throw new XmlException("tag expected");
					}
					if (reader.NodeType != XmlNodeType.EndElement)
					{
						throw new Asn1Exception("non-empty element content");
					}
				}
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
					{
						throw new XmlException("tag expected");
					}
					if (reader.NodeType != XmlNodeType.EndElement)
					{
						throw new Asn1Exception("end of element content expected");
					}
				}
				// This final Read consumes the last tag of the value, so the reader ends just
				// after it for the caller.
				reader.Read();
				// An unrecognised name maps to -999 and then to the undefined instance, so unknown
				// XML names decode without an exception.
				int num = PositioningSolutionType.ParseValue(localName);
				return PositioningSolutionType.ValueOf(num);
			}
		}
	}
	/// <summary>
	/// Fixed-size bit string of 20 occupancy flags. The static fields give the bit index of five
	/// flags for each of four seat rows, so each index is 5 × (row − 1) + k. For example,
	/// row3MidOccupied is 5 × 2 + 2 = 12.
	/// </summary>
	public class PositionOfOccupants : Asn1BitString, Asn1XerDecodeMethod
	{
		public static readonly int row1LeftOccupied;

		public static readonly int row1RightOccupied;

		public static readonly int row1MidOccupied;

		public static readonly int row1NotDetectable;

		public static readonly int row1NotPresent;

		public static readonly int row2LeftOccupied;

		public static readonly int row2RightOccupied;

		public static readonly int row2MidOccupied;

		public static readonly int row2NotDetectable;

		public static readonly int row2NotPresent;

		public static readonly int row3LeftOccupied;

		public static readonly int row3RightOccupied;

		public static readonly int row3MidOccupied;

		public static readonly int row3NotDetectable;

		public static readonly int row3NotPresent;

		public static readonly int row4LeftOccupied;

		public static readonly int row4RightOccupied;

		public static readonly int row4MidOccupied;

		public static readonly int row4NotDetectable;

		public static readonly int row4NotPresent;

		public string AsnTypeName
		{
			get
			{
				return "PositionOfOccupants";
			}
		}

		/// <summary>
		/// The indexes are static readonly fields rather than constants, so they get their values
		/// here before any instance is used.
		/// </summary>
		static PositionOfOccupants()
		{
			PositionOfOccupants.row1LeftOccupied = 0;
			PositionOfOccupants.row1RightOccupied = 1;
			PositionOfOccupants.row1MidOccupied = 2;
			PositionOfOccupants.row1NotDetectable = 3;
			PositionOfOccupants.row1NotPresent = 4;
			PositionOfOccupants.row2LeftOccupied = 5;
			PositionOfOccupants.row2RightOccupied = 6;
			PositionOfOccupants.row2MidOccupied = 7;
			PositionOfOccupants.row2NotDetectable = 8;
			PositionOfOccupants.row2NotPresent = 9;
			PositionOfOccupants.row3LeftOccupied = 10;
			PositionOfOccupants.row3RightOccupied = 11;
			PositionOfOccupants.row3MidOccupied = 12;
			PositionOfOccupants.row3NotDetectable = 13;
			PositionOfOccupants.row3NotPresent = 14;
			PositionOfOccupants.row4LeftOccupied = 15;
			PositionOfOccupants.row4RightOccupied = 16;
			PositionOfOccupants.row4MidOccupied = 17;
			PositionOfOccupants.row4NotDetectable = 18;
			PositionOfOccupants.row4NotPresent = 19;
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PositionOfOccupants()
		{
			// Three bytes provide 24 bits of storage, which is enough for the 20 flags.
			this.mValue = new byte[3];
			this[20] = false;
			this.trimZeroBits = true;
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PositionOfOccupants(byte[] data) : this(data.Length * 8, data)
		{
		}

		public PositionOfOccupants(int numbits_, byte[] data) : base(numbits_, data)
		{
			this.trimZeroBits = true;
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PositionOfOccupants(bool[] bitValues) : base(bitValues)
		{
			this.trimZeroBits = true;
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PositionOfOccupants(string value_) : base(value_)
		{
			this.trimZeroBits = true;
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PositionOfOccupants(BitArray bitArray) : base(bitArray)
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		/// <summary>
		/// Equal lower and upper size bounds of 20 make this a fixed-size PER bit string, so no
		/// length field is read.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 20L, 20L);
		}

		/// <summary>
		/// IsStartElement skips leading non-content nodes, and the method throws if the first
		/// content node is not a start tag. The element is then decoded in non-group mode.
		/// </summary>
		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			this.Decode(reader, false);
		}

		public void Decode(XmlReader reader, bool asGroup)
		{
			// The element's text is parsed as the bit string. A shorter result has bit 19, the
			// last of the 20 indexes, set to false. For example, the text 101 gives a length of 3
			// and then triggers that write. More than 20 bits throws.
			string value = reader.ReadElementContentAsString();
			this.DecodeXER(value, null);
			if (this.Length < 20)
			{
				this.Set(19, false);
				return;
			}
			if (this.Length > 20)
			{
				throw new Asn1ConsVioException("Length", (long)this.Length);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 20L, 20L);
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null)
			{
				elemName = "PositionOfOccupants";
			}
			// The same length rule is applied before writing XML. Because it calls Set on this
			// object, a short string is changed by encoding it.
			if (this.Length < 20)
			{
				this.Set(19, false);
			}
			else if (this.Length > 20)
			{
				throw new Asn1ConsVioException("Length", (long)this.Length);
			}
			base.Encode(buffer, elemName);
		}
	}
	/// <summary>
	/// List of PosPillar values. Under PER, one to three elements use the root size range, and any
	/// other count is sent as an extension.
	/// </summary>
	public class PositionOfPillars : Asn1SeqOf, Asn1XerDecodeMethod
	{
		/// <summary>
		/// This is null after the default constructor. Encode, getLength and the XER encoder all
		/// read its Length, so it must be assigned first.
		/// </summary>
		public PosPillar[] elements;

		public string AsnTypeName
		{
			get
			{
				return "PositionOfPillars";
			}
		}

		static PositionOfPillars()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PositionOfPillars()
		{
			this.elements = null;
		}

		/// <summary>
		/// The slots start as null. Every slot must be filled before encoding, because Encode calls
		/// Encode on each element.
		/// </summary>
		public PositionOfPillars(int numRecords)
		{
			this.elements = new PosPillar[numRecords];
		}

		public PositionOfPillars(PosPillar[] elements_)
		{
			this.elements = elements_;
		}

		public int getLength()
		{
			return this.elements.Length;
		}

		/// <summary>
		/// Returns the live array rather than a copy, so changes through the result affect this
		/// list.
		/// </summary>
		public override Asn1Type[] GetElementValues()
		{
			Asn1Type[] result = this.elements;
			return result;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			// A clear extension bit means the length was written within the 1 to 3 range, which
			// takes two bits under PER. A set bit means an unconstrained length follows. A new
			// array replaces any earlier contents.
			bool flag = buffer.DecodeBit("extbit");
			int num;
			if (!flag)
			{
				buffer.SetSizeConstraint(1L, 3L);
				num = (int)buffer.DecodeLength();
			}
			else
			{
				num = (int)buffer.DecodeUnconsLength();
			}
			this.elements = new PosPillar[num];
			for (int i = 0; i < this.elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("elements", i);
				this.elements[i] = new PosPillar();
				this.elements[i].Decode(buffer);
				buffer.Context.EventDispatcher.EndElement("elements", i);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			bool flag;
			// For example, two pillars take the root form. Zero pillars, or four or more, set the
			// extension bit and write an unconstrained length, which is the same choice the PER
			// Decode makes when reading.
			if (this.elements.Length >= 1 && this.elements.Length <= 3)
			{
				flag = false;
			}
			else
			{
				flag = true;
			}
			buffer.EncodeBit(flag, "extbit");
			if (flag)
			{
				buffer.EncodeUnconsLength((long)this.elements.Length);
			}
			else
			{
				// The size constraint is set just before EncodeLength so that the length is
				// written against the 1 to 3 range, as Decode expects.
				buffer.SetSizeConstraint(1L, 3L);
				buffer.EncodeLength((long)this.elements.Length);
			}
			for (int i = 0; i < this.elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("element", i);
				this.elements[i].Encode(buffer);
				buffer.Context.EventDispatcher.EndElement("element", i);
			}
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			this.Decode(reader, false);
		}

		/// <summary>
		/// An empty non-group element yields an empty array, so no earlier contents remain. In
		/// group mode the loop stops at the first element that is not PosPillar
		/// and leaves the reader there for the caller. In non-group mode that element throws
		/// instead.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			// The loop runs in group mode or for a non-empty wrapper. An empty non-group wrapper
			// goes to the else branch.
			if (asGroup || !reader.IsEmptyElement)
			{
				if (!asGroup)
				{
					reader.Read();
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
					{
						throw new XmlException("tag expected");
					}
				}
				List<PosPillar> list = new List<PosPillar>();
				while (reader.NodeType == XmlNodeType.Element)
				{
					string localName = reader.LocalName;
					if (localName.Equals("PosPillar"))
					{
						PosPillar posPillar = new PosPillar();
						posPillar.Decode(reader, false);
						// After each pillar, MoveToContent skips whitespace so the loop condition
						// sees either the next element or the wrapper's end tag.
						reader.MoveToContent();
						if (reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement)
						{
							throw new XmlException("tag expected");
						}
						list.Add(posPillar);
					}
					else
					{
						if (asGroup)
						{
							break;
						}
						throw new Asn1XmlUnexpElemExc(localName);
					}
				}
				this.elements = list.ToArray();
				// In non-group mode, the reader must now be on the wrapper's end tag, which is
				// consumed. Any element still waiting here throws.
				if (!asGroup)
				{
					if (reader.NodeType == XmlNodeType.Element)
					{
						throw new Asn1XmlUnexpElemExc(reader.LocalName);
					}
					reader.Read();
					return;
				}
			}
			else
			{
				this.elements = new PosPillar[0];
				reader.Read();
			}
		}

		/// <summary>
		/// Each element is written as a PosPillar child, which is the only child name the XER
		/// Decode accepts. For example, the values 3 and 5 become two PosPillar children inside
		/// PositionOfPillars.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (elemName == null)
			{
				elemName = "PositionOfPillars";
			}
			buffer.EncodeStartElement(elemName);
			buffer.IncrLevel();
			for (int i = 0; i < this.elements.Length; i++)
			{
				buffer.Context.EventDispatcher.StartElement("elements[" + i.ToString() + "]", -1);
				this.elements[i].Encode(buffer, "PosPillar");
				buffer.Context.EventDispatcher.EndElement("elements[" + i.ToString() + "]", -1);
			}
			buffer.DecrLevel();
			buffer.EncodeEndElement(elemName);
		}
	}
	/// <summary>
	/// Integer limited to 1 to 127. Both named constants lie inside the range, with unavailable at
	/// the top, so it can be encoded.
	/// </summary>
	public class PosLonCarr : Asn1Integer, Asn1XerDecodeMethod
	{
		public const int oneCentimeter = 1;

		public const int unavailable = 127;

		public string AsnTypeName
		{
			get
			{
				return "PosLonCarr";
			}
		}

		static PosLonCarr()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PosLonCarr()
		{
		}

		public PosLonCarr(long value_) : base(value_)
		{
		}

		/// <summary>
		/// A range of 127 values takes ceil(log2 127) = 7 bits under PER. The value is stored as
		/// its offset from 1, so 127 is written as 126.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 1L, 127L);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			this.Decode(reader, false);
		}

		/// <summary>
		/// The range is checked after DecodeXER has stored the value, so a rejected value such as 0
		/// is already in mValue when the exception is raised.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			string value = reader.ReadElementContentAsString();
			this.DecodeXER(value, null);
			if (this.mValue < 1L || this.mValue > 127L)
			{
				throw new Asn1ConsVioException("mValue", this.mValue);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 1L, 127L);
		}

		/// <summary>
		/// The range is checked before anything is written, so a bad value produces no XML output.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (this.mValue < 1L || this.mValue > 127L)
			{
				throw new Asn1ConsVioException("mValue", this.mValue);
			}
			base.Encode(buffer, elemName);
		}
	}
	/// <summary>
	/// Integer limited to 1 to 30, with the constant unavailable at the top of the range. Thirty
	/// values take 5 bits under PER, for example 30 as the offset 29.
	/// </summary>
	public class PosPillar : Asn1Integer, Asn1XerDecodeMethod
	{
		public const int tenCentimeters = 1;

		public const int unavailable = 30;

		public string AsnTypeName
		{
			get
			{
				return "PosPillar";
			}
		}

		static PosPillar()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PosPillar()
		{
		}

		public PosPillar(long value_) : base(value_)
		{
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 1L, 30L);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			this.Decode(reader, false);
		}

		/// <summary>
		/// The check follows parsing, so an out-of-range value such as 31 is stored before the
		/// exception is thrown.
		/// </summary>
		public void Decode(XmlReader reader, bool asGroup)
		{
			string value = reader.ReadElementContentAsString();
			this.DecodeXER(value, null);
			if (this.mValue < 1L || this.mValue > 30L)
			{
				throw new Asn1ConsVioException("mValue", this.mValue);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 1L, 30L);
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (this.mValue < 1L || this.mValue > 30L)
			{
				throw new Asn1ConsVioException("mValue", this.mValue);
			}
			base.Encode(buffer, elemName);
		}
	}
	/// <summary>
	/// Integer limited to 0 to 255. The named constants cover only 0 to 4, but any value in the
	/// range is accepted on both paths.
	/// </summary>
	public class PostCrashSubCauseCode : Asn1Integer, Asn1XerDecodeMethod
	{
		public const int unavailable = 0;

		public const int accidentWithoutECallTriggered = 1;

		public const int accidentWithECallManuallyTriggered = 2;

		public const int accidentWithECallAutomaticallyTriggered = 3;

		public const int accidentWithECallTriggeredWithoutAccessToCellularNetwork = 4;

		public string AsnTypeName
		{
			get
			{
				return "PostCrashSubCauseCode";
			}
		}

		static PostCrashSubCauseCode()
		{
			Asn1Type._SetKey2(_ITS_ContainerValues._rtkey);
		}

		public PostCrashSubCauseCode()
		{
		}

		public PostCrashSubCauseCode(long value_) : base(value_)
		{
		}

		/// <summary>
		/// 256 possible values take 8 bits under PER. With a lower bound of 0, the offset equals
		/// the value, so 4 is written as 00000100.
		/// </summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			base.Decode(buffer, 0L, 255L);
		}

		public void DecodeDocument(XmlReader reader)
		{
			reader.Read();
			if (!reader.IsStartElement())
			{
				throw new Asn1Exception("start tag expected");
			}
			this.Decode(reader, false);
		}

		public void Decode(XmlReader reader, bool asGroup)
		{
			string value = reader.ReadElementContentAsString();
			this.DecodeXER(value, null);
			if (this.mValue < 0L || this.mValue > 255L)
			{
				throw new Asn1ConsVioException("mValue", this.mValue);
			}
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			base.Encode(buffer, 0L, 255L);
		}

		/// <summary>
		/// Checked before writing, in the same range as the PER bounds, so a value that passes here
		/// also fits the 8-bit PER form.
		/// </summary>
		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (this.mValue < 0L || this.mValue > 255L)
			{
				throw new Asn1ConsVioException("mValue", this.mValue);
			}
			base.Encode(buffer, elemName);
		}
	}
}
