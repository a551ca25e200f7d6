using System;
using System.Collections.Generic;
using System.IO;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> A buffer that codes PER (marker for the trace handlers).</summary>
	public interface Asn1PerMessageBuffer
	{
	}

	/// <summary> The PER encode entries a value needs from its buffer.</summary>
	public interface Asn1PerEncoder
	{
		void EncodeBit(bool value);
		void EncodeConsWholeNumber(long adjustedValue, long rangeValue);
		void EncodeInt(long value, bool encodeLen, bool signExtend);
	}

	/// <summary> Decodes one PER value (the generated enumerations' Decoder classes).</summary>
	public interface Asn1PerDecoder
	{
		Asn1Type Decode(Asn1PerDecodeBuffer buffer);
	}

	/// <summary> One named field of a PER trace.</summary>
	public class Asn1PerBitField
	{
		public string Name;
		public int NumBits;
	}

	/// <summary> The fields a trace recorded, in the order they were coded.</summary>
	public class Asn1PerBitFieldList : List<Asn1PerBitField>
	{
		public void Reset()
		{
			Clear();
		}
	}

	/// <summary> Prints each recorded field with the bits it took from the message.</summary>
	public class Asn1PerBitFieldPrinter
	{
		private readonly Asn1PerTraceHandler mTrace;
		private readonly Asn1DecodeBitBuffer mData;

		public Asn1PerBitFieldPrinter(Asn1PerEncodeBuffer msgBuf, Stream data) : this(msgBuf.TraceHandler, data)
		{
		}

		public Asn1PerBitFieldPrinter(Asn1PerDecodeBuffer msgBuf, Stream data) : this(msgBuf.TraceHandler, data)
		{
		}

		private Asn1PerBitFieldPrinter(Asn1PerTraceHandler trace, Stream data)
		{
			mTrace = trace;
			mData = new Asn1DecodeBitBuffer(data);
		}

		public void Print(StreamWriter outs, string varName)
		{
			outs.WriteLine(varName);
			foreach (Asn1PerBitField f in mTrace.mBitFieldList)
			{
				char[] bits = new char[f.NumBits];
				for (int i = 0; i < f.NumBits; i++)
					bits[i] = mData.DecodeBit() ? '1' : '0';
				outs.WriteLine("  {0,-40} {1}", f.Name, new string(bits));
			}
			outs.Flush();
		}
	}

	/// <summary> Records the named bit fields of a PER message once enabled.</summary>
	public abstract class Asn1PerTraceHandler
	{
		protected internal Asn1PerMessageBuffer mMessageBuffer;
		/// <summary> Null until Enable: tracing is off by default.</summary>
		protected internal Asn1PerBitFieldList mBitFieldList;
		private readonly List<string> mElemNames = new List<string>();

		protected Asn1PerTraceHandler(Asn1PerMessageBuffer messageBuffer)
		{
			mMessageBuffer = messageBuffer;
		}

		public abstract void Enable();
		public abstract void Print(StreamWriter outs, string varName);
		public abstract void Reset();

		public virtual void NewBitField(string name, int nbits)
		{
			if (mBitFieldList == null || nbits <= 0)
				return;
			string prefix = string.Join(".", mElemNames);
			mBitFieldList.Add(new Asn1PerBitField { Name = prefix.Length > 0 ? prefix + "." + name : name, NumBits = nbits });
		}

		public virtual void AddElemName(string name, int index)
		{
			mElemNames.Add(index >= 0 ? name + "[" + index + "]" : name);
		}

		public virtual void RemoveLastElemName()
		{
			if (mElemNames.Count > 0)
				mElemNames.RemoveAt(mElemNames.Count - 1);
		}
	}

	/// <summary> A decoder that reads from a stream (Java-style stream methods).</summary>
	public interface Asn1InputStream
	{
		int Available();
		void Close();
		void Mark();
		bool MarkSupported();
		void Reset();
		long Skip(long nbytes);
	}

	/// <summary> An encoder that writes to a stream.</summary>
	public abstract class Asn1OutputStream
	{
		protected Stream os;

		protected Asn1OutputStream(Stream os)
		{
			this.os = os;
		}

		public virtual void Write(byte[] b)
		{
			os.Write(b, 0, b.Length);
		}

		public virtual void Write(byte[] b, int off, int len)
		{
			os.Write(b, off, len);
		}

		public virtual void WriteByte(int b)
		{
			os.WriteByte((byte) b);
		}

		public virtual void WriteByte(byte b)
		{
			os.WriteByte(b);
		}

		public virtual void Flush()
		{
			os.Flush();
		}

		public virtual void Close()
		{
			os.Close();
		}
	}
}
