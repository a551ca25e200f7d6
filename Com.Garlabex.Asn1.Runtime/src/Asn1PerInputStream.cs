using System;
using System.IO;

namespace Com.Garlabex.Asn1.Runtime
{
    /// <summary> PERInputStream - Basic standard input stream for PER encoded files. This
    /// input stream is able to read encoded data from a specified file, like any other log
    /// file input stream, however this stream understands how to decoded PER encoded
    /// message streams. This stream allows the user to load (ASN.1) defined
    /// values from a file.
    /// 
    /// </summary>
    public class Asn1PerInputStream : Asn1PerDecodeBuffer, Asn1InputStream
    {
		/// <summary> constructor specifying InputStream
		/// 
		/// </summary>
		/// <param name="istream">input stream
		/// 
		/// </param>
		/// <param name="aligned">alignment mode flag (true = aligned)
		/// 
		/// </param>
		public Asn1PerInputStream(System.IO.Stream istream, bool aligned)
            : base(istream, aligned)
        {
        }

		public virtual System.Int32 Available()
		{
			Stream my_strm = GetInputStream();

			if (my_strm != null && my_strm.CanSeek)
				return (Int32)(my_strm.Length - my_strm.Position);

			return 0;
		}
		
		/// <summary>
		/// close this stream
		/// </summary>
		public virtual void  Close()
		{
			Stream my_strm = GetInputStream();

			// Closes the underlying stream itself, not just this reader.
			if (my_strm != null)
				my_strm.Close();
		}
		
		/// <summary>
		/// Marks the current position in the stream.
		/// </summary>
		public override void  Mark()
		{
			base.Mark();
		}
		
		
		/// <summary>
		/// Indicates whether the underlying stream supports marking, which
		/// requires it to be seekable.
		/// </summary>
		/// <returns>
		/// true if stream marking is supported; otherwise returns false
		/// </returns>
		public virtual bool MarkSupported()
		{
            Stream strm = GetInputStream();

            // Marking is offered only on seekable streams, since returning to a mark needs a seek.
            return (strm != null) && strm.CanSeek;
		}
		
		public override void  Reset()
		{
			base.Reset();
		}
		
		/// <summary>
		/// Skips the given number of bytes in the input.
		/// </summary>
		public override long Skip(long nbytes)
		{
			return base.Skip(nbytes);
		}
    }

}
