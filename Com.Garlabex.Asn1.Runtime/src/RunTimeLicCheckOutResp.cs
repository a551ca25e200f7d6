/*
 * Defines the RunTimeLicCheckOutResp ASN.1 sequence: required sessionId [0], timestamp [1] and
 * duration [2], an optional expireTime [3], and an open extension. Decode clears the fields, then
 * reads the three required elements in order, throwing Asn1MissingRequiredException if one is
 * absent. It then reads expireTime if tag [3] is present and keeps any leftover components in
 * extElem1. Each value is checked against 0 to 4294967295, or 0 to 2^64−1 for the two BigInteger
 * fields. Encode mirrors this in reverse order and writes expireTime only when it is set.
 */
namespace Com.Garlabex.Asn1.Runtime
{
	using System;

	/// <remarks> Sequence type RunTimeLicCheckOutResp.</remarks>

	public class RunTimeLicCheckOutResp : Asn1Seq
	{
		/// <summary>Return the name of the ASN.1 type.</summary>
		public string AsnTypeName
		{
			get
			{
				return "RunTimeLicCheckOutResp";
			}
			
		}
		/// <summary>
		/// 2^64−1, the inclusive upper bound used for both timestamp and expireTime.
		/// </summary>
		public static readonly BigInteger BIGINT_18446744073709551615;
		static RunTimeLicCheckOutResp()
		{
			BIGINT_18446744073709551615 = new BigInteger("18446744073709551615");
		}
		
		public Asn1Integer sessionId;
		public Asn1BigInteger timestamp;
		/// <summary>
		/// Unlike the other integers here, duration is required, and it shares the 0 to 4294967295
		/// range.
		/// </summary>
		public Asn1Integer duration;
		public Asn1BigInteger expireTime;
		
		public Asn1OpenExt extElem1;
		
		public RunTimeLicCheckOutResp()
		{
			Init();
		}
		
		public RunTimeLicCheckOutResp(Asn1Integer sessionId_, Asn1BigInteger timestamp_, Asn1Integer duration_, Asn1BigInteger expireTime_)
		{
			sessionId = sessionId_;
			timestamp = timestamp_;
			duration = duration_;
			expireTime = expireTime_;
		}
		
		/// <summary>
		/// Omits expireTime. It stays null, and Encode then writes only elements [0] to [2].
		/// </summary>
		public RunTimeLicCheckOutResp(Asn1Integer sessionId_, Asn1BigInteger timestamp_, Asn1Integer duration_)
		{
			sessionId = sessionId_;
			timestamp = timestamp_;
			duration = duration_;
		}
		
		public RunTimeLicCheckOutResp(long sessionId_, Asn1BigInteger timestamp_, long duration_, Asn1BigInteger expireTime_)
		{
			sessionId = new Asn1Integer(sessionId_);
			timestamp = timestamp_;
			duration = new Asn1Integer(duration_);
			expireTime = expireTime_;
		}
		
		public RunTimeLicCheckOutResp(long sessionId_, Asn1BigInteger timestamp_, long duration_)
		{
			sessionId = new Asn1Integer(sessionId_);
			timestamp = timestamp_;
			duration = new Asn1Integer(duration_);
		}
		
		public void  Init()
		{
			sessionId = null;
			timestamp = null;
			duration = null;
			expireTime = null;
			extElem1 = null;
		}
		
		public override int GetElementCount()
		{
			return 5;
		}
		
		public override System.Object GetElementValue(int index)
		{
			switch (index)
			{
				
				case 0: return sessionId;
				
				case 1: return timestamp;
				
				case 2: return duration;
				
				case 3: return expireTime;
				
				case 4: return extElem1;
				
				default: return null;
				
			}
		}
		
		public override System.String GetElementName(int index)
		{
			switch (index)
			{
				
				case 0: return "sessionId";
				
				case 1: return "timestamp";
				
				case 2: return "duration";
				
				case 3: return "expireTime";
				
				case 4: return null;
				
				default: return null;
				
			}
		}
		
		public override void  Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			// Gets the sequence length, from the SEQUENCE tag when explicit tagging is used, or
			// from the caller otherwise.
			int llen = (explicitTagging) ? Asn1Type.MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;
			// Resets all five fields so an optional expireTime absent from this input is null.
			Init();
			Asn1BerDecodeContext vContext = new Asn1BerDecodeContext(buffer, llen);
			
			Asn1.Runtime.IntHolder tmpLenObj;
			tmpLenObj = new Asn1.Runtime.IntHolder();
			
			if (vContext.MatchElemTag(128, 0, 0, tmpLenObj, true))
			{
				sessionId = new Asn1Integer();
				sessionId.Decode(buffer, false, tmpLenObj.mValue);
				if (sessionId.mValue < 0 || sessionId.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", sessionId.mValue);
			}
			else
				throw new Asn1MissingRequiredException(buffer);
			
			if (vContext.MatchElemTag(128, 0, 1, tmpLenObj, true))
			{
				timestamp = new Asn1BigInteger();
				timestamp.Decode(buffer, false, tmpLenObj.mValue);
				if (timestamp.mValue.CompareTo(BigInteger.ZERO) < 0 || timestamp.mValue.CompareTo(BIGINT_18446744073709551615) > 0)
					throw new Asn1ConsVioException("INTEGER (0 .. 18446744073709551615) - ", timestamp.mValue.ToString());
			}
			else
				throw new Asn1MissingRequiredException(buffer);
			
			if (vContext.MatchElemTag(128, 0, 2, tmpLenObj, true))
			{
				duration = new Asn1Integer();
				duration.Decode(buffer, false, tmpLenObj.mValue);
				if (duration.mValue < 0 || duration.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", duration.mValue);
			}
			else
				throw new Asn1MissingRequiredException(buffer);
			
			// expireTime is optional. If tag [3] does not follow duration, decoding continues
			// without an exception.
			if (vContext.MatchElemTag(128, 0, 3, tmpLenObj, true))
			{
				expireTime = new Asn1BigInteger();
				expireTime.Decode(buffer, false, tmpLenObj.mValue);
				// A decoded value of 18446744073709551616 (2^64) compares above the bound and
				// throws Asn1ConsVioException. 18446744073709551615 is accepted.
				if (expireTime.mValue.CompareTo(BigInteger.ZERO) < 0 || expireTime.mValue.CompareTo(BIGINT_18446744073709551615) > 0)
					throw new Asn1ConsVioException("INTEGER (0 .. 18446744073709551615) - ", expireTime.mValue.ToString());
			}
			
			// Components after the known elements go into extElem1, read one at a time until the
			// sequence length is used up.
			if (!vContext.Expired())
			{
				extElem1 = new Asn1OpenExt();
				while (!vContext.Expired())
					extElem1.DecodeComponent(buffer);
			}
			else
				extElem1 = null;
			
			// For a -9999 length under explicit tagging, the closing EOC tag is consumed before
			// returning.
			if (explicitTagging && (llen == -9999))
				Asn1Type.MatchTag(buffer, Asn1Tag.EOC);
			
			return ;
			
		}
		
		/// <summary>
		/// Builds the encoding backwards: extension, optional expireTime [3], then duration,
		/// timestamp and sessionId. Each header is written after its content and added to tlen.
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
			// expireTime is range checked and written only when set. Otherwise element [3] is left
			// out entirely.
			if (expireTime != null)
			{
				if (expireTime.mValue.CompareTo(BigInteger.ZERO) < 0 || expireTime.mValue.CompareTo(BIGINT_18446744073709551615) > 0)
					throw new Asn1ConsVioException("INTEGER (0 .. 18446744073709551615) - ", expireTime.mValue.ToString());
				llen = expireTime.Encode(buffer, false);
				llen = llen + buffer.EncodeTagAndLength(128, 0, 3, llen);
				tlen = tlen + llen;
			}
			
			// duration, timestamp and sessionId are required and read without null checks, so each
			// must be set before Encode is called.
			if (duration.mValue < 0 || duration.mValue > 4294967295L)
				throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", duration.mValue);
			llen = duration.Encode(buffer, false);
			llen = llen + buffer.EncodeTagAndLength(128, 0, 2, llen);
			tlen = tlen + llen;
			
			if (timestamp.mValue.CompareTo(BigInteger.ZERO) < 0 || timestamp.mValue.CompareTo(BIGINT_18446744073709551615) > 0)
				throw new Asn1ConsVioException("INTEGER (0 .. 18446744073709551615) - ", timestamp.mValue.ToString());
			llen = timestamp.Encode(buffer, false);
			llen = llen + buffer.EncodeTagAndLength(128, 0, 1, llen);
			tlen = tlen + llen;
			
			if (sessionId.mValue < 0 || sessionId.mValue > 4294967295L)
				throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", sessionId.mValue);
			llen = sessionId.Encode(buffer, false);
			llen = llen + buffer.EncodeTagAndLength(128, 0, 0, llen);
			tlen = tlen + llen;
			
			// Adds the SEQUENCE header only for explicit tagging. With implicit tagging the caller
			// supplies the outer tag.
			if (explicitTagging)
			{
				tlen = tlen + buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, tlen);
			}
			
			return tlen;
		}
	}
}
