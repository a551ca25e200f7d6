using System;
using System.IO;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> Handler for tracing output stream decode activities. This PER specific
	/// handler class implementation is used to trap encoding activities and service
	/// the request to dump the streams contents.
	/// 
	/// </summary>
	public class Asn1PerOutputStreamTraceHandler : Asn1PerTraceHandler
	{
		/// <summary>
		/// Captures the bytes actually written to the wrapped stream and prints them against the
		/// fields recorded by the stream's encode buffer.
		/// </summary>
		private Asn1PerOutputStream mOutStream;
		
		/// <summary> Stores data encoded.</summary>
		private MemoryStream capturedData;
		
		
		/// <summary> Create a trace handler to support dumping of out stream encode
		/// activities.
		/// 
		/// </summary>
		/// <param name="outs">out stream to be serviced.
		/// 
		/// </param>
		public Asn1PerOutputStreamTraceHandler(Asn1PerOutputStream outs):base(outs.buffer)
		{
			mOutStream = outs;
		}
		
		
		/// <summary> Enable trace output.</summary>
		public override void  Enable()
		{
			mBitFieldList = new Asn1PerBitFieldList();
			capturedData = new System.IO.MemoryStream(256);
			// Bytes written before Enable are not in the capture.
			mOutStream.AddCaptureBuffer(capturedData);
		}
		
		/// <summary> Generate a bit list in the specified stream.
		/// 
		/// </summary>
		/// <param name="outs">Out stream.
		/// 
		/// </param>
		/// <param name="varName">Name of the variable being encoded.
		/// 
		/// </param>
		public override void  Print(System.IO.StreamWriter outs, System.String varName)
		{
			if (mBitFieldList != null)
			{
				try
				{
					System.IO.MemoryStream inStr = new System.IO.MemoryStream(capturedData.ToArray());
					// Printing uses a copy of the capture, so capturing continues undisturbed as
					// more is written.
					new Asn1PerBitFieldPrinter(mOutStream.buffer, inStr).Print(outs, varName);
				}
				catch (Exception ex)
				{
					outs.WriteLine(ex.Message);
					Console.Error.Write(ex.StackTrace);
				}
			}
		}
		
		
		/// <summary> Reset the internal structures.</summary>
		public override void  Reset()
		{
			// encoder end-of-message resets do not affect
			// an output streamer
		}
		
		/// <summary> Reset the internal trace buffer to empty.</summary>
		public virtual void  ResetTrace()
		{
			if (mBitFieldList != null)
			{
				mBitFieldList.Reset();
				
				// This is the explicit way to clear the trace, since Reset runs on every flush and
				// must keep it.
				capturedData.Seek(0, SeekOrigin.Begin);
				capturedData.SetLength(0);
			}
		}
	}
}
