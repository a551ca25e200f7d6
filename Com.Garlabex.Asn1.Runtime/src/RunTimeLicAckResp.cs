/*
 * Defines the RunTimeLicAckResp ASN.1 sequence: a required sessionId under tag [0], a required
 * timestamp under tag [1], and an open extension. Decode clears the object, reads both elements in
 * order and checks their ranges, then gathers any remaining bytes into extElem1. Encode writes
 * them back in reverse order with the same checks. Because both elements are required, Encode
 * dereferences them without null checks.
 */
namespace Com.Garlabex.Asn1.Runtime
{
	using System;

	/// <remarks> Sequence type RunTimeLicAckResp.</remarks>

	public class RunTimeLicAckResp : Asn1Seq
	{
		/// <summary>Return the name of the ASN.1 type.</summary>
		public string AsnTypeName
		{
			get
			{
				return "RunTimeLicAckResp";
			}
			
		}
		/// <summary>
		/// 2^64−1, the inclusive upper bound for timestamp in both directions.
		/// </summary>
		public static readonly BigInteger BIGINT_18446744073709551615;
		static RunTimeLicAckResp()
		{
			BIGINT_18446744073709551615 = new BigInteger("18446744073709551615");
		}
		
		public Asn1Integer sessionId;
		public Asn1BigInteger timestamp;
		
		public Asn1OpenExt extElem1;
		
		public RunTimeLicAckResp()
		{
			Init();
		}
		
		/// <summary>
		/// Neither constructor calls Init. This makes no difference, since unset reference fields
		/// are null.
		/// </summary>
		public RunTimeLicAckResp(Asn1Integer sessionId_, Asn1BigInteger timestamp_)
		{
			sessionId = sessionId_;
			timestamp = timestamp_;
		}
		
		public RunTimeLicAckResp(long sessionId_, Asn1BigInteger timestamp_)
		{
			sessionId = new Asn1Integer(sessionId_);
			timestamp = timestamp_;
		}
		
		public void  Init()
		{
			sessionId = null;
			timestamp = null;
			extElem1 = null;
		}
		
		public override int GetElementCount()
		{
			return 3;
		}
		
		public override System.Object GetElementValue(int index)
		{
			switch (index)
			{
				
				case 0: return sessionId;
				
				case 1: return timestamp;
				
				case 2: return extElem1;
				
				default: return null;
				
			}
		}
		
		public override System.String GetElementName(int index)
		{
			switch (index)
			{
				
				case 0: return "sessionId";
				
				case 1: return "timestamp";
				
				case 2: return null;
				
				default: return null;
				
			}
		}
		
		public override void  Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			int llen = (explicitTagging) ? Asn1Type.MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;
			// Resets the fields so that, if Decode throws partway, no field from an earlier decode
			// remains.
			Init();
			Asn1BerDecodeContext vContext = new Asn1BerDecodeContext(buffer, llen);
			
			Asn1.Runtime.IntHolder tmpLenObj;
			tmpLenObj = new Asn1.Runtime.IntHolder();
			
			// Tag [0] must come first; if it is missing, Asn1MissingRequiredException is thrown
			// before timestamp is looked at.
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
			
			// Extra components after timestamp are kept in extElem1, which is re-encoded as is.
			if (!vContext.Expired())
			{
				extElem1 = new Asn1OpenExt();
				while (!vContext.Expired())
					extElem1.DecodeComponent(buffer);
			}
			else
				extElem1 = null;
			
			if (explicitTagging && (llen == -9999))
				Asn1Type.MatchTag(buffer, Asn1Tag.EOC);
			
			return ;
			
		}
		
		/// <summary>
		/// Builds the encoding back to front: extension, then timestamp [1], then sessionId [0], so
		/// the bytes read forward in tag order.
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
			
			// timestamp must be non-null here; a value below 0 or above 2^64−1 throws
			// Asn1ConsVioException before anything more is written.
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
			
			// Adds the SEQUENCE header only for explicit tagging. Otherwise the returned length
			// covers only the element bytes.
			if (explicitTagging)
			{
				tlen = tlen + buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, tlen);
			}
			
			return tlen;
		}
	}
}
