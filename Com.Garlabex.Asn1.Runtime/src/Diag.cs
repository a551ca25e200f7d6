using System;
using System.IO;

namespace Com.Garlabex.Asn1.Runtime {
	
	/// <summary> Diagnostic output utility.  The Diag class is used throughout the
	/// ASN.1 runtime APIs to optionally generate diagnostic output as the
	/// APIs are executed.
	/// <p>
	/// This class is implemented as a singleton; only one instance is ever
	/// active in an application using the ASN.1 runtime.  The {@link #instance
	/// instance method} should be called to access the Diag object once
	/// it has been created.  To enable diagnostic output from the runtime,
	/// the {@link #setEnabled setEnabled} method should be called
	/// (e.g. <code>Diag.instance().setEnabled(true)</code>).
	/// If desired, diagnostics output can be directed to a different
	/// {@link #setPrintStream text stream} or can be limited based on
	/// {@link #setTraceLevel2 trace level} settings.
	/// </summary>
	public class Diag {
		/// <summary>
		/// Data field which holds the singleton instance of the Diag class
		/// created by the {@link #instance instance method}.
		/// </summary>
		private static Diag sInstance;

		/// <summary>
		/// Private data field containing the handle to the output stream
		/// where diagnostics output will be directed to.
		/// By default, this is the standard output stream.
		/// </summary>
		private StreamWriter mStream;

		/// <summary>
		/// Private data field which indicates whether diagnostic output
		/// should be generated or not.
		/// 0 (default) means disabled, 1 means enabled (at level 1),
		/// 2 means enabled at level 1-2, and so on.
		/// </summary>
		private int mEnabled;

		/// <summary>
		/// Private constructor which initializes the output stream and
		/// and disabled flag.
		/// </summary>
		private Diag() {
			// Output goes to raw standard output with the console's encoding; AutoFlush keeps
			// trace lines in step with the program's other output.
			this.mStream = new StreamWriter(Console.OpenStandardOutput(), Console.Out.Encoding);
			this.mStream.AutoFlush = true;
			this.mEnabled = 0;
		}

		/// <summary> Private constructor with StreamWriter argument.</summary>
		/// <param name="stream">
		/// The StreamWriter object where diagnostics output
		/// will be directed.
		/// </param>
		private Diag(StreamWriter stream) {
			// A writer passed in keeps its own AutoFlush setting.
			this.mStream = stream;
			this.mEnabled = 0;
		}

		/// <summary> Set method for PrintStream data member.</summary>
		public virtual StreamWriter PrintStream {
			set {
				this.mStream = value;
			}
		}
		/// <summary> Test whether diagnostics output is enabled (at any level).</summary>
		/// <returns>
        /// True if diagnostics output is enabled and false otherwise.
        /// </returns>
        /// <see cref="SetEnabled(bool)"/>
		public virtual bool IsEnabled() {
			return (mEnabled > 0);
		}

		/// <summary> Test whether diagnostics output is enabled at specified level.</summary>
		/// <param name="traceLevel">
		/// The integer representation of the specified trace level.
		/// </param>
		/// <returns>
        /// True if diagnostics output is enabled at specified level and
		/// false otherwise.
        /// </returns>
        /// <see cref="SetEnabled(bool)"/>
		public virtual bool IsEnabled(int traceLevel) {
			// Level 0 is always enabled at any setting of 0 or more, so it always prints unless
			// tracing is set to -1.
			return (mEnabled >= traceLevel);
		}

		/// <summary> Write hexadecimal dump of specified binary data to the standard
		/// output stream.
		/// 
		/// </summary>
		/// <param name="bytes">
		/// The buffer containing the data to write out in hexadecimal
		/// format.
		/// </param>
		public static void HexDump(byte[] bytes) {
			// A new writer on standard output for each call; output still depends on the instance
			// being enabled (see HexDump(Stream, StreamWriter)).
			StreamWriter tmp_ostrm = new StreamWriter(Console.OpenStandardOutput(), Console.Out.Encoding);

			tmp_ostrm.AutoFlush = true;
			HexDump(new MemoryStream(bytes), tmp_ostrm);
		}

		/// <summary>
		/// Write hexadecimal dump of specified binary data to the standard
		/// output stream depending on whether debugging is enabled
		/// and the specified trace level.
		/// </summary>
		/// <param name="bytes">
		/// The buffer containing the data to write out in hexadecimal
		/// format.
		/// </param>
		/// <param name="traceLevel">
		/// The trace level to check against.  If the trace level
		/// of this Diag object is lower than <VAR>traceLevel</VAR>,
		/// no output will be written.
		/// </param>
		public static void HexDump(byte[] bytes, int traceLevel) {
			if (Instance().IsEnabled(traceLevel)) {
				StreamWriter tmp_ostrm = new StreamWriter(Console.OpenStandardOutput(), Console.Out.Encoding);

				tmp_ostrm.AutoFlush = true;
				HexDump(new MemoryStream(bytes), tmp_ostrm);
			}
		}

		/// <summary> Method which writes a hexadecimal dump of the binary contents of 
		/// the specified text stream to the specified output stream.</summary>
		/// <param name="istrm">
		/// Source stream containing the binary data to write.
		/// </param>
		/// <param name="ostrm">
		/// Output stream where hexadecimal dump will be written.
		/// </param>
		public static void HexDump(Stream istrm, StreamWriter ostrm) {
			// The stream overload checks only that tracing is on at some level; the level overload
			// tests its level before this.
			if (!Instance().IsEnabled())
				return ;
			System.Text.StringBuilder buf1 = new System.Text.StringBuilder(100);
			System.Text.StringBuilder buf2 = new System.Text.StringBuilder(100);
			int c;
			int i = 0;
			while (true) {
				try {
					c = istrm.ReadByte();
				} catch (System.IO.IOException e) {
					ostrm.WriteLine("hexDump: Error reading from input stream");
					ostrm.WriteLine("Java exception: " + e.ToString());
					break;
				}
				if (c == - 1)
					break;
				// Each byte is printed as exactly two lowercase hex digits, zero-padded.
				System.String chStr = new System.Text.StringBuilder(System.Convert.ToString(c, 16)).ToString();
				int len = chStr.Length;
				if (len < 2) {
					buf1.Append('0');
					buf1.Append(chStr);
				} else if (len > 2) {
					buf1.Append(chStr[len - 2]);
					buf1.Append(chStr[len - 1]);
				} else {
					buf1.Append(chStr);
				}
				buf1.Append(' ');
				// Printable ASCII goes to the text column and everything else becomes '.'. 0x7F is
				// included in the printable range here.
				if (c >= 0x20 && c <= 0x7f) {
					buf2.Append((char) c);
				} else {
					buf2.Append('.');
				}
				// 16 bytes per line; each byte takes 3 characters, so a full hex column is 48
				// wide.
				if (((i + 1) % 16) == 0) {
					ostrm.WriteLine(buf1 + "     " + buf2);
					buf1.Length = 0;
					buf2.Length = 0;
				}
				i++;
			}
			if (buf1.Length > 0) {
				// The last short line is padded to 48 characters so its text column lines up with
				// the full lines.
				while (buf1.Length < 48) {
					buf1.Append(' ');
				}
				ostrm.WriteLine(buf1 + "     " + buf2);
			}
		}

		/// <summary> Write a string to the diagnostic output.
		/// This method will check to see if debugging is enabled.
		/// </summary>
		/// <param name="s">
		/// String to be written to the diagnostic output.
		/// </param>
		public static void Prtln(System.String s) {
			Instance().Println(s);
		}

		/// <summary> Alt method to write a string to the diagnostic output.</summary>
		/// <param name="s">
		/// String to be written to the diagnostic output.
		/// </param>
		/// <param name="traceLevel">
		/// Trace level preceding writing the output.
		/// </param>
		public static void Prtln(System.String s, int traceLevel) {
			Instance().Println(s, traceLevel);
		}

		/// <summary> Convert a byte array to a hexadecimal string
		/// then write to the diagnostic output.
		/// This method will check to see if debugging is enabled.
		/// </summary>
		/// <param name="b">
		/// Byte array to convert.
		/// </param>
		/// <param name="offset">
		/// Offset in the byte array to convert from.
		/// </param>
		/// <param name="nbytes">
		/// Number of bytes to convert into a hex string.
		/// </param>
		/// <param name="tl">
		/// Trace level preceding writing the output.
		/// </param>
		public static void Prtln(byte[] b, int offset, int nbytes, int tl) {
			if (Instance().IsEnabled(tl))
				Prtln(b, offset, nbytes);
		}

		/// <summary> Alt method for printing of a byte array.
		/// </summary>
		/// <param name="b">
		/// Byte array to convert.
		/// </param>
		/// <param name="offset">
		/// Offset in the byte array to convert from.
		/// </param>
		/// <param name="nbytes">
		/// Number of bytes to convert into a hex string.
		/// </param>
		public static void Prtln(byte[] b, int offset, int nbytes) {
			if (Instance().IsEnabled()) {
				// At most the first 8 bytes are shown, with " ..." marking that the rest was cut
				// off.
				if (nbytes > 8) {
					Prtln(Asn1Util.ToHexString(b, offset, 8) + " ...");
				} else {
					Prtln(Asn1Util.ToHexString(b, offset, nbytes));
				}
			}
		}

		/// <summary> Write a string to the diagnostic output using a line separator.
		/// </summary>
		/// <param name="s">
		/// String to be written to the diagnostic output.
		/// </param>
		public virtual void Println(System.String s) {
			if (mEnabled > 0)
				mStream.WriteLine(s);
		}

		/// <summary> Write a string to the diagnostic output using a line
		/// separator at the specified trace level.
		/// 
		/// </summary>
		/// <param name="s">
		/// String to be written to the diagnostic output.
		/// </param>
		/// <param name="traceLevel">
		/// The trace level where the data will be written.
		/// </param>
		public virtual void Println(System.String s, int traceLevel) {
			if (IsEnabled(traceLevel))
				mStream.WriteLine(s);
		}

		/// <summary> Set the state of the instance; enabling or disabling the diagnostic
		/// output and resetting the trace level back to default.
		/// 
		/// </summary>
		/// <param name="data">
		/// Flag indicating whether diagnostic output should be
		/// enabled (true) or not (false).
		/// </param>
		/// <returns> the previous enabled status (enabled=true, disabled=false)
		/// </returns>
		public virtual bool SetEnabled(bool data) {
			bool prevState = this.mEnabled > 0;
			// Enabling always resets to level 1, which drops any higher level set through
			// SetTraceLevel.
			this.mEnabled = data ? 1 : 0;
			return prevState;
		}

		/// <summary>Specify the trace level desired.
		/// This is an arbitrarily defined scale.  Users may use this
		/// any way they choose.  It's intended that a higher trace level
		/// yields more diagnostic output.
		/// In terms of implementation, if <code>level</code>
		/// is less than or equal to the current trace level setting,
		/// then diagnostic output will be produced.  Otherwise, no
		/// output will result.
		/// <p>
		/// By default, trace level 0 means that no output will be
		/// produced.  Setting the level to a positive number indicates
		/// that output at the specified (or less) level should be produced.
		/// Negative values not equal to -1 are valid, but the results are
		/// undefined.  Setting the value to -1 will cause all diagnostics
		/// output to be disabled.
		/// </summary>
		/// <param name="level">
		/// The new trace level to set.
		/// </param>
		/// <returns> the previously set trace level.
		/// </returns>
		public virtual int SetTraceLevel2(int level) {
			// The level is stored as given; -1 or any negative disables all output, including
			// level 0.
			int tmp_level = this.mEnabled;
			//  Save current trace level for return value
			this.mEnabled = level;
			//  Set new trace level
			return tmp_level;
		}

		/// <summary> Static method to alter the setting of trace level.</summary>
		/// <param name="level">The new level to set.</param>
		/// <returns>The value of the previous level</returns>
		public static int SetTraceLevel(int level) {
			return Instance().SetTraceLevel2(level);
		}

		/// <summary> Static method which provides access to singleton instance of the
		/// Diag object.</summary>
		/// <returns> the instance of the Diag object
		/// </returns>
		public static Diag Instance() {
			// Locking on the type makes creation thread-safe, so only one instance is ever made,
			// though every call takes the lock.
			lock (typeof(Diag)) {
				if (sInstance == null) {
					sInstance = new Diag();
				}
				return sInstance;
			}
		}
	}
}
