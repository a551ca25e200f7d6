using System;
using System.IO;
using System.Collections;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> A Packed Encoding Rules (PER) output stream.
	/// 
	/// </summary>
	public class Asn1PerOutputStream:Asn1OutputStream
	{
		/// <summary>
		/// Encodes into an in-memory Asn1PerEncodeBuffer and writes completed octets to the wrapped
		/// stream once bufferSize octets build up. Leftover bits stay in the buffer until more
		/// follow.
		/// </summary>
		virtual public Asn1PerTraceHandler TraceHandler
		{
			/// <summary>
            /// Retrieve the trace handler instance.
			/// </summary>
			/// <returns> the trace handler instance.
			/// 
			/// </returns>
			
			get
			{
				return mTraceHandler;
			}			
		}

        /// <summary> Indicates if alignment is required.</summary>
		virtual public bool Aligned
		{
			get
			{
				// Follows the inner buffer, so SetAligned on that buffer shows here.
				return buffer.IsAligned();
			}
		}

		static private Asn1RunTime asn1RunTimeProperties = Asn1RunTime.GetInstance();

		/// <summary> Buffer control structure.</summary>
		internal Asn1PerEncodeBuffer buffer;
		
		/// <summary> Trace handler for internal diagnostics.</summary>
		protected internal Asn1PerOutputStreamTraceHandler mTraceHandler;

		/// <summary> Size for output buffer.</summary>
		private int bufferSize = 512;
		
		/// <summary> Vector of  buffer streams used for trace.</summary>
		private System.Collections.ArrayList captureBufferStreams = new System.Collections.ArrayList(5);
		
		/// <summary> Create a new PER encode stream.  The specified aligned flag
		/// tells the encoder whether or not to use aligned or unnaligned PER.
		/// 
		/// </summary>
		/// <param name="os">Handle to output stream where data goes.
		/// 
		/// </param>
		/// <param name="aligned">True if aligned PER is to be used.
		/// 
		/// </param>
		public Asn1PerOutputStream(System.IO.Stream os, bool aligned):base(os)
		{
			buffer = new Asn1PerEncodeBuffer(aligned);
			
			mTraceHandler = new Asn1PerOutputStreamTraceHandler(this);
			// The buffer's own handler is replaced, so field records and captured output belong to
			// one handler on this stream.
			buffer.mTraceHandler = mTraceHandler;
		}
		
		/// <summary> Creates a new PER encode stream.  The specified aligned flag
		/// tells the encoder whether or not to use aligned or unnaligned PER.
		/// 
		/// </summary>
		/// <param name="os">Handle to output stream where data goes.
		/// 
		/// </param>
		/// <param name="bufSize">Size of internal byte array buffer to write encoded data into.
		/// 
		/// </param>
		/// <param name="aligned">True if aligned PER is to be used.
		/// 
		/// </param>
		public Asn1PerOutputStream(System.IO.Stream os, int bufSize, bool aligned):base(os)
		{
			buffer = new Asn1PerEncodeBuffer(aligned);
			
			mTraceHandler = new Asn1PerOutputStreamTraceHandler(this);
			buffer.mTraceHandler = mTraceHandler;
			
			// Only the flush threshold changes; the encode buffer is created the same way in both
			// constructors.
			bufferSize = bufSize;
		}
		
		/// <summary> Dump internal buffer state.
		/// 
		/// </summary>
		/// <param name="varName">Name of the variable being encoded.
		/// 
		/// </param>
        public virtual void BinDump(String varName)
        {
            BinDump(new StreamWriter(Console.OpenStandardOutput(), Console.Out.Encoding) { AutoFlush = true }, varName);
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
		public virtual void BinDump(System.IO.StreamWriter outs, System.String varName)
		{
			mTraceHandler.Print(outs, varName);
		}
		
		/// <summary> Flush the output stream writing the internal stream buffer 
		/// entirely. 
		/// 
		/// </summary>
		public override void  Flush()
		{
			try
			{
				// A forced flush writes every complete octet. A trailing partial octet stays in
				// the buffer.
				CheckSize(true);
			}
			catch (Asn1Exception e)
			{
				// Encoder errors are rethrown as IOException to fit the stream contract; only the
				// message is kept.
				throw new System.IO.IOException(e.Message);
			}
			
			base.Flush();
		}
		
		/// <summary> Closes this stream writing internal buffer entirely.
		/// 
		/// </summary>
		public override void  Close()
		{
			// write out remaining data from message buffer
			int nbytes = buffer.MsgByteCnt;
			// Remaining buffered octets go out before the wrapped stream is closed.
			if (nbytes > 0)
				Write(buffer.Buffer, 0, nbytes);
			base.Close();
		}
		
		/// <summary> 
        /// Checks internal buffer size after adding to buffer.
		/// Writes the entire contents of the buffer to the 
		/// underlying stream if buffer is greater than certain size
		/// specified.
		/// 
		/// </summary>
		/// <param name="force">True if none-empty content should be forced out to stream, false
		/// if existing content does not need to be explicitly written.
		/// 
		/// </param>
		/// <throws>  Asn1Exception </throws>
		internal void  CheckSize(bool force)
		{
			// Writes once the buffer reaches bufferSize octets, or on force whenever anything is
			// pending.
			if (buffer.MsgByteCnt >= bufferSize || (force && buffer.MsgByteCnt > 0))
			{
				int totBits = buffer.MsgBitCnt;
				int numBytes = totBits / 8;
				int extraBits = totBits % 8;
				// Only whole octets can be written. With extra bits, the last partial octet is
				// kept and its leading bits re-encoded after the reset; for example, 21 bits write
				// 2 octets and carry 5 bits over.
				if (extraBits == 0)
				{
					Write(buffer.Buffer, 0, numBytes);
					// Reset also calls the trace handler's Reset, which does nothing for this
					// stream, so trace records survive each flush.
					buffer.Reset();
				}
				else
				{
					byte[] data = buffer.Buffer;
					Write(data, 0, numBytes);
					// Taken before Reset so the pending bits are not lost.
					byte lastByte = data[numBytes];
					buffer.Reset();
					buffer.EncodeBits(lastByte, extraBits);
				}
			}
		}
		
		/// <summary> Jump to the next byte boundary. Does nothing if aligned PER has not
		/// been selected.
		/// </summary>

        public virtual void ByteAlign()
        {
            buffer.ByteAlign();
        }

        /// <summary> Encodes a bit into the internal encode buffer.
		/// 
		/// </summary>
		/// <param name="value">the value to be encoded.
		/// 
		/// </param>
		public virtual void EncodeBit(bool value)
		{
			// String.Empty rather than null, so the bit is still recorded as a trace field.
			buffer.EncodeBit(value, System.String.Empty);
			// Every write here is followed by CheckSize(false), so the flush check runs only after
			// the whole field is in the buffer.
			CheckSize(false);
		}
		
		/// <summary> Encodes a bit into the internal encode buffer.  The specified
		/// identfier is associated with the bit that was encoded (if the
		/// trace mode is enabled).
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
			buffer.EncodeBit(value, ident);
			CheckSize(false);
		}
		
		/// <summary> Encodes a bit string into the internal encode buffer.
		/// 
		/// </summary>
		/// <param name="value">a byte that contains <code>nbits</code> to be encoded.
		/// 
		/// </param>
		/// <param name="nbits">Number of bits to encode.
		/// 
		/// </param>
		public virtual void EncodeBits(byte value, int nbits)
		{
			buffer.EncodeBits(value, nbits);
			CheckSize(false);
		}
		
		/// <summary> Encodes a bit string into the internal encode buffer.  If the trace
		/// mode is enabled, the bit field id is set to unnamedElem.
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
		public virtual void EncodeBits(byte[] value, int offset, int nbits)
		{
			buffer.EncodeBits(value, offset, nbits, asn1RunTimeProperties.unnamedElem);
			CheckSize(false);
		}
		
		/// <summary> Encodes a bit string into the internal encode buffer.</summary>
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
			buffer.EncodeBits(value, offset, nbits, ident);
			CheckSize(false);
		}
		
		/// <summary> Encodes a character string (ASCII) value into the output stream.
		/// 
		/// </summary>
		/// <param name="value">the string to encode.
		/// 
		/// </param>
		/// <param name="nchars">number of charaters to be encoded.
		/// 
		/// </param>
		/// <param name="offset">the offset in the string to start encoding from.
		/// 
		/// </param>
		/// <param name="abpc">the number of aligned bits per character.
		/// 
		/// </param>
		/// <param name="ubpc">the number of unaligned bits per character.
		/// 
		/// </param>
		/// <param name="charSet">the set of character used.  If null, value of abpc
		/// 	or ubpc is used depending upon the alignment type.
		/// 
		/// </param>
		public virtual void EncodeCharString(System.String value, int nchars, int offset, int abpc, int ubpc, Asn1CharSet charSet)
		{
			buffer.EncodeCharString(value, nchars, offset, abpc, ubpc, charSet);
			CheckSize(false);
		}
		
		
		/// <summary> Encode a non-negative whole number into the output stream as a constrained whole
		/// number with range 0..rangeValue - 1.
		/// 
		/// </summary>
		/// <param name="adjustedValue">non-negative value to be encoded adjusted by subtracting the
		/// lower bound of the constraint.
		/// 
		/// </param>
		/// <param name="rangeValue">range of constrained whole number, i.e. upper - lower + 1.
		/// 
		/// </param>
		/// <param name="ident">Identifier associated with encoded value or object.
		/// 
		/// </param>
		public virtual void EncodeConsWholeNumber(long adjustedValue, long rangeValue, System.String ident)
		{
			buffer.EncodeConsWholeNumber(adjustedValue, rangeValue, ident);
			CheckSize(false);
		}
		
		/// <summary> Encode a non-negative whole number into the output stream as a constrained whole
		/// number with range 0..rangeValue - 1.  The bit field id is set to
		/// unnamedElem.
		/// 
		/// </summary>
		/// <param name="adjustedValue">non-negative value to be encoded adjusted by subtracting the
		/// lower bound of the constraint.
		/// 
		/// </param>
		/// <param name="rangeValue">range of constrained whole number, i.e. upper - lower + 1.
		/// 
		/// </param>
		public virtual void EncodeConsWholeNumber(long adjustedValue, long rangeValue)
		{
			buffer.EncodeConsWholeNumber(adjustedValue, rangeValue, asn1RunTimeProperties.unnamedElem);
			CheckSize(false);
		}
		
		/// <summary> Encodes n bits of an integer into the internal encode buffer.  The specified
		/// identfier is associated with the bit field (if the trace mode is enabled).
		/// 
		/// </summary>
		/// <param name="value">the value to be encoded.
		/// 
		/// </param>
		/// <param name="nbits">the number of bits to encode.
		/// 
		/// </param>
		/// <param name="ident">the identifier associated with encoded value.
		/// 
		/// </param>
		public virtual void EncodeInt(long value, int nbits, System.String ident)
		{
			buffer.EncodeInt(value, nbits, ident);
			CheckSize(false);
		}
		
		/// <summary> Encodes all n bits of an integer into the internal encode buffer.</summary>
		public virtual void EncodeInt(long value, int nbits)
		{
			buffer.EncodeInt(value, nbits, asn1RunTimeProperties.unnamedElem);
			CheckSize(false);
		}
		
		/// <summary> Encodes an integer with the minimum number of bits.
		/// 
		/// </summary>
		/// <param name="value">the value to encode.
		/// 
		/// </param>
		/// <param name="encodeLen">encode the length value.
		/// 
		/// </param>
		/// <param name="signExtend">true if the upper bits of the octet are to be sign
		/// extended.  Otherwise zeros will be used to extend upper bits.
		/// 
		/// </param>
		/// <param name="ident">Identifier associated with encoded value.
		/// 
		/// </param>
		public virtual void EncodeInt(long value, bool encodeLen, bool signExtend, System.String ident)
		{
			buffer.EncodeInt(value, encodeLen, signExtend, ident);
			CheckSize(false);
		}
		
		/// <summary> Encodes an integer with the minimum number of bits.  The bit field id is set
		/// to unnamedElem.
		/// 
		/// </summary>
		/// <param name="value">the value to encode.
		/// 
		/// </param>
		/// <param name="encodeLen">encode the length value.
		/// 
		/// </param>
		/// <param name="signExtend">true if the upper bits of the octet are to be sign
		/// extended.  Otherwise zeros will be used to extend upper bits.
		/// 
		/// </param>
		public virtual void EncodeInt(long value, bool encodeLen, bool signExtend)
		{
			buffer.EncodeInt(value, encodeLen, signExtend, asn1RunTimeProperties.unnamedElem);
			CheckSize(false);
		}
		
		/// <summary> Encodes the length determinant for the length of the encoded object or value.
		/// This length could be the number of octets or the number of bits depending
		/// on the range constraint. The length could also be the 16K block marker.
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
			// The returned value is the fragment length chosen by the buffer, which sizes the data
			// that follows.
			long ret = buffer.EncodeLength(value);
			CheckSize(false);
			return ret;
		}
		
		/// <summary> Encodes the length determinant for the length of the encoded object or value.
		/// This length could be the number of octets or the number of bits depending
		/// on the range constraint.
		/// 
		/// </summary>
		/// <param name="value">the length of the encoded object or value.
		/// 
		/// </param>
		/// <param name="lower">the lower limit for constrained length.
		/// 
		/// </param>
		/// <param name="upper">the upper limit for constrained length.
		/// 
		/// </param>
		public virtual void EncodeLength(long value, long lower, long upper)
		{
			buffer.EncodeLength(value, lower, upper);
			CheckSize(false);
		}
		
		/// <summary> 
        /// Encodes zeros end-of-list marker for PER (16K block marker).
		/// 
		/// </summary>
		/// <param name="value">overall length intended for object being encoded (eg. string length).
		/// 
		/// </param>
		public virtual void EncodeLengthEOM(long value)
		{
			buffer.EncodeLengthEOM(value);
			CheckSize(false);
		}
		
		/// <summary> Encodes a length and OID value to the output stream.
		/// 
		/// </summary>
		/// <param name="value">the OID value to encode.
		/// 
		/// </param>
		public virtual void EncodeOIDLengthAndValue(int[] value)
		{
			buffer.EncodeOIDLengthAndValue(value);
			CheckSize(false);
		}
		
		/// <summary> Encodes a length and relative OID value to the output stream.
		/// 
		/// </summary>
		/// <param name="value">the relative OID value to encode.
		/// 
		/// </param>
		public virtual void EncodeRelOIDLengthAndValue(int[] value)
		{
			buffer.EncodeRelOIDLengthAndValue(value);
			CheckSize(false);
		}
		
		/// <summary> Encodes an octet string value. The specified identfier is associated
		/// with the value or object that is encoded (if the trace mode is enabled).
		/// 
		/// </summary>
		/// <param name="value">a byte array that contains octets to be encoded.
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
			buffer.EncodeOctetString(value, offset, nbytes);
			CheckSize(false);
		}
		
		/// <summary> Encodes embedded, non-ASN.1 encoded data such as an opentype.</summary>
		/// <param name="value">a byte array that contains octets to be encoded.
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
			buffer.EncodeOpenType(value, offset, nbytes);
			CheckSize(false);
		}
		
		/// <summary> Encodes the length determinant for the length of the encoded object or value.
		/// This length could be the number of octets or the number of bits depending
		/// on the range constraint. The length could also be the 16K block marker.
		/// 
		/// </summary>
		/// <param name="value">the length of the encoded object or value.
		/// 
		/// </param>
		public virtual void EncodeSmallLength(int value)
		{
			buffer.EncodeSmallLength(value);
			CheckSize(false);
		}

		
		
		/// <summary> Encodes the length of strings and sequence of integers.
		/// 
		/// </summary>
		/// <param name="value">the length of the encoded object or value.
		/// 
		/// </param>
		public virtual void EncodeSmallNonNegWholeNumber(int value)
		{
			buffer.EncodeSmallNonNegWholeNumber(value);
			CheckSize(false);
		}
		
		/// <summary> Adds a buffer for tracing capture.</summary>
		/// <param name="buffer">the buffer stream to capture data.
		/// </param>
		public virtual void AddCaptureBuffer(MemoryStream buffer)
		{
			// Every registered stream receives a copy of each byte written to the wrapped stream
			// from now on.
			captureBufferStreams.Add(buffer);
		}
		
		/// <summary> Removes a named buffer used for tracing capture.</summary>
		/// <param name="buffer">the buffer stream to capture data.
		/// </param>
		public virtual void RemoveCaptureBuffer(MemoryStream buffer)
		{
			for (int i = 0; i < captureBufferStreams.Count; i++)
			{
				// Matched by reference; only the first occurrence is removed.
				if (buffer == (MemoryStream) captureBufferStreams[i])
				{
					captureBufferStreams.RemoveAt(i);
					break;
				}
			}
		}
		
		/// <summary> Writes a byte array to the underlying output stream.</summary>
		/// <param name="b">byte array to write to stream.
		/// 
		/// </param>
		/// <throws>  IOException when thrown by underlying output stream. </throws>
		public override void  Write(byte[] b)
		{
			// The wrapped stream is written first; if it throws, the capture streams do not get
			// the bytes.
			os.Write(b, 0, b.Length);
			for (int i = 0; i < captureBufferStreams.Count; i++)
			{
				((MemoryStream) captureBufferStreams[i]).Write(b, 0, b.Length);
			}
		}
		
		/// <summary> Writes part of a byte array to the underlying output stream.</summary>
		/// <param name="b">byte array to write to stream.
		/// 
		/// </param>
		/// <param name="off">int offset starting index to begin write.
		/// 
		/// </param>
		/// <param name="len">int total length to write.
		/// 
		/// </param>
		/// <throws>  IOException when thrown by underlying output stream. </throws>
		public override void  Write(byte[] b, int off, int len)
		{
			os.Write(b, off, len);
			for (int i = 0; i < captureBufferStreams.Count; i++)
			{
				((MemoryStream) captureBufferStreams[i]).Write(b, off, len);
			}
		}
		
		/// <summary> Writes a byte to the underlying output stream.</summary>
		/// <param name="b">int value to write to stream.
		/// 
		/// </param>
		/// <throws>  IOException when thrown by underlying output stream. </throws>
		public override void  WriteByte(int b)
		{
			// Only the low 8 bits of b are kept.
			byte value = (byte) b;
			os.WriteByte(value);
			for (int i = 0; i < captureBufferStreams.Count; i++)
			{
				((MemoryStream) captureBufferStreams[i]).WriteByte(value);
			}
		}
		
		/// <summary> Writes a byte to the underlying output stream.</summary>
		/// <param name="b">byte value to write to stream.
		/// 
		/// </param>
		/// <throws>  IOException when thrown by underlying output stream. </throws>
		public override void  WriteByte(byte b)
		{
			os.WriteByte(b);
			for (int i = 0; i < captureBufferStreams.Count; i++)
			{
				((MemoryStream) captureBufferStreams[i]).WriteByte(b);
			}
		}
    }
}
