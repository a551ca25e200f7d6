using System;
using System.Collections.Generic;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> Receives the element events the generated code raises while it codes a value.</summary>
	public interface Asn1NamedEventHandler
	{
		void StartElement(string name, int index);
		void EndElement(string name, int index);
	}

	/// <summary> Hands each element event to the handlers registered on it (none by default).</summary>
	public class Asn1EventDispatcher
	{
		private readonly List<Asn1NamedEventHandler> mHandlers = new List<Asn1NamedEventHandler>();

		public void AddEventHandler(Asn1NamedEventHandler handler)
		{
			mHandlers.Add(handler);
		}

		public void StartElement(string name, int index = -1)
		{
			foreach (Asn1NamedEventHandler h in mHandlers)
				h.StartElement(name, index);
		}

		public void EndElement(string name, int index = -1)
		{
			foreach (Asn1NamedEventHandler h in mHandlers)
				h.EndElement(name, index);
		}
	}

	/// <summary> Per-message state shared by a buffer and the values it codes.</summary>
	public class Asn1Context
	{
		private readonly Asn1EventDispatcher mDispatcher = new Asn1EventDispatcher();

		public Asn1EventDispatcher EventDispatcher
		{
			get { return mDispatcher; }
		}
	}

	/// <summary> Base of every encode and decode buffer.</summary>
	public abstract class Asn1MessageBufferBase
	{
		private Asn1Context mContext = new Asn1Context();

		public virtual Asn1Context Context
		{
			get { return mContext; }
		}

		/// <summary> Universal tag number of the last primitive value decoded.</summary>
		public virtual short TypeCode { get; set; }
	}

	/// <summary> Size constraint applied to the next length determinant.</summary>
	public class Asn1SizeConstraint
	{
		public long RootLower, RootUpper, ExtLower, ExtUpper;
		public bool Extensible;

		public Asn1SizeConstraint(long lower, long upper)
		{
			RootLower = lower;
			RootUpper = upper;
		}

		public Asn1SizeConstraint(long lower, long upper, long extLower, long extUpper) : this(lower, upper)
		{
			ExtLower = extLower;
			ExtUpper = extUpper;
			Extensible = true;
		}
	}

	/// <summary> Permitted-alphabet constraint of a character string (X.691 27.5).</summary>
	public class Asn1CharSet
	{
		private readonly string mCharSet;
		private readonly int mAbitsPerChar, mUbitsPerChar;

		public Asn1CharSet(string charSet, int abitsPerChar, int ubitsPerChar)
		{
			mCharSet = charSet;
			mAbitsPerChar = abitsPerChar;
			mUbitsPerChar = ubitsPerChar;
		}

		public int MaxValue
		{
			get { return mCharSet[mCharSet.Length - 1]; }
		}

		public int GetNumBitsPerChar(bool aligned)
		{
			return aligned ? mAbitsPerChar : mUbitsPerChar;
		}

		public int GetCharAtIndex(int index)
		{
			if (index < 0 || index >= mCharSet.Length)
				throw new Asn1ConsVioException("character index", index);
			return mCharSet[index];
		}

		public int GetCharIndex(int ch)
		{
			int i = mCharSet.IndexOf((char) ch);
			if (i < 0)
				throw new Asn1ConsVioException("character not in permitted alphabet", ch);
			return i;
		}
	}
}
