/*
 * Data-contract V4 event that reuses the V3 category, time, classification, attachment, source and
 * location types, while Status, Situation and Mission come from the V4 namespace. Only members
 * marked DataMember take part in DataContract serialization, so the explicit interface members are
 * left out. Incident counts sit in the IncidentAttributes object instead of the flat fields of the
 * V3 event, and creator, validator and assignee are plain user names. Lists start empty; object
 * members start null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OmniaServer.DataLayer.Events;
using OmniaServer.DataLayer.V3.Events;

namespace OmniaServer.DataLayer.V4.Events
{
    [DataContract]
    public class Event : IEvent, IEventCode, IEventMissions, IEventSituation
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
        public List<OmniaServer.DataLayer.V3.Events.Parameter> Parameters { get; set; } = new List<OmniaServer.DataLayer.V3.Events.Parameter>();

        [DataMember]
        public OmniaServer.DataLayer.V3.Events.Category Category { get; set; }

        [DataMember]
        public OmniaServer.DataLayer.V3.Events.StartTime StartTime { get; set; }

        [DataMember]
        public OmniaServer.DataLayer.V3.Events.EndTime EndTime { get; set; }        

        [DataMember]
        public OmniaServer.DataLayer.V3.Events.UpdateTime UpdateTime { get; set; }

        [DataMember]
        public OmniaServer.DataLayer.V3.Events.Classification Classification { get; set; }

        /// <summary>
        /// V4 status with an id and description, also exposed as IEvent.Status.
        /// </summary>
        [DataMember]
        public Status Status { get; set; }

        [DataMember]
        public string CreatorUserName { get; set; }

        [DataMember]
        public string ValidatorUserName { get; set; }

        [DataMember]
        public string AssigneeUserName { get; set; }

        [DataMember]
        public List<OmniaServer.DataLayer.V3.Events.Attachment> Attachments { get; set; } = new List<OmniaServer.DataLayer.V3.Events.Attachment>();

        [DataMember]
        public OmniaServer.DataLayer.V3.Events.Source Source { get; set; }

        [DataMember]
        public bool Published { get; set; }

        [DataMember]
        public OmniaServer.DataLayer.V3.Events.Location Location { get; set; }

        /// <summary>
        /// Holds the incident attributes as a single object; null when none were set.
        /// </summary>
        [DataMember]
        public Situation IncidentAttributes { get; set; }

        /// <summary>
        /// Starts empty so missions can be appended without a null check.
        /// </summary>
        [DataMember]
        public List<Mission> Missions { get; set; } = new List<Mission>();

        [DataMember]
        public string WktGeometry { get; set; }

        [DataMember]
        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Maps IEventCode.Code onto EventCode; having no DataMember, only EventCode itself is
        /// serialized.
        /// </summary>
        string IEventCode.Code { get => this.EventCode; set => this.EventCode = value; }

        IEventStatus IEvent.Status => this.Status;

        IEventLocation IEvent.Location => this.Location;
    }
}
