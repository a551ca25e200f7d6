using System;
using System.IO;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> Trace handler to support dumping the internal state of the PER
	/// decode buffer.
	/// 
	/// </summary>
	public class Asn1PerDecodeTraceHandler : Asn1PerTraceHandler
	{
		/// <summary>
		/// Bytes read are copied into capturedData once tracing is enabled, and Print replays them
		/// against the recorded bit fields.
		/// </summary>
		private Asn1PerDecodeBuffer mDecodeBuffer;
		/// <summary> Stores data decoded.
		/// 
		/// </summary>
		private MemoryStream capturedData;
		
		
		/// <summary> Create a trace handler to support dumping of decode activities.
		/// 
		/// </summary>
		/// <param name="messageBuffer">decode buffer to be serviced.
		/// 
		/// </param>
		public Asn1PerDecodeTraceHandler(Asn1PerDecodeBuffer messageBuffer)
            : base((Asn1PerMessageBuffer)messageBuffer)
        {
			mDecodeBuffer = messageBuffer;
		}
		
		
		/// <summary> Enable trace output.</summary>
		public override void Enable()
		{
			mBitFieldList = new Asn1PerBitFieldList();
			// The capture stream must be registered with the buffer so later reads are copied into
			// it; data read before Enable is not in it.
			capturedData = new System.IO.MemoryStream(256);
			mDecodeBuffer.AddCaptureBuffer(capturedData);
		}
		
		/// <summary> Generate a bit list in the specified stream.
		/// 
		/// </summary>
		/// <param name="outs">Out stream.
		/// 
		/// </param>
		/// <param name="varName">Name of the variable being decoded.
		/// 
		/// </param>
		public override void Print(System.IO.StreamWriter outs, System.String varName)
		{
			if (mBitFieldList != null)
			{
				try
				{
					// Print works on a copy, so dumping leaves the capture and its position
					// untouched.
					System.IO.MemoryStream inStr = new System.IO.MemoryStream(capturedData.ToArray());
					new Asn1PerBitFieldPrinter(mDecodeBuffer, inStr).Print(outs, varName);
				}
				catch (Exception ex)
				{
					// Failures go to the output and to standard error instead of being thrown, so
					// a dump does not stop decoding.
					outs.WriteLine(ex.Message);
					Console.Error.Write(ex.StackTrace);
					Console.Error.Flush();
				}
			}
		}
		
		
		/// <summary> Reset the internal structures.</summary>
		public override void Reset()
		{
			if (mBitFieldList != null)
			{
				mBitFieldList.Reset();
				
				// Truncating the capture keeps it in step with the cleared field list.
				capturedData.Seek(0, SeekOrigin.Begin);
				capturedData.SetLength(0);
			}
		}
	}
}
