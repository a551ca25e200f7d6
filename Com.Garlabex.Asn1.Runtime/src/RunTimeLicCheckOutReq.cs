/*
 * Defines the RunTimeLicCheckOutReq ASN.1 sequence: required key [0], pid [1] and timestamp [2],
 * an optional version [3] of type Version, and an open extension. Decode resets the fields,
 * matches the tags in order, range checks the integers and checks that version consumed exactly
 * its declared length. Any remaining components go into extElem1. Encode writes extension, version
 * when set, then the required elements in reverse order, with the same checks.
 */
namespace Com.Garlabex.Asn1.Runtime
{
	using System;

	/// <remarks> Sequence type RunTimeLicCheckOutReq.</remarks>

	public class RunTimeLicCheckOutReq : Asn1Seq
	{
		/// <summary>Return the name of the ASN.1 type.</summary>
		public string AsnTypeName
		{
			get
			{
				return "RunTimeLicCheckOutReq";
			}
			
		}
		public static readonly BigInteger BIGINT_18446744073709551615;
		static RunTimeLicCheckOutReq()
		{
			BIGINT_18446744073709551615 = new BigInteger("18446744073709551615");
		}
		
		public Asn1Integer key;
		public Asn1Integer pid;
		public Asn1BigInteger timestamp;
		/// <summary>
		/// Optional. Null means no [3] element, both after Decode and when Encode skips it.
		/// </summary>
		public Version version;
		
		public Asn1OpenExt extElem1;
		
		public RunTimeLicCheckOutReq()
		{
			Init();
		}
		
		public RunTimeLicCheckOutReq(Asn1Integer key_, Asn1Integer pid_, Asn1BigInteger timestamp_, Version version_)
		{
			key = key_;
			pid = pid_;
			timestamp = timestamp_;
			version = version_;
		}
		
		/// <summary>
		/// Leaves version null, so Encode omits element [3].
		/// </summary>
		public RunTimeLicCheckOutReq(Asn1Integer key_, Asn1Integer pid_, Asn1BigInteger timestamp_)
		{
			key = key_;
			pid = pid_;
			timestamp = timestamp_;
		}
		
		public RunTimeLicCheckOutReq(long key_, long pid_, Asn1BigInteger timestamp_, long version_)
		{
			key = new Asn1Integer(key_);
			pid = new Asn1Integer(pid_);
			timestamp = timestamp_;
			version = new Version(version_);
		}
		
		public RunTimeLicCheckOutReq(long key_, long pid_, Asn1BigInteger timestamp_)
		{
			key = new Asn1Integer(key_);
			pid = new Asn1Integer(pid_);
			timestamp = timestamp_;
		}
		
		public void  Init()
		{
			key = null;
			pid = null;
			timestamp = null;
			version = null;
			extElem1 = null;
		}
		
		/// <summary>
		/// Five slots: key, pid, timestamp, version and the extension at index 4.
		/// </summary>
		public override int GetElementCount()
		{
			return 5;
		}
		
		public override System.Object GetElementValue(int index)
		{
			switch (index)
			{
				
				case 0: return key;
				
				case 1: return pid;
				
				case 2: return timestamp;
				
				case 3: return version;
				
				case 4: return extElem1;
				
				default: return null;
				
			}
		}
		
		public override System.String GetElementName(int index)
		{
			switch (index)
			{
				
				case 0: return "key";
				
				case 1: return "pid";
				
				case 2: return "timestamp";
				
				case 3: return "version";
				
				// The extension slot is returned by GetElementValue but has no name.
				case 4: return null;
				
				default: return null;
				
			}
		}
		
		public override void  Decode(Asn1BerDecodeBuffer buffer, bool explicitTagging, int implicitLength)
		{
			int llen = (explicitTagging) ? Asn1Type.MatchTag(buffer, Asn1Tag.SEQUENCE) : implicitLength;
			Init();
			Asn1BerDecodeContext vContext = new Asn1BerDecodeContext(buffer, llen);
			
			Asn1.Runtime.IntHolder tmpLenObj;
			tmpLenObj = new Asn1.Runtime.IntHolder();
			
			// key, pid and timestamp must appear in that order under tags [0] to [2]. A missing
			// one throws Asn1MissingRequiredException.
			if (vContext.MatchElemTag(128, 0, 0, tmpLenObj, true))
			{
				key = new Asn1Integer();
				key.Decode(buffer, false, tmpLenObj.mValue);
				if (key.mValue < 0 || key.mValue > 4294967295L)
					throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", key.mValue);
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
			
			if (vContext.MatchElemTag(128, 0, 3, tmpLenObj, true))
			{
				// Saves the position so the bytes Version.Decode consumed can be compared with the
				// length given in the [3] header.
				int vStreamPos = buffer.ByteCount;
				version = new Version();
				version.Decode(buffer, false, tmpLenObj.mValue);
				// Throws Asn1InvalidLengthException on a mismatch, except when the length is
				// -9999, which skips the comparison.
				if ((buffer.ByteCount - vStreamPos != tmpLenObj.mValue) && (tmpLenObj.mValue != -9999))
					throw new Asn1InvalidLengthException();
			}
			
			// Components after version, or after timestamp when version is absent, are collected
			// into extElem1.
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
		
		public override int Encode(Asn1BerEncodeBuffer buffer, bool explicitTagging)
		{
			int tlen = 0;
			int llen;
			
			if (extElem1 != null)
			{
				llen = extElem1.Encode(buffer, false);
				tlen = tlen + llen;
			}
			// version is written only when set, and it gets no range check here.
			if (version != null)
			{
				llen = version.Encode(buffer, false);
				llen = llen + buffer.EncodeTagAndLength(128, 0, 3, llen);
				tlen = tlen + llen;
			}
			
			// timestamp, pid and key are required, so they are checked and written without null
			// tests. A null value fails at this point.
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
			
			// Accepts 0 through 4294967295. For example, 4294967296 throws Asn1ConsVioException
			// before key is written.
			if (key.mValue < 0 || key.mValue > 4294967295L)
				throw new Asn1ConsVioException("INTEGER (0 .. 4294967295) - ", key.mValue);
			llen = key.Encode(buffer, false);
			llen = llen + buffer.EncodeTagAndLength(128, 0, 0, llen);
			tlen = tlen + llen;
			
			if (explicitTagging)
			{
				tlen = tlen + buffer.EncodeTagAndLength(Asn1Tag.SEQUENCE, tlen);
			}
			
			return tlen;
		}
	}
}
