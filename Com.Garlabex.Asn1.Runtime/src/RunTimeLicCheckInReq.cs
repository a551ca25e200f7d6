/*
 * Defines the RunTimeLicCheckInReq ASN.1 sequence: required sessionId [0], pid [1] and timestamp
 * [2], plus an open extension. Decode clears the fields, then matches each tag in order, throwing
 * if any is missing and range checking each value. Leftover sequence contents become extElem1.
 * Encode emits the elements in reverse with identical range checks, and needs all three set, since
 * it reads them without null checks.
 */
namespace Com.Garlabex.Asn1.Runtime
{
	using System;

	/// <remarks> Sequence type RunTimeLicCheckInReq.</remarks>

	public class RunTimeLicCheckInReq : Asn1Seq
	{
		/// <summary>Return the name of the ASN.1 type.</summary>
		public string AsnTypeName
		{
			get
			{
				return "RunTimeLicCheckInReq";
			}
			
		}
		/// <summary>
		/// Inclusive upper bound 2^64−1 for timestamp, created once for this type.
		/// </summary>
		public static readonly BigInteger BIGINT_18446744073709551615;
		static RunTimeLicCheckInReq()
		{
			BIGINT_18446744073709551615 = new BigInteger("18446744073709551615");
		}
		
		public Asn1Integer sessionId;
		public Asn1Integer pid;
		public Asn1BigInteger timestamp;
		
		public Asn1OpenExt extElem1;
		
		public RunTimeLicCheckInReq()
		{
			Init();
		}
		
		public RunTimeLicCheckInReq(Asn1Integer sessionId_, Asn1Integer pid_, Asn1BigInteger timestamp_)
		{
			sessionId = sessionId_;
			pid = pid_;
			timestamp = timestamp_;
		}
		
		public RunTimeLicCheckInReq(long sessionId_, long pid_, Asn1BigInteger timestamp_)
		{
			sessionId = new Asn1Integer(sessionId_);
			pid = new Asn1Integer(pid_);
			timestamp = timestamp_;
		}
		
		/// <summary>
		/// Used by the default constructor and at the start of Decode, so absent elements read as
		/// null.
		/// </summary>
		public void  Init()
		{
			sessionId = null;
			pid = null;
			timestamp = null;
			extElem1 = null;
		}
		
		public override int GetElementCount()
		{
			return 4;
		}
		
		public override System.Object GetElementValue(int index)
		{
			switch (index)
			{
				
				case 0: return sessionId;
				
				case 1: return pid;
				
				case 2: return timestamp;
				
				case 3: return extElem1;
				
				default: return null;
				
			}
		}
		
		public override System.String GetElementName(int index)
		{
			switch (index)
			{
				
				case 0: return "sessionId";
				
				case 1: return "pid";
				
				case 2: return "timestamp";
				
				case 3: return null;
				
				default: return null;
				
			}
		}
		
		public override void  Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			// Chooses the sequence length. Explicit tagging reads it from the SEQUENCE tag here,
			// and implicit tagging takes the length the caller already read.
			int llen = (explicitTagging) ? Asn1Type.MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;
			Init();
			Asn1BerDecodeContext vContext = new Asn1BerDecodeContext(buffer, llen);
			
			Asn1.Runtime.IntHolder tmpLenObj;
			tmpLenObj = new Asn1.Runtime.IntHolder();
			
			// The three elements are matched strictly in tag order 0, 1, 2. A missing or reordered
			// element raises Asn1MissingRequiredException at the first one not found.
			if (vContext.MatchElemTag(128, 0, 0, tmpLenObj, true))
			{
				sessionId = new Asn1Integer();
				sessionId.Decode(buffer, false, tmpLenObj.mValue);
				// Both sessionId and pid must lie in 0 to 4294967295, and anything outside throws
				// Asn1ConsVioException.
				if (sessionId.mValue < 0 || sessionId.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", sessionId.mValue);
			}
			else
				throw new Asn1MissingRequiredException(buffer);
			
			if (vContext.MatchElemTag(128, 0, 1, tmpLenObj, true))
			{
				pid = new Asn1Integer();
				pid.Decode(buffer, false, tmpLenObj.mValue);
				if (pid.mValue < 0 || pid.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", pid.mValue);
			}
			else
				throw new Asn1MissingRequiredException(buffer);
			
			if (vContext.MatchElemTag(128, 0, 2, tmpLenObj, true))
			{
				timestamp = new Asn1BigInteger();
				timestamp.Decode(buffer, false, tmpLenObj.mValue);
				if (timestamp.mValue.CompareTo(BigInteger.ZERO) < 0 || timestamp.mValue.CompareTo(BIGINT_18446744073709551615) > 0)
					throw new Asn1ConsVioException("INTEGER (0 .. 18446744073709551615) - ", timestamp.mValue.ToString());
			}
			else
				throw new Asn1MissingRequiredException(buffer);
			
			// Any components remaining before the sequence ends are read into a fresh Asn1OpenExt.
			// Otherwise extElem1 stays null.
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
		/// Writes in reverse: extension, timestamp [2], pid [1], sessionId [0]. Each header follows
		/// its content into the buffer, since it needs that content's length. The sum of these
		/// parts is the return value.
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
			
			// Validates before writing, so an out-of-range timestamp throws without adding its
			// bytes.
			if (timestamp.mValue.CompareTo(BigInteger.ZERO) < 0 || timestamp.mValue.CompareTo(BIGINT_18446744073709551615) > 0)
				throw new Asn1ConsVioException("INTEGER (0 .. 18446744073709551615) - ", timestamp.mValue.ToString());
			llen = timestamp.Encode(buffer, false);
			llen = llen + buffer.EncodeTagAndLength(128, 0, 2, llen);
			tlen = tlen + llen;
			
			if (pid.mValue < 0 || pid.mValue > 4294967295L)
				throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", pid.mValue);
			llen = pid.Encode(buffer, false);
			llen = llen + buffer.EncodeTagAndLength(128, 0, 1, llen);
			tlen = tlen + llen;
			
			if (sessionId.mValue < 0 || sessionId.mValue > 4294967295L)
				throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", sessionId.mValue);
			llen = sessionId.Encode(buffer, false);
			llen = llen + buffer.EncodeTagAndLength(128, 0, 0, llen);
			tlen = tlen + llen;
			
			if (explicitTagging)
			{
				// With explicit tagging, the SEQUENCE header length is added to tlen so the caller
				// gets the full encoded size.
				tlen = tlen + buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, tlen);
			}
			
			return tlen;
		}
	}
}
