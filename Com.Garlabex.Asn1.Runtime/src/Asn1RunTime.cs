/*
 * Provides size and conversion helpers for the ASN.1 encoders, plus the run-time license gate
 * those encoders pass through. Callers obtain the shared instance from getAsn1RunTime and call
 * check with a bit set of encoding rules; check periodically runs checkUnix, which finds and reads
 * the license bytes, deciphers them with Tea and BER-decodes a LicenseData, then lets isOK test
 * bit flags, host names, IP and hardware addresses, the validity period, and optionally a
 * floating-license check-out over HTTP. A failure code ends in throwOSSException, which always
 * throws. ignoreChecks is raised while the class encodes or decodes its own ASN.1 structures, so
 * any check call made meanwhile returns inside the lock without running checkUnix. The license
 * file, a ".bk" copy beside it and a lock file named gLicDllFilename in the same directory are
 * shared on disk with other processes.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Text;
using System.Net;
using System.Net.NetworkInformation;
using Com.Garlabex.Asn1.Runtime;
using System.Net.Sockets;

namespace Com.Garlabex.Asn1.Runtime
{
	
	
	internal sealed partial class Asn1RunTime 
	{
		/// <summary>
		/// Status codes passed between init, isOK, tryGettingLicense and getLicFromServer; 1 means
		/// success, throwOSSException maps the others to messages, and gLicenseManagerError makes
		/// init re-read the license file and decode again.
		/// </summary>
		private const int gLicenseGood = 1;
		private const int gLicenseManagerError = 5;
		private const int gLicenseBadBitFlag = 100;
		private const int gCorruptLicenseFile = 232;
		private const int gLicenseExpired = 332;
		private const int gInvalidLicenseKeyError = 343;
		private const int gDecipherFailed = 421;
		private const int gLicenseReadError = 437;
		private const int gLicenseFileNotFound = 445;
		private const int gRuntimeSessionIdNotAssigned = 587;
		/// <summary>
		/// Mode selectors given to the Tea constructor.
		/// </summary>
		private const int gEncrypt = 1;
		private const int gDecrypt = 2;

		/// <summary>
		/// Fallback license operator created by check2 when no license file is found; released by
		/// finalize.
		/// </summary>
		private LicenseOperator alwaysTest;
		/// <summary>
		/// Enciphered license bytes; set by loadLicFile, setLicFile or readLicFile, and replaced by
		/// cryptoInit output after a floating check-out or check-in rewrites the license.
		/// </summary>
		private byte[] lic;
		/// <summary>
		/// Stays false until a full checkUnix succeeds, so every check call runs the full check
		/// before then.
		/// </summary>
		private bool specified;
		/// <summary>
		/// Once setLicFile has run, loadLicFile no longer replaces lic.
		/// </summary>
		private bool specifiedViaAPI;
		/// <summary>
		/// licFile is the located license file; envFile is the same path with ".bk" appended, which
		/// readLicFile prefers and writeLicense replaces.
		/// </summary>
		private System.IO.FileInfo licFile;
		private System.IO.FileInfo envFile;
		/// <summary>
		/// UTC write time of envFile noted by readLicFile; tryGettingLicense compares against it to
		/// see whether another process rewrote the copy while this one waited.
		/// </summary>
		private System.DateTime lastWriteTime;
		/// <summary>
		/// Nonzero only after a server check-out assigned a session; checkInLicense does nothing
		/// while it is zero.
		/// </summary>
		private long sessionId = 0;
		private string licServerURL;
		/// <summary>
		/// Issue time plus duration from the last check-out; checkInLicense rewrites the stored
		/// license only while the current time is below it.
		/// </summary>
		private BigInteger expireTime;
		private bool ignoreChecks;
		/// <summary>
		/// Local host name bytes after logOut has transformed them; getIPsOrDomains compares
		/// license host names against this.
		/// </summary>
		private static byte[] compNameInUnixLength;
		/// <summary>
		/// A license host name equal to these bytes skips the host-name comparison in
		/// getIPsOrDomains.
		/// </summary>
		private byte[] anyHostName = new byte[]{53, 199, 43, 205, 191, 210, 54};

		private Asn1RunTime()
		{
			// Clears the static start value, so the first check for any type bit cannot take the
			// fast path.
			allowedSizes = 0;
		}
		
		/// <summary>
		/// Shared instance built by getAsn1RunTime and cleared by finalize.
		/// </summary>
		private static Asn1RunTime rt = null;
		/// <summary>
		/// Set by getComputerName: true when Dns.GetHostName worked, false when the
		/// SystemInformation fallback was used.
		/// </summary>
		private static bool winOS = false;
		/// <summary>
		/// Bit set of encoding types that have passed a full check; check ORs each successful type
		/// into it.
		/// </summary>
		private static int allowedSizes = 124;
		/// <summary>
		/// Counts check calls; every 128th call forces a full check even on the fast path.
		/// </summary>
		private static volatile int totalChecks = 0;
		/// <summary>
		/// isOK recomputes computeHash over licKey and requires it to equal licKeyHash.
		/// </summary>
		private static string licKey = "51b4c656-ce48-45ed-a1ef-e99d43b1143e";
		private static int licKeyHash = 307350966;
		/// <summary>
		/// Cached lowercase short host name; null until getIPAdressNDomain succeeds, so a failed
		/// lookup is retried on the next call.
		/// </summary>
		private static string compName = null;
		internal static byte[] licKeyBytes = new byte[24];
		/// <summary>
		/// Reads len bytes big-endian into a long, optionally sign-extending from the first byte's
		/// top bit: bytes FF 7F give -1, then -1*256+255 = -1, then -1*256+127 = -129 when
		/// signExtend is set, but 65407 when it is not.
		/// </summary>
		internal static long Asn1GetIntegerByteStringValue(Asn1DecodeBuffer buf, int len, bool signExtend)
		{
			long value_Renamed = 0;
			
			// A long holds at most eight bytes, so longer contents are refused before any byte is
			// consumed.
			if (len > 8)
				throw new Asn1Exception("Integer too large for level 2 run-time");
			
			for (int i = 0; i < len; i++)
			{
				int c;
				// A negative ReadByte result means the buffer ran out before len bytes were read.
				if ((c = buf.ReadByte()) < 0)
				{
					throw new Asn1EndOfBufferException(buf);
				}
				if (i == 0 && signExtend)
				{
					// sign extend
					value_Renamed = (c > 127)?- 1:0;
				}
				value_Renamed = value_Renamed * 256 + c;
			}
			
			return (value_Renamed);
		}
		
		/// <summary>
		/// Counts leading bits equal to the sign bit and returns 64 minus that count; a negative
		/// value keeps one sign bit. Examples: 5 has 61 leading zeros and gives 3; -1 counts 64
		/// ones, drops to 63 and gives 1; -2 counts 63, drops to 62 and gives 2.
		/// </summary>
		internal static int Asn1GetNumBitsInLong(long value_Renamed)
		{
			long mask = value_Renamed & System.Int64.MinValue;
			int numBits = 0;
			
			// Zero must return early: shifting zero never brings a set bit to the top, so the loop
			// below would never end.
			if (value_Renamed == 0)
				return 0;
			
			while ((value_Renamed & System.Int64.MinValue) == mask)
			{
				numBits++;
				value_Renamed <<= 1;
			}
			if (mask == System.Int64.MinValue)
			{
				numBits--;
			}
			
			return (64 - numBits);
		}
		
		/// <summary>
		/// Returns the minimal two's-complement byte count, from 1 to 8. Non-negative values are
		/// inverted so both signs test for redundant leading ones; the arithmetic shift widens the
		/// mask by eight bits per step, so dropping to n bytes needs bits 63 down to 8n-1 all set.
		/// Example: 127 inverts to ...FF80 and gives 1, 128 inverts to ...FF7F with bit 7 clear and
		/// gives 2, -128 gives 1, and 0 inverts to all ones and gives 1.
		/// </summary>
		internal static int Asn1GetNumBytesInValue(long value_Renamed)
		{
			long mask = unchecked((long) 0xff80000000000000L);
			int numBytes = 8;
			if (value_Renamed >= 0)
				value_Renamed = ~ value_Renamed;

			while ((value_Renamed & mask) == mask && numBytes > 1)
			{
				mask >>= 8;
				numBytes--;
			}
			
			return (numBytes);
		}
		
		/// <summary>
		/// Returns the unsigned byte count by dropping leading zero bytes, with a minimum of 1; the
		/// unsigned shift moves a single-byte window rather than widening it. Example: 0x1234 gives
		/// 2, 0 gives 1, and any negative value gives 8.
		/// </summary>
		internal static int AsnGetNumBytesInIntValue(long value_Renamed)
		{
			long mask = unchecked((long) 0xff00000000000000L);
			int numBytes = 8;

			while ((value_Renamed & mask) == 0 && numBytes > 1)
			{
				mask = Asn1Util.URShift(mask,8);
				numBytes--;
			}
			
			return (numBytes);
		}
		
		/// <summary>
		/// Returns how many 7-bit groups the value needs: 127 gives 1, 128 gives 2, 16384 gives 3,
		/// and anything from 1&lt;&lt;56 upward gives 9. Negative values pass the first test and
		/// give 1.
		/// </summary>
		internal static int Asn1GetNumBytesInUnsignedValue(long value_Renamed)
		{
			if (value_Renamed < (1L << 7))
				return (1);
			if (value_Renamed < (1L << 14))
				return (2);
			if (value_Renamed < (1L << 21))
				return (3);
			if (value_Renamed < (1L << 28))
				return (4);
			if (value_Renamed < (1L << 35))
				return (5);
			if (value_Renamed < (1L << 42))
				return (6);
			if (value_Renamed < (1L << 49))
				return (7);
			if (value_Renamed < (1L << 56))
				return (8);
			return (9);
		}
		
		/// <summary>
		/// Narrows to the lowest nonzero byte by shifting out zero low bytes, then subtracts its
		/// offset and getLowByteBits from 32; the result is the count of trailing zero bits.
		/// Examples: 1 gives 32-(24+8)=0, 0x80 gives 7, 0x100 gives 8, 0x10000 gives 16, and 0
		/// gives 32.
		/// </summary>
		internal static int Asn1EstimateNumBitsInInteger(int value_Renamed)
		{
			int numBits = 32;
			int byteOffset = 24;
			
			if ((value_Renamed & 65535) == 0)
			{
				value_Renamed = Asn1Util.URShift(value_Renamed,16);
				byteOffset = 8;
				if ((value_Renamed & 255) == 0)
				{
					value_Renamed = Asn1Util.URShift(value_Renamed,8);
					byteOffset = 0;
				}
			}
			else if ((value_Renamed & 255) == 0)
			{
				value_Renamed = Asn1Util.URShift(value_Renamed,8);
				byteOffset = 16;
			}
			
			return (numBits - (byteOffset + getLowByteBits(value_Renamed)));
		}
		
		/// <summary>
		/// Returns 8 minus the position of the lowest set bit in the low byte, or 0 when that byte
		/// is zero; for example 0x04 has bit 2 set and gives 6.
		/// </summary>
		private static int getLowByteBits(int value_Renamed)
		{
			for (int bit = 0; bit < 8; bit++)
			{
				if ((value_Renamed & (1 << bit)) != 0)
					return 8 - bit;
			}
			return 0;
		}
		
		/// <summary>
		/// Parses hex digits in either case into bytes, ignoring whitespace and throwing on any
		/// other character. Each digit shifts the current byte left four bits before ORing in; a
		/// third digit moves to the next byte without a shift, so an odd trailing digit lands in
		/// the low nibble. Example: "1A 2" has three digits, allocates (3+1)/2 = 2 bytes and yields
		/// 0x1A, 0x02.
		/// </summary>
		internal static byte[] Asn1ConvertHexStringToByteArray(System.String buf)
		{
			int i, j;
			int hexlen = buf.Length;
			int step = 0;
			

			for (i = j = 0; i < hexlen; i++)
			{
				if (!Char.IsWhiteSpace(buf[i]))
					j++;
			}
			
			byte[] ret = new byte[(j+1) / 2];
			
			for (i = j = 0; i < hexlen; i++)
			{
				char c = buf[i];
				
				if (Char.IsWhiteSpace(c))
					continue;
				
				if (step > 1)
				{
					j++;
					step = 0;
				}
				else
				{
					ret[j] <<= 4;
				}
				
				if (c >= '0' && c <= '9')
				{
					ret[j] |= (byte) ((int) c - (int) '0' & 0xF);
				}
				else
				{
					char lc = Char.ToLower(c);
					if (lc >= 'a' && lc <= 'f')
					{
						ret[j] |= (byte) (((int) lc - (int) 'a' & 0xF) + 10);
					}
					else
					{
						throw new Asn1Exception("Asn1Util.convertByteArrayToString: invalid hex-encoded ASN.1 value string: " + buf);
					}
				}
				step++;
			}
			
			return ret;
		}

        public bool getLicInfo()
        {
            return true;
        }

        /// <summary>
        /// Creates the shared instance on first use under a lock on the type; after finalize clears
        /// rt, the next call builds a new instance with allowedSizes reset.
        /// </summary>
        public static Asn1RunTime getAsn1RunTime()
		{
			lock (typeof(Asn1RunTime))
			{
				if (rt == null)
				{
					rt = new Asn1RunTime();
				}
				return rt;
			}
		}
		
		/// <summary>
		/// Tries Dns.GetHostName first and falls back to SystemInformation.ComputerName only on
		/// SocketException; winOS records which source answered. A null or empty name throws
		/// RunTimeException, which getIPAdressNDomain catches.
		/// </summary>
		private static System.String getComputerName()
		{
			System.String name = null;
			try
			{
				name = Dns.GetHostName();
				winOS = true;
			}
			catch (SocketException)
			{
				name = null;
			}
			if (name == null)
			{
				try
				{
					name = SystemInformation.ComputerName;
					winOS = false;
				}
				catch (System.Exception e)
				{
					throw new RunTimeException(e);
				}
			}
			if (name == null || name.Length == 0)
			{
				throw new RunTimeException("this system has no defined name!");
			}
			return name;
		}

		/// <summary>
		/// The full check is skipped only when all three hold: totalChecks is not a multiple of
		/// 128, a full check already succeeded, and every bit of type is already in allowedSizes.
		/// Example: the first call finds totalChecks 0 and checks fully, calls 1 to 127 for the
		/// same type skip, call 128 checks again, and a new type bit forces a check at once.
		/// </summary>
		public void check(int type)
		{
			if (((Asn1RunTime.totalChecks % 128) == 0) || !(specified) || ((allowedSizes & type) != type))
			{
				lock (this)
				{
					if (ignoreChecks)
						return;
					// Runs on the shared instance. checkUnix either returns from one of its
					// success paths or throws, so the flags below are only updated after a pass.
					rt.checkUnix(type);
					allowedSizes |= type;
					specified = true;
				}
			}
			Asn1RunTime.totalChecks++;
		}
		
		/// <summary>
		/// Does nothing once setLicFile has supplied the bytes.
		/// </summary>
		public void loadLicFile(byte[] fileContents)
		{
			if (specifiedViaAPI)
				return ;
			lic = fileContents;
		}

		public void setLicFile(byte[] fileContents)
		{
			lic = fileContents;
			specifiedViaAPI = true;
		}
		
		/// <summary>
		/// Matches a host entry's hardware identifiers against the machine's network interfaces. A
		/// missing id list means no hardware restriction and returns true; an empty list returns
		/// false. Loopback interfaces are skipped, an exception from one interface only skips that
		/// interface, and the first listed element that Equals an interface's physical address
		/// bytes returns true.
		/// </summary>
		private bool initialized(LicenseHost l)
		{
			if (l.id == null)
			{
				return true;
			}
			if (l.id.elements.Length == 0)
			{
				return false;
			}
			NetworkInterface[] netIfs;
			try
			{
				netIfs = NetworkInterface.GetAllNetworkInterfaces();
			}
			catch (System.Exception)
			{
				return false;
			}
			if (netIfs == null)
			{
				return false;
			}
			for (int j = 0; j < netIfs.Length; j++)
			{
				byte[] hwAddr = null;
				NetworkInterface ifc = netIfs[j];
				try
				{
					if (ifc.NetworkInterfaceType == NetworkInterfaceType.Loopback)
					{
						continue;
					}
					hwAddr = ifc.GetPhysicalAddress().GetAddressBytes();
					for (int m = 0; m < l.id.elements.Length; m++)
					{
						if (l.id.elements[m].Equals(hwAddr))
							return true;
					}
				}
				catch (System.Exception)
				{
				}
			}
			return false;
		}

		/// <summary>
		/// Pads and enciphers the bytes with cryptoInit, then base64-encodes them with line breaks
		/// removed so the text can be appended to a request URI.
		/// </summary>
		private static string base64Encode(byte[] value_Renamed)
		{
		    var encodeBase64Array = Asn1Util.EncodeBase64Array(cryptoInit(value_Renamed));
            return encodeBase64Array.Replace("\r", "").Replace("\n", "");
		}
		
		/// <summary>
		/// Rounds the input up to whole 8-byte blocks, with a floor of 8 blocks, fills the space
		/// beyond the input with Random bytes, and enciphers each block with Tea. Example: 20 bytes
		/// give 3 blocks, raised to 8, for 64 output bytes; 70 bytes give 9 blocks and 72 bytes.
		/// </summary>
		private static byte[] cryptoInit(byte[] encBuf)
		{
			int numBytes, numBlocks;
			
			numBlocks = (encBuf.Length+7) / 8;
			if (numBlocks < 8)
				numBlocks = 8;
			numBytes = numBlocks * 8;
			
			Random rand = new Random();
			byte[] randBuf = new byte[numBytes];
			for (int i = 0; i < numBytes; i++)
			{
				// Only the low eight bits of each Random value are kept by the cast.
				randBuf[i] = (byte) rand.Next();
			}
			Array.Copy(encBuf, 0, randBuf, 0, encBuf.Length);
			
			byte[] destBuf = new byte [numBytes];
			Tea tea = new Tea(Asn1OSSConstants.getKey(), gEncrypt);
			
			for (int i = 0; i < numBlocks; i++)
			{
				tea.code(randBuf, destBuf, i * 8);
			}
			return (destBuf);
		}

		/// <summary>
		/// BER-encodes the check-out request with ignoreChecks raised; the finally block lowers the
		/// flag even when encoding throws.
		/// </summary>
		private string getLicCheckOutURI(RunTimeLicCheckOutReq checkOutReq)
		{
			try
			{
                ignoreChecks = true;
				Asn1BerEncodeBuffer encBuf = new Asn1BerEncodeBuffer();
				checkOutReq.Encode(encBuf, true);

				return base64Encode(encBuf.MsgCopy);
			}
			finally
			{
				ignoreChecks = false;
			}
		}

		/// <summary>
		/// Reverses base64Encode: base64-decodes, then deciphers whole 8-byte blocks.
		/// </summary>
		private static byte[] base64Decode(System.String value_Renamed)
		{
			return decryptBuffer(Asn1Util.DecodeBase64Array(value_Renamed.ToCharArray()));
		}
		
		/// <summary>
		/// Deciphers whole 8-byte blocks of the stored license and BER-decodes them into data, with
		/// ignoreChecks raised while decoding.
		/// </summary>
		private void decodeData(byte[] input, LicenseData data)
		{
			byte[] input2 = new byte[input.Length];
			input2 = decipherBuffer(input);
			try
			{
                ignoreChecks = true;
				Asn1BerDecodeBuffer decBuf = new Asn1BerDecodeBuffer(input2);
				data.Decode(decBuf, true, (int) 0);
			}
			finally
			{
                ignoreChecks = false;
			}
		}
		
		/// <summary>
		/// Only whole 8-byte blocks are deciphered; a partial tail stays zero in the output, so 20
		/// input bytes give two deciphered blocks followed by four zero bytes.
		/// </summary>
		private static byte[] decryptBuffer(byte[] encBuf)
		{
			int numBlocks = encBuf.Length / 8;
			byte[] destBuf = new byte[encBuf.Length];
			Tea tea = new Tea(Asn1OSSConstants.getKey(), gDecrypt);
			
			for (int i = 0; i < numBlocks; i++)
			{
				tea.code(encBuf, destBuf, i * 8);
			}
			
			return destBuf;
		}

		/// <summary>
		/// Decodes a base64 check-out response body into the response object, with ignoreChecks
		/// raised.
		/// </summary>
		private void decodeData(System.String input, RunTimeLicCheckOutResp data)
		{
			try
			{
                ignoreChecks = true;
				Asn1BerDecodeBuffer decBuf = new Asn1BerDecodeBuffer(base64Decode(input));
				data.Decode(decBuf);
			}
			finally
			{
                ignoreChecks = false;
			}
		}
		
		/// <summary>
		/// Same per-block Tea deciphering as decryptBuffer; a tail shorter than 8 bytes comes out
		/// as zeros.
		/// </summary>
		public static byte[] decipherBuffer(byte[] encBuf)
		{
			int numBlocks = encBuf.Length / 8;
			Tea tea = new Tea(Asn1OSSConstants.getKey(), gDecrypt);
			byte[] destBuf = new byte[encBuf.Length];
			
			for (int i = 0; i < numBlocks; i++)
			{
				tea.code(encBuf, destBuf, i * 8);
			}
			
			return destBuf;
		}

		/// <summary>
		/// Skips whitespace and reports whether the next other character is tok; a different
		/// character is consumed and gives false, as does end of input.
		/// </summary>
		private static bool findTokenInRESTResp(System.IO.TextReader rdr, char tok)
        {
			int ch;
			while ((ch = rdr.Read()) != -1)
			{
				if (tok == ((char) ch))
					return true;
				if (!Char.IsWhiteSpace((char) ch))
					return false;
			}

			return false;
		}

		/// <summary>
		/// Expects an opening quote, then collects characters up to the next quote; there is no
		/// escape handling, and end of input before the closing quote gives null.
		/// </summary>
		private static System.String readStringFromREST(System.IO.TextReader rdr)
        {
			if (! findTokenInRESTResp(rdr, '"'))
				return null;
			
			StringBuilder sb = new StringBuilder();
			
			int ch;
			while ((ch = rdr.Read()) != -1) 
			{
				if (Convert.ToChar('"') == ((char) ch)) 
				{
					return sb.ToString();
				}
				sb.Append((char) ch);
			}
			
			return null;
		}

		private class RestResp 
		{
			public System.String type;
			public System.String content;
		}
		
		/// <summary>
		/// Accepts only the shape {"T":"C"} with optional whitespace between tokens, filling type
		/// and content; any missing brace, colon or closing brace gives null. Text after the
		/// closing brace is not read.
		/// </summary>
		private static RestResp parseRESTResp(System.IO.TextReader ins)
        {
			if (! findTokenInRESTResp(ins, '{'))
				return null;
			
			RestResp resp = new RestResp();
			
			resp.type = readStringFromREST(ins);
			if (! findTokenInRESTResp(ins, ':'))
				return null;
			
			resp.content = readStringFromREST(ins);
			if (! findTokenInRESTResp(ins, '}'))
				return null;
			
			return resp;
		}
		
		/// <summary>
		/// Builds the lock-file path in the license file's directory; licFile must already have
		/// been set by readLicFile. readLicFile reads licFile instead of the .bk copy while a file
		/// of this name exists.
		/// </summary>
		private System.String getEnvPath()
        {
			System.String dir = licFile.FullName;
			dir = System.IO.Path.GetDirectoryName(dir);
			
			StringBuilder sb = new StringBuilder();
			
			if (dir != null) 
			{
				sb.Append(dir);
				sb.Append('\\');
			}
			
			sb.Append(Asn1OSSConstants.gLicDllFilename);
			
			return sb.ToString();
		}

		/// <summary>
		/// Serialises floating check-outs across processes by holding the lock file open with
		/// FileShare.None. It retries for up to one minute; if the lock is released and envFile has
		/// a new write time, another process has finished a check-out, so this one returns
		/// gLicenseManagerError and init re-reads the license instead. Otherwise it calls
		/// getLicFromServer and always closes and deletes the lock file afterwards. The parameter
		/// is the decoded license.
		/// </summary>
		private int tryGettingLicense(LicenseData specifiedViaAPI)
        {
			DateTime startTime = System.DateTime.Now;
			
			System.String dllPath = getEnvPath();
			System.IO.FileStream fs = null;
			bool exitLoop = false;
			DateTime newLWT;
			
			do
			{
				try
				{
					fs = new System.IO.FileStream(dllPath,System.IO.FileMode.Append,
						System.IO.FileAccess.Write,System.IO.FileShare.None);
					exitLoop = true;
					break;
				}
				catch (SystemException)
				{
				}
				
				System.Threading.Thread.Sleep(30);
				// Refresh is needed because FileInfo caches its properties, and the write-time
				// comparison must see changes made by other processes.
				envFile.Refresh();
				
				if (!System.IO.File.Exists(dllPath))
				{
					newLWT = envFile.LastWriteTimeUtc;
					if (!newLWT.Equals(lastWriteTime))
					{
						exitLoop = true;
						break;
					}
				}
				// Failing iterations set newLWT to the current time so the loop condition measures
				// elapsed time; 600000000 ticks of 100 ns is one minute.
				newLWT = System.DateTime.Now;
				
				// 600000000 ticks = 1 minute :
			} while ((newLWT.Ticks - startTime.Ticks) <= 600000000L);
			
			if (!exitLoop) 
			{
				throw new Asn1Exception("can't open " + dllPath);
			}
			else
			{
				// Even after obtaining the lock, a changed envFile means another process already
				// rewrote the license, so the lock is released and deleted and no request is sent.
				envFile.Refresh();
				if (fs != null)
				{
					newLWT = envFile.LastWriteTimeUtc;
					if (!newLWT.Equals(lastWriteTime))
					{
						fs.Close();
						fs = null;
						try
						{
							System.IO.File.Delete(dllPath);
						}
						catch (SystemException) 
						{
						}
					}
				}
			}
			
			if (fs != null) 
			{
				int ret;
				try
				{
					ret = getLicFromServer(specifiedViaAPI);
				}
				finally
				{
					fs.Close();
					fs = null;
					try
					{
						System.IO.File.Delete(dllPath);
					}
					catch (SystemException)
					{
					}
				}
				return ret;
			}
			else 
				return gLicenseManagerError;
		}
		
		/// <summary>
		/// DateTime ticks are 100 ns, so dividing by 10,000,000 gives seconds; a time one minute
		/// after the epoch gives 60. Callers pass DateTime.Now ticks, so the count is based on
		/// local time.
		/// </summary>
		static private long getSecondsSinceEpoch(long time)
        {
			DateTime unixEpoch = new DateTime(1970, 1, 1, 0, 0, 0);
			//Now we are going to calculate the number in seconds since epoch.
			return (time - unixEpoch.Ticks) / 10000000;
		}

		/// <summary>
		/// Sends a check-out request, made of pid 0, the license key and the current seconds, to
		/// serverURL plus gCheckOutServiceURI as an HTTP GET, then parses the {"type":"content"}
		/// reply. A gTypeLic64 reply is decoded, a gTypeError reply throws its content, and a zero
		/// session id returns gRuntimeSessionIdNotAssigned. Once a session exists, any later
		/// failure checks the license back in before rethrowing.
		/// </summary>
		private int getLicFromServer(LicenseData specifiedViaAPI)
        {
			RunTimeFloatLicInfo runTimeFloatInfo = specifiedViaAPI.licChoice.runTimeFloatInfo;
			System.String serverURL;

			if (runTimeFloatInfo.serverURL != null)
				serverURL = runTimeFloatInfo.serverURL.ToString();
			else
				serverURL = Asn1OSSConstants.gLicServerURL;

			// construct REST request
			RunTimeLicCheckOutReq checkOutReq = new RunTimeLicCheckOutReq();

			DateTime currTime = System.DateTime.Now;
			long timestamp = getSecondsSinceEpoch(currTime.Ticks);
			checkOutReq.pid = new Asn1Integer(0);
			checkOutReq.key = runTimeFloatInfo.key;
			checkOutReq.timestamp = new Asn1BigInteger(new BigInteger(timestamp));

			System.String restRequest = getLicCheckOutURI(checkOutReq);

			System.Net.HttpWebResponse response = null;
			RestResp restResp;
            
			try
			{
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.Append(serverURL);
                sb.Append(Asn1OSSConstants.gCheckOutServiceURI);
                sb.Append(restRequest);

                System.Uri distrsUri = new System.Uri(sb.ToString());
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.HttpWebRequest.Create(distrsUri);
                response = (System.Net.HttpWebResponse) request.GetResponse();
				System.IO.StreamReader readStream = new System.IO.StreamReader(response.GetResponseStream());
				if (response.StatusCode != System.Net.HttpStatusCode.OK)
				{
					throw new Asn1Exception(response.StatusCode + " returned by Distributor server -- " + readStream.ReadToEnd() + 
						" for GET URI " + sb.ToString());
				}
				restResp = parseRESTResp(readStream);
				if (restResp == null)
				{
					// REST response not formatted correctly
					throw new Asn1Exception("The REST response from the RunTime Distributor was corrupted");
				}
			}
			finally
			{
				// Closing the response releases the connection on both the success and the
				// exception path.
				if (response != null)
					response.Close();
			}

			RunTimeLicCheckOutResp checkOutResp;
			if (restResp.type.Equals(Asn1OSSConstants.gTypeLic64))
			{
				// send byte[] to be decoded into LicenseData object
				checkOutResp = new RunTimeLicCheckOutResp();
				decodeData(restResp.content, checkOutResp);
			}
			else if (restResp.type.Equals(Asn1OSSConstants.gTypeError))
			{
				throw new Asn1Exception(restResp.content);
			}
			else 
			{
				throw new Asn1Exception("Invalid checkOut response type");
			}

			// A nonzero session is remembered along with the server URL, since checkInLicense
			// needs both.
			if (checkOutResp.sessionId.mValue != 0)
			{
				try
				{
					// save sessionId and serverURL so that the license can be checked in later
					sessionId = checkOutResp.sessionId.mValue;
					runTimeFloatInfo.sessionId = new Asn1Integer(sessionId);
					runTimeFloatInfo.pid = new Asn1Integer(checkOutReq.pid.mValue);
					licServerURL = serverURL;

					// see if validity period available & create it if not:
					if (checkOutResp.duration.mValue > 0)
					{
						specifiedViaAPI.licChoice.validityPeriod = new LicenseValidityPeriod();
						specifiedViaAPI.licChoice.validityPeriod.issueTime = checkOutResp.timestamp;
						expireTime = specifiedViaAPI.licChoice.validityPeriod.issueTime.mValue.Add(
							new BigInteger(checkOutResp.duration.mValue));
						specifiedViaAPI.licChoice.validityPeriod.expireTime = 
							new Asn1BigInteger(expireTime);

						byte[] licVal = cryptoInit(specifiedViaAPI);
						lic = licVal;

						// write result of RT license to the .lic file
						if (licFile == null)
							throw new SystemException("Logic error; should not be here");
						writeLicense();
					}
				}
				catch (System.Exception)
				{
					checkInLicense();
					throw ;
				}
			}
			else 
			{
				return gRuntimeSessionIdNotAssigned;
			}
			
			return gLicenseGood;
		}

		/// <summary>
		/// Writes lic to the lock-file path, as XML text when licFile exists and ends in ".bin" or
		/// as raw bytes otherwise, then deletes envFile and moves the new file into its place. The
		/// delete is retried immediately for up to 30 seconds (300000000 ticks); after that it
		/// throws. On any IOException the new file is deleted and the exception rethrown.
		/// </summary>
		private void writeLicense()
		{
			System.IO.FileInfo newLicFile = null;
			try
			{
				newLicFile = getNewFileName(licFile);
				newLicFile.Delete();
				if (System.IO.File.Exists(licFile.FullName) && (licFile.Name.EndsWith(".bin")))
				{
					writeXMLLicense(licFile,newLicFile);
				}
				else
				{
					System.IO.FileStream outf = new System.IO.FileStream(newLicFile.FullName, System.IO.FileMode.Create, 
						System.IO.FileAccess.Write);
					outf.Write(lic,0,lic.Length);
					outf.Close();
				}
				
				// try to delete the old file and replace it with the new license
				DateTime ct = System.DateTime.Now;
				long t1 = ct.Ticks;
				bool deleted = false;
				do
				{
					try
					{
						envFile.Delete();
						deleted = true;
						break;
					}
					catch (SystemException)
					{
					}
					ct = System.DateTime.Now;
				} while ((ct.Ticks - t1) <= 300000000L);

				if (!deleted)
					throw new System.IO.IOException("attempted to delete " + envFile);

				newLicFile.MoveTo(envFile.FullName);
			}
			catch (System.IO.IOException)
			{
				newLicFile.Delete();
				throw ;
			}
		}
		
		/// <summary>
		/// Copies lines from xmlFile up to and including the first line containing
		/// gLicKeyDataMarker, then writes lic as uppercase hex, 32 bytes (64 characters) per line,
		/// and ends with a blank line. getLicenseLen reads this layout back: 40 bytes become a
		/// 64-character line and a 16-character line.
		/// </summary>
		private void writeXMLLicense(System.IO.FileInfo xmlFile,System.IO.FileInfo envFile)
		{
		    using (System.IO.StreamReader input = new System.IO.StreamReader(xmlFile.FullName))
		    {
		        using (System.IO.StreamWriter output = new System.IO.StreamWriter(envFile.FullName, false))
		        {
		            System.String line;
		            while ((line = input.ReadLine()) != null)
		            {
		                output.Write(line);
		                output.WriteLine();
		                if (line.Contains(Asn1OSSConstants.gLicKeyDataMarker))
		                    break;
		            }

		            for (int i = 0; i < lic.Length; i++)
		            {
		                if (i > 0 && ((i%32) == 0))
		                    output.WriteLine();
		                int lv = (((int) lic[i]) & 0xFF);
		                output.Write(lv.ToString("X2"));
		            }
		            output.WriteLine();
		            output.WriteLine();
		        }
		    }
		}

		/// <summary>
		/// BER-encodes the check-in request with ignoreChecks raised and turns it into the
		/// enciphered base64 text used in the URI.
		/// </summary>
		private System.String getLicCheckInURI(RunTimeLicCheckInReq checkInReq)
		{
			try
			{
                ignoreChecks = true;
				Asn1BerEncodeBuffer encBuf = new Asn1BerEncodeBuffer();
				checkInReq.Encode(encBuf, true);
				return base64Encode(encBuf.MsgCopy);
			}
			finally
			{
                ignoreChecks = false;
			}
		}

		private void readLicense(LicenseData data)
        {
			decodeData(lic,data);
		}
		
		/// <summary>
		/// Tells the server the session is finished. If the current time is still below expireTime
		/// and a .bk copy is known, it removes the validity period from the stored license and
		/// rewrites it, so the next isOK with floating info must check out again. SystemException
		/// subclasses, which include network failures, are printed rather than thrown, and write
		/// failures are ignored.
		/// </summary>
		private void checkInLicense()
		{
			if (sessionId == 0)
				// if we don't have a valid sessionId the session will expire on the server so we return
				return;
			
			RunTimeLicCheckInReq checkInReq = new RunTimeLicCheckInReq();

			checkInReq.sessionId = new Asn1Integer(sessionId);
			checkInReq.pid = new Asn1Integer(0);
			long timestamp = getSecondsSinceEpoch(System.DateTime.Now.Ticks);
			checkInReq.timestamp = new Asn1BigInteger(new BigInteger(timestamp));

			System.String restRequest = getLicCheckInURI(checkInReq);

            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(licServerURL);
            sb.Append(Asn1OSSConstants.gCheckInServiceURI);
            sb.Append(restRequest);
			System.Uri distrsUri = new System.Uri(sb.ToString());

			System.Net.HttpWebResponse response = null;
			try
			{
				System.Net.HttpWebRequest request = (System.Net.HttpWebRequest) System.Net.HttpWebRequest.Create(distrsUri);
				response = (System.Net.HttpWebResponse) request.GetResponse();
				System.IO.StreamReader readStream = new System.IO.StreamReader(response.GetResponseStream());
				if (response.StatusCode != System.Net.HttpStatusCode.OK)
				{
					throw new Asn1Exception(response.StatusCode + " returned by Distributor server -- " + readStream.ReadToEnd() +  
                                                                                            " for GET URI " + sb.ToString());
				}
                
				// Compares seconds since the epoch against expireTime, which was built in the same
				// unit by getLicFromServer.
				if (new BigInteger(timestamp).CompareTo(expireTime) < 0 && (envFile != null))
				{
					LicenseData licdata = new LicenseData();
					readLicense(licdata);
					if (licdata.licChoice.validityPeriod != null)
					{
						licdata.licChoice.validityPeriod = null;
						byte[] licVal = cryptoInit(licdata);
						lic = licVal;
						try 
						{
							writeLicense();
						}
						catch (System.IO.IOException) 
						{
						}
					}
				}
			}
			catch (SystemException e) 
			{
				Console.WriteLine(e.ToString());
			}
			finally
			{
				if (response != null)
					response.Close();
			}
		}
		
		/// <summary>
		/// BER-encodes the license with ignoreChecks raised, then pads and enciphers it with the
		/// byte overload of cryptoInit.
		/// </summary>
		private byte[] cryptoInit(LicenseData data)
		{
			try
			{
                ignoreChecks = true;
				Asn1BerEncodeBuffer encBuf = new Asn1BerEncodeBuffer();
				data.Encode(encBuf, true);
				return cryptoInit(encBuf.MsgCopy);
			}
			finally
			{
                ignoreChecks = false;
			}
		}
		
		/// <summary>
		/// Deciphers whole blocks of lic and BER-decodes a LicenseData; a decode failure returns
		/// gDecipherFailed. isOK then judges it, and only gLicenseManagerError, meaning another
		/// process replaced the license meanwhile, causes licFile to be read again and the loop to
		/// repeat. A vanished file returns gLicenseFileNotFound.
		/// </summary>
		private int init(int type)
		{
			byte[] tmp;
			int ret;
			do
			{
                // crypto initialization
                byte[] key = Asn1OSSConstants.getKey();
				tmp = new byte[lic.Length];
				int numBlocks = lic.Length / 8;
				Tea tea = new Tea(key, gDecrypt);
				for (int i = 0; i < numBlocks; i++)
				{
					tea.code(lic, tmp, i * 8);
				}
				
				LicenseData data = new LicenseData();
				Asn1BerDecodeBuffer decBuf = new Asn1BerDecodeBuffer(tmp);
				try
				{
                    ignoreChecks = true;
					data.Decode(decBuf);
				}
				catch (Asn1Exception)
				{
                    return gDecipherFailed;
				}
				catch (System.IO.IOException)
				{
                    return gDecipherFailed;
				}
				finally
				{
                    ignoreChecks = false;
				}
				ret = isOK(data, type);
				if (ret != gLicenseManagerError)
					break;
				try
				{
					readLicFile(licFile);
				}
				catch (System.IO.FileNotFoundException)
				{
					return gLicenseFileNotFound;
				}
			} while (true);
			
			return ret;
		}

		/// <summary>
		/// Returns 1 for the first host entry whose name, IP address and hardware id all match this
		/// machine, otherwise gInvalidLicenseKeyError. Entries without a name are skipped. A name
		/// equal to anyHostName matches any host; otherwise the whole name is compared when it is
		/// at most 15 bytes or winOS is true, and only its first 15 bytes when it is longer.
		/// Example: a 20-byte name with winOS false is compared by its first 15 bytes.
		/// </summary>
		private int getIPsOrDomains(LicenseChoice_hosts hostsLicence)
		{
			int ret = gInvalidLicenseKeyError;
			
			getIPAdressNDomain();
			
			if (compName == null)
			{
				return gInvalidLicenseKeyError;
			}
			System.Net.IPAddress[] ips;
			try
			{
				ips = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList;
			}
			catch (System.Exception)
			{
				// If the address lookup fails, no address can match, but entries without an
				// ipAddress can still pass.
				ips = new System.Net.IPAddress[0];
			}
			for (int i = 0;i < hostsLicence.elements.Length;i++)
			{
				LicenseHost oneHost = hostsLicence.elements[i];
				if (oneHost.name != null)
				{
					if (!oneHost.name.Equals(anyHostName))
					{
						if (oneHost.name.mValue.Length <= 15 || winOS)
						{
							if (!oneHost.name.Equals(compNameInUnixLength))
								continue;
						}
						else
						{
							byte[] partialName = new byte[15];
							Array.Copy(oneHost.name.mValue, partialName, 15);
							Asn1OctetString compNameInPartialUnixLength = new Asn1OctetString(partialName);
							if (!compNameInPartialUnixLength.Equals(compNameInUnixLength))
								continue;
						}
					}
					bool ipMatch = false;
					if (oneHost.ipAddress != null)
					{
						if (oneHost.ipMask != null)
						{
							// logOut transforms the license's mask bytes in place before they are
							// used for masking below.
							logOut(oneHost.ipMask.mValue);
						}
						for (int j = 0;j < ips.Length;j++)
						{
							// Each local address is masked over its first four bytes, transformed
							// with logOut and then compared with the license address.
							byte[] tmpIP = Asn1Util.GetAddressBytes(ips[j].ToString());
							if (oneHost.ipMask != null)
							{
								for (int m = 0;m < 4;m++)
								{
									tmpIP[m] = (byte) (tmpIP[m] & oneHost.ipMask.mValue[m]);
								}
							}
							logOut(tmpIP);
							if (oneHost.ipAddress.Equals(tmpIP))
							{
								ipMatch = true;
							}
						}
					}
					else
					{
						ipMatch = true;
					}
					if (ipMatch && initialized(oneHost))
					{
						ret = 1;
						break;
					}
				}
			}
			return ret;
		}
		
		/// <summary>
		/// Tests in order: the csharp bit flag; the requested types (bit 1 ber, 2 per, 4 xer); the
		/// licKey hash; hosts; the validity period; floating info. With logicalOR present, a host
		/// match or a valid period succeeds at once; without it, a failed host check returns
		/// immediately and a match must still pass the later tests. With none of hosts, period or
		/// floating info present, the result is gInvalidLicenseKeyError.
		/// </summary>
		private int isOK(LicenseData data,int type)
		{
			if (!data.bitFlags.Get(LicenseBitFlags.csharp))
			{
				return gLicenseBadBitFlag;
			}
			if (type != 0)
			{
				if (((type & 1) != 0 && !data.bitFlags.Get(LicenseBitFlags.ber)) || (
					((type & 2) != 0 && !data.bitFlags.Get(LicenseBitFlags.per))) || (
					((type & 4) != 0 && !data.bitFlags.Get(LicenseBitFlags.xer))))
				{
					return gLicenseBadBitFlag;
				}
			}
			int chksum = computeHash(licKey);
			if (chksum != licKeyHash)
			{
				return gLicenseBadBitFlag;
			}
			
			int no_error = gInvalidLicenseKeyError;
			if (data.licChoice.hosts != null)
			{
				no_error = this.getIPsOrDomains(data.licChoice.hosts);
				// Returns when the host result equals the logicalOR flag: match with logicalOR
				// gives 1, no match without logicalOR gives the failure code, and the other two
				// cases go on.
				if (!((no_error == 1) ^ (data.licChoice.logicalOR != null)))
					return no_error;
			}
			if (data.licChoice.validityPeriod != null)
			{
				LicenseValidityPeriod licenseValidityPeriod = data.licChoice.validityPeriod;
				long iTime = System.Int64.Parse(licenseValidityPeriod.issueTime.mValue.ToString());
				long eTime = System.Int64.Parse(licenseValidityPeriod.expireTime.mValue.ToString());
				
				// Adds 60 to the expiry; with the second-based times getLicFromServer produces,
				// that allows one extra minute.
				eTime = eTime + 60;
				if (Asn1OSSConstants.isValid(iTime, eTime))
					no_error = 1;
				else
					no_error = gLicenseExpired;
				if (no_error == 1 && data.licChoice.logicalOR != null)
					return no_error;
			}
			if (data.licChoice.runTimeFloatInfo != null)
			{
                // do not do a license check-out again if we have a valid license containing an expireTime
				if (no_error != 1 || data.licChoice.validityPeriod == null)
				{
					try
					{
						no_error = tryGettingLicense(data);
						if (no_error == gLicenseManagerError)
						{
							return no_error;
						}
					}
					catch (System.Exception e)
					{
						Console.WriteLine(e.ToString());
						no_error = gInvalidLicenseKeyError;
					}
				}
				return no_error;
			}
			else
			{
				// no check above has succeded
				return no_error;
			}
		}
		
		/// <summary>
		/// Maps a status code to its message text, with null for unknown codes, and always ends by
		/// throwing through the string overload.
		/// </summary>
		private static void throwOSSException(int err_code)
		{
			System.String error = null;
			
			switch (err_code)
			{
				
				case gLicenseBadBitFlag: 
				{
					error = Asn1OSSConstants.getBadBitFlagErr();
					break;
				}
				
				case gInvalidLicenseKeyError: 
				{
					error = Asn1OSSConstants.getInvalidLicenseKeyErr();
					break;
				}
				
				case gLicenseExpired: 
				{
					error = Asn1OSSConstants.getLicenseExpiredErr();
					break;
				}
				
				case gCorruptLicenseFile: 
				{
					error = Asn1OSSConstants.getLicenseCorruptErr();
					break;
				}
				
				case gDecipherFailed: 
				{
					error = Asn1OSSConstants.getDecipherErr();
					break;
				}
				
				case gLicenseReadError: 
				{
					error = Asn1OSSConstants.getLicenseReadErr();
					break;
				}
				
				case gLicenseFileNotFound: 
				{
					error = Asn1OSSConstants.getLicenseNotFoundErr();
					break;
				}
				
				case gRuntimeSessionIdNotAssigned: 
				{
					error = Asn1OSSConstants.getSessionNotAssignedErr();
					break;
				}
				default: 
				{
					error = null;
					break;
				}
				
			}
			throwOSSException(error);
		}
		
		/// <summary>
		/// The message goes to getOSSMessage, but the thrown SystemException carries
		/// getFatalMessage's text.
		/// </summary>
		private static void throwOSSException(System.String msg)
		{
			Asn1OSSConstants.getOSSMessage(msg);
			throw new SystemException(Asn1OSSConstants.getFatalMessage());
		}
		
		/// <summary>
		/// For XML licenses (notAvail true), hex after the data marker is parsed into a 2048-byte
		/// buffer and trimmed to the parsed length, and a length of 0 throws gLicenseFileNotFound.
		/// Otherwise a single Read fills a buffer of the size the caller gave, or 2048 bytes when
		/// that is 0, and read errors are printed and thrown as gLicenseReadError.
		/// </summary>
		private void readLicFile(System.IO.FileStream inStr, bool notAvail, int size)
		{
			byte[] fileContents;
			if (notAvail)
			{
				byte[] bytes = new byte[2048];
				int lics = getLicenseLen(inStr, bytes);
				if (lics == 0)
				{
					throwOSSException(gLicenseFileNotFound);
				}
				fileContents = new byte[lics];
				Array.Copy(bytes, fileContents, lics);
			}
			else
			{
				if (size > 0)
				{
					fileContents = new byte[size];
				}
				else
				{
					fileContents = new byte[2048];
				}
				try
				{
					inStr.Read(fileContents, 0, fileContents.Length);
					inStr.Close();
				}
				catch (System.Exception e)
				{
					System.Console.Out.Write(e.Message + "\n");
					Asn1Util.WriteStackTrace(e, System.Console.Error);
					throwOSSException(gLicenseReadError);
				}
			}
			lic = fileContents;
		}
		
		/// <summary>
		/// Reads the .bk copy unless the lock file exists, falling back to licFile itself, and
		/// records envFile's write time in every case for later comparison. The XML choice and the
		/// size hint come from licFile even when the .bk copy is read. Both paths are stored only
		/// after a successful read.
		/// </summary>
		private void readLicFile(System.IO.FileInfo licFile)
		{
			System.IO.FileStream licS = null;

			bool xmlType = isXmlFile(licFile);
			System.IO.FileInfo envFile = getEnvFile(licFile);
			
			if (!getNewFileName(licFile).Exists)
			{
				try
				{
					licS = new System.IO.FileStream(envFile.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
					lastWriteTime = envFile.LastWriteTimeUtc;
				}
				catch (System.IO.FileNotFoundException)
				{
					lastWriteTime = envFile.LastWriteTimeUtc;
				}
			}
			else
			{
				lastWriteTime = envFile.LastWriteTimeUtc;
			}
			if (licS == null)
			{
				licS = new System.IO.FileStream(licFile.FullName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			}
			readLicFile(licS, xmlType, (int) licFile.Length);
			this.licFile = licFile;
			this.envFile = envFile;
		}
		
		/// <summary>
		/// Appends ".bk" to the full path, so "/d/x" becomes "/d/x.bk".
		/// </summary>
		private static System.IO.FileInfo getEnvFile(System.IO.FileInfo licFile)
		{
			return new System.IO.FileInfo(licFile.FullName + ".bk");
		}
		
		/// <summary>
		/// Names the lock-file path in licFile's directory; writeLicense also writes the new
		/// license there before moving it over the .bk file.
		/// </summary>
		private static System.IO.FileInfo getNewFileName(System.IO.FileInfo licFile)
		{
            String path = System.IO.Path.GetDirectoryName(licFile.FullName);
            char separator = System.IO.Path.DirectorySeparatorChar;
            return new System.IO.FileInfo(path + separator + Asn1OSSConstants.gLicDllFilename);
		}
		
		/// <summary>
		/// Reads the first license file found by findFile into lic; false means none was found.
		/// </summary>
		private bool checkIfLicExists()
		{
			System.IO.FileInfo f = findFile();
			if (f != null)
			{
				readLicFile(f);
				return true;
			}
			else
			{
				return false;
			}
		}

		private void check2()
		{
			if (alwaysTest == null)
			{
				alwaysTest = new AsnLicenseTest();
			}
		}
		
		/// <summary>
		/// Tries, in order, the lic bytes already held, then a license file found on disk, then the
		/// alwaysTest operator. From alwaysTest, retVal 0 passes only when its type bits cover
		/// every requested bit, any value other than 0 or 1 throws its message, and 1 falls through
		/// to throw the earlier init code or gLicenseReadError.
		/// </summary>
		private void checkUnix(int type)
		{
			int val = 1;
			if (lic != null)
			{
				val = init(type);
				if (val == 1)
				{
					return ;
				}
			}
			
			if (checkIfLicExists())
			{
				val = init(type);
				if (val != 1)
				{
					throwOSSException(val);
					return ;
				}
			}
			else
			{
				check2();
				if (alwaysTest != null)
				{
					int ret = alwaysTest.retVal();
					if (ret == 0)
					{
						if ((type & alwaysTest.type()) == type)
						{
							return ;
						}
						alwaysTest.fatalMessage();
						throwOSSException(gLicenseBadBitFlag);
					}
					else
					{
						String msg = alwaysTest.message();
						alwaysTest.fatalMessage();
						if (ret != 1)
						{
							throwOSSException(msg);
						}
					}
				}
				
				if (val != 1)
				{
					throwOSSException(val);
					return ;
				}
				throwOSSException(gLicenseReadError);
			}
		}
		
		/// <summary>
		/// Polynomial hash 31*sum + character over the string: "ab" gives 97*31 + 98 = 3105. In
		/// C#'s default unchecked context, overflow wraps.
		/// </summary>
		private int computeHash(System.String str)
		{
			int sum = 0;
			int k = 0;
			char[] ch = str.ToCharArray();
			for (int j = 0;j < ch.Length;j++)
			{
				sum = 31 * sum + ch[k++];
			}
			return sum;
		}
		
		/// <summary>
		/// Caches the host name in lowercase, cut at the first '@' or, failing that, the first '.',
		/// so "Build01.lan" becomes "build01". Its bytes are then transformed in place by logOut. A
		/// RunTimeException leaves both fields null, which getIPsOrDomains treats as an invalid
		/// key.
		/// </summary>
		private static void getIPAdressNDomain()
		{
			if (compName != null)
				return ;
			try
			{
				compName = getComputerName();
				compName = compName.ToLower();
				int end = compName.IndexOf('@');
				if (end == - 1)
				{
					end = compName.IndexOf('.');
				}
				if (end >= 0)
				{
					compName = compName.Substring(0, (end) - (0));
				}
				compNameInUnixLength = Asn1Util.ToByteArray(compName);
				logOut(compNameInUnixLength);
			}
			catch (RunTimeException)
			{
				compName = null;
				compNameInUnixLength = null;
			}
		}

		/// <summary>
		/// Transforms the array in place and returns the same array. A register starts at a fixed
		/// value; from byte 4 onward, before each byte the previous four already-transformed bytes
		/// are XORed into it. It is then shifted left, with a feedback bit from bits 31, 29 and 24,
		/// and its low byte is XORed into the current byte. Callers' arrays, license fields
		/// included, are changed.
		/// </summary>
		internal static byte[] logOut(byte[] str)
		{
			/*  State holding variable */
			long crc = 0xAAAAAAAAL;
			var i = 0;

			for (i = 0; i < str.Length; i++)
			{
				if (((i != 0) && ((i % 4) == 0)))
				{
					crc ^= (((str[i - 4] & 0xFFL)) << 24) | (((str[i - 3] & 0xFFL)) << 16)
							| (((str[i - 2] & 0xFFL)) << 8) | ((str[i - 1] & 0xFFL));
				}
				crc = (crc << 1) | (((crc & 0x80000000L) != 0 ? 1L : 0L) ^ ((crc & 0x20000000L) != 0 ? 1L : 0L)
					^ ((crc & 0x01000000L) != 0 ? 1L : 0L));
				str[i] = (byte)(((byte)crc) ^ str[i]);
			}

			return str;
		}

		/// <summary>
		/// Splits a list of candidate locations on gPathSeparator. A candidate ending in the
		/// license suffix is cut back to its directory, and one without a slash is skipped.
		/// filename is appended to each directory, and the first existing file or directory is
		/// returned; an exception gives null.
		/// </summary>
		private static System.IO.FileInfo getLicPathConf(System.String filename)
		{
			Tokenizer strTok = new Tokenizer("." + Asn1OSSConstants.gFileSeparator + Asn1OSSConstants.gPathSeparator
					+ Asn1OSSConstants.gUnixDefLicFile, Asn1OSSConstants.gPathSeparator);
			
			try
			{
				while (strTok.HasMoreTokens())
				{
					System.String pathname = (System.String) strTok.NextToken();
					String path;
					if (pathname.EndsWith(Asn1OSSConstants.gLicFileSuffix))
					{
						int slashIdx = pathname.LastIndexOf('/');
						int backslashIdx = pathname.LastIndexOf('\\');
						if (slashIdx == - 1 && backslashIdx == - 1)
						{
							continue;
						}
						path = pathname.Substring(0, slashIdx > backslashIdx ? slashIdx : backslashIdx);
					}
					else
					{
						path = pathname;
					}
					path = path + Asn1OSSConstants.gFileSeparator + filename;
					System.IO.FileInfo f = new System.IO.FileInfo(path);
					if (System.IO.File.Exists(f.FullName) || System.IO.Directory.Exists(f.FullName))
					{
						return f;
					}
				}
			}
			catch (Exception)
			{
				return null;
			}
			
			return null;
		}

		/// <summary>
		/// Searches in order: the gEnvLicFile path; gHomeDir with the plain then the bin file name;
		/// getLicPathConf for the plain, XML and bin names; finally a conf file whose line,
		/// starting with the gGarlabexConfFile token, lists directories. The first listed directory
		/// holding gLicFilename wins; if none does, the error is reported and null returned.
		/// </summary>
		private static System.IO.FileInfo findFile()
		{
			System.IO.FileInfo f = null;

			if (Asn1OSSConstants.gEnvLicFile != null && Asn1OSSConstants.gEnvLicFile != "")
			{
				f = new System.IO.FileInfo(Asn1OSSConstants.gEnvLicFile);
				if (f.Exists)
				{
					return f;
				}
				else
				{
					f = null;
				}
			}
			if (Asn1OSSConstants.gHomeDir != null)
			{
				f = new System.IO.FileInfo(Asn1OSSConstants.gHomeDir + System.IO.Path.DirectorySeparatorChar + Asn1OSSConstants.gLicFilename);
				if (f.Exists)
					return f;
				f = null;
				f = new System.IO.FileInfo(Asn1OSSConstants.gHomeDir + System.IO.Path.DirectorySeparatorChar + Asn1OSSConstants.gLicBinFilename);
				if (f.Exists)
					return f;
				f = null;
			}
			
			f = getLicPathConf(Asn1OSSConstants.gLicFilename);
			if (f == null)
			{
				f = getLicPathConf(Asn1OSSConstants.gLicXmlFilename);
			}
			if (f == null)
			{
				f = getLicPathConf(Asn1OSSConstants.gLicBinFilename);
			}
			
			if (f == null)
			{
				System.IO.FileInfo tempf = getLicPathConf(Asn1OSSConstants.gConfFilename);
				if (tempf != null)
				{
					System.IO.StreamReader inp = null;
					try
					{
						inp = System.IO.File.OpenText(tempf.FullName);
					}
					catch (System.Exception)
					{
						inp = null;
					}
					if (inp != null)
					{
						System.String line;
						System.String str = null;
						while ((line = inp.ReadLine()) != null)
						{
							if (line.Length != 0)
							{
								Tokenizer strTok = new Tokenizer(line, " \n");
								if (strTok.HasMoreTokens())
								{
									System.String secStr;
									// String == in C# compares contents, so this matches the first
									// token by value.
									if ((secStr = strTok.NextToken()) == Asn1OSSConstants.gGarlabexConfFile)
									{
										str = strTok.RemainingString();
										break;
									}
								}
							}
						}
						if (str != null)
						{
							Tokenizer paths = new Tokenizer(str, Asn1OSSConstants.gPathSeparator);
							bool ret = false;
							while (paths.HasMoreTokens())
							{
								System.String lpath = paths.NextToken();
								f = new System.IO.FileInfo(lpath + Asn1OSSConstants.gFileSeparator + Asn1OSSConstants.gLicFilename);
								ret = f.Exists || System.IO.Directory.Exists(f.FullName);
								if (ret)
									break;
							}
							if (!ret)
							{
								Asn1OSSConstants.reportConfPathError(str);
								f = null;
							}
						}
					}
				}
			}
			return f;
		}

		private static bool isXmlFile(System.IO.FileInfo licFile)
		{
			if (!licFile.FullName.EndsWith(Asn1OSSConstants.gXmlFileSuffix))
				return false;
			return true;
		}

		/// <summary>
		/// Parses the hex block after the gLicKeyDataMarker line into fileContents and returns the
		/// byte count, or 0 when the marker is missing. Lines not starting with a hex digit are
		/// skipped; within a line, pairs are read until a non-hex character follows a pair. An odd
		/// trailing digit, more than fileContents.Length bytes or an IOException give 0. Example:
		/// "0A1B" adds 0x0A and 0x1B. Closing the reader also closes inStream.
		/// </summary>
		private static ushort getLicenseLen(System.IO.FileStream inStream, byte[] fileContents)
		{
			System.IO.StreamReader br = null;
				
			try
			{
				br =  new System.IO.StreamReader(inStream);
				String inputLine;
				ushort k = 0;
				while ((inputLine = br.ReadLine()) != null)
				{
					if (inputLine.Contains(Asn1OSSConstants.gLicKeyDataMarker))
					{
						while (true)
						{
							if ((inputLine = br.ReadLine()) == null)
								return k;

							int inputLineLen = inputLine.Length;
							if (inputLineLen == 0)
								continue;

							if (isHex(inputLine[0]))
							{
								ushort i = 0;
								byte b0;
								byte b1;
								bool exitLoop = true;
								
								while (exitLoop)
								{
									// A second character that is not a hex digit makes hexVal
									// return 255, which is ORed into the byte unchecked.
									b0 = hexVal((byte)inputLine[i++]);
									if (i >= inputLineLen)
										return 0;
									
									b1 = hexVal((byte)inputLine[i++]);
									if (k >= fileContents.Length)
										return 0;
									fileContents[k++] = (byte) (b0 << 4 | b1);
									
									if (i == inputLineLen)
									{
										// continue to read 
										break;
									}
									exitLoop = isHex(inputLine[i]);
								}
							}
						}
					}
				}
				return 0;
			}
			catch (IOException e)
			{
				Asn1Util.WriteStackTrace(e, Console.Error);
				return 0;
			}
			finally
			{
				if (br != null)
					br.Close();
			}
		}
		
		private static bool isHex(char ch)
		{
			return (!(Asn1OSSConstants.hexDigits.IndexOf(ch) == - 1)) ? true : false;
		}

		/// <summary>
		/// Converts one ASCII hex digit in either case to 0-15, and any other byte to 255.
		/// </summary>
		private static byte hexVal(byte ch)
		{
			byte ret;
			if (ch >= '0' && ch <= '9')
			{
				ret = (byte) (ch - '0');
			}
			else if (ch >= 'a' && ch <= 'f')
			{
				ret = (byte) (ch - 'a' + 10);
			}
			else if (ch >= 'A' && ch <= 'F')
			{
				ret = (byte) (ch - 'A' + 10);
			}
			else
			{
				ret = 255;
			}
			return ret;
		}

		/// <summary>
		/// Ends the process with code minus 2002, so code 2003 exits with 1.
		/// </summary>
		private bool terminate(int code)
		{
			System.Environment.Exit(code - 2002);
			return true;
		}
		
		/// <summary>
		/// Ends the process with exit code 0.
		/// </summary>
		internal string close()
		{
			System.Environment.Exit(0);
            return licKey;
        }
				
		/// <summary>
		/// Releases the fallback operator under the instance lock, then clears the shared instance
		/// so getAsn1RunTime builds a fresh one.
		/// </summary>
		internal void finalize()
		{
			lock(this)
			{
				if (alwaysTest != null)
				{
					alwaysTest.release();
					alwaysTest = null;
				}
			}
			rt = null;
		}

		/// <summary>
		/// Raised by getComputerName when no host name is available; the second constructor wraps
		/// the underlying exception under a fixed message.
		/// </summary>
		[System.Serializable]
		internal sealed class RunTimeException : Exception
		{
			internal RunTimeException(System.String message) : base(message)
			{
			}
			internal RunTimeException(System.Exception cause) : base("caused by ", cause)
			{
			}
		}
	}
}
