using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Identity an adapter sends with Register and KeepAlive. The hub keeps it per callback
    /// channel and hands it on with every message of that adapter.
    /// </summary>
    [Serializable, DataContract]
    public class AdapterIdentity
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Version { get; set; }

        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// User name and password the server maps to a user id; null gives the default adapter.
        /// </summary>
        [DataMember]
        public AdapterCredential Credential { get; set; }
    }
}
