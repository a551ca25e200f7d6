/*
 * V3 event record carrying a code, texts, parameters, timing, status, location and attachments,
 * plus a flat set of integer incident attributes with lowercase names. The lists start empty
 * rather than null, so callers can add items without a null check, while object members start
 * null. Explicit interface members map the lowercase eventCode onto IEventCode.Code and expose
 * Status and Location through the IEvent interface types, so code written against those interfaces
 * can handle this class alongside the V4 and V5 events.
 */
using System.Collections.Generic;
using GeoJson;
using OmniaServer.DataLayer.Events;

namespace OmniaServer.DataLayer.V3.Events
{
    public class Event : ItemBase, IEvent, IEventCode
    {
        public string eventCode { get; set; }

        public List<string> Notes { get; set; } = new List<string>();

        public List<string> Details { get; set; } = new List<string>();

        public List<Parameter> Parameters { get; set; } = new List<Parameter>();

        public Category Category { get; set; }

        public StartTime StartTime { get; set; }

        public EndTime EndTime { get; set; }

        public UpdateTime UpdateTime { get; set; }

        public Classification Classification { get; set; }

        public Status Status { get; set; }

        public Validity Validity { get; set; }

        public Assignment Assignment { get; set; }

        public List<Attachment> Attachments { get; set; } = new List<Attachment>();

        public Source Source { get; set; }

        public bool Published { get; set; }

        public Location Location { get; set; }

        /// <summary>
        /// Integer attributes default to zero, so an unset value can't be told from an explicit
        /// zero.
        /// </summary>
        public int eventInstanceId { get; set; }

        public int lightVehicles { get; set; }
        
        public int heavyVehicles { get; set; }
        
        public int trafficFlow { get; set; }
        
        public int weather { get; set; }
        
        public int fatalities { get; set; }
        
        public int personInjured { get; set; }
        
        public int damageToMotorway { get; set; }
        
        public int spillageOnMotorway { get; set; }
        
        /// <summary>
        /// Kept as a string, unlike the integer attributes around it.
        /// </summary>
        public string lanesBitmask { get; set; }
        
        public int roundabout { get; set; }
        
        public int offRamp { get; set; }
        
        public int onRamp { get; set; }
        
        public int serviceRoad { get; set; }
        
        public int shoulder { get; set; }
        
        public int bridge { get; set; }

        public string WktGeometry { get; set; }

        public bool IsReadOnly { get; set; }

        /// <summary>
        /// Reads and writes go straight through to eventCode, so setting Code through the interface
        /// changes eventCode.
        /// </summary>
        string IEventCode.Code { get => this.eventCode; set => this.eventCode = value; }

        /// <summary>
        /// Returns the same Status object, or null when it is unset; the same holds for Location
        /// below.
        /// </summary>
        IEventStatus IEvent.Status => this.Status;

        IEventLocation IEvent.Location => this.Location;
    }
}
