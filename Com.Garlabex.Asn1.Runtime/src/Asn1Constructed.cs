using System;
using System.Collections.Generic;
using System.Text;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> SEQUENCE / SET: the generated classes code their own elements.</summary>
	[Serializable]
	public abstract class Asn1Seq : Asn1Type
	{
		public abstract int GetElementCount();
		public abstract string GetElementName(int index);
		public abstract object GetElementValue(int index);

		/// <summary> The present elements as name = value pairs.</summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{ ");
			for (int i = 0; i < GetElementCount(); i++)
			{
				object v = GetElementValue(i);
				string name = GetElementName(i);
				if (v != null && name != null)
					sb.Append(name).Append(" = ").Append(v).Append(' ');
			}
			return sb.Append('}').ToString();
		}
	}

	/// <summary> SEQUENCE OF / SET OF.</summary>
	[Serializable]
	public abstract class Asn1SeqOf : Asn1Type
	{
		public abstract Asn1Type[] GetElementValues();

		public override string ToString()
		{
			Asn1Type[] values = GetElementValues();
			return "{ " + ((values == null) ? "" : string.Join(", ", (object[]) values)) + " }";
		}
	}

	/// <summary> CHOICE: choiceID (1-based) names the alternative held in element.</summary>
	[Serializable]
	public abstract class Asn1Choice : Asn1Type
	{
		protected int choiceID;
		protected Asn1Type element;

		public virtual int ChoiceID
		{
			get { return choiceID; }
		}

		/// <summary> Name of the chosen alternative.</summary>
		public abstract string ElemName { get; }

		public virtual Asn1Type GetElement()
		{
			return element;
		}

		public virtual void SetElement(int choiceId, Asn1Type value)
		{
			choiceID = choiceId;
			element = value;
		}

		public override string ToString()
		{
			return ElemName + " : " + element;
		}
	}

	/// <summary> An open type: a value kept as its encoded octets (PER) or captured XML text (XER).</summary>
	[Serializable]
	public class Asn1OpenType : Asn1OctetString
	{
		/// <summary> Captured XML of the value, when it came from XER.</summary>
		protected string mCharData;

		public Asn1OpenType()
		{
		}

		public Asn1OpenType(byte[] data) : base(data)
		{
		}

		/// <summary> Keeps the captured XML; whiteSpaceMode tells how it was captured (unused here).</summary>
		public virtual void SetCharData(string data, int whiteSpaceMode)
		{
			mCharData = data;
		}

		/// <summary> X.691 10.2: length in octets, then the octets.</summary>
		public override void Decode(Asn1PerDecodeBuffer buffer)
		{
			int n;
			mValue = DecodeFragments(buffer, 8, true, out n);
		}

		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			buffer.EncodeOpenType(mValue, 0, mValue.Length);
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			if (mCharData != null)
				((Asn1XmlXerEncoder) buffer).Copy(mCharData);
			else
				base.Encode(buffer, elemName);
		}

		/// <summary> Writes the value as an unknown extension: its captured XML as it came.</summary>
		public virtual void EncodeAsExtension(Asn1XerEncoder buffer)
		{
			if (mCharData != null)
				((Asn1XmlXerEncoder) buffer).Copy(mCharData);
		}
	}

	/// <summary> An unknown CHOICE extension alternative.</summary>
	[Serializable]
	public class Asn1ChoiceExt : Asn1OpenType
	{
	}

	/// <summary> Extension values kept as open types.</summary>
	[Serializable]
	public abstract class Asn1Ext : Asn1Type
	{
		public List<Asn1OpenType> mValue = new List<Asn1OpenType>();
	}

	/// <summary> The unknown extension additions of an extensible SEQUENCE, one slot per addition (null when absent).</summary>
	[Serializable]
	public class Asn1OpenExt : Asn1Ext
	{

		public virtual void SetOpenType(Asn1OpenType openType, int index)
		{
			while (mValue.Count <= index)
				mValue.Add(null);
			mValue[index] = openType;
		}

		/// <summary> Reads the next extension addition (an open type) into slot index.</summary>
		public virtual Asn1OpenType DecodeOpenType(Asn1PerDecodeBuffer buffer, bool keep, int index)
		{
			Asn1OpenType openType = new Asn1OpenType();
			openType.Decode(buffer);
			SetOpenType(keep ? openType : null, index);
			return openType;
		}

		/// <summary> One presence bit per slot.</summary>
		public virtual void EncodeExtBits(Asn1PerEncodeBuffer buffer)
		{
			foreach (Asn1OpenType ot in mValue)
				buffer.EncodeBit(ot != null, "extbit");
		}

		/// <summary> The present additions, each as an open type.</summary>
		public override void Encode(Asn1PerEncodeBuffer buffer)
		{
			foreach (Asn1OpenType ot in mValue)
				if (ot != null)
					ot.Encode(buffer);
		}

		public override void Encode(Asn1XerEncoder buffer)
		{
			foreach (Asn1OpenType ot in mValue)
				if (ot != null)
					ot.EncodeAsExtension(buffer);
		}

		public override void Encode(Asn1XerEncoder buffer, string elemName)
		{
			Encode(buffer);
		}

		/// <summary> Keeps the next BER element (tag, length and contents) as it is.</summary>
		public virtual void DecodeComponent(Asn1BerDecodeBuffer buffer)
		{
			mValue.Add(new Asn1OpenType(buffer.ReadElement()));
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			int len = 0;
			for (int i = mValue.Count - 1; i >= 0; i--)
				if (mValue[i] != null)
				{
					buffer.Copy(mValue[i].mValue);
					len += mValue[i].mValue.Length;
				}
			return len;
		}
	}
}
