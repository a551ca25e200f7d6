/*
 * Serializable set of incident attributes used by the V4 and V5 events, named for vehicles,
 * traffic, weather, casualties and road features. The integer members default to zero, so an unset
 * value can't be told from an explicit zero. RoadTypeId differs because it is nullable and stays
 * null when unset.
 */
using OmniaServer.DataLayer.V3.Events;
using System;
using System.Runtime.Serialization;

namespace OmniaServer.DataLayer.V4.Events
{
    [DataContract]
    public class Situation
    {
        [DataMember]
        public int LightVehicles { get; set; }

        [DataMember]
        public int HeavyVehicles { get; set; }

        [DataMember]
        public int TrafficFlow { get; set; }

        [DataMember]
        public int Weather { get; set; }

        [DataMember]
        public int Fatalities { get; set; }

        [DataMember]
        public int PersonInjured { get; set; }

        [DataMember]
        public int DamageToMotorway { get; set; }

        [DataMember]
        public int SpillageOnMotorway { get; set; }

        /// <summary>
        /// Kept as a string, making it the only non-numeric attribute.
        /// </summary>
        [DataMember]
        public String LanesBitmask { get; set; }

        [DataMember]
        public int Roundabout { get; set; }

        [DataMember]
        public int OffRamp { get; set; }

        [DataMember]
        public int OnRamp { get; set; }
      
        [DataMember]
        public int ServiceRoad { get; set; }

        [DataMember]
        public int Shoulder { get; set; }

        [DataMember]
        public int Bridge { get; set; }

        [DataMember]
        public int? RoadTypeId { get; set; }
    }
}
