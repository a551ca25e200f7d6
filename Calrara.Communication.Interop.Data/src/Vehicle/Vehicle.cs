/*
 * Describes one registered vehicle as a WCF data contract, with a Guid identity and a position;
 * only DataMember properties cross the wire.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.Vehicle
{
    /// <summary>
    /// Vehicle of the registry, listed in VehicleFeedback.
    /// </summary>
    [Serializable, DataContract]
    public class Vehicle
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public ObjectPriorityTypes Priority { get; set; }

        [DataMember]
        public Guid GUID { get; set; }

        /// <summary>
        /// Latitude and Longitude are doubles, so an unset position is sent as 0 rather than as
        /// absent.
        /// </summary>
        [DataMember]
        public double Latitude { get; set; }

        [DataMember]
        public double Longitude { get; set; }
    }
}
