using System;
using System.Text;
using System.IO;

namespace Com.Garlabex.Asn1.Runtime
{
	using Asn1PerDecodeBitBuffer = Com.Garlabex.Asn1.Runtime.Asn1DecodeBitBuffer;

/// <summary> PER MessageBuffer class for decoding machine.
/// 
/// </summary>
	public class Asn1PerDecodeBuffer:Asn1PerDecodeBitBuffer, Asn1PerMessageBuffer
	{
		/// <summary>
		/// The decode buffer adds PER reads and optional bit-field tracing to the bit reader. Every
		/// read here must mirror, field by field and in the same order, what Asn1PerEncodeBuffer
		/// writes for the same variant.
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

		/// <summary>
		/// Set by the constructor and changed only by SetAligned. It decides whether ByteAlign pads
		/// and which bits-per-character figure is used, so it must match the variant the message
		/// was encoded with.
		/// </summary>
		private bool alignmentEnabled = false;
		/// <summary> Indicates if length constraints are in effect </summary>
		private Asn1SizeConstraint currentSizeConstraint = null;
		/// <summary>
		/// One shared runtime instance supplies the unnamedElem trace name and the error texts used
		/// below.
		/// </summary>
		static private Asn1RunTime asn1RunTimeProperties = Asn1RunTime.GetInstance();
		/// <summary> PER specific trace handler instance.
		/// 
		/// </summary>
		protected internal Asn1PerTraceHandler mTraceHandler;
		
		/// <summary> Constructor for the Asn1PerDecodeBuffer class.
		/// 
		/// </summary>
		/// <param name="msgdata">The input a byte array containing message data.
		/// 
		/// </param>
		/// <param name="aligned">Indicates if aligned or unaligned PER.
		/// 
		/// </param>
		public Asn1PerDecodeBuffer(byte[] msgdata, bool aligned):base(msgdata)
		{
			initialize(aligned);
		}
		
		/// <summary> Constructor for the Asn1PerDecodeBuffer class.
		/// 
		/// </summary>
		/// <param name="istream">The stream from which data will be read.
		/// 
		/// </param>
		/// <param name="aligned">Indicates if aligned or unaligned PER.
		/// 
		/// </param>
		public Asn1PerDecodeBuffer(System.IO.Stream istream, bool aligned):base(istream)
		{
			initialize(aligned);
		}
		
		/// <summary> Wraps constructor to perform common initialization tasks.
		/// 
		/// </summary>
		/// <param name="aligned">Indicates if aligned or unaligned PER.
		/// 
		/// </param>
		private void initialize(bool aligned)
		{
			alignmentEnabled = aligned;
			// Each buffer owns a trace handler bound to itself. Enabling that handler registers a
			// capture stream with this buffer.
			mTraceHandler = new Asn1PerDecodeTraceHandler(this);
		}

		/// <summary> Dumps internal buffer state to the standard output device.
		/// 
		/// </summary>
		/// <param name="varName">the name of the variable in the ASN.1 message.
		/// 
		/// </param>
        public virtual void BinDump(string varName)
        {
            BinDump(new StreamWriter(Console.OpenStandardOutput(), Console.Out.Encoding) { AutoFlush = true }, varName);
        }
		
		/// <summary> Dumps internal buffer state to the specified PrintWriter.
		/// 
		/// </summary>
		/// <param name="outs">Outstream to which dump is sent.
		/// 
		/// </param>
		/// <param name="varName">The name of the variable in the ASN.1 message.
		/// 
		/// </param>
		public virtual void BinDump(System.IO.StreamWriter outs, System.String varName)
		{
			mTraceHandler.Print(outs, varName);
		}
		
		/// <Summary>
		/// Jump to the next byte boundary. Does nothing if aligned PER has not
		/// been selected.
		/// </Summary>
		public override void ByteAlign()
		{
			// In the unaligned variant this does nothing, so the shared length and number code
			// below reads no padding bits there.
			if (alignmentEnabled == true)
				base.ByteAlign();
		}
		
		
		/// <summary> Decodes a bit from the input stream.  The specified identfier is associated
		/// with the value or object that was decoded (if the trace mode is enabled).
		/// 
		/// </summary>
		/// <param name="ident">Identifier associated with decoded value or object.
		/// 
		/// </param>
		/// <returns> the decoded bit.
		/// 
		/// </returns>
		public virtual bool DecodeBit(System.String ident)
		{
			// A null identifier skips the trace record. Callers that already recorded one combined
			// field for several reads pass null.
			if (ident != null)
				mTraceHandler.NewBitField(ident, 1);
			return base.DecodeBit();
		}
		
		/// <summary> Decodes a bit from the input stream.  The bit field id is set to
		/// unnamedElem.
		/// 
		/// </summary>
		/// <returns> the decoded bit.
		/// 
		/// </returns>
		public override bool DecodeBit()
		{
			// Plain reads are still traced, under the shared unnamed element name.
			return DecodeBit(asn1RunTimeProperties.unnamedElem);
		}
		
		/// <summary> <p>Decode an integer whose value is directly encoded in nbits bits.
		/// The specified identfier is associated with the value or object that was
		/// decoded (if the trace mode is enabled).</p>
		/// 
		/// </summary>
		/// <param name="nbits">The number of bits to be encoded.
		/// 
		/// </param>
		/// <param name="ident">Identifier associated with decoded value or object.
		/// 
		/// </param>
		/// <returns> the decoded value.
		/// 
		/// </returns>
		public virtual long DecodeBitsToLong(int nbits, System.String ident)
		{
			if (ident != null)
				mTraceHandler.NewBitField(ident, nbits);
			asn1RunTimeProperties.CheckLicense(2);
			return base.DecodeBitsToLong(nbits);
		}
		
		/// <summary> <p>Decode an integer whose value is directly encoded in nbits bits.
		/// The bit field id is set to unnamedElem.</p>
		/// 
		/// </summary>
		/// <param name="nbits">The number of bits to be encoded.
		/// 
		/// </param>
		/// <returns> the decoded value.
		/// 
		/// </returns>
		public override long DecodeBitsToLong(int nbits)
		{
			return DecodeBitsToLong(nbits, asn1RunTimeProperties.unnamedElem);
		}
		
		/// <summary> Decode an integer whose value is directly encoded in nbits bits.
		/// The specified identfier is associated with the value or object that was
		/// decoded (if the trace mode is enabled).
		/// 
		/// </summary>
		/// <param name="nbits">The number of bits to be decoded.
		/// 
		/// </param>
		/// <param name="ident">Identifier associated with decoded value or object.
		/// 
		/// </param>
		/// <returns> the decoded value.
		/// 
		/// </returns>
		public virtual int DecodeBitsToInt(int nbits, System.String ident)
		{
			if (ident != null)
				mTraceHandler.NewBitField(ident, nbits);
			asn1RunTimeProperties.CheckLicense(2);
			return base.DecodeBitsToInt(nbits);
		}
		
		/// <summary> Decode an integer whose value is directly encoded in nbits bits.
		/// The bit field id is set to unnamedElem.
		/// 
		/// </summary>
		/// <param name="nbits">The number of bits to be decoded.
		/// 
		/// </param>
		/// <returns> the decoded value.
		/// 
		/// </returns>
		public override int DecodeBitsToInt(int nbits)
		{
			return DecodeBitsToInt(nbits, asn1RunTimeProperties.unnamedElem);
		}
		
		
		/// <summary> Decode an integer whose value is directly encoded in nbits bits.
		/// The specified identfier is associated with the value or object that was
		/// decoded (if the trace mode is enabled).
		/// 
		/// </summary>
		/// <param name="data">Buffer holding new data to be decoded.
		/// 
		/// </param>
		/// <param name="offset">Offset into the specified buffer.
		/// 
		/// </param>
		/// <param name="nbits">The number of bits to be decoded.
		/// 
		/// </param>
		/// <param name="ident">Identifier associated with decoded value or object.
		/// 
		/// </param>
		public virtual void DecodeBitsToOctetArray(byte[] data, int offset, int nbits, System.String ident)
		{
			DecodeBitsToOctetArray(data, offset, 0, nbits, ident);
		}
		
		/// <summary> Decode an integer whose value is directly encoded in nbits bits.
		/// The specified identfier is associated with the value or object that was
		/// decoded (if the trace mode is enabled).
		/// 
		/// </summary>
		/// <param name="data">Buffer holding new data to be decoded.
		/// 
		/// </param>
		/// <param name="offset">Offset into the specified buffer.
		/// 
		/// </param>
		/// <param name="bitOffset">Bit offset into the current octet.
		/// 
		/// </param>
		/// <param name="nbits">The number of bits to be decoded.
		/// 
		/// </param>
		/// <param name="ident">Identifier associated with decoded value or object.
		/// 
		/// </param>
		public virtual void DecodeBitsToOctetArray(byte[] data, int offset, int bitOffset, int nbits, System.String ident)
		{
			mTraceHandler.NewBitField(ident, nbits);
			asn1RunTimeProperties.CheckLicense(2);
			base.DecodeBitsToOctetArray(data, offset, bitOffset, nbits);
		}
		
		/// <summary> Decode an integer whose value is directly encoded in nbits bits. The 
		/// bit field id is set to unnamedElem.
		/// 
		/// </summary>
		/// <param name="data">Buffer holding new data to be decoded.
		/// 
		/// </param>
		/// <param name="offset">Bit offset into data buffer.
		/// 
		/// </param>
		/// <param name="nbits">The number of bits to be encoded.
		/// 
		/// </param>
		public override void DecodeBitsToOctetArray(byte[] data, int offset, int nbits)
		{
			DecodeBitsToOctetArray(data, offset, nbits, asn1RunTimeProperties.unnamedElem);
		}
		
		/// <summary> <p>Decodes a character string value from bit stream.</p>
		/// 
		/// </summary>
		/// <param name="nchars">Number of characters in the string (for decoding).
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
        /// <param name="sbuf">decoded character string</param>
		public virtual void DecodeCharString(int nchars, int abpc, int ubpc, Asn1CharSet charSet, StringBuilder sbuf)
		{
			int nbpc, ch;
			
			if (charSet != null)
			{
				bool map = false;
				// With a character set, the width comes from the set for the current variant, and
				// abpc and ubpc are ignored.
				nbpc = charSet.GetNumBitsPerChar(IsAligned());
				// If the largest code in the set does not fit in nbpc bits, the bits hold an index
				// into the set rather than the character code. For example, 4 bits reach only 15,
				// so a set whose top code is 57 must be indexed. This test must match the
				// encoder's.
				if (Math.Pow(2.0, nbpc) - 1.0 < charSet.MaxValue)
					map = true;
				
				// One trace field covers the whole string; the per-character reads pass null, so
				// they add none.
				mTraceHandler.NewBitField(asn1RunTimeProperties.unnamedElem, nchars * nbpc);
				for (int i = 0; i < nchars; i++)
				{
					ch = DecodeBitsToInt(nbpc, null);
                    if (!map)  // bits already mapped to chars
                        sbuf.Append((char)ch);
                    else  // need to find mapped char in charset
                        sbuf.Append((char)charSet.GetCharAtIndex(ch));
				}
			}
			else
			{
				// Without a set, the caller's width applies: abpc when aligned, ubpc when
				// unaligned.
				nbpc = (IsAligned() == true)?abpc:ubpc;
				
				mTraceHandler.NewBitField(asn1RunTimeProperties.unnamedElem, nchars * nbpc);
				for (int i = 0; i < nchars; i++)
				{
					ch = DecodeBitsToInt(nbpc, null);
					sbuf.Append((char) ch);
				}
			}
			asn1RunTimeProperties.CheckLicense(2);
		}
		
		/// <summary> Decode a non-negative whole number from the input stream which was encoded as a
		/// constrained whole number with range 0..rangeValue - 1. The specified
		/// identfier is associated with the value or object that was decoded (if
		/// the trace mode is enabled).
		/// 
		/// </summary>
		/// <param name="rangeValue">rangeValue - 1 defines the constraint range for this whole number.
		/// 
		/// </param>
		/// <param name="ident">Identifier associated with decoded value or object.
		/// 
		/// </param>
		/// <returns> the decoded value.
		/// 
		/// </returns>
		public virtual long DecodeConsWholeNumber(long rangeValue, System.String ident)
		{
			// The branches follow the aligned layout written by EncodeConsWholeNumber. The
			// unaligned variant always uses the minimal width, e.g. range 10 reads 4 bits for
			// 0..9.
			long value;
			// get number of bits required to represent range value - 1
			int numBits = Asn1Integer.GetUnsignedBitCount(rangeValue - 1);
			
			asn1RunTimeProperties.CheckLicense(2);
			
			// if unaligned, decode with minimum number of bits
			if (alignmentEnabled == false)
			{
				value = DecodeBitsToLong(numBits, ident);
			}
			
			else if ((rangeValue <= 0) || (rangeValue > 65536))
			{
				// decode byte count in m bits
				int mBits = Asn1Integer.GetBitCount(((numBits + 7) / 8 - 1));
				// byteCount is one less than the number of value octets. For example, a 24-bit
				// range allows counts 0..2, meaning 1 to 3 octets. This read and the value read
				// are traced as unnamed, not under ident.
				int byteCount = DecodeBitsToInt(mBits, asn1RunTimeProperties.unnamedElem);
				// byte align and then decode unsigned binary int in (byteCount + 1) bytes
				ByteAlign();
				mBits = (byteCount + 1) * 8;
				value = DecodeBitsToLong(mBits, asn1RunTimeProperties.unnamedElem);
			}
			
			else if (rangeValue <= 255)
			{
				// no byte aligning needed, value is unsigned byte with m bits where m < 8
                value = DecodeBitsToLong(numBits, ident);
			}
			
			else if (rangeValue == 256)
			{
				// byte align and then decode unsigned byte value as 8 bits
				ByteAlign();
				// Returns early because 8 bits cannot exceed 255, so the range check below cannot
				// fail for a range of 256.
				return DecodeBitsToLong(8, ident);
			}
			
			else // 256 < rangeValue <= 65536
			{
				// byte align, decode unsigned binary int in 2 bytes
				ByteAlign();
				value = DecodeBitsToLong(16, ident);
			}
			
			// check range
			if (rangeValue != 0 && (value - long.MinValue) >= (rangeValue - long.MinValue)) {
				// Reached when value >= rangeValue in unsigned order: subtracting long.MinValue
				// from both sides flips the sign bit, so a 64-bit read with the top bit set counts
				// as too large. A rangeValue of 0 is never checked.
				throw new Asn1ConsVioException(asn1RunTimeProperties.consRangeErr, value);
			}
			return value;
		}
		
		/// <summary> Decode a non-negative whole number from the input stream which was encoded as a
		/// constrained whole number with range 0..rangeValue - 1. The specified
		/// identfier is associated with the value or object that was decoded (if
		/// the trace mode is enabled).
		/// 
		/// </summary>
		/// <param name="rangeValue">rangeValue - 1 defines the constraint range for this whole number.
		/// 
		/// </param>
		/// <returns> the decoded value.
		/// 
		/// </returns>
		public virtual long DecodeConsWholeNumber(long rangeValue)
		{
			return DecodeConsWholeNumber(rangeValue, asn1RunTimeProperties.unnamedElem);
		}
		
		
		/// <summary> Decode an extension mode length field from the stream.</summary>
		/// <returns> the number of bytes of data to follow.
		/// 
		/// </returns>
		public virtual long DecodeExtLength()
		{
			// The result is in bits: the decoded octet count times 8 plus the current BitOffset.
			// For example, 3 octets read at BitOffset 5 give 29.
			long nbytes = DecodeLength();
			return (nbytes * 8 + BitOffset);
		}
		
		/// <summary> Decode an integer coded in <code>nocts</code> octets.
		/// 
		/// </summary>
		/// <param name="nocts">Number of octets
		/// 
		/// </param>
		/// <param name="signExtend">sign extend if true
		/// 
		/// </param>
		/// <param name="ident">Identifier associated with decoded value or object
		/// 
		/// </param>
		/// <returns> the decoded value
		/// 
		/// </returns>
		public virtual long DecodeInt(int nocts, bool signExtend, System.String ident)
		{
			// One trace field of nocts whole octets is recorded before the value is read.
			mTraceHandler.NewBitField(ident, nocts * 8);
			return Asn1RunTime.DecodeInt(this, nocts, signExtend);
		}
		
		/// <summary> Decode an integer whose value is directly encoded in nocts bytes.  The 
		/// bit field id is set to unnamedElem.
		/// 
		/// </summary>
		/// <param name="nocts">Number of octets
		/// 
		/// </param>
		/// <param name="signExtend">True if the bit pattern of the decoded integer should
		/// be sign-extended, false otherwise.
		/// 
		/// </param>
		/// <returns> the decoded value.
		/// 
		/// </returns>
		public virtual long DecodeInt(int nocts, bool signExtend)
		{
			return DecodeInt(nocts, signExtend, asn1RunTimeProperties.unnamedElem);
		}
		
		/// <summary> Get the length of the encoded object or value.  This length could be the
		/// number of octets or the number of bits depending on the range constraint
		/// (if any). The length could also be the 16K block marker.
		/// 
		/// </summary>
		/// <returns> The decoded length.
		/// 
		/// </returns>
		public virtual long DecodeLength()
		{
			// currentSizeConstraint maintained between calls and length constraint
			// effectively becomes part of success (root) value - this ensures this
			// constraint is not reset (cleared) when DecodeExtBit returns; the
			// cost of maintaining multiple constraint fields can be high when
			// passing each constraint by value and having the length decode routine
			// return that constraint too
			if (currentSizeConstraint != null)
			{
				bool isExtBitSet = false;
                // The extension bit exists only for an extensible constraint and comes before the
                // length, in the same order the encoder writes it.
                if (currentSizeConstraint.Extensible == true)
                    isExtBitSet = DecodeBit("ElementLengthExtBit");
				
				long lower = currentSizeConstraint.RootLower;
				long upper = currentSizeConstraint.RootUpper;
				// Cleared before decoding, so a constraint applies to exactly one length. Later
				// lengths are unconstrained unless a constraint is set again.
				currentSizeConstraint = null;
				
				if (isExtBitSet == false)
					return DecodeLength(lower, upper);
				// With the extension bit set, the length lies outside the root and is sent
				// unconstrained.
				return DecodeUnconsLength();
			}
			return DecodeUnconsLength();
		}
		
		/// <summary> Decode the length from the bit stream.
		/// 
		/// </summary>
		/// <returns> the decoded length
		/// 
		/// </returns>
		public virtual long DecodeUnconsLength()
		{
			int length = 0;
			// In the aligned variant this length starts on an octet boundary. The first octet is
			// 0xxxxxxx for 0..127, 10 plus 14 bits for up to 16383, or 11 plus a 6-bit multiplier
			// of 16K blocks.
			ByteAlign();
			
			// unconstrained length
			if (DecodeBit("LengthDeterminantFormatBit") == true)
			{
				
				if (DecodeBit("LengthDeterminantFormatBit") == false)
				{
					// The two format bits already read are the top of a 16-bit field, which leaves
					// 14 bits of length.
					length = DecodeBitsToInt(14);
				}
				
				else
				{
					int m = DecodeBitsToInt(6, "LengthDeterminantMultiplierBits");
					// A fragment holds at most four 16K blocks; any larger multiplier is rejected.
					if (m > 4)
						throw new Asn1Exception("Invalid sequence length multiplier");
					// This is the size of one fragment of whole blocks, not the total. For
					// example, m = 2 gives two 16K blocks.
					return ASN1_16K_BLOCK_SIZE * m;
				}
			}
			
			else
			{
				// A format bit of 0 leaves 7 bits, so lengths 0..127 take one octet.
				length = DecodeBitsToInt(7);
			}
			
			asn1RunTimeProperties.CheckLicense(2);
			return length;
		}
		
		/// <summary> Decode the length from the bit stream.
		/// 
		/// </summary>
		/// <param name="lower">Lower limit for constrained length.
		/// 
		/// </param>
		/// <param name="upper">Upper limit for constrained length.
		/// 
		/// </param>
		/// <returns> the decoded length.
		/// 
		/// </returns>
		public virtual long DecodeLength(long lower, long upper)
		{
			// Below 64K the length is a constrained whole number offset from lower. For example,
			// 3..10 reads 0..7 in 3 bits and adds 3. A fixed size (lower == upper) reads no bits.
			// Larger bounds use the unconstrained form, as the encoder does.
			if (upper < 65536)
			{
				if (lower != upper)
					return DecodeConsWholeNumber((upper - lower + 1), asn1RunTimeProperties.unnamedElem) + lower;
				return lower;
			}
			return DecodeUnconsLength();
		}
		
		
		/// <summary> Decodes the length from the bit stream limited to the range 0..16383.</summary>
		/// <returns> The decoded value.
		/// 
		/// </returns>
		public virtual int DecodeSmallLength()
		{
			// Ext bit 1 means a general length that must stay below 16384. Ext bit 0 means 6 bits
			// plus 1, covering 1..64.
			if (DecodeBit("SmallLengthDeterminantExtBit") == true)
			{
				int v = (int) DecodeLength();
				if (v >= ASN1_16K_BLOCK_SIZE)
					throw new Asn1Exception("Invalid small length value");
				
				asn1RunTimeProperties.CheckLicense(2);
				return v;
			}
			else
				return DecodeBitsToInt(6) + 1;
		}
		
		
		/// <summary> Decodes the length from the bit stream limited to the range 0 to 4294967295.</summary>
		/// <returns> The decoded value.
		/// 
		/// </returns>
		public virtual int DecodeSmallNonNegWholeNumber()
		{
			if (DecodeBit("SmallNonNegWholeNumberExtBit") == true)
			{
				// Ext bit set: an octet count of at most 4, then the value, unsigned, in that many
				// aligned octets.
				int v = (int) DecodeLength();
				if (v > 4)
					throw new Asn1Exception("snnwn_length_val");
				
				ByteAlign(); // byte align for encoded whole number
				
				int n = (int) DecodeInt(v, false);
				// Four octets with the top bit set overflow int and appear negative here, so they
				// are rejected.
				if (n < 0)
					throw new Asn1Exception("snnwn_val");
                asn1RunTimeProperties.CheckLicense(2);
				return n;
			}
			
			// Ext bit clear: the value itself is the next 6 bits, 0..63.
			return DecodeBitsToInt(6);
		}
		
		
		/// <summary> Get aligned PER mode selector.
		/// 
		/// </summary>
		/// <returns> true if PER aligned mode is enabled, false otherwise.
		/// 
		/// </returns>
		public virtual bool IsAligned()
		{
			return alignmentEnabled;
		}
		
		
		/// <summary> Set aligned PER mode selector.
		/// 
		/// </summary>
		/// <param name="data">value to set for the alignment.
		/// 
		/// </param>
		public virtual void SetAligned(bool data)
		{
			// Must match the encoder's variant; a change mid-message alters how every later
			// aligned field is read.
			alignmentEnabled = data;
		}
		
		
		/// <summary> If passed buffer is null a new decode buffer is created and returned. If
		/// the passed buffer is not null a new input stream is assigned to the buffer
		/// abd the buffer is returned.
		/// 
		/// </summary>
		/// <param name="buffer">Pre-allocated Asn1PerDecodeBuffer object.
		/// 
		/// </param>
		/// <param name="msgdata">new input stream
		/// 
		/// </param>
		/// <param name="aligned">if true, use aligned variant of PER.
		/// 
		/// </param>
		/// <returns> a new or modified Asn1PerDecodeBuffer instance.
		/// 
		/// </returns>
		public static Asn1PerDecodeBuffer SetBuffer(Asn1PerDecodeBuffer buffer, byte[] msgdata, bool aligned)
		{
			// The aligned argument applies to a new buffer and to a reused one alike.
			if (buffer == null)
				return new Asn1PerDecodeBuffer(msgdata, aligned);
			
			// The whole array from offset 0 becomes the new input.
			buffer.SetInputStream(msgdata, 0, msgdata.Length);
			buffer.SetAligned(aligned);
			return buffer;
        }

        /// <summary>
        /// Only the first constraint set before a length is kept. Later calls are ignored until
        /// DecodeLength consumes and clears the pending one.
        /// </summary>
        public void SetSizeConstraint(long lower, long upper)
        {
            if (currentSizeConstraint == null)
                currentSizeConstraint = new Asn1SizeConstraint(lower, upper);
        }
        
        /// <summary>
        /// Same first-wins rule as SetSizeConstraint, with the extension bounds supplied as well.
        /// </summary>
        public void SetSizeConstraintExt(long lower, long upper, long extLower, long extUpper)
        {
            if (currentSizeConstraint == null)
				currentSizeConstraint = new Asn1SizeConstraint(lower, upper, extLower, extUpper);
		}
	}
}
