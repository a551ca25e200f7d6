using System;
using System.IO;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> The entry points the codecs call into the licence check (check/checkUnix).</summary>
	internal sealed partial class Asn1RunTime
	{
		// Field names written into PER traces and error texts.
		internal readonly string unnamedElem = "unnamed";
		internal readonly string consRangeErr = "value out of the constrained range";
		internal readonly string consRangeTypeErr = "length out of the constrained range";
		internal readonly string invalidParamValErr = "invalid parameter value";

		internal static Asn1RunTime GetInstance()
		{
			return getAsn1RunTime();
		}

		/// <summary> Licence check for the codec bits in type (1 BER, 2 PER, 4 XER); throws when not licensed.</summary>
		internal void CheckLicense(int type)
		{
			check(type);
		}

		/// <summary> The runtime instance, as the OER encoder asks for it.</summary>
		internal static Asn1RunTime qt()
		{
			return getAsn1RunTime();
		}

		/// <summary> Licence check, as the OER encoder calls it.</summary>
		internal void qm(int type)
		{
			check(type);
		}

		/// <summary> Reads nocts octets as a big-endian integer.</summary>
		internal static long DecodeInt(Asn1DecodeBuffer buffer, int nocts, bool signExtend)
		{
			return Asn1GetIntegerByteStringValue(buffer, nocts, signExtend);
		}

		/// <summary> Number of base-128 octets an object identifier arc takes.</summary>
		internal static int GetOIDByteLen(long arc)
		{
			return Asn1GetNumBytesInUnsignedValue(arc);
		}
	}

	/// <summary> The decision taken when no licence file is found.</summary>
	internal abstract class LicenseOperator
	{
		/// <summary> 0: licensed for type(); 1: no decision; other values: refused with message().</summary>
		internal abstract int retVal();
		internal abstract int type();
		internal abstract string message();
		internal abstract void fatalMessage();
		internal abstract void release();
	}

	/// <summary> Without a licence file there is no licence: every request is refused.</summary>
	internal sealed class AsnLicenseTest : LicenseOperator
	{
		internal const int Refused = 2;

		internal override int retVal()
		{
			return Refused;
		}

		/// <summary> No codec is licensed.</summary>
		internal override int type()
		{
			return 0;
		}

		internal override string message()
		{
			return Asn1OSSConstants.getLicenseNotFoundErr();
		}

		internal override void fatalMessage()
		{
			Asn1OSSConstants.getOSSMessage(message());
		}

		internal override void release()
		{
			Asn1OSSConstants.getOSSMessage(null);
		}
	}

	/// <summary> TEA block cipher (64-bit blocks, 128-bit key, 32 cycles).</summary>
	internal sealed class Tea
	{
		private const uint Delta = 0x9E3779B9;
		private readonly uint[] k = new uint[4];
		private readonly bool encrypt;

		internal Tea(byte[] key, int mode)
		{
			for (int i = 0; i < 4; i++)
				k[i] = ((uint) key[4 * i] << 24) | ((uint) key[4 * i + 1] << 16) | ((uint) key[4 * i + 2] << 8) | key[4 * i + 3];
			encrypt = (mode == 1);
		}

		/// <summary> Codes the 8-octet block of src at offset into dst at the same offset.</summary>
		internal void code(byte[] src, byte[] dst, int offset)
		{
			uint v0 = ReadWord(src, offset), v1 = ReadWord(src, offset + 4);
			if (encrypt)
			{
				uint sum = 0;
				for (int i = 0; i < 32; i++)
				{
					sum += Delta;
					v0 += ((v1 << 4) + k[0]) ^ (v1 + sum) ^ ((v1 >> 5) + k[1]);
					v1 += ((v0 << 4) + k[2]) ^ (v0 + sum) ^ ((v0 >> 5) + k[3]);
				}
			}
			else
			{
				uint sum = unchecked(Delta * 32);
				for (int i = 0; i < 32; i++)
				{
					v1 -= ((v0 << 4) + k[2]) ^ (v0 + sum) ^ ((v0 >> 5) + k[3]);
					v0 -= ((v1 << 4) + k[0]) ^ (v1 + sum) ^ ((v1 >> 5) + k[1]);
					sum -= Delta;
				}
			}
			WriteWord(dst, offset, v0);
			WriteWord(dst, offset + 4, v1);
		}

		private static uint ReadWord(byte[] b, int i)
		{
			return ((uint) b[i] << 24) | ((uint) b[i + 1] << 16) | ((uint) b[i + 2] << 8) | b[i + 3];
		}

		private static void WriteWord(byte[] b, int i, uint v)
		{
			b[i] = (byte) (v >> 24);
			b[i + 1] = (byte) (v >> 16);
			b[i + 2] = (byte) (v >> 8);
			b[i + 3] = (byte) v;
		}
	}

	/// <summary> Names, places and messages of the licence check.</summary>
	internal static class Asn1OSSConstants
	{
		internal static readonly string gFileSeparator = Path.DirectorySeparatorChar.ToString();
		internal static readonly string gPathSeparator = Path.PathSeparator.ToString();
		internal const string gLicFileSuffix = ".lic";
		internal const string gXmlFileSuffix = ".bin";
		internal const string gLicFilename = "garlabex" + gLicFileSuffix;
		internal const string gLicXmlFilename = "garlabex.xml";
		internal const string gLicBinFilename = "garlabex" + gXmlFileSuffix;
		internal const string gLicDllFilename = "garlabex.lck";
		internal const string gConfFilename = "garlabex.conf";
		internal const string gGarlabexConfFile = "licensepath";
		internal static readonly string gUnixDefLicFile = "/etc/garlabex/" + gLicFilename;
		internal static readonly string gEnvLicFile = Environment.GetEnvironmentVariable("GARLABEX_LICENSE_FILE");
		internal static readonly string gHomeDir = Environment.GetEnvironmentVariable("HOME") ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
		internal const string gLicKeyDataMarker = "LICENSE KEY DATA";
		internal const string hexDigits = "0123456789abcdefABCDEF";
		internal const string gLicServerURL = "http://localhost:8080";
		internal const string gCheckOutServiceURI = "/license/checkout/";
		internal const string gCheckInServiceURI = "/license/checkin/";
		internal const string gTypeLic64 = "lic64";
		internal const string gTypeError = "error";

		private static string ossMessage;

		/// <summary> The cipher key: the first 16 octets of the runtime key the generated modules hand over.</summary>
		internal static byte[] getKey()
		{
			byte[] key = new byte[16];
			lock (Asn1RunTime.licKeyBytes)
				Array.Copy(Asn1RunTime.licKeyBytes, key, 16);
			return key;
		}

		/// <summary> True when now (seconds since 1970) lies in [issueTime, expireTime].</summary>
		internal static bool isValid(long issueTime, long expireTime)
		{
			long now = (long) (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalSeconds;
			return now >= issueTime && now <= expireTime;
		}

		internal static string getBadBitFlagErr() { return "the licence does not cover this encoding or language"; }
		internal static string getInvalidLicenseKeyErr() { return "the licence key is not valid on this host"; }
		internal static string getLicenseExpiredErr() { return "the licence has expired"; }
		internal static string getLicenseCorruptErr() { return "the licence file is corrupt"; }
		internal static string getDecipherErr() { return "the licence file cannot be deciphered"; }
		internal static string getLicenseReadErr() { return "the licence file cannot be read"; }
		internal static string getLicenseNotFoundErr() { return "no ASN.1 runtime licence file was found"; }
		internal static string getSessionNotAssignedErr() { return "the licence server assigned no session"; }

		/// <summary> Keeps the message of the failure being reported.</summary>
		internal static void getOSSMessage(string msg)
		{
			ossMessage = msg;
		}

		internal static string getFatalMessage()
		{
			return "ASN.1 runtime licence check failed: " + (ossMessage ?? getLicenseReadErr());
		}

		internal static void reportConfPathError(string paths)
		{
			Console.Error.WriteLine("no licence file in the paths named by " + gConfFilename + ": " + paths);
		}
	}

	/// <summary> Hidden strings of the runtime. They stay hidden: fd returns an opaque placeholder.</summary>
	internal static class r
	{
		internal static string fd(int id)
		{
			return "#" + id.ToString("x8");
		}
	}
}
