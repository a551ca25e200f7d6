using System;

namespace Com.Garlabex.Asn1.Runtime
{
	/// <summary> PER encode buffer's trace handler. This is used to support
	/// bit level trace output for encode operations.
	/// 
	/// </summary>
	public class Asn1PerEncodeTraceHandler:Asn1PerTraceHandler
	{
		/// <summary> Encode buffer managered by handler.</summary>
		private Asn1PerEncodeBuffer mEncodeBuffer;
		
		
		/// <summary> Create a trace handler to support dumping of encode activities.
		/// 
		/// </summary>
		/// <param name="messageBuffer">encode buffer to be serviced.
		/// 
		/// </param>
		public Asn1PerEncodeTraceHandler(Asn1PerEncodeBuffer messageBuffer):base(messageBuffer)
		{
			mEncodeBuffer = messageBuffer;
		}
		
		
		/// <summary> Enable trace output.</summary>
		public override void  Enable()
		{
			// No capture stream is needed here, because Print reads back from the encode buffer
			// itself.
			mBitFieldList = new Asn1PerBitFieldList();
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
					new Asn1PerBitFieldPrinter(mEncodeBuffer, mEncodeBuffer.GetInputStream()).Print(outs, varName);
				}
				catch (Exception ex)
				{
					// Errors go to the output and standard error instead of being thrown.
					outs.WriteLine(ex.Message);
					Console.Error.Write(ex.StackTrace);
				}
			}
		}
		
		
		/// <summary> Reset the internal structures.</summary>
		public override void  Reset()
		{
			if (mBitFieldList != null)
			{
				// Only the field list is cleared; the encoded data is reset by the buffer.
				mBitFieldList.Reset();
			}
		}
	}
}
