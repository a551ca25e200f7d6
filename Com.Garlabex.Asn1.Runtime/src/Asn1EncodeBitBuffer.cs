using System;
using System.IO;
using System.Text;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> Writes a message bit by bit, most significant bit of each octet first (X.691 PER).</summary>
	public class Asn1EncodeBitBuffer : Asn1MessageBufferBase
	{
		public const int ASN1_16K_BLOCK_SIZE = 16384;

		protected byte[] mData;
		/// <summary> Number of bits written.</summary>
		protected int mBitCount;
		private readonly int mSizeIncrement;

		public Asn1EncodeBitBuffer() : this(1024)
		{
		}

		public Asn1EncodeBitBuffer(int sizeIncrement)
		{
			mSizeIncrement = (sizeIncrement > 0) ? sizeIncrement : 1024;
			mData = new byte[mSizeIncrement];
		}

		/// <summary> The internal buffer; its first MsgByteCnt octets hold the message.</summary>
		public virtual byte[] Buffer
		{
			get { return mData; }
		}

		public virtual int MsgByteCnt
		{
			get { return (mBitCount + 7) / 8; }
		}

		public virtual int MsgBitCnt
		{
			get { return mBitCount; }
		}

		/// <summary> The message as a stream (a copy of the octets written).</summary>
		public virtual MemoryStream ByteArrayInputStream
		{
			get { return new MemoryStream(mData, 0, MsgByteCnt, false); }
		}

		public virtual Stream GetInputStream()
		{
			return ByteArrayInputStream;
		}

		/// <summary> Makes room for nbytes more octets.</summary>
		public virtual void CheckSize(int nbytes)
		{
			int needed = MsgByteCnt + nbytes + 1;
			if (needed > mData.Length)
			{
				byte[] newData = new byte[Math.Max(needed, mData.Length + mSizeIncrement)];
				Array.Copy(mData, newData, mData.Length);
				mData = newData;
			}
		}

		public virtual void EncodeBit(bool value)
		{
			CheckSize(1);
			if (value)
				mData[mBitCount >> 3] |= (byte) (0x80 >> (mBitCount & 7));
			mBitCount++;
		}

		/// <summary> Writes the nbits most significant bits of value.</summary>
		public virtual void EncodeBits(byte value, int nbits)
		{
			for (int i = 0; i < nbits; i++)
				EncodeBitRaw(((value << i) & 0x80) != 0);
		}

		public virtual void EncodeBits(byte[] value, int offset, int nbits)
		{
			EncodeBits(value, offset, 0, nbits);
		}

		/// <summary> Writes nbits of value, starting at bit bitOffset of octet offset.</summary>
		public virtual void EncodeBits(byte[] value, int offset, int bitOffset, int nbits)
		{
			CheckSize((nbits + 7) / 8 + 1);
			int pos = offset * 8 + bitOffset;
			for (int i = 0; i < nbits; i++, pos++)
				EncodeBitRaw((value[pos >> 3] & (0x80 >> (pos & 7))) != 0);
		}

		private void EncodeBitRaw(bool value)
		{
			if ((mBitCount >> 3) + 1 >= mData.Length)
				CheckSize(1);
			if (value)
				mData[mBitCount >> 3] |= (byte) (0x80 >> (mBitCount & 7));
			mBitCount++;
		}

		/// <summary> Appends nbytes octets of value (the buffer is padded to an octet boundary first).</summary>
		public virtual void Copy(byte[] value, int offset, int nbytes)
		{
			ByteAlign();
			CheckSize(nbytes);
			Array.Copy(value, offset, mData, mBitCount / 8, nbytes);
			mBitCount += nbytes * 8;
		}

		/// <summary> Pads with zero bits to the next octet boundary.</summary>
		public virtual void ByteAlign()
		{
			mBitCount = (mBitCount + 7) & ~7;
		}

		public virtual void Reset()
		{
			Array.Clear(mData, 0, mData.Length);
			mBitCount = 0;
		}

		public virtual void HexDump()
		{
			HexDump(ByteArrayInputStream);
		}

		/// <summary> Writes the octets of the stream to the console, 16 per line.</summary>
		public virtual void HexDump(Stream ins)
		{
			StringBuilder sb = new StringBuilder();
			int b, n = 0;
			while ((b = ins.ReadByte()) >= 0)
			{
				sb.Append(b.ToString("X2")).Append(' ');
				if (++n % 16 == 0)
					sb.AppendLine();
			}
			Console.Out.WriteLine(sb.ToString());
		}

		/// <summary> Writes the message in binary, one octet per line.</summary>
		public virtual void BinDump(StreamWriter outs, string varName)
		{
			if (varName != null)
				outs.WriteLine(varName);
			for (int i = 0; i < MsgByteCnt; i++)
				outs.WriteLine(Convert.ToString(mData[i], 2).PadLeft(8, '0'));
			outs.Flush();
		}

		/// <summary> Octets needed for value in two's complement.</summary>
		public static int GetMinimalOctetsSigned(long value)
		{
			return Asn1RunTime.Asn1GetNumBytesInValue(value);
		}

		/// <summary> Octets needed for value as an unsigned number (at least one).</summary>
		public static int GetMinimalOctetsUnsigned(long value)
		{
			return Asn1RunTime.AsnGetNumBytesInIntValue(value);
		}
	}
}
