using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Request for an objects list (parking houses, park signs, environment sensors) sent to an adapter.
    /// </summary>
    [Serializable, DataContract]
    public class RequestObjectsListCommand
    {
    }
}
