using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> The XER encode entries the generated code calls.</summary>
	public interface Asn1XerEncoder
	{
		Asn1Context Context { get; }
		void EncodeStartElement(string elemName);
		void EncodeEndElement(string elemName);
		/// <summary> Writes &lt;elemName&gt;&lt;value/&gt;&lt;/elemName&gt; (enumerations, booleans).</summary>
		void EncodeNamedValue(string value, string elemName);
		void IncrLevel();
		void DecrLevel();
	}

	/// <summary> The XML encode entries with namespace prefixes.</summary>
	public interface Asn1XmlEncoder
	{
		void EncodeAttr(string name, string value);
		void EncodeStartElement(string elemName, string nsPrefix, bool hasContent);
		void EncodeEndElement(string elemName, string nsPrefix);
	}

	/// <summary> A type that decodes itself from an XmlReader.</summary>
	public interface Asn1XerDecodeMethod
	{
		void Decode(XmlReader reader, bool asGroup);
	}

	/// <summary> Decodes one XER value (the generated enumerations' Decoder classes).</summary>
	public interface Asn1XerDecoder
	{
		Asn1Type Decode(XmlReader reader, bool asGroup);
	}

	/// <summary> A namespace declaration.</summary>
	public class Asn1XmlNamespace
	{
		public Asn1XmlNamespace(string prefix, string uri)
		{
			Prefix = prefix;
			URI = uri;
		}

		public string Prefix { get; private set; }
		public string URI { get; private set; }
	}

	/// <summary> The type (or decoder) an open type field holds.</summary>
	public class Asn1OpenTypeField
	{
		public Type actualType;
		public object decoder;
	}

	/// <summary> XER / XML encoder writing indented text, one element a line.</summary>
	public class Asn1XmlXerEncoder : Asn1MessageBufferBase, Asn1XerEncoder, Asn1XmlEncoder
	{
		private readonly StringBuilder mText = new StringBuilder();
		private int mLevel;
		/// <summary> Set after a start tag whose content is still open on the same line.</summary>
		private bool mInlineContent;
		static private Asn1RunTime asn1RunTimeProperties = Asn1RunTime.GetInstance();

		public void IncrLevel()
		{
			mLevel++;
		}

		public void DecrLevel()
		{
			if (mLevel > 0)
				mLevel--;
		}

		private void NewLine()
		{
			if (mText.Length > 0)
				mText.Append('\n').Append(' ', 2 * mLevel);
		}

		/// <summary> Appends text as it is.</summary>
		public void Copy(string text)
		{
			asn1RunTimeProperties.CheckLicense(4);
			mText.Append(text);
		}

		public void EncodeStartElement(string elemName)
		{
			EncodeStartElement(elemName, null, true);
		}

		public void EncodeStartElement(string elemName, string nsPrefix, bool hasContent)
		{
			asn1RunTimeProperties.CheckLicense(4);
			NewLine();
			mText.Append('<').Append(QName(elemName, nsPrefix)).Append(hasContent ? ">" : "/>");
			mInlineContent = hasContent;
		}

		public void EncodeEndElement(string elemName)
		{
			EncodeEndElement(elemName, null);
		}

		public void EncodeEndElement(string elemName, string nsPrefix)
		{
			asn1RunTimeProperties.CheckLicense(4);
			if (!mInlineContent)
				NewLine();
			mText.Append("</").Append(QName(elemName, nsPrefix)).Append('>');
			mInlineContent = false;
		}

		public void EncodeNamedValue(string value, string elemName)
		{
			asn1RunTimeProperties.CheckLicense(4);
			NewLine();
			mText.Append('<').Append(elemName).Append("><").Append(value).Append("/></").Append(elemName).Append('>');
			mInlineContent = false;
		}

		/// <summary> Adds an attribute to the start tag just written.</summary>
		public void EncodeAttr(string name, string value)
		{
			asn1RunTimeProperties.CheckLicense(4);
			int end = mText.Length - 1;
			if (end < 0 || mText[end] != '>')
				throw new Asn1Exception("attribute " + name + " outside a start tag");
			if (end > 0 && mText[end - 1] == '/')
				end--;
			mText.Insert(end, " " + name + "=\"" + System.Security.SecurityElement.Escape(value) + "\"");
		}

		private static string QName(string elemName, string nsPrefix)
		{
			return string.IsNullOrEmpty(nsPrefix) ? elemName : nsPrefix + ":" + elemName;
		}

		public override string ToString()
		{
			return mText.ToString();
		}
	}

	public partial class Asn1XmlUtil
	{
		sealed partial class StackFrame
		{
			public void Add(Asn1XmlNamespace ns)
			{
				if (declarations == null)
					declarations = new List<Asn1XmlNamespace>();
				declarations.Add(ns);
			}

			public bool Contains(string prefix)
			{
				if (declarations != null)
					foreach (Asn1XmlNamespace ns in declarations)
						if (ns.Prefix == prefix)
							return true;
				return false;
			}

			/// <summary> Number of namespaces listed when the frame was opened.</summary>
			public int GetDeclCount()
			{
				return count;
			}
		}
	}
}
