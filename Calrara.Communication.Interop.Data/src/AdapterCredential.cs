using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Credential of an adapter, checked by the server against its users.
    /// </summary>
    [Serializable, DataContract]
    public class AdapterCredential
    {
        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string Password { get; set; }
    }
}
