/*
 * Describes one plan of a traffic controller as a WCF data contract; DataContractSerializer
 * carries only the DataMember properties, so a new property without that attribute stays on the
 * sending side.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Plan of a controller.
    /// </summary>
    [Serializable, DataContract]
    public class ControllerPlan
    {
        [DataMember]
        public string GuiID { get; set; }

        [DataMember]
        public string ControllerCode { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int CycleLength { get; set; }

        [DataMember]
        public int ProgressId { get; set; }

        [DataMember]
        public ControllerPlanType Type { get; set; }
    }
}
