using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Detector of a controller; GuiID is the text of the database GUID.
    /// </summary>
    [Serializable, DataContract]
    public class Detector
    {
        [DataMember]
        public string GuiID { get; set; }

        [DataMember]
        public string ControllerCode { get; set; }

        [DataMember]
        public string DetectorCode { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string MaintenanceCode { get; set; }

        [DataMember]
        public int ProgressId { get; set; }

        [DataMember]
        public DetectorType Type { get; set; }
    }
}
