using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Name/value pair of an equipment alarm (see the *Alarm classes' AddParameter and Equals,
    /// which compare Value through ToString).
    /// </summary>
    [Serializable, DataContract]
    public class AlarmParameter
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public object Value { get; set; }
    }
}
