using System;
using System.IO;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> BER (X.690) decoder over a byte array.</summary>
	public class Asn1BerDecodeBuffer : Asn1DecodeBuffer
	{
		/// <summary> Length value that stands for the indefinite form.</summary>
		public const int INDEFINITE_LENGTH = -9999;
		static private Asn1RunTime asn1RunTimeProperties = Asn1RunTime.GetInstance();

		public Asn1BerDecodeBuffer(byte[] data) : base(new MemoryStream(data, false))
		{
		}

		internal long Position
		{
			get { return mInputStream.Position; }
			set
			{
				mByteCount += (int) (value - mInputStream.Position);
				mInputStream.Position = value;
			}
		}

		private int Next()
		{
			int b = ReadByte();
			if (b < 0)
				throw new Asn1EndOfBufferException(this);
			return b;
		}

		/// <summary> Reads an identifier octet (and its continuation octets for numbers above 30).</summary>
		public virtual Asn1Tag DecodeTag()
		{
			asn1RunTimeProperties.CheckLicense(1);
			int b = Next();
			int id = b & 0x1F;
			if (id == 0x1F)
			{
				id = 0;
				int c;
				do
				{
					c = Next();
					id = (id << 7) | (c & 0x7F);
				}
				while ((c & 0x80) != 0);
			}
			return new Asn1Tag((short) (b & 0xC0), (short) (b & 0x20), id);
		}

		/// <summary> Reads a length; INDEFINITE_LENGTH for the indefinite form.</summary>
		public virtual int DecodeLength()
		{
			asn1RunTimeProperties.CheckLicense(1);
			int b = Next();
			if (b < 0x80)
				return b;
			if (b == 0x80)
				return INDEFINITE_LENGTH;
			int n = b & 0x7F;
			if (n > 4)
				throw new Asn1InvalidLengthException();
			int len = 0;
			for (int i = 0; i < n; i++)
				len = (len << 8) | Next();
			if (len < 0 || len > mInputStream.Length - mInputStream.Position)
				throw new Asn1EndOfBufferException(this);
			return len;
		}

		/// <summary> Reads one whole element (tag, length, contents) and returns its octets.</summary>
		public virtual byte[] ReadElement()
		{
			long start = Position;
			SkipElement();
			long end = Position;
			byte[] data = new byte[end - start];
			Position = start;
			Read(data, 0, data.Length);
			return data;
		}

		private void SkipElement()
		{
			Asn1Tag tag = DecodeTag();
			int len = DecodeLength();
			if (len == INDEFINITE_LENGTH)
			{
				while (true)
				{
					long p = Position;
					if (Next() == 0 && Next() == 0)
						break;
					Position = p;
					SkipElement();
				}
			}
			else
				Position = Position + len;
		}
	}

	/// <summary> Tracks the extent of a constructed BER value while its elements are decoded.</summary>
	public class Asn1BerDecodeContext
	{
		private readonly Asn1BerDecodeBuffer mBuffer;
		private readonly int mStart, mLength;

		public Asn1BerDecodeContext(Asn1BerDecodeBuffer buffer, int length)
		{
			mBuffer = buffer;
			mLength = length;
			mStart = buffer.ByteCount;
		}

		/// <summary> True when the contents are used up (or the end-of-contents octets come next).</summary>
		public virtual bool Expired()
		{
			if (mLength != Asn1BerDecodeBuffer.INDEFINITE_LENGTH)
				return mBuffer.ByteCount - mStart >= mLength;
			long p = mBuffer.Position;
			int b1 = mBuffer.ReadByte(), b2 = mBuffer.ReadByte();
			mBuffer.Position = p;
			return b1 <= 0 && b2 <= 0;
		}

		/// <summary> If the next element has the given tag, reads its tag and length (when advance is set) and returns true.</summary>
		public virtual bool MatchElemTag(short tagClass, short tagForm, int tagIDCode, IntHolder lenHolder, bool advance)
		{
			if (Expired())
				return false;
			long p = mBuffer.Position;
			Asn1Tag tag = mBuffer.DecodeTag();
			if (tag.Equals(tagClass, tagForm, tagIDCode))
			{
				int len = mBuffer.DecodeLength();
				if (lenHolder != null)
					lenHolder.mValue = len;
				if (!advance)
					mBuffer.Position = p;
				return true;
			}
			mBuffer.Position = p;
			return false;
		}
	}

	/// <summary> BER encoder. BER is written back to front: each value before its tag and length.</summary>
	public class Asn1BerEncodeBuffer : Asn1MessageBufferBase
	{
		private byte[] mData = new byte[1024];
		/// <summary> Index of the first written octet.</summary>
		private int mOffset = 1024;
		static private Asn1RunTime asn1RunTimeProperties = Asn1RunTime.GetInstance();

		private void CheckSize(int nbytes)
		{
			if (mOffset >= nbytes)
				return;
			int used = mData.Length - mOffset;
			byte[] data = new byte[Math.Max(mData.Length * 2, used + nbytes + 1024)];
			Array.Copy(mData, mOffset, data, data.Length - used, used);
			mOffset = data.Length - used;
			mData = data;
		}

		public virtual void Copy(byte value)
		{
			asn1RunTimeProperties.CheckLicense(1);
			CheckSize(1);
			mData[--mOffset] = value;
		}

		public virtual void Copy(byte[] value)
		{
			asn1RunTimeProperties.CheckLicense(1);
			CheckSize(value.Length);
			mOffset -= value.Length;
			Array.Copy(value, 0, mData, mOffset, value.Length);
		}

		/// <summary> The encoded message.</summary>
		public virtual byte[] MsgCopy
		{
			get
			{
				byte[] msg = new byte[mData.Length - mOffset];
				Array.Copy(mData, mOffset, msg, 0, msg.Length);
				return msg;
			}
		}

		/// <summary> Two's complement contents octets of value; returns their count.</summary>
		public virtual int EncodeIntValue(long value)
		{
			int n = Asn1RunTime.Asn1GetNumBytesInValue(value);
			for (int i = 0; i < n; i++, value >>= 8)
				Copy((byte) value);
			return n;
		}

		public virtual int EncodeLength(int len)
		{
			if (len < 0)
			{
				Copy(0x80);
				return 1;
			}
			if (len < 0x80)
			{
				Copy((byte) len);
				return 1;
			}
			int n = 0;
			for (; len != 0; len >>= 8, n++)
				Copy((byte) len);
			Copy((byte) (0x80 | n));
			return n + 1;
		}

		public virtual int EncodeTag(short tagClass, short tagForm, int tagIDCode)
		{
			if (tagIDCode < 0x1F)
			{
				Copy((byte) (tagClass | tagForm | tagIDCode));
				return 1;
			}
			int n = 1;
			Copy((byte) (tagIDCode & 0x7F));
			for (int id = tagIDCode >> 7; id != 0; id >>= 7, n++)
				Copy((byte) (0x80 | (id & 0x7F)));
			Copy((byte) (tagClass | tagForm | 0x1F));
			return n + 1;
		}

		/// <summary> Writes the tag and length in front of len octets already written; returns their size.</summary>
		public virtual int EncodeTagAndLength(short tagClass, short tagForm, int tagIDCode, int len)
		{
			int n = EncodeLength(len);
			return n + EncodeTag(tagClass, tagForm, tagIDCode);
		}

		public virtual int EncodeTagAndLength(Asn1Tag tag, int len)
		{
			return EncodeTagAndLength(tag.mClass, tag.mForm, tag.mIDCode, len);
		}
	}

	/// <summary> Writes BER encodings to a stream.</summary>
	public class Asn1BerOutputStream : Asn1OutputStream
	{
		public Asn1BerOutputStream(Stream os) : base(os)
		{
		}
	}

	/// <summary> OER (X.696) decoder.</summary>
	public class Asn1OerDecodeBuffer : Asn1DecodeBitBuffer
	{
		public Asn1OerDecodeBuffer(byte[] data) : base(data)
		{
		}

		public Asn1OerDecodeBuffer(Stream inputStream) : base(inputStream)
		{
		}

		/// <summary> Length determinant (X.696 8.6): short form up to 127, else an octet count.</summary>
		public virtual long DecodeLength()
		{
			int b = (int) DecodeBitsToLong(8);
			if (b < 0x80)
				return b;
			int n = b & 0x7F;
			if (n > 8)
				throw new Asn1Exception(Asn1Messages.OERlengthTooLong);
			return DecodeIntUnsigned(n);
		}

		public virtual byte[] DecodeLengthAndOctets()
		{
			byte[] data = new byte[DecodeLength()];
			DecodeBitsToOctetArray(data, 0, data.Length * 8);
			return data;
		}

		public virtual long DecodeIntUnsigned(int octets)
		{
			return DecodeBitsToLong(octets * 8);
		}

		public virtual long DecodeIntSigned(int octets)
		{
			long v = DecodeBitsToLong(octets * 8);
			int shift = 64 - octets * 8;
			return (shift > 0) ? (v << shift) >> shift : v;
		}

		/// <summary> Length-prefixed unsigned integer.</summary>
		public virtual long DecodeIntUnsigned()
		{
			return DecodeIntUnsigned((int) DecodeLength());
		}

		public virtual long DecodeIntSigned()
		{
			return DecodeIntSigned((int) DecodeLength());
		}
	}
}
