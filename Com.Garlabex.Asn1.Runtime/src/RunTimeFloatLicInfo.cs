/*
 * Defines the RunTimeFloatLicInfo ASN.1 sequence, which carries serverURL, key, pid, sessionId,
 * expireTime and rtkey plus an open extension slot, and moves it to and from BER bytes. Decode
 * clears the object with Init, then reads the elements in tag order [0] to [5] from one
 * Asn1BerDecodeContext. Only key is required; every integer is range checked, and any bytes left
 * in the sequence go into extElem1. Encode walks the same elements in reverse and applies the same
 * range checks. The element accessors expose the seven slots by index to the Asn1Seq base.
 */
namespace Com.Garlabex.Asn1.Runtime
{
	using System;

	/// <remarks> Sequence type RunTimeFloatLicInfo.</remarks>

	public class RunTimeFloatLicInfo : Asn1Seq
	{
		/// <summary>Return the name of the ASN.1 type.</summary>
		public string AsnTypeName
		{
			get
			{
				return "RunTimeFloatLicInfo";
			}
			
		}
		/// <summary>
		/// Upper bound 2^64−1 for expireTime, parsed once in the static constructor and shared by
		/// Decode and Encode for the BigInteger range check.
		/// </summary>
		public static readonly BigInteger BIGINT_18446744073709551615;
		static RunTimeFloatLicInfo()
		{
			BIGINT_18446744073709551615 = new BigInteger("18446744073709551615");
		}
		
		/// <summary>
		/// A null field means the element is absent. Decode requires only key, and Encode reads key
		/// without a null check, so key must be set before encoding.
		/// </summary>
		public Asn1IA5String serverURL;
		public Asn1Integer key;
		public Asn1Integer pid;
		public Asn1Integer sessionId;
		public Asn1BigInteger expireTime;
		public Asn1Integer rtkey;
		
		/// <summary>
		/// Holds every trailing component that follows the known elements inside the sequence. It
		/// is null when none were present.
		/// </summary>
		public Asn1OpenExt extElem1;
		
		public RunTimeFloatLicInfo()
		{
			Init();
		}
		
		public RunTimeFloatLicInfo(Asn1IA5String serverURL_, Asn1Integer key_, Asn1Integer pid_, Asn1Integer sessionId_, Asn1BigInteger expireTime_, Asn1Integer rtkey_)
		{
			serverURL = serverURL_;
			key = key_;
			pid = pid_;
			sessionId = sessionId_;
			expireTime = expireTime_;
			rtkey = rtkey_;
		}
		
		/// <summary>
		/// Sets only the required key. The optional fields keep their default null, so Encode then
		/// writes key alone.
		/// </summary>
		public RunTimeFloatLicInfo(Asn1Integer key_)
		{
			key = key_;
		}
		
		/// <summary>
		/// Wraps each long in a new Asn1Integer and the string in an Asn1IA5String. expireTime is
		/// stored as the caller's object.
		/// </summary>
		public RunTimeFloatLicInfo(System.String serverURL_, long key_, long pid_, long sessionId_, Asn1BigInteger expireTime_, long rtkey_)
		{
			serverURL = new Asn1IA5String(serverURL_);
			key = new Asn1Integer(key_);
			pid = new Asn1Integer(pid_);
			sessionId = new Asn1Integer(sessionId_);
			expireTime = expireTime_;
			rtkey = new Asn1Integer(rtkey_);
		}
		
		public RunTimeFloatLicInfo(long key_)
		{
			key = new Asn1Integer(key_);
		}
		
		public void  Init()
		{
			serverURL = null;
			key = null;
			pid = null;
			sessionId = null;
			expireTime = null;
			rtkey = null;
			extElem1 = null;
		}
		
		/// <summary>
		/// Seven slots: the six named elements plus extElem1 at index 6.
		/// </summary>
		public override int GetElementCount()
		{
			return 7;
		}
		
		public override System.Object GetElementValue(int index)
		{
			switch (index)
			{
				
				case 0: return serverURL;
				
				case 1: return key;
				
				case 2: return pid;
				
				case 3: return sessionId;
				
				case 4: return expireTime;
				
				case 5: return rtkey;
				
				case 6: return extElem1;
				
				default: return null;
				
			}
		}
		
		public override System.String GetElementName(int index)
		{
			switch (index)
			{
				
				case 0: return "serverURL";
				
				case 1: return "key";
				
				case 2: return "pid";
				
				case 3: return "sessionId";
				
				case 4: return "expireTime";
				
				case 5: return "rtkey";
				
				// The extension slot has a value but no element name.
				case 6: return null;
				
				default: return null;
				
			}
		}
		
		public override void  Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			// With explicit tagging the outer SEQUENCE tag is read here and its length is used.
			// Otherwise the caller has already read the tag and passes the length in
			// implicitLength.
			int llen = (explicitTagging) ? Asn1Type.MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;
			// Clears every field first, so an element missing from this input stays null rather
			// than keeping a value from an earlier decode.
			Init();
			Asn1BerDecodeContext vContext = new Asn1BerDecodeContext(buffer, llen);
			
			Asn1.Runtime.IntHolder tmpLenObj;
			tmpLenObj = new Asn1.Runtime.IntHolder();
			
			if (vContext.MatchElemTag(128, 0, 0, tmpLenObj, true))
			{
				// Records the byte position so the bytes the string actually consumed can be
				// compared with its declared length. A mismatch throws Asn1InvalidLengthException,
				// unless the declared length is -9999, in which case the check is skipped.
				int vStreamPos = buffer.ByteCount;
				serverURL = new Asn1IA5String();
				serverURL.Decode(buffer, false, tmpLenObj.mValue);
				if ((buffer.ByteCount - vStreamPos != tmpLenObj.mValue) && (tmpLenObj.mValue != -9999))
					throw new Asn1InvalidLengthException();
			}
			// key is the only required element. If tag [1] does not follow,
			// Asn1MissingRequiredException is thrown. The same tmpLenObj is reused for every
			// element's length.
			if (vContext.MatchElemTag(128, 0, 1, tmpLenObj, true))
			{
				key = new Asn1Integer();
				key.Decode(buffer, false, tmpLenObj.mValue);
				// Accepts 0 through 4294967295 (2^32−1). For example, -1 or 4294967296 throws
				// Asn1ConsVioException.
				if (key.mValue < 0 || key.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", key.mValue);
			}
			else
				throw new Asn1MissingRequiredException(buffer);
			
			if (vContext.MatchElemTag(128, 0, 2, tmpLenObj, true))
			{
				pid = new Asn1Integer();
				pid.Decode(buffer, false, tmpLenObj.mValue);
				if (pid.mValue < 0 || pid.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", pid.mValue);
			}
			if (vContext.MatchElemTag(128, 0, 3, tmpLenObj, true))
			{
				sessionId = new Asn1Integer();
				sessionId.Decode(buffer, false, tmpLenObj.mValue);
				if (sessionId.mValue < 0 || sessionId.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", sessionId.mValue);
			}
			if (vContext.MatchElemTag(128, 0, 4, tmpLenObj, true))
			{
				expireTime = new Asn1BigInteger();
				expireTime.Decode(buffer, false, tmpLenObj.mValue);
				// CompareTo against zero and the 2^64−1 bound rejects values outside the unsigned
				// 64-bit range.
				if (expireTime.mValue.CompareTo(BigInteger.ZERO) < 0 || expireTime.mValue.CompareTo(BIGINT_18446744073709551615) > 0)
					throw new Asn1ConsVioException("INTEGER (0 .. 18446744073709551615) - ", expireTime.mValue.ToString());
			}
			if (vContext.MatchElemTag(128, 0, 5, tmpLenObj, true))
			{
				rtkey = new Asn1Integer();
				rtkey.Decode(buffer, false, tmpLenObj.mValue);
				if (rtkey.mValue < 0 || rtkey.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", rtkey.mValue);
			}
			
			// Anything still unread within the sequence length is treated as extension data.
			// DecodeComponent is called until the context expires, gathering each remaining
			// component into one Asn1OpenExt.
			if (!vContext.Expired())
			{
				extElem1 = new Asn1OpenExt();
				while (!vContext.Expired())
					extElem1.DecodeComponent(buffer);
			}
			else
				extElem1 = null;
			
			// When the sequence length came back as -9999, the contents end with an EOC tag, which
			// must be consumed here so the buffer is left after this sequence.
			if (explicitTagging && (llen == -9999))
				Asn1Type.MatchTag(buffer, Asn1Tag.EOC);
			
			return ;
			
		}
		
		/// <summary>
		/// Elements are written in reverse decode order, from extElem1 back to serverURL. Each
		/// tag-and-length header is written after its content, whose byte count it needs, and tlen
		/// sums every piece. For example, a key of 5 has one content byte plus a one-byte tag and a
		/// one-byte length, giving llen 3.
		/// </summary>
		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			int tlen = 0;
			int llen;
			
			if (extElem1 != null)
			{
				llen = extElem1.Encode(buffer, false);
				tlen = tlen + llen;
			}
			if (rtkey != null)
			{
				if (rtkey.mValue < 0 || rtkey.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", rtkey.mValue);
				llen = rtkey.Encode(buffer, false);
				llen = llen + buffer.EncodeTagAndLength(128, 0, 5, llen);
				tlen = tlen + llen;
			}
			if (expireTime != null)
			{
				if (expireTime.mValue.CompareTo(BigInteger.ZERO) < 0 || expireTime.mValue.CompareTo(BIGINT_18446744073709551615) > 0)
					throw new Asn1ConsVioException("INTEGER (0 .. 18446744073709551615) - ", expireTime.mValue.ToString());
				llen = expireTime.Encode(buffer, false);
				llen = llen + buffer.EncodeTagAndLength(128, 0, 4, llen);
				tlen = tlen + llen;
			}
			if (sessionId != null)
			{
				if (sessionId.mValue < 0 || sessionId.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", sessionId.mValue);
				llen = sessionId.Encode(buffer, false);
				llen = llen + buffer.EncodeTagAndLength(128, 0, 3, llen);
				tlen = tlen + llen;
			}
			if (pid != null)
			{
				if (pid.mValue < 0 || pid.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", pid.mValue);
				llen = pid.Encode(buffer, false);
				llen = llen + buffer.EncodeTagAndLength(128, 0, 2, llen);
				tlen = tlen + llen;
			}
			
			// No null check here, so a null key makes Encode fail before serverURL is written.
			if (key.mValue < 0 || key.mValue > 4294967295L)
				throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", key.mValue);
			llen = key.Encode(buffer, false);
			llen = llen + buffer.EncodeTagAndLength(128, 0, 1, llen);
			tlen = tlen + llen;
			
			if (serverURL != null)
			{
				llen = serverURL.Encode(buffer, false);
				llen = llen + buffer.EncodeTagAndLength(128, 0, 0, llen);
				tlen = tlen + llen;
			}
			
			// Wraps the summed element bytes in a SEQUENCE header only when explicit tagging is
			// requested, and adds the header size to the returned total.
			if (explicitTagging)
			{
				tlen = tlen + buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, tlen);
			}
			
			return tlen;
		}
	}
}
