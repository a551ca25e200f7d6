/*
 * Request/reply client for fetching a file from the hub: GetRemoteFile sends a RemoteFileName and
 * returns a RemoteFileInfo, whose stream the caller reads and disposes.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using Calrara.Communication.Interop.Data;

namespace Calrara.Communication.Interop.Adapter
{
    /// <summary>
    /// Client of the hub's streaming service (IStreamingContracts).
    /// </summary>
    public class StreamingProxy : ClientBase<IStreamingContracts>, IStreamingContracts
    {
        public StreamingProxy(Binding binding, EndpointAddress remoteAddress)
            : base(binding, remoteAddress)
        {
        }

        public RemoteFileInfo GetRemoteFile(RemoteFileName fileName)
        {
            return base.Channel.GetRemoteFile(fileName);
        }
    }
}
