/*
 * Defines the abstract base of all ASN.1 values and the INTEGER, big INTEGER, ENUMERATED and
 * BOOLEAN value classes built on it. Each codec entry on the base throws an Asn1Exception that
 * names the runtime type and the codec, so a subclass supports only the codecs it overrides. The
 * short XER encode and BER decode overloads forward to the full ones, with a null element name or
 * with explicit tagging. Shared static helpers match BER tags, write escaped XER text elements and
 * read or write PER length-prefixed fields in fragments.
 */
using System;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> Base of every ASN.1 value. Each type overrides the codecs it supports.</summary>
	[Serializable]
	public abstract class Asn1Type
	{
		/// <summary>
		/// Universal tag numbers, matched by the BER decoders and stored in the decode buffer's
		/// TypeCode.
		/// </summary>
		public const short UNIVERSAL_BOOLEAN = 1, UNIVERSAL_INTEGER = 2, UNIVERSAL_BITSTRING = 3, UNIVERSAL_OCTETSTRING = 4;
		public const short UNIVERSAL_ENUMERATED = 10, UNIVERSAL_UTF8STRING = 12, UNIVERSAL_IA5STRING = 22;
		public const short OID_IRI_TAG = 35;

		/// <summary> Hands the generated module's runtime key to the runtime.</summary>
		public static void _SetKey2(byte[] key)
		{
			// A null key leaves the stored bytes as they were. A longer key is cut to the stored
			// array's length, and a shorter one overwrites only the leading bytes. Locking on the
			// array keeps concurrent callers from interleaving their copies.
			if (key == null)
				return;
			lock (Asn1RunTime.licKeyBytes)
				Array.Copy(key, Asn1RunTime.licKeyBytes, Math.Min(key.Length, Asn1RunTime.licKeyBytes.Length));
		}

		protected Asn1Exception NotSupported(string codec)
		{
			// GetType() gives the runtime subclass, so a missing codec is reported under its own
			// name, e.g. "Asn1Boolean has no BER coding".
			return new Asn1Exception(GetType().Name + " has no " + codec + " coding");
		}

		public virtual void Decode(Asn1PerDecodeBuffer buffer)
		{
			throw NotSupported("PER");
		}

		public virtual void Encode(Asn1PerEncodeBuffer buffer)
		{
			throw NotSupported("PER");
		}

		public virtual void Encode(Asn1XerEncoder buffer, string elemName)
		{
			throw NotSupported("XER");
		}

		public virtual void Encode(Asn1XerEncoder buffer)
		{
			// With a null element name, the types here fall back to their default element name.
			Encode(buffer, null);
		}

		/// <summary> Sets the value from its XER text.</summary>
		public virtual void DecodeXER(string buffer, string attrs = null)
		{
			throw NotSupported("XER text");
		}

		public virtual void DecodeXML(string buffer, string attrs)
		{
			// Unless overridden, XML text is decoded the same way as XER text.
			DecodeXER(buffer, attrs);
		}

		public virtual void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			throw NotSupported("BER");
		}

		public virtual void Decode(Asn1BerDecodeBuffer buffer)
		{
			// Explicit tagging makes the overload read and check the tag itself, so the implicit
			// length of 0 is never used.
			Decode(buffer, true, 0);
		}

		public virtual int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			throw NotSupported("BER");
		}

		/// <summary> Reads the next tag, which must be the given one; returns its length (-9999 for indefinite).</summary>
		public static int MatchTag(Asn1BerDecodeBuffer buffer, Asn1Tag tag)
		{
			return MatchTag(buffer, tag.mClass, tag.mForm, tag.mIDCode);
		}

		public static int MatchTag(Asn1BerDecodeBuffer buffer, short tagClass, short tagForm, int tagIDCode)
		{
			Asn1Tag tag = buffer.DecodeTag();
			// Equals compares only class and number. A tag whose form bit differs still passes,
			// and a mismatch reports the byte position.
			if (!tag.Equals(tagClass, tagForm, tagIDCode))
				throw new Asn1Exception("tag mismatch: expected [" + tagClass + " " + tagIDCode + "], found [" + tag.mClass + " " + tag.mIDCode + "] at byte " + buffer.ByteCount);
			return buffer.DecodeLength();
		}

		/// <summary> Writes the XER element elemName (or defaultName) holding text.</summary>
		protected static void EncodeXerText(Asn1XerEncoder buffer, string elemName, string defaultName, string text)
		{
			// A null name takes the default. An empty name writes the escaped text with no element
			// around it. The buffer must be an Asn1XmlXerEncoder, because the text goes through
			// its Copy.
			string name = elemName ?? defaultName;
			if (name.Length > 0)
				buffer.EncodeStartElement(name);
			((Asn1XmlXerEncoder) buffer).Copy(System.Security.SecurityElement.Escape(text));
			if (name.Length > 0)
				buffer.EncodeEndElement(name);
		}

		/// <summary> Reads the octets of a PER length-prefixed field, fragments included when the length is unconstrained.</summary>
		internal static byte[] DecodeFragments(Asn1PerDecodeBuffer buffer, int bitsPerUnit, bool mayFragment, out int count)
		{
			byte[] result = new byte[0];
			int totalBits = 0;
			long len;
			do
			{
				// Each pass reads one length determinant and appends len × bitsPerUnit bits right
				// after the bits already read. For example, with 7-bit units, a first length of 3
				// gives 21 bits in 3 octets, and a second fragment would start at octet 2, bit 5.
				len = buffer.DecodeLength();
				int nbits = (int) len * bitsPerUnit;
				// The array is regrown to the rounded-up octet count of all bits so far, and the
				// earlier octets are carried over.
				byte[] part = new byte[(totalBits + nbits + 7) / 8];
				Array.Copy(result, part, result.Length);
				if (nbits > 0)
					buffer.DecodeBitsToOctetArray(part, totalBits / 8, totalBits % 8, nbits, null);
				result = part;
				totalBits += nbits;
			}
			while (mayFragment && len >= Asn1DecodeBitBuffer.ASN1_16K_BLOCK_SIZE);
			// Every fragment adds a whole number of units, so this division is exact.
			count = totalBits / bitsPerUnit;
			return result;
		}

		/// <summary> Writes count units of value with PER length determinants, fragments included when the length is unconstrained.</summary>
		internal static void EncodeFragments(Asn1PerEncodeBuffer buffer, byte[] value, int count, int bitsPerUnit, bool mayFragment)
		{
			int done = 0;
			do
			{
				// EncodeLength returns how many units its determinant covers, which may be fewer
				// than requested. The loop writes those units from the current bit offset and goes
				// on until all are written. A count of 0 still writes one zero-length determinant.
				int frag = (int) buffer.EncodeLength(count - done);
				if (frag > 0)
					buffer.EncodeBits(value, 0, done * bitsPerUnit, frag * bitsPerUnit);
				done += frag;
			}
			while (done < count);
			// When fragmenting is allowed, the total count is passed once after all fragments.
			if (mayFragment)
				buffer.EncodeLengthEOM(count);
		}
	}

	/// <summary> INTEGER.</summary>
	[Serializable]
	public class Asn1Integer : Asn1Type
	{
		public long mValue;

		public Asn1Integer()
		{
		}

		public Asn1Integer(long value)
		{
			mValue = value;
		}

		/// <summary> Bits of the two's complement value without its redundant sign bits (at least 1).</summary>
		public static int GetBitCount(long value)
		{
			// Zero gets 1 bit. Any other value takes its count from Asn1GetNumBitsInLong.
			return (value == 0) ? 1 : Asn1RunTime.Asn1GetNumBitsInLong(value);
		}

		/// <summary> Bits of the value taken as unsigned (0 for 0).</summary>
		public static int GetUnsignedBitCount(long value)
		{
			// The value's bits are read as unsigned: 5 (binary 101) gives 3, and -1 gives 64.
			int n = 0;
			for (ulong v = (ulong) value; v != 0; v >>= 1)
				n++;
			return n;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			mValue = DecodeValue(buffer);
		}

		public virtual void Decode(Asn1PerDecodeBuffer buffer, long lower, long upper)
		{
			mValue = DecodeValue(buffer, lower, upper);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			EncodeValue(buffer, mValue);
		}

		public virtual void Encode(Asn1PerEncodeBuffer buffer, long lower, long upper)
		{
			EncodeValue(buffer, mValue, lower, upper);
		}

		/// <summary> Unconstrained whole number: octet count, then two's complement octets (X.691 12.2.4).</summary>
		public static long DecodeValue(Asn1PerDecodeBuffer buffer)
		{
			// The length counts the octets of the signed two's complement value that follows.
			int len = (int) buffer.DecodeLength();
			long value = buffer.DecodeInt(len, true);
			buffer.TypeCode = UNIVERSAL_INTEGER;
			return value;
		}

		/// <summary> Constrained (X.691 12.2.2) or, for upper long.MaxValue, semi-constrained (12.2.3) whole number.</summary>
		public static long DecodeValue(Asn1PerDecodeBuffer buffer, long lower, long upper)
		{
			long value;
			// An upper bound of long.MaxValue selects the semi-constrained form, a length plus an
			// unsigned offset from lower.
			if (upper == long.MaxValue)
			{
				int len = (int) buffer.DecodeLength();
				value = buffer.DecodeInt(len, false) + lower;
			}
			else
			{
				// The range holds upper - lower + 1 values. For example, with lower 10 and upper
				// 13 the range is 4, and a decoded offset of 2 yields 12.
				value = buffer.DecodeConsWholeNumber(upper - lower + 1) + lower;
				if (value < lower || value > upper)
					throw new Asn1ConsVioException("INTEGER", value);
			}
			buffer.TypeCode = UNIVERSAL_INTEGER;
			return value;
		}

		public static void EncodeValue(Asn1PerEncoder buffer, long value)
		{
			buffer.EncodeInt(value, true, true);
		}

		public static void EncodeValue(Asn1PerEncoder buffer, long value, long lower, long upper)
		{
			// The bounds are checked before either form is chosen, so an out-of-range value writes
			// nothing.
			if (value < lower || value > upper)
				throw new Asn1ConsVioException("INTEGER", value);
			if (upper == long.MaxValue)
			{
				long adjusted = value - lower;
				// A zero offset (e.g. value 5 with lower 5) is written as length 1 and a single
				// zero octet. This needs the buffer to be an Asn1PerEncodeBuffer, while other
				// offsets such as 295 for value 300 go through EncodeInt as unsigned.
				if (adjusted == 0)
				{
					((Asn1PerEncodeBuffer) buffer).EncodeLength(1);
					((Asn1PerEncodeBuffer) buffer).EncodeInt(0, 8);
				}
				else
					buffer.EncodeInt(adjusted, true, false);
			}
			else
				buffer.EncodeConsWholeNumber(value - lower, upper - lower + 1);
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			EncodeXerText(buffer, elemName, "INTEGER", mValue.ToString());
		}

		public override void DecodeXER(string buffer, string attrs = null)
		{
			long v;
			// Surrounding white space is trimmed, and only a leading sign is allowed, in the
			// invariant culture. "-7" parses, while "1,000" or a value past the long range raises
			// the exception.
			if (!long.TryParse(buffer.Trim(), System.Globalization.NumberStyles.AllowLeadingSign, System.Globalization.CultureInfo.InvariantCulture, out v))
				throw new Asn1Exception("invalid INTEGER text: " + buffer);
			mValue = v;
		}

		public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			// With implicit tagging, no tag is read and the caller's length is used.
			int len = explicitTagging ? MatchTag(buffer, Asn1Tag.UNIV, Asn1Tag.PRIM, UNIVERSAL_INTEGER) : implicitLength;
			mValue = Asn1RunTime.Asn1GetIntegerByteStringValue(buffer, len, true);
			buffer.TypeCode = UNIVERSAL_INTEGER;
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			// The content is encoded first, and its length sizes the tag and length that follow.
			// The result counts both.
			int len = buffer.EncodeIntValue(mValue);
			if (explicitTagging)
				len += buffer.EncodeTagAndLength(Asn1Tag.UNIV, Asn1Tag.PRIM, UNIVERSAL_INTEGER, len);
			return len;
		}

		public override string ToString()
		{
			return mValue.ToString();
		}
	}

	/// <summary> INTEGER values beyond 64 bits (licence data only).</summary>
	[Serializable]
	public class Asn1BigInteger : Asn1Type
	{
		public BigInteger mValue;

		public Asn1BigInteger()
		{
		}

		public Asn1BigInteger(BigInteger value)
		{
			mValue = value;
		}

		public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			int len = explicitTagging ? MatchTag(buffer, Asn1Tag.UNIV, Asn1Tag.PRIM, UNIVERSAL_INTEGER) : implicitLength;
			// Exactly len octets are read and handed to the BigInteger as its data.
			byte[] data = new byte[len];
			buffer.Read(data, 0, len);
			mValue = new BigInteger();
			mValue.SetData(data);
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			byte[] data = mValue.GetData();
			buffer.Copy(data);
			int len = data.Length;
			if (explicitTagging)
				len += buffer.EncodeTagAndLength(Asn1Tag.UNIV, Asn1Tag.PRIM, UNIVERSAL_INTEGER, len);
			return len;
		}

		public override string ToString()
		{
			// A value that was never set prints as an empty string.
			return (mValue == null) ? "" : mValue.ToString();
		}
	}

	/// <summary> ENUMERATED; the generated subclasses write their own PER bits.</summary>
	[Serializable]
	public class Asn1Enumerated : Asn1Type
	{
		public int mValue;

		public Asn1Enumerated()
		{
		}

		protected Asn1Enumerated(int value)
		{
			mValue = value;
		}

		/// <summary> An extension value this version does not know, kept as the open type it came in.</summary>
		protected Asn1Enumerated(Asn1OpenType value)
		{
			// -1 marks an extension value this version does not know, whose encoding is held in
			// mOpenValue.
			mValue = -1;
			mOpenValue = value;
		}

		protected Asn1OpenType mOpenValue;

		public virtual int Value
		{
			get { return mValue; }
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			// XER text here is the numeric value, not an identifier.
			EncodeXerText(buffer, elemName, "ENUMERATED", mValue.ToString());
		}

		public override void DecodeXER(string buffer, string attrs = null)
		{
			int v;
			if (!int.TryParse(buffer.Trim(), out v))
				throw new Asn1Exception("invalid ENUMERATED text: " + buffer);
			mValue = v;
		}

		public override string ToString()
		{
			return mValue.ToString();
		}
	}

	/// <summary> BOOLEAN.</summary>
	[Serializable]
	public class Asn1Boolean : Asn1Type
	{
		public bool mValue;

		public Asn1Boolean()
		{
		}

		public Asn1Boolean(bool value)
		{
			mValue = value;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			mValue = buffer.DecodeBit("BOOLEAN");
			buffer.TypeCode = UNIVERSAL_BOOLEAN;
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			buffer.EncodeBit(mValue, "BOOLEAN");
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			// EncodeNamedValue writes the value as an empty element, e.g.
			// <BOOLEAN><true/></BOOLEAN>.
			buffer.EncodeNamedValue(mValue ? "true" : "false", elemName ?? "BOOLEAN");
		}

		public override void DecodeXER(string buffer, string attrs = null)
		{
			// All white space is removed, then angle brackets and slashes are trimmed from the
			// ends. This way "<true/>", "true" and "1" all decode as true.
			string s = Asn1Util.StripWhitespace(buffer).Trim('<', '/', '>');
			if (s == "true" || s == "1")
				mValue = true;
			else if (s == "false" || s == "0")
				mValue = false;
			else
				throw new Asn1Exception("invalid BOOLEAN text: " + buffer);
		}

		public override string ToString()
		{
			return mValue ? "true" : "false";
		}
	}
}
