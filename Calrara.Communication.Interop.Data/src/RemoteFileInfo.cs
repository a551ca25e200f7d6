using System;
using System.IO;
using System.ServiceModel;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Request message of IStreamingContracts.GetRemoteFile: the file, with its full path on the server.
    /// </summary>
    [MessageContract]
    public class RemoteFileName
    {
        [MessageBodyMember]
        public string FileName;
    }

    /// <summary>
    /// Reply message of IStreamingContracts.GetRemoteFile: the file's name and length, and its content as a stream.
    /// </summary>
    [MessageContract]
    public class RemoteFileInfo : IDisposable
    {
        [MessageHeader(MustUnderstand = true)]
        public string FileName;

        [MessageHeader(MustUnderstand = true)]
        public long Length;

        [MessageBodyMember]
        public Stream FileByteStream;

        public void Dispose()
        {
            if (FileByteStream != null)
            {
                FileByteStream.Close();
                FileByteStream = null;
            }
        }
    }
}
