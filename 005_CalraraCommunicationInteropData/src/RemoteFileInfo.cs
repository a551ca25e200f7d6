using System.ServiceModel;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Request message of IStreamingContracts.GetRemoteFile.
    /// </summary>
    [MessageContract]
    public class RemoteFileName
    {
    }

    /// <summary>
    /// Reply message of IStreamingContracts.GetRemoteFile.
    /// </summary>
    [MessageContract]
    public class RemoteFileInfo
    {
    }
}
