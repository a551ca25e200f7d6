using System;
using System.IO;

namespace Com.Garlabex.Asn1.Runtime
{
	using Asn1PerEncodeBitBuffer = Com.Garlabex.Asn1.Runtime.Asn1EncodeBitBuffer;

/// <summary> Class that represents the runtime part of a PER (Packed
/// encoding rules) encoder as described by the ITU-T X.691 recommendation.
/// 
/// </summary>
	public class Asn1PerEncodeBuffer:Asn1PerEncodeBitBuffer, Asn1PerEncoder, Asn1PerMessageBuffer
	{
		/// <summary>
		/// Encoder counterpart of Asn1PerDecodeBuffer. The order and width of every field written
		/// here is what the decoder reads back.
		/// </summary>
		virtual public Asn1PerTraceHandler TraceHandler
		{
			/// <summary> Retrieve the trace handler instance.</summary>
			/// <returns> the trace handler instance.
			/// 
			/// </returns>
			
			get
			{
				return mTraceHandler;
			}			
		}

		/// <summary> Contains copy of single null octet.</summary>
        static readonly byte[] NULL_OCT = new byte[1];
        static Asn1RunTime asn1RunTimeProperties = Asn1RunTime.GetInstance();

		/// <summary> Indicates if alignment is required.</summary>
		private bool alignmentEnabled = false;

        /// <summary> Indicates if length constraints are in effect </summary>
		private Asn1SizeConstraint currentSizeConstraint = null;

        /// <summary> Perper specific trace instance.</summary>
        protected internal Asn1PerTraceHandler mTraceHandler;
		
		/// <summary> Constructor for unaligned encoding.
		/// 
		/// </summary>
		/// <param name="aligned">True for ALIGNED variant of PER.
		/// 
		/// </param>
		public Asn1PerEncodeBuffer(bool aligned)
		{
			init(aligned);
		}
		
		/// <summary> Constructor for unaligned encoding.
		/// 
		/// </summary>
		/// <param name="aligned">True for ALIGNED variant of PER.
		/// 
		/// </param>
		/// <param name="sizeIncrement">size of expansion chunk when needed.
		/// 
		/// </param>
		public Asn1PerEncodeBuffer(bool aligned, int sizeIncrement):base(sizeIncrement)
		{
			init(aligned);
		}
		
		/// <summary> Method wrapping common initialization tasks of two constructors.
		/// 
		/// </summary>
		/// <param name="aligned">Indicated PER alignment state.
		/// 
		/// </param>
		private void init(bool aligned)
		{
			alignmentEnabled = aligned;
			// Each buffer starts with its own trace handler; Asn1PerOutputStream replaces it with
			// the stream's handler.
			mTraceHandler = new Asn1PerEncodeTraceHandler(this);
		}
		
		/// <summary> Dump internal buffer state.
		/// 
		/// </summary>
		/// <param name="outs">Output stream to which data is sent.
		/// 
		/// </param>
		/// <param name="varName">Name of the variable being encoded.
		/// 
		/// </param>
		public override void BinDump(System.IO.StreamWriter outs, System.String varName)
		{
			mTraceHandler.Print(outs, varName);
		}
		
		/// <summary> Byte align if alignment state is TRUE.
		/// 
		/// </summary>
		public override void ByteAlign()
		{
			// Unaligned PER never pads, so every ByteAlign in the shared code below does nothing
			// there.
			if (alignmentEnabled == true)
				base.ByteAlign();
		}
		
		/// <summary> Encodes a bit into the bit field.  The specified identfier is
		/// associated with the bit that was encoded (if the trace mode is enabled).
		/// 
		/// </summary>
		/// <param name="value">the value to be encoded.
		/// 
		/// </param>
		/// <param name="ident">the identifier associated with encoded value.
		/// 
		/// </param>
		public virtual void EncodeBit(bool value, System.String ident)
		{
			// A null identifier skips the trace record. It is used where one field was already
			// recorded for several writes.
			if (ident != null)
				mTraceHandler.NewBitField(ident, 1);
			
			base.EncodeBit(value);
		}
		
		/// <summary> Encodes a bit into the bit field.  The bit field id is set to
		/// unnamedElem.
		/// 
		/// </summary>
		/// <param name="value">the value to be encoded.
		/// 
		/// </param>
		public override void EncodeBit(bool value)
		{
			EncodeBit(value, asn1RunTimeProperties.unnamedElem);
		}
		
		/// <summary> Encodes a bit string into the bit field.
		/// 
		/// </summary>
		/// <param name="value">a byte array that contains nbits that are to be encoded.
		/// 
		/// </param>
		/// <param name="offset">the offset in the byte array to start encoding from.
		/// 
		/// </param>
		/// <param name="nbits">the number of bits to encode.
		/// 
		/// </param>
		/// <param name="ident">Identifier associated with encoded value.
		/// 
		/// </param>
		public virtual void EncodeBits(byte[] value, int offset, int nbits, System.String ident)
		{
			EncodeBits(value, offset, 0, nbits, ident);
		}
		
		/// <summary> Encodes a bit string into the bit field.
		/// 
		/// </summary>
		/// <param name="value">a byte array that contains nbits that are to be encoded.
		/// 
		/// </param>
		/// <param name="offset">the offset in the byte array to start encoding from.
		/// 
		/// </param>
		/// <param name="bitOffset">the bit offset of the bit string in the indexth byte.
		/// 
		/// </param>
		/// <param name="nbits">the number of bits to encode.
		/// 
		/// </param>
		/// <param name="ident">Identifier associated with encoded value.
		/// 
		/// </param>
		public virtual void EncodeBits(byte[] value, int offset, int bitOffset, int nbits, System.String ident)
		{
			mTraceHandler.NewBitField(ident, nbits);
			base.EncodeBits(value, offset, bitOffset, nbits);
		}
		
		/// <summary> Encodes a bit string into the bit field. If the trace mode is enabled,
		/// the bit field id is set to unnamedElem.
		/// 
		/// </summary>
		/// <param name="value">a byte array that contains nbits that are to be encoded.
		/// 
		/// </param>
		/// <param name="offset">the offset in the byte array to start encoding from.
		/// 
		/// </param>
		/// <param name="bitOffset">the bit offset of the bit string in the indexth byte.
		/// 
		/// </param>
		/// <param name="nbits">the number of bits to encode.
		/// 
		/// </param>
		public override void EncodeBits(byte[] value, int offset, int bitOffset, int nbits)
		{
			EncodeBits(value, offset, bitOffset, nbits, asn1RunTimeProperties.unnamedElem);
		}
		
		/// <summary> Encodes a bit string into the bit field. If the trace mode is enabled, 
		/// the bit field id is set to unnamedElem.
		/// 
		/// </summary>
		/// <param name="value">a byte array that contains nbits that are to be encoded.
		/// 
		/// </param>
		/// <param name="offset">the offset in the byte array to start encoding from.
		/// 
		/// </param>
		/// <param name="nbits">the number of bits to encode.
		/// 
		/// </param>
		public override void EncodeBits(byte[] value, int offset, int nbits)
		{
			EncodeBits(value, offset, 0, nbits, asn1RunTimeProperties.unnamedElem);
		}
		
		/// <summary>
        /// Encodes a character string (ASCII) value to the bit stream.
		/// 
		/// </summary>
		/// <param name="value">Octets that contain the string to be encoded.
		/// 
		/// </param>
		/// <param name="nchars">Number of characters in the string (for encoding).
		/// 
		/// </param>
		/// <param name="offset">Start offset in the string.
		/// 
		/// </param>
		/// <param name="abpc">Aligned bits per character.
		/// 
		/// </param>
		/// <param name="ubpc">Unaligned bits per character.
		/// 
		/// </param>
		/// <param name="charSet">Defines the set of characters encoded.
		/// 
		/// </param>
		public virtual void EncodeCharString(System.String value, int nchars, int offset, int abpc, int ubpc, Asn1CharSet charSet)
		{
			int nbpc, ch;
			
			if (charSet != null)
			{
				int i;
				bool map = false;
				// With a character set, the set's own width for the current variant applies, and
				// abpc and ubpc are ignored.
				nbpc = charSet.GetNumBitsPerChar(IsAligned());
				
				// if 2^nbpc is NOT enough to hold all chars in the set we need to generate
				// a mapping; otherwise we just send the char values
				if (Math.Pow(2.0, nbpc) - 1.0 < charSet.MaxValue)
					map = true;
				
				mTraceHandler.NewBitField(asn1RunTimeProperties.unnamedElem, nchars * nbpc);
				for (int j = 0; j < nchars; j++)
				{
					// ch is the character's UTF-16 code. Each one is written with a null ident, so
					// the single field above covers them all.
					ch = value[offset + j];
					if (map == false)
						EncodeInt(ch, nbpc, null);
					else
					{
						// Mapped sets send the character's position in the set, which the decoder
						// turns back with GetCharAtIndex.
						i = charSet.GetCharIndex(ch);
						EncodeInt(i, nbpc, null);
					}
				}
			}
			else
			{
				// Without a set, codes must fit in nbpc bits, because EncodeInt shifts higher bits
				// out.
				nbpc = (IsAligned() == true)?abpc:ubpc;
				
				mTraceHandler.NewBitField(asn1RunTimeProperties.unnamedElem, nchars * nbpc);
				for (int i = 0; i < nchars; i++)
				{
					ch = value[offset + i];
					EncodeInt(ch, nbpc, null);
				}
			}
			asn1RunTimeProperties.CheckLicense(2);
		}
		
		/// <summary> Encode a non-negative whole number into the output stream as
		/// a constrained whole number with range 0..rangeValue - 1. The specified
		/// identfier is associated with the value or object that was encoded (if
		/// the trace mode is enabled).
		/// 
		/// </summary>
		/// <param name="adjustedValue">Non-negative value the encoded, adjusted by subtracting the
		/// lower bound of the constraint.
		/// 
		/// </param>
		/// <param name="rangeValue">Range of this constrained whole number, i.e. 
		/// upper - lower + 1.
		/// 
		/// </param>
		/// <param name="ident">Identifier associated with encoded value or object.
		/// 
		/// </param>
		public virtual void EncodeConsWholeNumber(long adjustedValue, long rangeValue, System.String ident)
		{
			// get number of bits required to encode
			int mBits = Asn1Integer.GetUnsignedBitCount(rangeValue - 1);
			
			// compare value to largest allowed value for this range
			if ((adjustedValue - long.MaxValue) >= (rangeValue - long.MaxValue) && rangeValue != 0)
				throw new Asn1InvalidArgException(asn1RunTimeProperties.invalidParamValErr, System.Convert.ToString(adjustedValue));
			
			// The range check above runs before any bits are written, so a rejected value leaves
			// the buffer unchanged. A rangeValue of 0 bypasses it.
			asn1RunTimeProperties.CheckLicense(2);
			
			if (alignmentEnabled == false)
			{
				// unaligned PER - just encode in mBits number of bits
				EncodeInt(adjustedValue, mBits, ident);
				return ;
			}
			
			if (rangeValue <= 0)
				// treat rangeValue of zero and negative range values as a range of 65,537
				rangeValue = 65537;
			
			// Aligned layout by range: up to 255 uses minimal bits with no padding, exactly 256
			// uses one aligned octet, up to 64K uses two aligned octets, and above that a byte
			// count precedes the value in minimal octets. DecodeConsWholeNumber follows the same
			// split.
			if (rangeValue <= 255)
			{
				// no byte aligning needed, value is unsigned byte with m bits where m < 8
				EncodeInt(adjustedValue, mBits, ident);
			}
			
			else if (rangeValue == 256)
			{
				// byte align and then encode unsigned byte value as 8 bits
				ByteAlign();
				EncodeInt(adjustedValue, 8, ident);
			}
			
			else if (rangeValue <= 65536)
			{
				// no bit alignment needed, byte align, encode unsigned binary
				// int in 2 bytes
				ByteAlign();
				EncodeInt(adjustedValue, 16, ident);
			}
			
			else
			{
				// encode byte count first and then
				// byte align and encode the value
				int byteCount;
					// byteCount is the number of octets minus one. For example, 70000 needs 17
					// bits, so 3 octets and a count of 2; zero still takes one octet, with count
					// 0.
					byteCount = (adjustedValue == 0)?0:((Asn1Integer.GetUnsignedBitCount(adjustedValue) + 7) / 8 - 1);

				// mBits was computed before a non-positive range was replaced, so the width of the
				// count field follows the caller's range.
				int m = Asn1Integer.GetBitCount(((mBits + 7) / 8 - 1));
				EncodeInt(byteCount, m, asn1RunTimeProperties.unnamedElem);
				ByteAlign();
				// Zero goes out as one octet to agree with byteCount 0. Other values go in their
				// minimal unsigned octets, with no length of their own.
				if (adjustedValue == 0)
					EncodeInt(0, 8, asn1RunTimeProperties.unnamedElem);
				else
					EncodeInt(adjustedValue, false, false);
			}
		}
		
		
		/// <summary> Encode a non-negative whole number from the output stream which was 
		/// encoded as a constrained whole number with range 0..rangeValue - 1.
		/// The bit field id is set to unnamedElem.
		/// 
		/// </summary>
		/// <param name="adjustedValue">Non-negative value the encoded, adjusted by
		/// subtracting the lower bound of the constraint.
		/// 
		/// </param>
		/// <param name="rangeValue">Range of this constrained whole number, i.e.
		/// upper - lower + 1.
		/// </param>
		public virtual void EncodeConsWholeNumber(long adjustedValue, long rangeValue)
		{
			EncodeConsWholeNumber(adjustedValue, rangeValue, asn1RunTimeProperties.unnamedElem);
		}
		
		
		/// <summary> Encodes an integer with specified number of bits.
		/// 
		/// </summary>
		/// <param name="value">Integer value to be encoded.
		/// 
		/// </param>
		/// <param name="nbits">Number of bits to be encoded.
		/// 
		/// </param>
		public virtual void EncodeInt(long value, int nbits, System.String ident)
		{
			if (ident != null)
				mTraceHandler.NewBitField(ident, nbits);
			
			if (nbits > 0)
			{
				// Shifting left by 64 - nbits puts the field at the top of the long, and each pass
				// takes the next 8 bits from bit 56 up. For example, 12 bits go out as 8 then 4.
				// Bits above nbits are discarded, and nbits of 0 writes nothing.
				value <<= 64 - nbits;
				while (nbits > 0)
				{
					long octet = Asn1Util.URShift(value, 56);
					// The last pass hands over fewer than 8 bits, sitting in the top of the octet.
					EncodeBits((byte) octet, (nbits > 8)?8:nbits);
					value <<= 8;
					nbits -= 8;
				}
			}
		}
		
		/// <summary> Encodes an integer with specified number of bits. Generates a trace
		/// with field name set to unnamedElem.
		/// 
		/// </summary>
		/// <param name="value">integer to be encoded.
		/// 
		/// </param>
		/// <param name="nbits">number of bits to be encoded.
		/// 
		/// </param>
		public virtual void EncodeInt(long value, int nbits)
		{
			EncodeInt(value, nbits, asn1RunTimeProperties.unnamedElem);
		}
		
		
		/// <summary> Encodes an unconstrainined Integer with the minimum number of bits.
		/// 
		/// </summary>
		/// <param name="value">Long value to be encoded.
		/// 
		/// </param>
		/// <param name="encodeLen">Encode the length.
		/// 
		/// </param>
		/// <param name="signExtend">True if the value is to be sign extended.
		/// 
		/// </param>
		/// <param name="ident">Identifier string associated with encoded value.
		/// 
		/// </param>
		public virtual void EncodeInt(long value, bool encodeLen, bool signExtend, System.String ident)
		{
			int num_bits;
			if (signExtend == true)
				num_bits = Asn1Integer.GetBitCount(value);
			else
				num_bits = Asn1Integer.GetUnsignedBitCount(value);
			
			// Rounds up to whole octets, e.g. 9 bits become 16.
			num_bits = (num_bits + 7) & (~ 7);
			
			asn1RunTimeProperties.CheckLicense(2);
			
			// need to set top bit
			if (signExtend == true)
			{
				long top_bit = 1;
				top_bit <<= (num_bits - 1);
				// If the top bit of the chosen width disagrees with the sign, one more octet is
				// added so the value reads back with the right sign. For example, a positive value
				// filling 8 bits with bit 7 set grows to 16.
				if ((value < 0 && ((value & top_bit) == 0)) || (value > 0 && ((value & top_bit)!= 0)))
				{
					num_bits += 8;
				}
			}
			
			// encode the length
			if (encodeLen == true)
			{
				// The length counts octets. In the aligned variant the value then starts on an
				// octet boundary.
				int num_octs = num_bits / 8;
				EncodeLength(num_octs);
				// byte align for integer value
				ByteAlign();
			}
			EncodeInt(value, num_bits, ident);
		}
		
		/// <summary> Encodes an unconstrainined Integer with the minimum number of bits.
		/// 
		/// </summary>
		/// <param name="value">Long value to be encoded.
		/// 
		/// </param>
		/// <param name="encodeLen">Encode the length.
		/// 
		/// </param>
		/// <param name="signExtend">True if the value is to be sign extended.
		/// 
		/// </param>
		public virtual void EncodeInt(long value, bool encodeLen, bool signExtend)
		{
			EncodeInt(value, encodeLen, signExtend, asn1RunTimeProperties.unnamedElem);
		}
		
		
		/// <summary> Encodes the length determinant for the length of the encoded object or value.
		/// This length could be the number of octets or the number of bits depending
		/// on the range constraint. The length could also be the 16K block marker
		/// and not the actual length itself.
		/// 
		/// </summary>
		/// <param name="value">the length of the encoded object or value.
		/// 
		/// </param>
		/// <returns> the remaining length if a 16K block is being coded, the
		/// passed length if a 16K block is not being coded
		/// 
		/// </returns>
		public virtual long EncodeLength(long value)
		{
			if (currentSizeConstraint != null)
			{
				// The pending constraint is taken and cleared before writing, so it covers exactly
				// this one length.
				long lower = currentSizeConstraint.RootLower;
				long upper = currentSizeConstraint.RootUpper;
				bool isExtensible = currentSizeConstraint.Extensible;
				currentSizeConstraint = null;
				
				// encode length extension bit if length is extensible
				if (isExtensible == true)
				{
					// Outside the root, the extension bit is set and the length goes
					// unconstrained, possibly as a 16K fragment. Inside the root, the whole value
					// is returned without fragmenting unless the root upper bound is 64K or more.
					bool isExt = value < lower || value > upper;
					EncodeBit(isExt, "ElementLengthExtBit");
					if (isExt == true)
						return EncodeUnconsLength(value);
				}
				// A root upper bound of 64K or more takes the unconstrained form, so its fragment
				// size is returned.
				if (upper >= 65536 && value >= lower && value <= upper)
					return EncodeUnconsLength(value);
				EncodeLength(value, lower, upper);
				return value;
			}
			return EncodeUnconsLength(value);
		}
		
		/// <summary> Encodes the length determinant for an unconstrained length of the encoded
		/// object or value. This length could be the number of octets or the number
		/// of bits depending on the range constraint. The length could also be the
		/// 16K block marker and not the actual length itself.
		/// 
		/// </summary>
		/// <param name="value">the length of the encoded object or value.
		/// 
		/// </param>
		/// <returns> the remaining length if a 16K block is being coded, the
		/// passed length if a 16K block is not being coded
		/// 
		/// </returns>
		public virtual long EncodeUnconsLength(long value)
		{
			long remofrag = value;
			// In the aligned variant lengths start on an octet boundary. The three forms below are
			// 0xxxxxxx, 10 plus 14 bits, and 11 plus a 6-bit block count.
			ByteAlign();
			
			// If (len < 128), encode as a semi-constrained whole number using 1 byte.
			if (value < 128)
			{
				// Below 128 the top bit of the 8-bit field is 0, which is the short-form flag.
				EncodeInt(value, 8, asn1RunTimeProperties.unnamedElem);
			}
				
				// If (len < 16K), encode as a semi-constrained whole number using 2 bytes
				// with the two most significant bits set to the value 10 and placed
				// in the first two bits of the first byte.
				
			else if (value < ASN1_16K_BLOCK_SIZE)
			{
				EncodeBit(true);
				// A value below 16384 leaves the top of the 15 bits at 0, giving the 10 prefix the
				// decoder looks for.
				EncodeInt(value, 15, asn1RunTimeProperties.unnamedElem);
			}
				
				// If (len >= 16K), break it up in fragments each not exceeding 16K with
				// length determinant having the two most significant bits set to the
				// value 11 and placed in the first two bits of the first byte. The
				// remaining 6 bits of the fragment length encode the number of 16K blocks.
			else
			{
				long num16Ks = value / ASN1_16K_BLOCK_SIZE;
				// A fragment holds at most four 16K blocks, and the caller encodes the rest. For
				// example, 40000 gives 2 blocks (32768) now and 7232 on the next round.
				if (num16Ks > 4)
					num16Ks = 4;
				EncodeBit(true);
				EncodeBit(true);
				EncodeInt(num16Ks, 6, asn1RunTimeProperties.unnamedElem);
				remofrag = num16Ks * ASN1_16K_BLOCK_SIZE;
			}
			
			asn1RunTimeProperties.CheckLicense(2);
			return remofrag;
		}
		
		
		/// <summary> 
		/// Encodes the length determinant for the length of the encoded object or value.
		/// This length could be the number of octets or the number of bits depending
		/// on the range constraint.
		/// 
		/// </summary>
		/// <param name="value">
		/// Length of the encoded object or value in bytes
		/// </param>
		/// <param name="lower">
		/// Lower limit for constrained length
		/// </param>
		/// <param name="upper">
		/// Upper limit for constrained length.
		/// </param>
		public virtual void EncodeLength(long value, long lower, long upper)
		{
			// check length for constraints
			if (value < lower || value > upper)
				throw new Asn1ConsVioException(asn1RunTimeProperties.consRangeTypeErr, value);
			
			// if the range is 64K or larger encode length as unconstrained
			else if (upper >= 65536)
				EncodeUnconsLength(value);
			
				// length needs to be constrained
			else if (lower != upper)
				EncodeConsWholeNumber(value - lower, (upper - lower + 1), asn1RunTimeProperties.unnamedElem);
		}

		/// <summary>
		/// For a total that is a nonzero multiple of 16K, a zero length is appended to close the
		/// fragment list; other totals need nothing. Any exception from EncodeLength is dropped.
		/// </summary>
		public virtual void EncodeLengthEOM(long value)
		{
			try
			{
				if (value >= ASN1_16K_BLOCK_SIZE && value % ASN1_16K_BLOCK_SIZE == 0)
				{
					// encode zero length to mark end of an octet stream (fragment list)
					EncodeLength(0);
				}
			}
			catch (Exception ex)
			{
				// Exceptions are not expected here as all lengths are known to be valid 
			}
		}
		
		
		/// <summary> Encodes a length and OID value to the output stream.
		/// 
		/// </summary>
		/// <param name="value">the OID value to encode.
		/// 
		/// </param>
		public virtual void EncodeOIDLengthAndValue(int[] value)
		{
			// Starts with the octets that carry the first two arcs, value[0] * 40 + value[1],
			// e.g. 1.2 gives 42 in one octet. The array needs at least two arcs.
			long total = Math.Max(1, Asn1RunTime.GetOIDByteLen(value[0] * 40 + value[1]));
			
			for (int i = 2; i < value.Length; i++)
				total += Asn1RunTime.GetOIDByteLen(value[i]);
			
			// The octet length goes before the arcs, and CheckSize then makes room for the whole
			// body at once.
			EncodeLength(total);
			mTraceHandler.NewBitField(asn1RunTimeProperties.unnamedElem, (int)total * 8);
			
			CheckSize((int)total);
			// encode first octet of object identifier
			EncodeOIDArc(value[0] * 40 + value[1]);
			
			for (int i = 2; i < value.Length; i++)
				EncodeOIDArc(value[i]);
		}
		
		/// <summary> Encodes a length and relative OID value to the output stream.
		/// 
		/// </summary>
		/// <param name="value">the relative OID value to encode.
		/// 
		/// </param>
        public virtual void EncodeRelOIDLengthAndValue(int[] value)
		{
			// Relative identifiers have no merged first octet, so every arc is counted.
			long total = 0;
			for (int i = 0; i < value.Length; i++)
				total += Asn1RunTime.GetOIDByteLen(value[i]);
			
			EncodeLength(total);
			mTraceHandler.NewBitField(asn1RunTimeProperties.unnamedElem, (int)total * 8);
			
			CheckSize((int)total);
			
			for (int i = 0; i < value.Length; i++)
				EncodeOIDArc(value[i]);
		}
		
		
		
		/// <summary> Encodes a octet string value into the bit field.
		/// 
		/// </summary>
		/// <param name="value">the octetstring to be encoded.
		/// 
		/// </param>
		/// <param name="offset">the offset in the byte array to start encoding from.
		/// 
		/// </param>
		/// <param name="nbytes">the number of octets to encode.
		/// 
		/// </param>
				public virtual void EncodeOctetString(byte[] value, int offset, int nbytes)
		{
			// Each pass asks EncodeLength for the size of the next fragment and writes that many
			// octets. For example, 40000 octets go out as 32768 then 7232, and 0 octets write a
			// single zero length.
			int nToCode = nbytes;
			int frag, curOffset = offset;
			// A length inside a root below 64K is sent once, constrained, with no end marker.
			Asn1SizeConstraint sc = currentSizeConstraint;
			bool single = sc != null && sc.RootUpper < 65536 && nbytes >= sc.RootLower && nbytes <= sc.RootUpper;
			
			do
			{
				frag = (int) EncodeLength(nToCode);
				if (frag > 0)
				{
					// Aligned content starts on an octet boundary after each length. An empty
					// fragment writes no data and no padding.
					ByteAlign();
					EncodeBits(value, curOffset, frag * 8);
				}
				nToCode -= frag;
				if (nToCode <= 0)
					break;
				curOffset += frag;
			}
			while (true);
			
			// see if we ended at 16K boundary and write empty fragment if so
			asn1RunTimeProperties.CheckLicense(2);
			if (!single)
				EncodeLengthEOM(nbytes);
		}
		
		/// <summary> Encodes a octet string value into the bit field.
		/// 
		/// </summary>
		/// <param name="value">the octetstring to be encoded.
		/// 
		/// </param>
		/// <param name="offset">the offset in the byte array to start encoding from.
		/// 
		/// </param>
		/// <param name="nbytes">the number of octets to encode.
		/// 
		/// </param>
		public virtual void EncodeOpenType(byte[] value, int offset, int nbytes)
		{
			if (nbytes == 0)
			{
				// An empty open type is sent as one zero octet with length 1, never as an empty
				// body.
				EncodeOctetString(NULL_OCT, 0, 1);
			}
			else
			{
				EncodeOctetString(value, offset, nbytes);
			}
		}
		
		
		/// <summary> 
		/// Encodes entire buffer contents as an OpenType field.
		/// 
		/// </summary>
		/// <param name="buffer">encode buffer used to encode elements of this constructed type.
		/// 
		/// </param>
		/// <param name="elemName">field name to use when tracing.
		/// 
		/// </param>
		public virtual void EncodeOpenType(Asn1PerEncodeBuffer buffer, System.String elemName)
		{
			// The name is pushed for the nested value's trace fields and popped afterwards; both
			// sides test elemName, so they stay paired.
			if (elemName != null)
				mTraceHandler.AddElemName(elemName, - 1);
			
			ByteAlign();
			// encode message length
			EncodeOpenType(buffer.Buffer, 0, buffer.MsgByteCnt);
			
			if (elemName != null)
				mTraceHandler.RemoveLastElemName();
		}
		
		/// <summary> Encodes the length determinant for the length of the encoded object or value.
		/// This length could be the number of octets or the number of bits depending
		/// on the range constraint. The length could also be the 16K block marker
		/// and not the actual length itself.
		/// 
		/// </summary>
		/// <param name="value">the length of the encoded object or value.
		/// 
		/// </param>
		public virtual void EncodeSmallLength(int value)
		{
			// Short form for 1..64: ext bit 0, then value - 1 in 6 bits, so 64 is sent as 63.
			// Larger values set the ext bit and use a general length.
			if (value <= 64)
			{
				EncodeBit(false, "SmallLengthDeterminantExtBit");
				EncodeInt((value - 1), 6);
			}
			else
			{
				EncodeBit(true, "SmallLengthDeterminantExtBit");
				EncodeLength(value);
			}
			
			asn1RunTimeProperties.CheckLicense(2);
		}

        /// <summary> Encodes the length of strings and sequence of 
        /// Integers (except BmpString )
        /// 
        /// </summary>
        /// <param name="value">the length of the encoded object or value.
        /// 
        /// </param>
        public virtual void EncodeSmallNonNegWholeNumber(int value)
		{
			if (value < 64)
			{
				// The 7 bits carry a leading 0 as the extension bit plus the 6-bit value, e.g. 5
				// goes out as 0000101.
				EncodeInt(value, 7);
			}
			else
			{
				EncodeBit(true, "SmallNonNegWholeNumberExtBit");
				ByteAlign();
				// Length-prefixed unsigned octets, e.g. 300 takes 2 octets after a length of 2.
				EncodeInt(value, true, false);
			}
			
			asn1RunTimeProperties.CheckLicense(2);
        }

        public override void HexDump()
        {
            HexDump(ByteArrayInputStream);
        }

        /// <summary> Returns the mode of encoding
        /// TRUE is aligned version of PER and FALSE is
        /// unaligned
        /// </summary>
        /// <returns>mode of PER (TRUE - Aligned, FALSE - unAligned )
        /// 
        /// </returns>
        public virtual bool IsAligned()
        {
            return alignmentEnabled;
        }
		
		/// <summary> Reset the bit buffer to initial conditions.</summary>
		public override void Reset()
		{
			base.Reset();
			// The trace is cleared together with the data, so recorded fields keep matching the
			// buffer contents.
			mTraceHandler.Reset();
		}

        /// <summary> Sets the alignment mode.
        /// 
        /// </summary>
        /// <param name="value">alignmentmode
        /// 
        /// </param>

        public virtual void SetAligned(bool value)
        {
            alignmentEnabled = value;
        }

        /// <summary>
        /// First-wins, as in the decoder: a second call is ignored until EncodeLength consumes the
        /// pending constraint.
        /// </summary>
        public void SetSizeConstraint(long lower, long upper)
        {
            if (currentSizeConstraint == null)
                currentSizeConstraint = new Asn1SizeConstraint(lower, upper);
		}
		
		public void SetSizeConstraintExt(long lower, long upper, long extLower, long extUpper)
		{
			if (currentSizeConstraint == null)
				currentSizeConstraint = new Asn1SizeConstraint(lower, upper, extLower, extUpper);
		}
		
		/// <summary>
		/// Writes one arc in base 128, most significant group first, with the high bit set on every
		/// octet but the last. For example, 300 becomes 0x82 0x2C.
		/// </summary>
		private void EncodeOIDArc(long arc)
		{
			long mask = 127;
			int bitShift = 0;
			
			bitShift = Asn1RunTime.GetOIDByteLen(arc);
			// The mask starts one group above the top group, and each pass shifts it down 7 bits
			// before extracting.
			mask <<= 7 * bitShift;
			asn1RunTimeProperties.CheckLicense(2);
			
			// If GetOIDByteLen reports no octets, a single 0 octet is still written, so an arc is
			// never dropped.
			if (bitShift > 0)
			{
				while (bitShift > 0)
				{
					mask = Asn1Util.URShift(mask, 7);
					bitShift--;
					
					long octet = Asn1Util.URShift((arc & mask), (bitShift * 7));
					if (bitShift != 0)
						octet |= 128;
					EncodeInt(octet, 8, null);
				}
			}
			else
				EncodeInt(0, 8, null);
		}
	}
}
