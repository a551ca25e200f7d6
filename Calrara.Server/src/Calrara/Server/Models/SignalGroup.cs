/*
 * Signal groups and the timestamped feedback a controller reports about them, with detector
 * states. In each feedback, four numeric values travel as strings; each typed int? property parses
 * its string on first read and caches the result behind a flag, and its setter writes both cache
 * and string. Read the typed properties only after deserialization has filled the strings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Calrara.Server.Models
{
    /// <summary>
    /// One signal group of a controller, identified by GUID and progress id, with its lamps.
    /// </summary>
    public class SignalGroup
    {
        public SignalGroup()
        {
            // Lamps starts empty, so callers can add without a null check.
            this.Lamps = new List<Lamp>();
        }

        public Guid EquipmentGUID { get; set; }
        
        public int ProgressId { get; set; }

        public string Status { get; set; }

        public string MaintenanceCode { get; set; }

        public List<Lamp> Lamps { get; set; }

        public string ExternalCode { get; set; }
    }

    public class SignalGroupFeedbacks
    {
        public SignalGroupFeedbacks()
        {
            this.Feedbacks = new List<SignalGroupFeedback>();
        }

        /// <summary>
        /// Each feedback is written as a repeated SignalGroupFeedback element with no enclosing
        /// element; JSON uses the key SignalGroupFeedbacks.
        /// </summary>
        [XmlElement(ElementName = "SignalGroupFeedback")]
        [JsonProperty(PropertyName = "SignalGroupFeedbacks")]
        public List<SignalGroupFeedback> Feedbacks { get; set; }
    }

    public class SignalGroupFeedback
    {
        /// <summary>
        /// Both lists start empty rather than null, so callers can append directly.
        /// </summary>
        public SignalGroupFeedback()
        {
            this.SignalGroupList = new List<SignalGroup>();
            this.DetectorList = new List<Detector>();
        }

        public DateTime TimeStamp { get; set; }


        public string Status { get; set; }

        public string WorkingMode { get; set; }

        /// <summary>
        /// The serializers bind to this raw text, not to the typed property, which both formats
        /// ignore; EditorBrowsable Never hides it from IntelliSense so code uses PlanProgressId.
        /// </summary>
        [XmlElement("PlanProgressId")]
        [JsonProperty("PlanProgressId")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string PlanProgressIdString { get; set; }

        /// <summary>
        /// Flag and cache behind PlanProgressId: once the flag is true the getter returns the cache
        /// and no longer reads PlanProgressIdString.
        /// </summary>
        [XmlIgnore]
        private bool PlanProgressIdSet;
        [XmlIgnore]
        private int? PlanProgressIdInternal;
        [XmlIgnore]
        [JsonIgnore]
        public int? PlanProgressId
        {
            get
            {
                // First read only: a null or empty string leaves the cache null, so the property
                // returns null.
                if (!this.PlanProgressIdSet)
                {
                    if (!String.IsNullOrEmpty(this.PlanProgressIdString))
                    {
                        // For example "12" gives 12; text such as "abc" throws FormatException and
                        // out-of-range digits throw OverflowException, before the flag is set, so
                        // every later read throws again.
                        this.PlanProgressIdInternal = int.Parse(this.PlanProgressIdString);
                    }

                    // Set even when nothing was parsed, so a missing value is cached as null and a
                    // string assigned afterwards is not seen.
                    this.PlanProgressIdSet = true;
                }
                return this.PlanProgressIdInternal;
            }

            // Writing here also updates the string, so the serialized value carries the new text.
            set
            {
                // Marks the value as set so a later first read does not parse the string again.
                this.PlanProgressIdInternal = value;
                // Invariant culture makes 7 become "7" whatever the thread culture; null sets the
                // string to null.
                this.PlanProgressIdString = value.HasValue ? value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
                this.PlanProgressIdSet = true;
            }
        }

        /// <summary>
        /// Raw stage text, handled the same way as PlanProgressIdString.
        /// </summary>
        [XmlElement("Stage")]
        [JsonProperty("Stage")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string StageString { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        private bool StageSet;
        [XmlIgnore]
        [JsonIgnore]
        private int? StageInternal;
        [XmlIgnore]
        [JsonIgnore]
        public int? Stage
        {
            get
            {
                // Same parse-once pattern: null or empty gives null, bad text throws on each read.
                if (!this.StageSet)
                {
                    if (!String.IsNullOrEmpty(this.StageString))
                    {
                        this.StageInternal = int.Parse(this.StageString);
                    }

                    this.StageSet = true;
                }
                return this.StageInternal;
            }

            set
            {
                // The typed setter also updates StageString, so output carries the new value.
                this.StageInternal = value;
                this.StageString = value.HasValue ? value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
                this.StageSet = true;
            }
        }
        
        /// <summary>
        /// Raw base cycle counter text, parsed once by BaseCycleCounter.
        /// </summary>
        [XmlElement("BaseCycleCounter")]
        [JsonProperty("BaseCycleCounter")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string BaseCycleCounterString { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        private bool BaseCycleCounterSet;
        [XmlIgnore]
        [JsonIgnore]
        private int? BaseCycleCounterInternal;
        [XmlIgnore]
        [JsonIgnore]
        public int? BaseCycleCounter
        {
            get
            {
                if (!this.BaseCycleCounterSet)
                {
                    if (!String.IsNullOrEmpty(this.BaseCycleCounterString))
                    {
                        this.BaseCycleCounterInternal = int.Parse(this.BaseCycleCounterString);
                    }

                    this.BaseCycleCounterSet = true;
                }
                return this.BaseCycleCounterInternal;
            }

            set
            {
                this.BaseCycleCounterInternal = value;
                this.BaseCycleCounterString = value.HasValue ? value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
                this.BaseCycleCounterSet = true;
            }
        }

        /// <summary>
        /// Raw working cycle counter text, paired with WorkingCycleCounter.
        /// </summary>
        [XmlElement("WorkingCycleCounter")]
        [JsonProperty("WorkingCycleCounter")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string WorkingCycleCounterString { get; set; }

        [XmlIgnore]
        [JsonIgnore]
        private bool WorkingCycleCounterSet;
        [XmlIgnore]
        [JsonIgnore]
        private int? WorkingCycleCounterInternal;
        [XmlIgnore]
        [JsonIgnore]
        public int? WorkingCycleCounter
        {
            get
            {
                if (!this.WorkingCycleCounterSet)
                {
                    if (!String.IsNullOrEmpty(this.WorkingCycleCounterString))
                    {
                        this.WorkingCycleCounterInternal = int.Parse(this.WorkingCycleCounterString);
                    }

                    this.WorkingCycleCounterSet = true;
                }
                return this.WorkingCycleCounterInternal;
            }

            set
            {
                this.WorkingCycleCounterInternal = value;
                // Keeps the string in step, so serializing after an assignment writes the new
                // value.
                this.WorkingCycleCounterString = value.HasValue ? value.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : null;
                this.WorkingCycleCounterSet = true;
            }
        }

        /// <summary>
        /// Signal group states reported in this feedback.
        /// </summary>
        public List<SignalGroup> SignalGroupList { get; set; }

        public List<Detector> DetectorList { get; set; }
    }
}
