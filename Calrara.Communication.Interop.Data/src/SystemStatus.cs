using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// System status change the server sends to an adapter through SendSystemStatusChange.
    /// </summary>
    [Serializable, DataContract]
    public class SystemStatus
    {
        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public string ModuleName { get; set; }
    }
}
