/*
 * Holds the BIT STRING, OCTET STRING and character string values and codes them in PER, BER, XER
 * and OER. Each value keeps its contents in a public mValue field that the coding methods read and
 * replace. A PER method hands the buffer a size constraint only when the upper bound is below
 * 65536. Otherwise it asks DecodeFragments, EncodeFragments or its own length loop to fragment the
 * data. A PER decode leaves the value's universal tag number in buffer.TypeCode. A BER decode
 * either matches the universal tag or takes the caller's implicit length, and a BER encode returns
 * the number of octets it added.
 */
using System;
using System.Collections;
using System.Text;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> BIT STRING: numbits bits of mValue, most significant bit of octet 0 first.</summary>
	[Serializable]
	public class Asn1BitString : Asn1Type
	{
		/// <summary>
		/// May hold more octets than numbits needs; bits at or past numbits are never read, because
		/// Get returns false for them.
		/// </summary>
		public byte[] mValue;
		public int numbits;
		/// <summary> Set for named-bit types: trailing 0 bits are not sent (X.691 16.2).</summary>
		public bool trimZeroBits;

		public Asn1BitString()
		{
			mValue = new byte[0];
		}

		/// <summary>
		/// Keeps the caller's array itself, not a copy, and does not check numbits against its
		/// length.
		/// </summary>
		public Asn1BitString(int numbits_, byte[] data)
		{
			numbits = numbits_;
			mValue = data;
		}

		public Asn1BitString(bool[] bitValues)
		{
			// Sizes the array up front, for example 10 flags into 2 octets, so Set never has to
			// grow it.
			mValue = new byte[(bitValues.Length + 7) / 8];
			numbits = bitValues.Length;
			for (int i = 0; i < bitValues.Length; i++)
				Set(i, bitValues[i]);
		}

		/// <summary> From binary text such as "0101" or '0101'B.</summary>
		public Asn1BitString(string value) : this()
		{
			// DecodeXER clears mValue and numbits itself, then appends one bit for each digit.
			DecodeXER(value, null);
		}

		public Asn1BitString(BitArray bitArray)
		{
			mValue = new byte[(bitArray.Length + 7) / 8];
			numbits = bitArray.Length;
			for (int i = 0; i < bitArray.Length; i++)
				Set(i, bitArray[i]);
		}

		public virtual int Length
		{
			get { return numbits; }
		}

		/// <summary>
		/// Grows the array only when it is too short, keeping the old octets, and never shrinks it.
		/// numbits is set to nbits either way; for example Resize(12) needs 2 octets.
		/// </summary>
		private void Resize(int nbits)
		{
			int nbytes = (nbits + 7) / 8;
			if (mValue == null || mValue.Length < nbytes)
			{
				byte[] data = new byte[nbytes];
				if (mValue != null)
					Array.Copy(mValue, data, mValue.Length);
				mValue = data;
			}
			numbits = nbits;
		}

		/// <summary> Sets a bit, growing the string to bit + 1 bits when needed.</summary>
		public virtual void Set(int bit, bool value)
		{
			if (bit >= numbits)
				Resize(bit + 1);
			// Bit 10, for example, is in octet 1 under mask 0x80 >> 2 = 0x20.
			if (value)
				mValue[bit / 8] |= (byte) (0x80 >> (bit % 8));
			else
				mValue[bit / 8] &= (byte) ~(0x80 >> (bit % 8));
		}

		public virtual bool Get(int bit)
		{
			if (bit < 0 || bit >= numbits)
				return false;
			return (mValue[bit / 8] & (0x80 >> (bit % 8))) != 0;
		}

		/// <summary> Writing false one past the last bit fixes the length at that index.</summary>
		public bool this[int bit]
		{
			get { return Get(bit); }
			set
			{
				// A false write at or past the end sets the length to bit itself, so the index
				// stays one past the last bit. With 3 bits, this[5] = false gives a length of 5,
				// and Get(5) still returns false.
				if (!value && bit >= numbits)
					Resize(bit);
				else
					Set(bit, value);
			}
		}

		/// <summary> Number of bits sent: trailing zeros dropped when trimZeroBits, but never below lower.</summary>
		private int BitsToSend(long lower)
		{
			// Example: 8 bits 1010 0000 with trimZeroBits trim to 3, and with lower = 5 the count
			// is raised back to 5.
			int n = numbits;
			if (trimZeroBits)
			{
				while (n > 0 && !Get(n - 1))
					n--;
				if (n < lower)
					n = (int) lower;
			}
			return n;
		}

		private void Store(byte[] data, int nbits)
		{
			mValue = data;
			numbits = nbits;
			// A short array is zero-extended to hold nbits, keeping its contents.
			if (mValue.Length < (nbits + 7) / 8)
				Resize(nbits);
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, 0, long.MaxValue);
		}

		public virtual void Decode(Asn1PerDecodeBuffer buffer, long lower, long upper)
		{
			// At 65536 or more the length is sent unconstrained and long values are fragmented.
			if (upper < 65536)
				buffer.SetSizeConstraint(lower, upper);
			int nbits;
			// A unit of 1 makes every count a number of bits, and nbits returns the total.
			byte[] data = DecodeFragments(buffer, 1, upper >= 65536, out nbits);
			Store(data, nbits);
			buffer.TypeCode = UNIVERSAL_BITSTRING;
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, 0, long.MaxValue);
		}

		public virtual void Encode(Asn1PerEncodeBuffer buffer, long lower, long upper)
		{
			int n = BitsToSend(lower);
			if (n < lower || n > upper)
				throw new Asn1ConsVioException("BIT STRING length", n);
			byte[] data = mValue;
			// When lower forces more bits than the array holds, a longer copy is padded. For
			// example, 3 bits in 1 octet with lower 16 become a 2-octet copy, and mValue is left
			// untouched.
			if (data.Length * 8 < n)
			{
				data = new byte[(n + 7) / 8];
				Array.Copy(mValue, data, mValue.Length);
			}
			if (upper < 65536)
				buffer.SetSizeConstraint(lower, upper);
			EncodeFragments(buffer, data, n, 1, upper >= 65536);
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			// XER text drops trailing zero bits for named-bit types, just as PER does.
			StringBuilder sb = new StringBuilder(numbits);
			int n = BitsToSend(0);
			for (int i = 0; i < n; i++)
				sb.Append(Get(i) ? '1' : '0');
			EncodeXerText(buffer, elemName, "BIT_STRING", sb.ToString());
		}

		/// <summary> From binary text; white space, quotes and a trailing B are ignored.</summary>
		public override void DecodeXER(string buffer, string attrs = null)
		{
			// Each '0' or '1' appends one bit, so the text replaces the old value. For example,
			// "'101'B" gives 3 bits in octet 0xA0.
			mValue = new byte[0];
			numbits = 0;
			int bit = 0;
			foreach (char c in buffer)
			{
				if (c == '0' || c == '1')
					Set(bit++, c == '1');
				else if (!char.IsWhiteSpace(c) && c != '\'' && c != 'B')
					throw new Asn1Exception("invalid BIT STRING text: " + buffer);
			}
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder(numbits);
			for (int i = 0; i < numbits; i++)
				sb.Append(Get(i) ? '1' : '0');
			return sb.ToString();
		}

		public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			int len = explicitTagging ? MatchTag(buffer, Asn1Tag.UNIV, Asn1Tag.PRIM, UNIVERSAL_BITSTRING) : implicitLength;
			// The length includes the unused-bits octet, so a length below 1 cannot hold it.
			if (len < 1)
				throw new Asn1InvalidLengthException();
			int unused = buffer.ReadByte();
			byte[] data = new byte[len - 1];
			buffer.Read(data, 0, len - 1);
			// Example: len 3 with 4 unused bits gives 2 content octets and (3 - 1) * 8 - 4 = 12
			// bits.
			Store(data, (len - 1) * 8 - unused);
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			// Example: 12 bits take 2 octets, which leaves 2 * 8 - 12 = 4 unused bits. mValue must
			// hold at least nbytes octets for the copy.
			int nbytes = (numbits + 7) / 8;
			byte[] data = new byte[nbytes];
			Array.Copy(mValue, data, nbytes);
			// The contents go to the buffer before the unused-bits octet, and the tag and length
			// come last.
			buffer.Copy(data);
			buffer.Copy((byte) (nbytes * 8 - numbits));
			int len = nbytes + 1;
			// len already counts the contents and the unused-bits octet, and EncodeTagAndLength
			// adds its own octets to it.
			if (explicitTagging)
				len += buffer.EncodeTagAndLength(Asn1Tag.UNIV, Asn1Tag.PRIM, UNIVERSAL_BITSTRING, len);
			return len;
		}
	}

	/// <summary> OCTET STRING.</summary>
	[Serializable]
	public class Asn1OctetString : Asn1Type
	{
		public byte[] mValue;

		public Asn1OctetString()
		{
			mValue = new byte[0];
		}

		public Asn1OctetString(byte[] data)
		{
			// Keeps the caller's array itself, not a copy.
			mValue = data;
		}

		public Asn1OctetString(byte[] data, int offset, int nbytes)
		{
			mValue = new byte[nbytes];
			Array.Copy(data, offset, mValue, 0, nbytes);
		}

		/// <summary> From hexadecimal text.</summary>
		public Asn1OctetString(string value)
		{
			// mValue stays null until DecodeXER sets it; odd-length text throws first.
			DecodeXER(value, null);
		}

		public virtual int Length
		{
			get { return mValue.Length; }
		}

		public virtual bool Equals(byte[] value)
		{
			// A null array on either side compares unequal, even when both are null.
			if (value == null || mValue == null || value.Length != mValue.Length)
				return false;
			for (int i = 0; i < value.Length; i++)
				if (value[i] != mValue[i])
					return false;
			return true;
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, 0, long.MaxValue);
		}

		public virtual void Decode(Asn1PerDecodeBuffer buffer, long lower, long upper)
		{
			int n;
			if (upper < 65536)
				buffer.SetSizeConstraint(lower, upper);
			// A unit of 8 makes every count a number of octets; the total in n is not needed
			// because the array has that length.
			mValue = DecodeFragments(buffer, 8, upper >= 65536, out n);
			buffer.TypeCode = UNIVERSAL_OCTETSTRING;
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			// No bounds apply here: EncodeOctetString writes the count and the octets.
			buffer.EncodeOctetString(mValue, 0, mValue.Length);
		}

		public virtual void Encode(Asn1PerEncodeBuffer buffer, long lower, long upper)
		{
			// Bounds are checked before anything is written to the buffer.
			if (mValue.Length < lower || mValue.Length > upper)
				throw new Asn1ConsVioException("OCTET STRING length", mValue.Length);
			if (upper < 65536)
				buffer.SetSizeConstraint(lower, upper);
			buffer.EncodeOctetString(mValue, 0, mValue.Length);
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			EncodeXerText(buffer, elemName, "OCTET_STRING", ToString());
		}

		public virtual void DecodeXER(string buffer, string attrs, bool hexText)
		{
			DecodeXER(buffer, attrs);
		}

		/// <summary> From hexadecimal text; white space is ignored.</summary>
		public override void DecodeXER(string buffer, string attrs = null)
		{
			// Example: "0A 1b" becomes "0A1b", which converts to two octets.
			string hex = Asn1Util.StripWhitespace(buffer);
			if (hex.Length % 2 != 0)
				throw new Asn1Exception("invalid OCTET STRING text: " + buffer);
			mValue = Asn1RunTime.Asn1ConvertHexStringToByteArray(hex);
		}

		public override string ToString()
		{
			// BitConverter gives "0A-1B", and removing the dashes gives "0A1B" in uppercase.
			return BitConverter.ToString(mValue).Replace("-", "");
		}

		public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			int len = explicitTagging ? MatchTag(buffer, Asn1Tag.UNIV, Asn1Tag.PRIM, UNIVERSAL_OCTETSTRING) : implicitLength;
			mValue = new byte[len];
			buffer.Read(mValue, 0, len);
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			buffer.Copy(mValue);
			int len = mValue.Length;
			if (explicitTagging)
				len += buffer.EncodeTagAndLength(Asn1Tag.UNIV, Asn1Tag.PRIM, UNIVERSAL_OCTETSTRING, len);
			return len;
		}
	}

	/// <summary> Base of the character string types; typeCode is the universal tag number.</summary>
	[Serializable]
	public abstract class Asn1CharString : Asn1Type
	{
		public string mValue;
		/// <summary>
		/// The universal tag number of the concrete string type, used for buffer.TypeCode and for
		/// the BER tag.
		/// </summary>
		protected readonly short mTypeCode;

		protected Asn1CharString(short typeCode)
		{
			mTypeCode = typeCode;
			mValue = "";
		}

		protected Asn1CharString(string data, short typeCode)
		{
			mTypeCode = typeCode;
			mValue = data;
		}

		public virtual int Length
		{
			get { return mValue.Length; }
		}

		/// <summary> Known-multiplier string (X.691 30.5): length in characters, then each character.</summary>
		public virtual void Decode(Asn1PerDecodeBuffer buffer, Asn1CharSet charSet, long lower, long upper)
		{
			if (upper < 65536)
				buffer.SetSizeConstraint(lower, upper);
			// Each pass reads a length and then that many characters through charSet, which is
			// null for the unconstrained forms. When upper is 65536 or more, a count of 16384 or
			// more means another fragment follows: 16384 and then 5 give 16389 characters.
			StringBuilder sb = new StringBuilder();
			long len;
			do
			{
				len = buffer.DecodeLength();
				buffer.DecodeCharString((int) len, 8, 7, charSet, sb);
			}
			while (upper >= 65536 && len >= Asn1DecodeBitBuffer.ASN1_16K_BLOCK_SIZE);
			mValue = sb.ToString();
			// Bounds are checked once the whole string is assembled.
			if (mValue.Length < lower || mValue.Length > upper)
				throw new Asn1ConsVioException("string length", mValue.Length);
			buffer.TypeCode = mTypeCode;
		}

		public virtual void Encode(Asn1PerEncodeBuffer buffer, Asn1CharSet charSet, long lower, long upper)
		{
			int count = mValue.Length;
			if (count < lower || count > upper)
				throw new Asn1ConsVioException("string length", count);
			if (upper < 65536)
				buffer.SetSizeConstraint(lower, upper);
			// EncodeLength returns how many characters this pass covers, and the loop repeats
			// until every character is written. An empty string still runs one pass, so a zero
			// length is sent.
			int done = 0;
			do
			{
				int frag = (int) buffer.EncodeLength(count - done);
				buffer.EncodeCharString(mValue, frag, done, 8, 7, charSet);
				done += frag;
			}
			while (done < count);
			// Unconstrained strings end with EncodeLengthEOM.
			if (upper >= 65536)
				buffer.EncodeLengthEOM(count);
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			Decode(buffer, null, 0, long.MaxValue);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, null, 0, long.MaxValue);
		}

		public virtual void Decode(Asn1OerDecodeBuffer buffer)
		{
			// OER sends an octet count followed by the UTF-8 octets.
			mValue = Encoding.UTF8.GetString(buffer.DecodeLengthAndOctets());
		}

		public virtual void Encode(Asn1OerEncodeBuffer buffer)
		{
			byte[] data = Encoding.UTF8.GetBytes(mValue);
			buffer.EncodeLength(data.Length);
			buffer.Copy(data, 0, data.Length);
		}

		public virtual void Encode(Asn1BerOutputStream outs, bool explicitTagging)
		{
			// Encodes into a new buffer first, then writes the finished octets to the stream.
			Asn1BerEncodeBuffer buffer = new Asn1BerEncodeBuffer();
			Encode(buffer, explicitTagging);
			outs.Write(buffer.MsgCopy);
		}

		public virtual void Encode(Asn1PerOutputStream outs)
		{
			Encode(outs.buffer);
			outs.CheckSize(false);
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			EncodeXerText(buffer, elemName, GetType().Name, mValue);
		}

		public override void DecodeXER(string buffer, string attrs = null)
		{
			mValue = buffer;
		}

		public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			int len = explicitTagging ? MatchTag(buffer, Asn1Tag.UNIV, Asn1Tag.PRIM, mTypeCode) : implicitLength;
			byte[] data = new byte[len];
			buffer.Read(data, 0, len);
			// Each octet becomes one character; Encoding.ASCII maps octets above 0x7F to '?'.
			mValue = Encoding.ASCII.GetString(data);
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			// Encoding.ASCII likewise writes '?' for each character outside 7-bit ASCII.
			byte[] data = Encoding.ASCII.GetBytes(mValue);
			buffer.Copy(data);
			int len = data.Length;
			if (explicitTagging)
				len += buffer.EncodeTagAndLength(Asn1Tag.UNIV, Asn1Tag.PRIM, mTypeCode, len);
			return len;
		}

		public override string ToString()
		{
			return mValue;
		}
	}

	/// <summary> IA5String: 7 bits a character in unaligned PER.</summary>
	[Serializable]
	public class Asn1IA5String : Asn1CharString
	{
		public Asn1IA5String() : base(UNIVERSAL_IA5STRING)
		{
		}

		public Asn1IA5String(string data) : base(data, UNIVERSAL_IA5STRING)
		{
		}

		public virtual void Decode(Asn1PerDecodeBuffer buffer, long lower, long upper)
		{
			// A null charSet applies no permitted-alphabet constraint.
			Decode(buffer, null, lower, upper);
		}

		public virtual void Encode(Asn1PerEncodeBuffer buffer, long lower, long upper)
		{
			Encode(buffer, null, lower, upper);
		}
	}

	/// <summary> UTF8String: PER sends it as an unconstrained octet count and the UTF-8 octets.</summary>
	[Serializable]
	public class Asn1UTF8String : Asn1CharString
	{
		public Asn1UTF8String() : base(UNIVERSAL_UTF8STRING)
		{
		}

		public Asn1UTF8String(string data) : base(data, UNIVERSAL_UTF8STRING)
		{
		}

		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			mValue = DecodeUTF8(buffer);
		}

		public virtual void Decode(Asn1PerDecodeBuffer buffer, long lower, long upper)
		{
			mValue = DecodeUTF8(buffer);
			// The bounds count .NET characters after decoding, not octets: "é" takes 2 octets but
			// counts as 1.
			if (mValue.Length < lower || mValue.Length > upper)
				throw new Asn1ConsVioException("UTF8String length", mValue.Length);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			Encode(buffer, mValue);
		}

		public virtual void Encode(Asn1PerEncodeBuffer buffer, long lower, long upper)
		{
			// The same character count is checked before the UTF-8 octets are made.
			if (mValue.Length < lower || mValue.Length > upper)
				throw new Asn1ConsVioException("UTF8String length", mValue.Length);
			Encode(buffer, mValue);
		}

		public static string DecodeUTF8(Asn1PerDecodeBuffer buffer)
		{
			int n;
			// PER UTF8String always allows fragmentation, because no size constraint is set.
			byte[] data = DecodeFragments(buffer, 8, true, out n);
			buffer.TypeCode = UNIVERSAL_UTF8STRING;
			return Encoding.UTF8.GetString(data);
		}

		public static void Encode(Asn1PerEncodeBuffer buffer, string value)
		{
			byte[] data = Encoding.UTF8.GetBytes(value);
			buffer.EncodeOctetString(data, 0, data.Length);
		}

		public static string DecodeUTF8(Asn1OerDecodeBuffer buffer)
		{
			return Encoding.UTF8.GetString(buffer.DecodeLengthAndOctets());
		}

		public static void Encode(Asn1OerEncodeBuffer buffer, string value)
		{
			byte[] data = Encoding.UTF8.GetBytes(value);
			buffer.EncodeLength(data.Length);
			buffer.Copy(data, 0, data.Length);
		}

		public static string Decode(Asn1BerDecodeBuffer buffer, Asn1Tag tag, int implicitLength)
		{
			// A null tag means the caller has already read the tag and passes the length.
			int len = (tag != null) ? MatchTag(buffer, tag) : implicitLength;
			byte[] data = new byte[len];
			buffer.Read(data, 0, len);
			return Encoding.UTF8.GetString(data);
		}

		public static int Encode(Asn1BerEncodeBuffer buffer, Asn1Tag tag, string value)
		{
			byte[] data = Encoding.UTF8.GetBytes(value);
			buffer.Copy(data);
			int len = data.Length;
			// With a null tag only the content octets are counted.
			if (tag != null)
				len += buffer.EncodeTagAndLength(tag, len);
			return len;
		}

		public static void Encode(Asn1BerOutputStream outs, Asn1Tag tag, string value)
		{
			Asn1BerEncodeBuffer buffer = new Asn1BerEncodeBuffer();
			Encode(buffer, tag, value);
			outs.Write(buffer.MsgCopy);
		}

		public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			mValue = Decode(buffer, explicitTagging ? new Asn1Tag(Asn1Tag.UNIV, Asn1Tag.PRIM, UNIVERSAL_UTF8STRING) : null, implicitLength);
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			return Encode(buffer, explicitTagging ? new Asn1Tag(Asn1Tag.UNIV, Asn1Tag.PRIM, UNIVERSAL_UTF8STRING) : null, mValue);
		}
	}
}
