using System;
using System.Collections.Generic;
using System.IO;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> Base of the decode buffers: an input stream read octet by octet.</summary>
	public abstract class Asn1DecodeBuffer : Asn1MessageBufferBase
	{
		protected Stream mInputStream;
		/// <summary> Number of octets read so far.</summary>
		protected int mByteCount;
		private List<MemoryStream> mCaptureBuffers;

		protected Asn1DecodeBuffer(Stream inputStream)
		{
			mInputStream = inputStream;
		}

		public virtual int ByteCount
		{
			get { return mByteCount; }
		}

		public virtual Stream GetInputStream()
		{
			return mInputStream;
		}

		public virtual void SetInputStream(byte[] data, int offset, int length)
		{
			mInputStream = new MemoryStream(data, offset, length, false);
			mByteCount = 0;
		}

		/// <summary> Every octet read from now on is also written to the given stream.</summary>
		public virtual void AddCaptureBuffer(MemoryStream buffer)
		{
			if (mCaptureBuffers == null)
				mCaptureBuffers = new List<MemoryStream>();
			mCaptureBuffers.Add(buffer);
		}

		/// <summary> Reads the next octet, or returns -1 at the end of the input.</summary>
		public virtual int ReadByte()
		{
			int b = mInputStream.ReadByte();
			if (b >= 0)
			{
				mByteCount++;
				if (mCaptureBuffers != null)
					foreach (MemoryStream cap in mCaptureBuffers)
						cap.WriteByte((byte) b);
			}
			return b;
		}

		/// <summary> Reads len octets into data at offset, failing at the end of the input.</summary>
		public virtual void Read(byte[] data, int offset, int len)
		{
			for (int i = 0; i < len; i++)
			{
				int b = ReadByte();
				if (b < 0)
					throw new Asn1EndOfBufferException(this);
				data[offset + i] = (byte) b;
			}
		}
	}

	/// <summary> Reads a message bit by bit, most significant bit of each octet first (X.691 PER).</summary>
	public class Asn1DecodeBitBuffer : Asn1DecodeBuffer
	{
		public const int ASN1_16K_BLOCK_SIZE = 16384;

		/// <summary> Current octet and the number of its bits not yet read.</summary>
		private int mCurrByte, mBitsLeft;
		private long mMarkPos = -1;
		private int mMarkByte, mMarkBitsLeft, mMarkCount;

		public Asn1DecodeBitBuffer(byte[] data) : base(new MemoryStream(data, false))
		{
		}

		public Asn1DecodeBitBuffer(Stream inputStream) : base(inputStream)
		{
		}

		/// <summary> Number of bits read so far.</summary>
		public virtual long BitOffset
		{
			get { return (long) mByteCount * 8 - mBitsLeft; }
		}

		public override void SetInputStream(byte[] data, int offset, int length)
		{
			base.SetInputStream(data, offset, length);
			mBitsLeft = 0;
		}

		/// <summary> Whole octets come straight from the stream when no bits are pending.</summary>
		public override int ReadByte()
		{
			if (mBitsLeft == 0)
				return base.ReadByte();
			return (int) ReadBits(8);
		}

		private long ReadBits(int nbits)
		{
			long value = 0;
			while (nbits > 0)
			{
				if (mBitsLeft == 0)
				{
					int b = base.ReadByte();
					if (b < 0)
						throw new Asn1EndOfBufferException(this);
					mCurrByte = b;
					mBitsLeft = 8;
				}
				int take = Math.Min(nbits, mBitsLeft);
				int bits = (mCurrByte >> (mBitsLeft - take)) & ((1 << take) - 1);
				value = (value << take) | (long) bits;
				mBitsLeft -= take;
				nbits -= take;
			}
			return value;
		}

		public virtual bool DecodeBit()
		{
			return ReadBits(1) != 0;
		}

		/// <summary> The named bit (the name is kept by the PER buffers' traces).</summary>
		public virtual bool DecodeBit(string ident)
		{
			return DecodeBit();
		}

		/// <summary> Reads nbits (at most 64) as an unsigned number.</summary>
		public virtual long DecodeBitsToLong(int nbits)
		{
			if (nbits < 0 || nbits > 64)
				throw new Asn1InvalidArgException("bit count", nbits.ToString());
			return ReadBits(nbits);
		}

		public virtual int DecodeBitsToInt(int nbits)
		{
			if (nbits < 0 || nbits > 32)
				throw new Asn1InvalidArgException("bit count", nbits.ToString());
			return (int) ReadBits(nbits);
		}

		public virtual void DecodeBitsToOctetArray(byte[] data, int offset, int nbits)
		{
			DecodeBitsToOctetArray(data, offset, 0, nbits);
		}

		/// <summary> Reads nbits into data, starting at bit bitOffset of octet offset.</summary>
		public virtual void DecodeBitsToOctetArray(byte[] data, int offset, int bitOffset, int nbits)
		{
			int pos = offset * 8 + bitOffset;
			for (; nbits > 0; pos++, nbits--)
			{
				int mask = 0x80 >> (pos & 7);
				if (ReadBits(1) != 0)
					data[pos >> 3] |= (byte) mask;
				else
					data[pos >> 3] &= (byte) ~mask;
			}
		}

		/// <summary> Skips to the next octet boundary.</summary>
		public virtual void ByteAlign()
		{
			mBitsLeft = 0;
		}

		public virtual void Mark()
		{
			mMarkPos = mInputStream.Position;
			mMarkByte = mCurrByte;
			mMarkBitsLeft = mBitsLeft;
			mMarkCount = mByteCount;
		}

		public virtual void Reset()
		{
			if (mMarkPos < 0)
				throw new IOException("Reset without Mark");
			mInputStream.Position = mMarkPos;
			mCurrByte = mMarkByte;
			mBitsLeft = mMarkBitsLeft;
			mByteCount = mMarkCount;
		}

		/// <summary> Skips nbytes octets; returns the number skipped.</summary>
		public virtual long Skip(long nbytes)
		{
			long n = 0;
			while (n < nbytes && ReadByte() >= 0)
				n++;
			return n;
		}
	}
}
