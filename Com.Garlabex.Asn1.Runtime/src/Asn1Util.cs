using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> Helper functions of the runtime.</summary>
	public static class Asn1Util
	{
		/// <summary> Unsigned (logical) right shift, as Java's >>>.</summary>
		public static int URShift(int number, int bits)
		{
			return (int) ((uint) number >> bits);
		}

		public static long URShift(long number, int bits)
		{
			return (long) ((ulong) number >> bits);
		}

		public static string ToHexString(byte[] b, int offset, int nbytes)
		{
			StringBuilder sb = new StringBuilder(nbytes * 3);
			for (int i = 0; i < nbytes && offset + i < b.Length; i++)
			{
				if (i > 0)
					sb.Append(' ');
				sb.Append(b[offset + i].ToString("x2"));
			}
			return sb.ToString();
		}

		public static string EncodeBase64Array(byte[] data)
		{
			return Convert.ToBase64String(data, Base64FormattingOptions.InsertLineBreaks);
		}

		public static byte[] DecodeBase64Array(char[] data)
		{
			return Convert.FromBase64CharArray(data, 0, data.Length);
		}

		/// <summary> The octets of a dotted IP address string.</summary>
		public static byte[] GetAddressBytes(string address)
		{
			return IPAddress.Parse(address).GetAddressBytes();
		}

		/// <summary> The low octet of each character of the string.</summary>
		public static byte[] ToByteArray(string s)
		{
			byte[] b = new byte[s.Length];
			for (int i = 0; i < s.Length; i++)
				b[i] = (byte) s[i];
			return b;
		}

		public static void WriteStackTrace(Exception e, TextWriter writer)
		{
			writer.WriteLine(e.StackTrace);
			writer.Flush();
		}

		/// <summary> The string without any white space.</summary>
		public static string StripWhitespace(string s)
		{
			if (s == null)
				return null;
			StringBuilder sb = new StringBuilder(s.Length);
			foreach (char c in s)
				if (!char.IsWhiteSpace(c))
					sb.Append(c);
			return sb.ToString();
		}

		/// <summary> Copies the list into the array.</summary>
		public static void ToArray(ArrayList list, Array array)
		{
			list.CopyTo(array);
		}
	}

	/// <summary> A BER tag: class, form and number (X.690 8.1.2).</summary>
	public class Asn1Tag
	{
		public const short UNIV = 0, APPL = 0x40, CTXT = 0x80, PRIV = 0xC0;
		public const short PRIM = 0, CONS = 0x20;

		public static readonly Asn1Tag EOC = new Asn1Tag(UNIV, PRIM, 0);
		public static readonly Asn1Tag SEQUENCE = new Asn1Tag(UNIV, CONS, 16);

		public short mClass, mForm;
		public int mIDCode;

		public Asn1Tag(short tclass, short form, int idCode)
		{
			mClass = tclass;
			mForm = form;
			mIDCode = idCode;
		}

		/// <summary> Tags are equal when class and number agree (the form may differ).</summary>
		public bool Equals(short tclass, short form, int idCode)
		{
			return mClass == tclass && mIDCode == idCode;
		}
	}

	/// <summary> Error texts of the runtime.</summary>
	public static class Asn1Messages
	{
		public const string IntegerFieldLength = "integer field length must be 1..8 octets";
		public const string IntegerOutOfRange = "integer value does not fit the field";
		public const string UnsignedIntegerInvalid = "unsigned integer must not be negative";
		public const string OERindefiniteLengthNotAllowed = "OER does not allow indefinite lengths";
		public const string OERlengthTooLong = "OER length too long";
	}

	/// <summary> XML constants of the runtime.</summary>
	public static class Constant
	{
		public const string XMLSchemaInstanceNamespace = "http://www.w3.org/2001/XMLSchema-instance";
		public const string XER_MISPLACED_ELEM_CAPTURE = "element capture started at a misplaced element";
		public const string XER_UNEXPECTED_CONTENT = "unexpected content";
		public const string XER_UNEXPECTED_ELEM = "unexpected element";
	}

	/// <summary> XER text forms of REAL values (X.693 11.3).</summary>
	public static class Asn1Real
	{
		public const string REAL_ENCODING_ZERO = "0";
		public const string REAL_ENCODING_MZERO = "-0";
		public const string REAL_ENCODING_PINFINITY = "<PLUS-INFINITY/>";
		public const string REAL_ENCODING_MINFINITY = "<MINUS-INFINITY/>";
		public const string REAL_ENCODING_NOTANUMBER = "<NOT-A-NUMBER/>";

		/// <summary> The value as mantissa and exponent, e.g. 1.5E1.</summary>
		public static string NormalizedRealValueToString(double value)
		{
			return value.ToString("0.0##############E0", CultureInfo.InvariantCulture);
		}
	}
}
