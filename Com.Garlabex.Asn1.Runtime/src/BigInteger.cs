using System;

namespace Com.Garlabex.Asn1.Runtime {

	/// <summary> This class provides a simple implementation of ASN.1 INTEGER.
	/// Negative value is represented in two's complement form.
	/// </summary>
	[Serializable]
	public class BigInteger {
		/// <summary>
		/// Upper bound on the two's-complement byte count accepted by SetData; longer input throws
		/// Asn1Exception.
		/// </summary>
		internal const int MAX_BIG_INT_LEN = 100000;

		private const int UNIT_MASK = -1;

		private const int ADDRESS_BITS = 3;

		private const int BITS_PER_UNIT = 8;

		private const int BIT_INDEX_MASK = (1 << 3) - 1;
		/// <summary>
		/// Sign is -1, 0 or 1 and magnitude is the big-endian absolute value, first byte most
		/// significant. Neither field is serialized, so a deserialized instance has a null
		/// magnitude.
		/// </summary>
		[NonSerialized]
		internal int sign;
		[NonSerialized]
		internal byte[] magnitude;

		/// <summary>Constructs a BigInteger object with no value </summary>
		public BigInteger() {
			magnitude = new byte[0];
			sign = 0;
		}

		/// <summary> Constructs a BigInteger object with a given value and sign.
		/// 
		/// The first byte in value array is of highest significant.
		/// </summary>
		/// <param name="value">integer value </param>
		/// <param name="sign">sign information, -1, 0 or 1
		/// </param>
		public BigInteger(byte[] value, int sign) {
			// The array is kept by reference, not copied, so later changes by the caller show
			// through this value.
			magnitude = value;
			this.sign = sign;
		}

		/// <param name="value">decimal string representation
		/// </param>
		public BigInteger(System.String value) {
			// A leading "0x", "0b" or "0o" prefix overrides the decimal radix (see Init).
			Init(value, 10);
		}

		/// <param name="value">long integer value
		/// </param>
		public BigInteger(long value) : this(value.ToString()) {
		}

		/// <summary> Constructs a BigInteger object with its value a string of a given radix.
		/// For example, if the string rep is (2) format and string value is
		/// "100", the radix will be two and value will be 4.
		/// </summary>
		/// <param name="value">string representation
		/// </param>
		/// <param name="radix">radix, such as 2 or 8 or 10 or 16
		/// </param>
		public BigInteger(System.String value, int radix) {
			Init(value, radix);
		}

		/// <summary>
		/// Only index 2, 8, 10 and 16 of the next two tables hold nonzero entries; Init and
		/// ToString index them by radix.
		/// </summary>
		[NonSerialized]
		private static int[] byte_length_of_unit = new int[] {0, 0, 1024, 1624, 2048, 2378, 2648, 2875, 3072, 3247, 3402, 3543, 3672, 3790, 3899, 4001, 4096, 4186, 4271, 4350, 4426, 4498, 4567, 4633, 4696, 4756, 4814, 4870, 4923, 4975, 5025, 5074, 5120, 5166, 5210, 5253, 5295};
		/// <summary>
		/// Digits per parse or print group: 7 binary digits fit below 128, 2 octal below 64, 2
		/// decimal below 100 and 1 hex below 16.
		/// </summary>
		[NonSerialized]
		private static int[] max_char_per_unit = new int[] {0, 0, 7, 0, 0, 0, 0, 0, 2, 0, 2, 0, 0, 0, 0, 0, 1};
		/// <summary>
		/// Group base, equal to radix raised to the group width: 2^7=128, 8^2=64, 10^2=100,
		/// 16^1=16. Each stays below 256, so one group fits the byte multiplier of
		/// destructiveMulAdd.
		/// </summary>
		[NonSerialized]
		private static int[] max_unit_value = new int[] {0, 0, 128, 0, 0, 0, 0, 0, 64, 0, 100, 0, 0, 0, 0, 0, 16};

		/// <summary>Zero, type BigInteger </summary>
		public static readonly BigInteger ZERO = new BigInteger(0L);

		/// <summary>One, type BigInteger </summary>
		public static readonly BigInteger ONE = new BigInteger(1L);

		/// <summary>Ten, type BigInteger </summary>
		public static readonly BigInteger TEN = new BigInteger(10L);

		/// <summary>Clears sensitive data (BigInteger) from memory 
		/// (e.g. password, private key, etc)
		/// </summary>
		/// <returns> void
		/// </returns>
		public void SecureDelete() {
			// Zero the old buffer in place before dropping it, so the value does not stay in
			// memory under a reference someone else may still hold.
			if (this.magnitude != null && this.magnitude.Length != 0)
				for (int i = 0; i < this.magnitude.Length; i++)
					this.magnitude[i] = 0;
			this.magnitude = new byte[0];
			this.sign = 0;
		}

		/// <summary> Compares this with a long value for equality.
		/// </summary>
		/// <param name="value">value to compare.
		/// 
		/// </param>
		/// <returns> true if the two values are equal.
		/// </returns>
		public virtual bool Equals(long value) {
			return Equals(new BigInteger(value));
		}

		/// <summary> Compares this with another object for equality. The two objects are equal
		/// if and only if both of following cases is true, otherwise they are
		/// not equal;
		/// <ul>
		/// <li>value -- if value is not a BigInteger, return false; otherwise
		/// continue
		/// <li>magnitude -- if the bytes in the byte array are not equal - the
		/// number of bytes are equal 1-by-1.
		/// </ul>
		/// </summary>
		/// <param name="value">object to compare.
		/// 
		/// </param>
		/// <returns> true if the two objects are equal.
		/// </returns>
		public override bool Equals(System.Object value) {
			// Only the magnitudes are compared below, not the signs, so 5 and -5 compare equal
			// here.
			if (this == value)
				return true;

			BigInteger other = value as BigInteger;
				if (other == null)
					return false;
			if (magnitude.Length != other.magnitude.Length)
				return false;
			for (int i = 0; i < magnitude.Length; i++) {
				if (magnitude[i] != other.magnitude[i])
					return false;
			}
			return true;
		}

		/// <summary> Return a value that compares the two BigInteger objects;
		/// 
		/// </summary>
		/// <param name="value">The BigInteger to compare
		/// </param>
		/// <returns> [-1, 0, 1] -1 if less than;
		/// 0 if equal to;
		/// 1 if greater than.
		/// </returns>
		public virtual int CompareTo(BigInteger value) {
			if (this == value)
				return 0;

			// Differing signs decide on their own: -1 < 0 < 1.
			if (sign != value.sign)
			{
				return sign > value.sign ? 1 : -1;
			}

			// This assumes magnitudes without leading zero bytes; a longer array means a larger
			// absolute value, and multiplying by sign flips the order for negatives.
			if (magnitude.Length > value.magnitude.Length)
				return sign;

			if (magnitude.Length < value.magnitude.Length)
				return -sign;

			for (int i = 0; i < magnitude.Length; i++) {
				if (magnitude[i] > value.magnitude[i])
					return sign;
				if (magnitude[i] < value.magnitude[i])
					return -sign;
			}			
			return 0;
		}
		/// <summary> Return hash code.</summary>
		/// <returns> The hash code.
		/// </returns>
		public override int GetHashCode() {
			// Null magnitude occurs after deserialization; this falls back to the reference hash,
			// as it does for the empty (zero) magnitude below.
			if (magnitude == null) {
				return base.GetHashCode();
			}
			if (magnitude.Length == 0) {
				return base.GetHashCode();
			}
			int hash = 0;
			// Only the first 20 bytes are XORed, so the cost stays bounded for huge values; the
			// result always lies in 0..255.
			int length = magnitude.Length > 20 ? 20 : magnitude.Length;
			for (int i = 0; i < length; i++) {
				hash ^= magnitude[i];
			}
			return hash;
		}

		/// <summary> Cast a long to a BigInteger </summary>
		public static implicit operator BigInteger(long value) {
			return new BigInteger(value);
		}

		/// <summary> Initializes a BigInteger object with its value a string of a given radix.
		/// For example, if the string rep is (2) format and string value is
		/// "100", the radix will be two and value will be 4.
		/// </summary>
		/// <param name="val">string representation
		/// </param>
		/// <param name="radix">radix, such as 2 or 8 or 10 or 16
		/// </param>
		public void Init(System.String val, int radix) {
			// The minus sign is removed before the prefix check so "-0x1f" is recognised, then put
			// back at 225 for the sign scan.
			System.String sign = "";
			if (val[0] == '-') {
				val = val.Substring(1);
				sign = "-";
			}

			// check and handle prefix
			if (val.StartsWith("0x") == true)            // prefix for hexa...
			{
				radix = 16;
				val = val.Substring(2);
			} else if (val.StartsWith("0b") == true)     // prefix for binary...
			{
				radix = 2;
				val = val.Substring(2);
			} else if (val.StartsWith("0o") == true)     // prefix for octal...
			{
				radix = 8;
				val = val.Substring(2);
			}

			val = sign + val;
			
			int cursor = 0;
			int bound = val.Length;
			switch (radix) {
				
				case 2 : 
				case 16 : 
				case 10 : 
				case 8 : 
					if (val.Length == 0) {
						throw new System.FormatException("Zero length BigInteger");
					}
					break;
				
				default : 
					// Only radix 2, 8, 10 and 16 have group tables; anything else is rejected
					// here.
					throw new System.FormatException("Illegal radix: ");
				
			}
			this.sign = 1;
			// A '-' anywhere other than position 0 is rejected; "-" alone is a zero-length number.
			int index = val.IndexOf('-');
			if (index != - 1) {
				if (index == 0) {
					if (val.Length == 1) {
						throw new System.FormatException("Zero length BigInteger");
					}
					this.sign = - 1;
					cursor = 1;
				} else {
					throw new System.FormatException("Illegal embedded minus sign.");
				}
			}
			
			// Leading zeros are skipped so an all-zero string yields sign 0 with an empty
			// magnitude.
			while (cursor < bound && val[cursor] == '0') {
				cursor++;
			}
			
			if (cursor == bound) {
				this.sign = 0;
				this.magnitude = new byte[0];
				return ;
			}
			int numDigits = bound - cursor;
			// One byte per digit is always enough room, because each digit adds less than 8 bits;
			// the spare leading bytes are stripped at 290.
			this.magnitude = new byte[numDigits];
			// The leftover digits go in the first, shorter group so every later group is full
			// width. Example: 5 decimal digits "12345" gives groups "1", "23", "45".
			int firstGrpLen = numDigits % max_char_per_unit[radix];
			if (firstGrpLen == 0) {
				firstGrpLen = max_char_per_unit[radix];
			}
			System.String firstGroup = val.Substring(cursor, firstGrpLen);
			cursor += firstGrpLen;
			magnitude[magnitude.Length - 1] = System.Convert.ToByte(firstGroup, radix);
			if (magnitude[magnitude.Length - 1] < 0) {
				throw new System.FormatException("Illegal digit");
			}
			// Each later group is folded in as magnitude = magnitude * superRadix + group.
			// Example: "12345" gives 1, then 1*100+23 = 123, then 123*100+45 = 12345.
			int superRadix = max_unit_value[radix];
			byte groupVal = 0;
			while (cursor < val.Length) {
				firstGroup = val.Substring(cursor, (cursor + max_char_per_unit[radix]) - (cursor));
				cursor += max_char_per_unit[radix];
				groupVal = System.Convert.ToByte(firstGroup, radix);
				if (groupVal < 0) {
					throw new System.FormatException("Illegal digit");
				}
				destructiveMulAdd(this.magnitude, superRadix, groupVal);
			}
			this.magnitude = trustedStripLeadingZeroInts(this.magnitude);
			return ;
		}


		/// <summary> magnitude operator, a._add(b) --> returns new result.</summary>
		/// <param name="a">the parameter a for magnitude comparison.
		/// </param>
		/// <param name="b">the parameter b for magnitude comparison.
		/// </param>
		/// <returns> the magnitude sum of the absolute value
		/// </returns>
		private static byte[] add(byte[] a, byte[] b) {
			// The longer array is always made `a`, so `b` is aligned right against it with offset
			// skewOffset.
			byte[] skew;

			if (a.Length < b.Length) {
				skew = a;
				a = b;
				b = skew;
			}

			int aLongLength = a.Length;
			int bleng = b.Length;
			int skewOffset = aLongLength - bleng;
			skew = new byte[aLongLength];
			byte carry = 0;
			for (int i = aLongLength - 1; i >= 0; i--) {
				int j = i - skewOffset;
				if (j >= 0) {
					skew[i] = (byte) ((a[i] + b[j]) + carry);
					// The carry out of a byte is derived from its top bits. Both operands >= 128
					// always carry, both < 128 never carry, and with one of each the carry shows
					// as a clear top bit in the sum byte.
					if (a[i] >= 128 && b[j] >= 128) {
						carry = 1;
					} else if (a[i] < 128 && b[j] < 128) {
						carry = 0;
					} else if (skew[i] >= 128) {
						carry = 0;
					} else {
						carry = 1;
					}
				} else {
					skew[i] = (byte) (a[i] + carry);
					if (skew[i] == 0) {
						carry = 1;
					} else {
						carry = 0;
					}
				}
			}

			// A final carry grows the result by one leading byte of 1, e.g. FF + 01 gives 01 00.
			if (carry == 1) {
				byte[] ans = new byte[aLongLength + 1];
				System.Array.Copy((System.Array) skew, 0, (System.Array) ans, 1, aLongLength);
				ans[0] = 1;
				skew = ans;
			}
			return skew;
		}

		/// <summary> magnitude operator.</summary>
		/// <param name="a">the parameter a for magnitude comparison.
		/// </param>
		/// <param name="b">the parameter b for magnitude comparison.
		/// </param>
		/// <returns> a - b
		/// </returns>
		private static byte[] subtract(byte[] a, byte[] b) {
			// Callers pass a >= b in magnitude; the result may keep leading zero bytes, and
			// callers strip them.
			byte[] skew;

			int aLongLength = a.Length;
			int bleng = b.Length;
			
			int max = (aLongLength < bleng) ? bleng : aLongLength;
			skew = new byte[max];
			byte borrow = (byte) 0;

			for (int i = 1; i <= max; i++) {
				int ansIndex = max - i;
				int aIndex = aLongLength - i;
				int bIndex = bleng - i;

				byte digitA = (aIndex < 0) ? (byte) 0 : a[aIndex];
				byte digitB = (bIndex < 0) ? (byte) 0 : b[bIndex];
				skew[ansIndex] = (byte) ((digitA - borrow) - digitB);

				// The borrow comes from the top bits, as in add: a small digit minus a large one
				// always borrows, the reverse never does, and otherwise a set top bit in the
				// result shows the wrap.
				if (digitA < 128 && digitB >= 128) {
					borrow = 1;
				} else if (digitA >= 128 && digitB < 128) {
					borrow = 0;
				} else if (skew[ansIndex] >= 128) {
					borrow = 1;
				} else {
					borrow = 0;
				}
			}

			return skew;
		}

		/// <summary>Returns number of bits in binary representation of value
		/// </summary>
		/// <returns> number of bits in binary representation of value
		/// </returns>
		public int BitLength() {
			// This function is supposed to work like java's bitLength(). That
			// function considers this value's size not including the sign bit.
			// That is, if the value is -128, it will consider the value a 7 bit
			// value.
			// to replicate this function, we turn the value into its unsigned
			// version and evaluate the bits. If the value is negitive and a
			// power
			// of 2, we reduce the bit length by 1.

			if (this.magnitude.Length == 0)
				// This function, similar to java bit length, returns a value
				// size not including the sign bit. a 3 bit value will return
				// 3
				// regardless if it is stored in a 1 byte or 1000 byte array.
				// Therefore, if the magnitude is zero, then it's bit size is 0,
				// no
				// matter how big the byte array is.
				return 0;
			// Count the significant bits in the first byte, which is nonzero once the magnitude is
			// canonical. Example: 0x05 gives 3, so {05, 00} gives 3 + 8 = 11.
			int bits = 0;
			int lfirstByte = 0;
			for (byte b = this.magnitude[0]; b != 0; b >>= 1)
				lfirstByte++;

			bits = lfirstByte + (this.magnitude.Length - 1) * 8;

			// This value is not negative. We don't need to verify the power of
			// 2 thing, so return
			if (this.sign > 0)
				return bits;

			// this value is negative. Let's see if it's a power of 2
			// verify the bits in the first byte, that we know are != 0
			// if the bits are not all 0, then the negative value is not a power
			// of 2,
			if ((byte) (this.magnitude[0] & (((1 << 8) - 1) >> ((8 - lfirstByte) + 1))) != 0)
				return bits;

			// Ok, the bits in the first byte do look like a power of 2
			// Let's check all the other bits in the array and see if they are 0.
			//if so, it's a power of 2, and we need to subtract 1 from the bit size.
			for (int k = 1; k < this.magnitude.Length; k++) {
				// Any nonzero lower byte means the negative value is not a power of two, so the
				// full count stands.
				if (this.magnitude[k] != 0)
					return bits;
			}

			// it is a power of 2, subtract 1 to return the correct value.
			return bits - 1;
		}

		/// <summary> Returns the addition of the BigInteger object itself and the
		/// specified BigInteger object.
		/// 
		/// </summary>
		/// <param name="op">the added BigInteger object.
		/// </param>
		/// <returns> the sum of the BigInteger object and the specified
		/// BigInteger object.
		/// </returns>
		public BigInteger Add(BigInteger op) {

			// The operand itself is returned, not a copy, so the result may share its magnitude
			// array.
			if (op.sign == 0)
				return this;
                
			if (this.sign == 0)
				return op;
                
			int tmpSign;
                
			if (this.sign == op.sign) {
				tmpSign = this.sign;
				return new BigInteger(add(this.magnitude, op.magnitude), tmpSign);
			}
                
			// With mixed signs the larger absolute value keeps its sign and the smaller is
			// subtracted from it.
			int comp = new BigInteger(this.magnitude, 1).CompareTo(new BigInteger(op.magnitude, 1));

			if (comp == 0)
			{
				return BigInteger.ZERO;
			}

			byte[] tmpMag;
			if (comp < 0) {
				tmpMag = subtract(op.magnitude, this.magnitude);
				tmpSign = op.sign;
			} else {
				tmpMag = subtract(this.magnitude, op.magnitude);
				tmpSign = this.sign;
			}
                
			// Subtracting can leave leading zero bytes, e.g. 01 00 - FF = 00 01; they are stripped
			// to keep CompareTo's length rule valid.
			tmpMag = trustedStripLeadingZeroInts(tmpMag);

			return new BigInteger(tmpMag, tmpSign);
		}

		/// <summary>Returns value of BigInteger as an signed 8-byte integer
		/// 
		/// </summary>
		/// <returns> 64-bit signed integer
		/// </returns>
		public long LongValue() {
			if (this.sign == 0)
				// The value is zero. Just return
				return 0;

            
			// Convert the big integer into a 8 byte integer
			long lvalue = 0;
			int ld = this.magnitude.Length;
			// Only the low 8 bytes are used; higher bytes are dropped, so values beyond 64 bits
			// wrap.
			int length = ld > 8 ? 8 : ld;
			for (int i = 0; i < length; i++) {
				long ltmp = this.magnitude[ld - length + i] & 0xff;
				lvalue |= ltmp << 8 * (length - 1 - i);
			}
            
			// Get the sign right
			if (this.sign > 0)
				return lvalue;
			else
				return -lvalue;
		}

		/// <summary> Returns the subtraction of the value represented by this BigInteger object
		/// and the specified BigInteger object.
		/// 
		/// </summary>
		/// <param name="op">the subtracted BigInteger object.
		/// </param>
		/// <returns> the subtraction of the BigInteger object and the specified
		/// BigInteger object.
		/// </returns>
		public BigInteger Subtract(BigInteger op) {

			if (op.sign == 0)
				// op is zero, return
				return this;
			
			if (this.sign == 0)
				// this value is zero, we need to return -op
				return new BigInteger(op.magnitude, -op.sign);

			// With opposite signs, subtracting adds the absolute values and keeps this value's
			// sign.
			if (this.sign > 0 && op.sign < 0 || this.sign < 0 && op.sign > 0) {
				// This looks odd but this is to make sure we subtract a
				// negative
				// number that leaves a positive result... the result should end
				// up being op + |this|
				// (-x) - (+y) = -(x+y)
				// (+x) - (-y) = +(x+y)
				return new BigInteger(add(this.magnitude, op.magnitude), this.sign);
			}

			int tmpComp = new BigInteger(this.magnitude, 1).CompareTo(new BigInteger(op.magnitude, 1));

			if (tmpComp == 0)
			{
				return BigInteger.ZERO;
			}

			byte[] tmpMag;
			int tmpSign;
			if (tmpComp < 0) {
				tmpMag = subtract(op.magnitude, this.magnitude);
				// When |this| < |op| the result takes the sign opposite to this. Example: 3 - 5
				// gives -(5 - 3).
				tmpSign = -this.sign;
			} else {
				tmpMag = subtract(this.magnitude, op.magnitude);
				tmpSign = this.sign;
			}
			tmpMag = trustedStripLeadingZeroInts(tmpMag);

			return new BigInteger(tmpMag, tmpSign);
		}

		/// <summary>make canonical result.</summary>
		/// <returns> bytes of magnitude
		/// </returns>
		private static byte[] trustedStripLeadingZeroInts(byte[] value) {
			// An all-zero input is returned as an empty array, the canonical form of zero.
			int numLeadZeroBytes = value.Length;

			int i = 0;
			for (; i < value.Length && value[i] == 0; i++) {
				// do nothing
			}

			numLeadZeroBytes = i;
			if (numLeadZeroBytes > 0) {
				byte[] val = new byte[value.Length - numLeadZeroBytes];
				for (i = 0; i < value.Length - numLeadZeroBytes; i++) {
					val[i] = value[numLeadZeroBytes + i];
				}
				return val;
			}
			return value;
		}


		/// <summary>
		/// Computes x = x * m + a in place with m below 256. It never grows x, so the caller must
		/// size x to hold the result.
		/// </summary>
		private static void destructiveMulAdd(byte[] x, int m, byte a) {
			byte m0 = (byte) (m & 0xff);
			byte a0 = (byte) a;

			int xLength = x.Length;
			int tmp = 0, tmp1 = 0, carry = 0;
			for (int k = xLength - 1; k >= 0; k--) {
				tmp = m0 * x[k] + carry;
				x[k] = (byte) (tmp);
				carry = (int) Asn1Util.URShift(tmp, 8);
			}

			// The addend goes into the last, least significant byte, and its carry runs upward.
			tmp1 = (x[xLength - 1] + a0);
			x[xLength - 1] = (byte) (tmp1);
			carry = (int) Asn1Util.URShift(tmp1, 8);
			for (int k = xLength - 2; k >= 0; k--) {
				tmp1 = (x[k] + carry);
				x[k] = (byte) (tmp1);
				carry = (int) Asn1Util.URShift(tmp1, 8);
			}
		}

		/// <summary> Returns a String that represents this BigInteger in the given radix.
		/// Radix represents the given style of representation for the value
		/// thats encoded in BigInteger.
		/// </summary>
		/// <param name="radix">radix of string representation.
		/// </param>
		/// <returns>string representation.
		/// </returns>
		public System.String ToString(int radix) {
			int unitBitSize = 0, groupChar = 0;
			byte unitu;
			int bitOffset, offset, off;
			char[] unitc;
			int cursor;

			// Binary and hex are read straight from the two's-complement bits, so negatives print
			// as complemented, sign-filled digits, not with a minus sign.
			if (radix == 2 || radix == 16) {
				// only for binary and hex
				if (radix == 2) {
					unitBitSize = 8;
					groupChar = 1;
				} else {
					// Hex takes two 4-bit digits per byte; binary takes eight 1-bit digits.
					unitBitSize = 2;
					groupChar = 4;
				}
                
				int numDigits = unitBitSize * UnitLength();
				unitc = new char[numDigits];
				cursor = numDigits - 1;
				bool carry = true;
                
				for (int i = magnitude.Length - 1; i >= 0; i--) {
					if (this.sign < 0) {
						// Two's complement taken byte by byte: invert each byte, then add 1
						// starting at the lowest byte until no carry is left.
						unitu = (byte) (~magnitude[i]);
						if (carry) {
							if ((unitu = (byte) (unitu + 1)) != 0)
								carry = false;
						}
					} else {
						unitu = (byte) magnitude[i];
					}
                    
					bitOffset = offset = 0;
                    
					while (offset < unitBitSize) {
						off = ((unitu >> bitOffset) & ((1 << groupChar) - 1));
						unitc[cursor] = DigitValue(off);
						offset++;
						cursor--;
						bitOffset += groupChar;
					}
				}
				// The leading pad comes from UnitLength's extra sign byte: 'f' or '1' digits for
				// negatives, '0' for positives.
				while (cursor >= 0) {
					unitc[cursor--] = (this.sign < 0) ? DigitValue((1 << groupChar) - 1) : '0';
				}
				return new System.String(unitc);
			}

			BigInteger tmp;
			int remainder = 0;
			int leng = 0;
			int os = 0;
			System.String result = "";
			BigInteger quotient = new BigInteger();

			if (radix == 10) {
				// Decimal divides the signed value and adds '-' itself; octal divides the absolute
				// copy, which holds the two's-complement bytes of a negative.
				tmp = this.copy();
			} else {
				tmp = this.absCopy();
			}

			do {
				// Each division peels off one group of max_char_per_unit digits, e.g. two decimal
				// digits at a time with divisor 100.
				destructiveDivByLong(ref tmp, max_unit_value[radix], ref quotient, ref remainder);
				System.String tmpStr = toString((long) remainder, radix);
				leng = tmpStr.Length;

				result = tmpStr + result;

				// Inner groups are zero-padded to full width; only the most significant decimal
				// group stays unpadded.
				if (quotient.magnitude.Length != 0 || radix != 10) {
					for (os = leng; os < max_char_per_unit[radix]; os++)
						result = "0" + result;
					this.copyInsideToTarget(ref quotient, ref tmp);
					if (quotient.magnitude.Length == 0 && this.sign > 0 && radix != 10 && (remainder & 0x80) != 0)
						result = "0" + result;
				} else if (this.sign < 0 && radix == 10) {
					result = "-" + result;
				}
			} while (quotient.magnitude != null && quotient.magnitude.Length != 0);

			return result;
		}

		/// <summary> Create a new BigInteger object and copy all data members to the newly
		/// created object.
		/// 
		/// </summary>
		/// <returns> a newly created BigInteger object.
		/// </returns>
		private BigInteger copy() {
			BigInteger copy = new BigInteger();
			if (this.magnitude.Length != 0) {
				copy.magnitude = new byte[this.magnitude.Length];
				

				System.Array.Copy((System.Array) this.magnitude, 0, (System.Array) copy.magnitude, 0, this.magnitude.Length);
			} else {
				copy.magnitude = new byte[0];
			}
			copy.sign = this.sign;
			return copy;
		}

		/// <summary> Create a new BigInteger object and copy all data members to the newly
		/// created object and set the sign to absolute value
		/// 
		/// </summary>
		/// <returns> a newly created BigInteger object.
		/// </returns>
		private BigInteger absCopy() {
			BigInteger copy = new BigInteger();
			if (this.magnitude.Length != 0) {
				copy.magnitude = new byte[this.magnitude.Length];
				if (this.sign < 0) {
					// For a negative value the copy holds the two's-complement bytes from GetData
					// and is marked positive, so octal printing walks the raw encoding.
					copy.magnitude = GetData();
					copy.sign = 1;
				} else {
					System.Array.Copy((System.Array) this.magnitude, 0, (System.Array) copy.magnitude, 0, this.magnitude.Length);
					copy.sign = this.sign;
				}
			} else {
				copy.magnitude = new byte[0];
			}
			return copy;
		}

		/// <summary> Returns the ASN.1 encoded form of this BigInteger. This function turns
		/// the value into big endian two's complement form and reduces the number
		/// of bytes used to represent this value as necessary to meet ASN.1's
		/// encoding requirments.
		/// Most important bits are in the front of internal magnitude byte[]/
		/// </summary>
		/// <returns> The encoded form.
		/// </returns>
		public byte[] GetData() {
			// The output is one byte longer than the magnitude when a sign byte is needed; zero
			// always encodes as a single 00 byte.
			int numBytes = UnitLength();
			int ByteMagIndex = this.magnitude.Length - 1;
			int retByteIndex = numBytes - 1;
			if (this.sign == 0)
				return new byte[1];

			byte[] returnByteArray = new byte[numBytes];

			// first check to see if this is a negative number and generate
			// the two's complement
			if (sign < 0) {

				int tmpLen = this.magnitude.Length - 1;

				while (tmpLen >= 0 && ByteMagIndex >= 0 && retByteIndex >= 0) {
					// Negation runs from the lowest byte: trailing zero bytes stay zero, the first
					// nonzero byte is negated, and every byte above it is inverted.
					returnByteArray[retByteIndex] = (byte) (-this.magnitude[ByteMagIndex]);
					if (this.magnitude[ByteMagIndex] == 0) {
						tmpLen--;
						retByteIndex--;
						ByteMagIndex--;
						continue;
					}

					tmpLen--;
					retByteIndex--;
					ByteMagIndex--;

					break;
				}

				while (tmpLen >= 0 && ByteMagIndex >= 0 && retByteIndex >= 0) {
					returnByteArray[retByteIndex] = (byte) (~this.magnitude[ByteMagIndex]);
					tmpLen--;
					retByteIndex--;
					ByteMagIndex--;
				}

				// see if we need to sign extend
				if (numBytes - this.magnitude.Length > 0)
					returnByteArray[retByteIndex] = (byte) 0xff;
			} else {
				// This number is positive
				int tmpLen = this.magnitude.Length - 1;
				while (tmpLen >= 0 && retByteIndex >= 0 && ByteMagIndex >= 0) {
					returnByteArray[retByteIndex] = this.magnitude[ByteMagIndex];
					tmpLen--;
					retByteIndex--;
					ByteMagIndex--;
				}

				// see if we need to sign extend this value
				if (numBytes - this.magnitude.Length > 0)
					returnByteArray[retByteIndex] = (byte) 0;
			}

			return returnByteArray;
		}

		private char DigitValue(int a) {
			char b;
			if (a >= 0 && a <= 9)
				b = (char) (a + '0');
			else if (a >= 10 && a <= 15)
				b = (char) ((a - 10) + 'a');
			else
				b = '?';
			return b;
		}

		/// <summary>
		/// Number of bytes in the minimal two's-complement form. Example: 128 needs 00 80, 2 bytes;
		/// -128 needs only 80, 1 byte.
		/// </summary>
		private int UnitLength() {
			if (this.sign == 0)
				return 1;
			// Calling function wants to know how many bytes are needed to
			// represent the two's complement form
			if (this.sign > 0) {
				if ((this.magnitude[0] & 0x80) != 0)
					// The big endian value, 32768 for example, can be
					// represented in 2 bytes in big endian form. The two's
					// complement would be 00 80 00, or 3 bytes.
					return this.magnitude.Length + 1;

				// For all other positive values the number of bytes to
				// represent the value in 2's complement form, is the same as
				// the big endian magnitude array.
				return this.magnitude.Length;
			}

			// This must be a negativee number.
			if (this.magnitude[0] == 0x80) {
				// Need to scan rest of magnitude array to test for power of 2
				for (int i = 1; i < this.magnitude.Length; i++) {
					if (this.magnitude[i] != 0)
						return this.magnitude.Length + 1;
				}
                
				// Powers of two as negative numbers for Two's complement only
				// require space in the
				// magnitude[] equal to the length of the magnitude[].
				return this.magnitude.Length;
			}

			// For all other numbers, we might need to sign extend the value.
			if ((this.magnitude[0] & (int) 0x80) == 0)
				return this.magnitude.Length;

			// sign extend
			return this.magnitude.Length + 1;
		}

		/// <summary> returns the string representation of this BigInteger in radix 10.</summary>
		/// <returns> the decimal String representation of this BigInteger
		/// </returns>
		/// <seealso cref="ToString(int)"/>
		public override System.String ToString() {
			return ToString(10);
		}

		/// <summary> Dividing a BigInteger by an integer. The quotient is stored in the
		/// quotient object. The remainder is an integer.
		/// 
		/// </summary>
		/// <param name="value">the dividend
		/// </param>
		/// <param name="intb">the divisor
		/// </param>
		/// <param name="quotient">the quotient object
		/// </param>
		/// <param name="remainder"> the remainder.
		/// </param>
		/// <returns> -1 if the divisor is zero, 0 otherwise
		/// </returns>
		private static int destructiveDivByLong(ref BigInteger value, int intb, ref BigInteger quotient, ref int remainder) {
			int j = 0;
			int zLength;
			// Long division one 4-bit nibble at a time, starting with the high nibble of each
			// byte.
			int shift = 4;
			int i = 0;
			int remLong = 0;
			// long division
			if (intb == 0) {
				return -1;
			}
			remainder = 0;
			if (value.sign == 0) {
				quotient.sign = 0;
				quotient.magnitude = new byte[0];
				return 0;
			}

			quotient.magnitude = new byte[value.magnitude.Length];
			zLength = quotient.magnitude.Length - 1;
			// Only 1 or -1 comes out of this line, so the quotient's sign is never 0 here.
			quotient.sign = quotient.sign * intb > 0 ? 1 : -1;

			int nibbles = value.magnitude.Length * 2;
			while (i < nibbles) {
				remLong <<= 4;
				i++;
				remLong |= ((value.magnitude[j] >> shift) & (int) 0xf);
				if (shift == 0) {
					shift = 4;
					j++;
				} else {
					shift = 0;
				}
				// The quotient shifts left 4 bits before the next nibble is ORed into its lowest
				// byte.
				destructiveMul(quotient, 4u);
				if (remLong >= intb) {
					// The quotient digit fits in a nibble only while remLong < 16 * intb; with
					// remLong < intb after each step this holds.
					quotient.magnitude[zLength] |= (byte) ((remLong / intb) & 0xf);
					remLong %= intb;
				}
				remainder = remLong;
			}

			quotient.magnitude = stripLeadingZeroBytes(quotient.magnitude);
			return 0;
		}

		/// <summary> Destructive left shift of the magnitude by the given number of bits.
		/// 
		/// </summary>
		/// <param name="value">the BigInteger to shift
		/// </param>
		/// <param name="shift">number of bits moved
		/// </param>
		/// <returns> always 0
		/// </returns>
		private static int destructiveMul(BigInteger value, uint shift) {
			byte[] array = value.magnitude;
			int length = array.Length;
			// peabo is the whole-byte part of the shift and irest the bit part within a byte; bits
			// are taken from the byte to the right.
			int peabo = (int) shift >> 3;
			int irest = (int) ((uint) shift & 7);
			int rrest = 8 - irest;
			int j = 0;
			int remainderBits;
			int such = length;
			if (length == 0) {
				return 0;
			}
			length <<= 3;
			remainderBits = (int) ((length - ((uint) shift) + 8) - 1 >> 3);
			// Do byte by byte
			while (j < remainderBits - 1) {
				array[j++] = (byte) ((array[peabo] << irest) | ((rrest == 8) ? (byte) 0 : (byte) ((array[peabo + 1] >> rrest))));
				peabo++;
			}
			// Do the last byte
			length &= 7;
			array[j] = (byte) ((such == remainderBits) ? (array[peabo] & upperBitsMask(length)) << irest : (array[peabo] << irest) | ((rrest == 8) ? (byte) 0 : (byte) ((array[peabo + 1] & upperBitsMask(length)) >> rrest)));
			if (remainderBits < such) {
				for (int k = remainderBits; k < such - remainderBits; k++) {
					array[k] = (byte) 0;
				}
			}
			return 0;
		}

		/// <summary>
		/// Returns the integer which consists of the k upper bites
		/// </summary>
		/// <param name="k">number of bites</param>
		/// <returns> the integer which consists of the k upper bites</returns>
		private static int upperBitsMask(int k) {
			// Mask of the k high bits of a byte, e.g. k=3 gives ...11100000; k=0 gives all ones.
			int tmpShift = -1;
			if (k == 0) {
				return tmpShift;
			}
			return (tmpShift <<= (1 << 3) - k);
		}

		/// <summary>Return a new and canonical result.</summary>
		/// <returns> bytes of magnitude
		/// </returns>
		private static byte[] stripLeadingZeroBytes(byte[] a) {
			int bytesToTrim = 0;

			if (a.Length == 0)
				return a;

			int index = 0;
			for (; index < a.Length && a[index] == 0; index++) {
			}

			// An all-zero input gives an empty array, the canonical form of zero.
			bytesToTrim = index;
			byte[] shortValue = new byte[a.Length - bytesToTrim];
			System.Array.Copy(a, bytesToTrim, shortValue, 0, a.Length - bytesToTrim);
			return shortValue;
		}


		/// <summary>Convert integer to a string in the given radix.</summary>
		/// <returns> Converted integer in n-radix
		/// </returns>
		private static System.String toString(long i, int n) {
			int count = 0;
			char digit;
			System.String result = "";
			// 34 slots cover 64 bits in the smallest radix, 2; larger radixes need fewer digits.
			char[] test = new char[34];
			if (n >= 2 && n <= 16) {
				while (count < 34) {
					test[count++] = (char) (i % n);
					if ((i = i / n) == 0)
						break;
				}
				while (count != 0) {
					count--;
					digit = test[count];
					if (digit < 10) {
						result += ((char) (digit + '0')).ToString();
					} else {
						// Hex digits come out in upper case here, while DigitValue gives lower
						// case.
						result += ((char) (digit - 10 + 'A')).ToString();
					}
				}
			}
			return result;
		}


		/// <summary> copy the inside parameter to the target</summary>
		/// <param name="source">the source BigInteger
		/// </param>
		/// <param name="target">the target BigInteger
		/// </param>
		/// <returns> void
		/// </returns>
		private void copyInsideToTarget(ref BigInteger source, ref BigInteger target) {
			target.magnitude = new byte[source.magnitude.Length];

			System.Array.Copy(source.magnitude, 0, target.magnitude, 0, source.magnitude.Length);

			target.sign = source.sign;
		}

		/// <summary> Set the data of BigInteger</summary>
		/// <param name="ivalue">data to be set
		/// </param>
		/// <returns> void
		/// </returns>
		public void SetData(byte[] ivalue) {
			if (ivalue.Length > MAX_BIG_INT_LEN) {
				throw new Asn1Exception("BigInteger length (" + ivalue.Length + ") greater than maximum supported (" + MAX_BIG_INT_LEN + ").");                        
			}

			int indata;
			int ib_cpt;
			int a = 0;
			int dend;
			// A set top bit in the first byte marks a negative two's-complement input; an empty
			// input is zero.
			if (ivalue.Length != 0 && (ivalue[0] & (int) 0x80) != 0) {
				this.sign = -1;
				// Count # of leading 1's.
				indata = 0;
				// Leading FF bytes are only sign extension and are skipped; `a` ends at the first
				// byte that is not FF.
				for (; a < ivalue.Length && ivalue[indata] == (byte) 0xff; a++, indata++) {
				}
				// Count # of leading 0's.
				ib_cpt = a;
				for (; ib_cpt < ivalue.Length && ivalue[indata] == 0; ib_cpt++, indata++) {
				}

				// If everything after the FF run is zero, as in FF 00 for -256, one extra leading
				// byte is kept free to catch the carry of the +1 step.
				dend = ib_cpt == ivalue.Length ? 1 : 0;
				this.magnitude = new byte[ivalue.Length - a + dend];
				indata = a;
				int lowNumbers = a;
				while (a < ivalue.Length) {
					// Inverting and then adding 1 below turns two's complement back into the
					// magnitude. Example: FF 7F gives 80 00... and 81 gives 7F, so -129 gives
					// magnitude 81.
					this.magnitude[a - lowNumbers + dend] = (byte) ~ivalue[indata];
					a++;
					indata++;
				}
				// Take 2's complement of magnitude
				for (ib_cpt = this.magnitude.Length - 1; (++this.magnitude[ib_cpt]) == 0; ib_cpt--) {
				}

				this.magnitude = stripLeadingZeroBytes(this.magnitude);
			} else {
				// For a positive input the magnitude may be the caller's own array when it has no
				// leading zeros, since stripLeadingZeroBytes copies only when it trims.
				this.magnitude = stripLeadingZeroBytes(ivalue);
				this.sign = (ivalue.Length == 0) ? 0 : 1;
			}
		}

		/// <summary> Check to see if this integer is negative</summary>
		/// <returns> true if negative
		/// </returns>
		public bool IsNegative() {
			return (this.sign < 0);
		}
	}
}
