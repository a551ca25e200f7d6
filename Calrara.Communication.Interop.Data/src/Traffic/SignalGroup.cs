/*
 * Describes one signal group of a controller as a WCF data contract; each DataMember is serialized
 * under its property name, so renaming a property changes what peers send and expect.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Signal group of a controller.
    /// </summary>
    [Serializable, DataContract]
    public class SignalGroup
    {
        [DataMember]
        public string GuiID { get; set; }

        [DataMember]
        public string ControllerCode { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string SignalGroupCode { get; set; }

        [DataMember]
        public int ProgressId { get; set; }

        [DataMember]
        public SignalGroupType Type { get; set; }
    }
}
