/*
 * Reads and writes the licence records as BER. Each Decode takes its fields in tag order through
 * LicenseBer.Decode, which yields null when the next element is not the one asked for. Where a
 * required field is then missing, Decode throws Asn1MissingRequiredException, and
 * LicenseBer.EndSequence skips whatever is left. Each Encode goes the other way: it writes the
 * last field first and puts tag and length after the contents, because the encode buffer is filled
 * from its end toward its start. Inside a parent, nested records are always implicitly tagged, so
 * the parent's context tag [n] stands in place of their own SEQUENCE tag.
 */
using System;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> BER helpers of the licence types: context-tagged [n] elements, implicitly tagged.</summary>
	internal static class LicenseBer
	{
		/// <summary>
		/// Context-specific class bits of a BER identifier octet (bits 8-7 = 10). With the form bit
		/// and the number added, [1] primitive becomes 0x81 and [0] constructed becomes 0xA0.
		/// </summary>
		internal const short Ctxt = 0x80;

		/// <summary> Decodes element [id] into a new T if it comes next; else returns null.</summary>
		internal static T Decode<T>(Asn1BerDecodeBuffer buffer, Asn1BerDecodeContext context, int id, short form) where T : Asn1Type, new()
		{
			// MatchElemTag fills this holder with the element's content length, which can be
			// INDEFINITE_LENGTH.
			IntHolder len = new IntHolder();
			// A missing element gives null here, not an error, so each caller decides whether
			// absence is allowed.
			if (!context.MatchElemTag(Ctxt, form, id, len, true))
				return null;
			T value = new T();
			// False means the type does not look for its own universal tag, because the context
			// tag already replaced it. The type reads only its contents, within the length just
			// matched.
			value.Decode(buffer, false, len.mValue);
			// An indefinite-length element ends with an end-of-contents marker. It must be
			// consumed here, or the next sibling's tag match would see it instead.
			if (len.mValue == Asn1BerDecodeBuffer.INDEFINITE_LENGTH)
				Asn1Type.MatchTag(buffer, Asn1Tag.EOC);
			return value;
		}

		/// <summary> Encodes element [id] when present; returns the octets written.</summary>
		internal static int Encode(Asn1BerEncodeBuffer buffer, Asn1Type value, int id, short form)
		{
			// An absent optional field writes nothing and adds 0 octets.
			if (value == null)
				return 0;
			// The contents go first and the tag and length are then put in front of them. Example:
			// a BOOLEAN at [1], primitive, has 1 content octet plus 0x81 and length 0x01, so it
			// returns 3.
			int len = value.Encode(buffer, false);
			return len + buffer.EncodeTagAndLength(Ctxt, form, id, len);
		}

		/// <summary>
		/// Skips elements still inside the sequence that no field matched, such as additions after
		/// the extension marker. With explicit tagging and indefinite length, it also consumes this
		/// sequence's own end-of-contents marker. With implicit tagging that marker is consumed by
		/// the parent's LicenseBer.Decode instead. The return value is len unchanged.
		/// </summary>
		internal static int EndSequence(Asn1BerDecodeBuffer buffer, Asn1BerDecodeContext context, bool explicitTagging, int len)
		{
			while (!context.Expired())
				buffer.ReadElement();
			if (explicitTagging && len == Asn1BerDecodeBuffer.INDEFINITE_LENGTH)
				Asn1Type.MatchTag(buffer, Asn1Tag.EOC);
			return len;
		}
	}

	/// <summary> LicenseData ::= SEQUENCE { bitFlags [0] LicenseBitFlags, licChoice [1] LicenseChoice, ... }</summary>
	public class LicenseData : Asn1Seq
	{
		/// <summary>
		/// Both fields are required, and Decode throws if either is absent.
		/// </summary>
		public LicenseBitFlags bitFlags;
		public LicenseChoice licChoice;

		public override int GetElementCount() { return 2; }
		public override string GetElementName(int index) { return index == 0 ? "bitFlags" : index == 1 ? "licChoice" : null; }
		/// <summary>
		/// An index outside 0..1 gives null.
		/// </summary>
		public override object GetElementValue(int index) { return index == 0 ? (object) bitFlags : index == 1 ? licChoice : null; }

		public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			// When explicit, the universal SEQUENCE tag is read here and gives the length. When
			// implicit, the caller has already read the context tag and passes its length in.
			int len = explicitTagging ? MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;
			// The context bounds decoding to len octets, or up to the end-of-contents marker, so
			// Expired marks the end of this sequence.
			Asn1BerDecodeContext context = new Asn1BerDecodeContext(buffer, len);
			// Fields must be decoded in ascending tag order, because each call only matches the
			// element that comes next.
			bitFlags = LicenseBer.Decode<LicenseBitFlags>(buffer, context, 0, Asn1Tag.PRIM);
			licChoice = LicenseBer.Decode<LicenseChoice>(buffer, context, 1, Asn1Tag.CONS);
			// Checked only after both attempts, so a wrong or missing [0] still lets [1] be tried
			// before the throw.
			if (bitFlags == null || licChoice == null)
				throw new Asn1MissingRequiredException(buffer);
			LicenseBer.EndSequence(buffer, context, explicitTagging, len);
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			// Encoded in reverse field order, so that in the finished octets [0] comes before [1].
			int len = LicenseBer.Encode(buffer, licChoice, 1, Asn1Tag.CONS);
			len += LicenseBer.Encode(buffer, bitFlags, 0, Asn1Tag.PRIM);
			// The SEQUENCE tag is added only when explicit; when implicit, the parent adds the
			// context tag around these octets.
			return explicitTagging ? len + buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, len) : len;
		}
	}

	/// <summary> LicenseChoice ::= SEQUENCE { hosts [0], logicalOR [1] BOOLEAN, validityPeriod [2], runTimeFloatInfo [3] } (all optional)</summary>
	public class LicenseChoice : Asn1Seq
	{
		public LicenseChoice_hosts hosts;
		/// <summary> Present when the hosts and validity conditions are alternatives rather than both required.</summary>
		public Asn1Boolean logicalOR;
		public LicenseValidityPeriod validityPeriod;
		public RunTimeFloatLicInfo runTimeFloatInfo;

		private static readonly string[] names = { "hosts", "logicalOR", "validityPeriod", "runTimeFloatInfo" };
		public override int GetElementCount() { return 4; }
		public override string GetElementName(int index) { return (index >= 0 && index < 4) ? names[index] : null; }
		public override object GetElementValue(int index)
		{
			switch (index)
			{
				case 0: return hosts;
				case 1: return logicalOR;
				case 2: return validityPeriod;
				case 3: return runTimeFloatInfo;
				default: return null;
			}
		}

		public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			int len = explicitTagging ? MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;
			Asn1BerDecodeContext context = new Asn1BerDecodeContext(buffer, len);
			// All four fields are optional: any of them may stay null, and no error is raised.
			hosts = LicenseBer.Decode<LicenseChoice_hosts>(buffer, context, 0, Asn1Tag.CONS);
			logicalOR = LicenseBer.Decode<Asn1Boolean>(buffer, context, 1, Asn1Tag.PRIM);
			validityPeriod = LicenseBer.Decode<LicenseValidityPeriod>(buffer, context, 2, Asn1Tag.CONS);
			runTimeFloatInfo = LicenseBer.Decode<RunTimeFloatLicInfo>(buffer, context, 3, Asn1Tag.CONS);
			LicenseBer.EndSequence(buffer, context, explicitTagging, len);
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			// Written from [3] down to [0], so the output keeps ascending tag order.
			int len = LicenseBer.Encode(buffer, runTimeFloatInfo, 3, Asn1Tag.CONS);
			len += LicenseBer.Encode(buffer, validityPeriod, 2, Asn1Tag.CONS);
			len += LicenseBer.Encode(buffer, logicalOR, 1, Asn1Tag.PRIM);
			len += LicenseBer.Encode(buffer, hosts, 0, Asn1Tag.CONS);
			return explicitTagging ? len + buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, len) : len;
		}
	}

	/// <summary> LicenseHost ::= SEQUENCE { name [0], ipAddress [1], ipMask [2] OCTET STRING, id [3] LicenseHost_id } (all optional)</summary>
	public class LicenseHost : Asn1Seq
	{
		public Asn1OctetString name, ipAddress, ipMask;
		public LicenseHost_id id;

		private static readonly string[] names = { "name", "ipAddress", "ipMask", "id" };
		public override int GetElementCount() { return 4; }
		public override string GetElementName(int index) { return (index >= 0 && index < 4) ? names[index] : null; }
		public override object GetElementValue(int index)
		{
			switch (index)
			{
				case 0: return name;
				case 1: return ipAddress;
				case 2: return ipMask;
				case 3: return id;
				default: return null;
			}
		}

		public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			int len = explicitTagging ? MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;
			Asn1BerDecodeContext context = new Asn1BerDecodeContext(buffer, len);
			// The three octet strings share one type, so only their tag number tells them apart.
			name = LicenseBer.Decode<Asn1OctetString>(buffer, context, 0, Asn1Tag.PRIM);
			ipAddress = LicenseBer.Decode<Asn1OctetString>(buffer, context, 1, Asn1Tag.PRIM);
			ipMask = LicenseBer.Decode<Asn1OctetString>(buffer, context, 2, Asn1Tag.PRIM);
			id = LicenseBer.Decode<LicenseHost_id>(buffer, context, 3, Asn1Tag.CONS);
			LicenseBer.EndSequence(buffer, context, explicitTagging, len);
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			// Written from [3] down to [0], so the output keeps ascending tag order.
			int len = LicenseBer.Encode(buffer, id, 3, Asn1Tag.CONS);
			len += LicenseBer.Encode(buffer, ipMask, 2, Asn1Tag.PRIM);
			len += LicenseBer.Encode(buffer, ipAddress, 1, Asn1Tag.PRIM);
			len += LicenseBer.Encode(buffer, name, 0, Asn1Tag.PRIM);
			return explicitTagging ? len + buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, len) : len;
		}
	}

	/// <summary> LicenseValidityPeriod ::= SEQUENCE { issueTime [0] INTEGER, expireTime [1] INTEGER } (seconds since 1970)</summary>
	public class LicenseValidityPeriod : Asn1Seq
	{
		public Asn1BigInteger issueTime, expireTime;

		public override int GetElementCount() { return 2; }
		public override string GetElementName(int index) { return index == 0 ? "issueTime" : index == 1 ? "expireTime" : null; }
		public override object GetElementValue(int index) { return index == 0 ? issueTime : index == 1 ? expireTime : null; }

		public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			int len = explicitTagging ? MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;
			Asn1BerDecodeContext context = new Asn1BerDecodeContext(buffer, len);
			issueTime = LicenseBer.Decode<Asn1BigInteger>(buffer, context, 0, Asn1Tag.PRIM);
			expireTime = LicenseBer.Decode<Asn1BigInteger>(buffer, context, 1, Asn1Tag.PRIM);
			// Both times are required, and a period lacking either one fails to decode.
			if (issueTime == null || expireTime == null)
				throw new Asn1MissingRequiredException(buffer);
			LicenseBer.EndSequence(buffer, context, explicitTagging, len);
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			// expireTime is written before issueTime, so that issueTime comes first in the output.
			int len = LicenseBer.Encode(buffer, expireTime, 1, Asn1Tag.PRIM);
			len += LicenseBer.Encode(buffer, issueTime, 0, Asn1Tag.PRIM);
			return explicitTagging ? len + buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, len) : len;
		}
	}

	/// <summary> SEQUENCE OF LicensedProduct: the products a floating licence covers.</summary>
	public class _SeqOfFloatLicProductInfo : Asn1SeqOf
	{
		/// <summary>
		/// Starts as an empty array, not null, so Encode and GetElementValues work before any
		/// Decode.
		/// </summary>
		public LicensedProduct[] elements = new LicensedProduct[0];

		public override Asn1Type[] GetElementValues()
		{
			return elements;
		}

		public override void Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			int len = explicitTagging ? MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;
			Asn1BerDecodeContext context = new Asn1BerDecodeContext(buffer, len);
			System.Collections.Generic.List<LicensedProduct> list = new System.Collections.Generic.List<LicensedProduct>();
			// Every element until the context expires must be a LicensedProduct with its own
			// SEQUENCE tag, hence true. Unlike EndSequence, nothing here is skipped.
			while (!context.Expired())
			{
				LicensedProduct p = new LicensedProduct();
				p.Decode(buffer, true, 0);
				list.Add(p);
			}
			// Replaces any earlier contents; an empty sequence gives an empty array.
			elements = list.ToArray();
			// Only with explicit tagging does this type own the end-of-contents marker of an
			// indefinite length.
			if (explicitTagging && len == Asn1BerDecodeBuffer.INDEFINITE_LENGTH)
				MatchTag(buffer, Asn1Tag.EOC);
		}

		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			int len = 0;
			// Walks backwards, so elements[0] ends up first in the output.
			for (int i = elements.Length - 1; i >= 0; i--)
				len += elements[i].Encode(buffer, true);
			return explicitTagging ? len + buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, len) : len;
		}
	}

	/// <summary> Version ::= INTEGER (protocol version of the licence server requests).</summary>
	public class Version : Asn1Integer
	{
		public Version()
		{
		}

		/// <summary>
		/// The integer value is stored by Asn1Integer.
		/// </summary>
		public Version(long value) : base(value)
		{
		}
	}
}
