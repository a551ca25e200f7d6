/*
 * Data-contract V5 event that combines V3 category, time, classification, parameter and source
 * types, V4 status, missions and incident attributes, and its own Location and PlannedStopTime.
 * Explicit interface members map IEventCode.Code onto EventCode and expose Status and Location
 * through the IEvent interface types. Those members, along with the computed Uuid and IsActive,
 * carry no DataMember and are left out of DataContract serialization. Lists start empty; object
 * and nullable members start null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OmniaServer.DataLayer.Events;
using OmniaServer.DataLayer.V3.Events;
using OmniaServer.DataLayer.V4.Events;

namespace OmniaServer.DataLayer.V5.Events
{
    [DataContract]
    public class Event : IEvent, IEventCode, IEventMissions, IEventPlanedStopTime, IEventSituation
    {
        [DataMember]
        public string EventCode { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public List<string> Notes { get; set; } = new List<string>();

        [DataMember]
        public List<string> Details { get; set; } = new List<string>();

        [DataMember]
        public Category Category { get; set; }

        [DataMember]
        public StartTime StartTime { get; set; }

        [DataMember]
        public EndTime EndTime { get; set; }

        /// <summary>
        /// Planned stop time kept apart from EndTime; null when unset.
        /// </summary>
        [DataMember]
        public PlannedStopTime PlannedStopTime { get; set; }

        [DataMember]
        public UpdateTime UpdateTime { get; set; }

        [DataMember]
        public Classification Classification { get; set; }

        [DataMember]
        public OmniaServer.DataLayer.V4.Events.Status Status { get; set; }

        [DataMember]
        public string CreatorUserName { get; set; }

        [DataMember]
        public string ValidatorUserName { get; set; }

        [DataMember]
        public string AssigneeUserName { get; set; }

        [DataMember]
        public Source Source { get; set; }

        [DataMember]
        public bool Published { get; set; }

        [DataMember]
        public List<Parameter> Parameters { get; set; } = new List<Parameter>();

        [DataMember]
        public List<OmniaServer.DataLayer.V3.Events.Attachment> Attachments { get; set; } = new List<V3.Events.Attachment>();

        [DataMember]
        public Location Location { get; set; }

        [DataMember]
        public List<Mission> Missions { get; set; } = new List<Mission>();

        [DataMember]
        public OmniaServer.DataLayer.V4.Events.Situation IncidentAttributes { get; set; }

        /// <summary>
        /// Nullable so an absent impact stays null instead of zero; the same holds for VmsEventId.
        /// </summary>
        [DataMember]
        public int? Impact { get; set; }

        [DataMember]
        public int? VmsEventId { get; set; }

        [DataMember]
        public string WktGeometry { get; set; }

        [DataMember]
        public bool IsReadOnly { get; set; }

        string IEventCode.Code { get => this.EventCode; set => this.EventCode = value; }

        IEventStatus IEvent.Status => this.Status;

        IEventLocation IEvent.Location => this.Location;

        /// <summary>
        /// Plain int, so an unset reliability reads as zero.
        /// </summary>
        [DataMember]
        public int Reliability { get; set; }

        /// <summary>
        /// Returns the value of the first parameter whose key is exactly "Uuid", with a
        /// case-sensitive match; null when Parameters is null or no key matches.
        /// </summary>
        public string Uuid => this.Parameters?.Find(p => p.Key.Equals("Uuid"))?.Value;

        /// <summary>
        /// Requires Status and its Id to be set; true only when the id is exactly "A".
        /// </summary>
        public bool IsActive => this.Status.Id.Equals("A");
    }
}
