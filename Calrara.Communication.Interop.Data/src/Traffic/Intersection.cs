/*
 * Describes one intersection handled by a controller as a WCF data contract, with its two crossing
 * roads kept in Road1 and Road2.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Intersection handled by a controller.
    /// </summary>
    [Serializable, DataContract]
    public class Intersection
    {
        /// <summary>
        /// Each DataMember goes on the wire under its property name, so renaming a property changes
        /// the contract adapters see.
        /// </summary>
        [DataMember]
        public string GuiID { get; set; }

        [DataMember]
        public string ControllerCode { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Road1 { get; set; }

        [DataMember]
        public string Road2 { get; set; }

        [DataMember]
        public IntersectionType IntersectionType { get; set; }
    }
}
