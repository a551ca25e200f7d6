using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Calrara.Server.Models
{
    /// <summary>
    /// Wrapper so each plan serializes as a repeated "Plan" element in XML and JSON.
    /// </summary>
    public class Plans
    {
        public Plans()
        {
            this.PlansList = new List<Plan>();
        }

        [XmlElement(ElementName = "Plan")]
        [JsonProperty(PropertyName = "Plan")]
        public List<Plan> PlansList { get; set; }
    }

    /// <summary>
    /// Represents a Plan. This could be compared with a signal plan in the vehicle actuated context or a dynamic based traffic light plan in the traffic responsive context.
    ///  The differ is that a Plan can consist of multiple Signals in the multi traffic light program context, a signal plan can not consist of multiple signals.
    /// </summary>
    public class Plan
    {
        /// <summary>
        /// The signal list starts empty so callers can add signals without a null check.
        /// </summary>
        public Plan()
        {
            this.SignalList = new List<Signal>();
        }

        /// <summary>
        /// Guid from the Database for the plan
        /// </summary>
        public Guid GUID { get; set; }

        /// <summary>
        /// Name of the plan
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Progress number of the plan
        /// </summary>
        public int ProgressID { get; set; }

        /// <summary>
        /// Description of the plan
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Offset time
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Defines the Cycle Time. 
        /// </summary>
        /// <remarks >
        /// * In the multi traffic light program the CycleDuration must allways be set to the longest duration of all the included signals. If the signal planability is not be able to set a dynamic CycleDuration. the value must be entered in the database.
        /// * In the traffic responsive context this value must be set to the desired CycleDuration or 0 if the Cycle is dynamic and not planable.
        /// </remarks>
        public int CycleDuration { get; set; }

        /// <summary>
        /// Free-form text that nothing here parses or validates.
        /// </summary>
        public string Structure { get; set; }

        /// <summary>
        /// List of Signals which are part of the plan. A Signal could compared with a singal plan in the vehicel actuated context or a normal dynamic based traffic light program in the traffic responsive context.
        /// </summary>
        [JsonProperty(PropertyName = "Signals")]
        [XmlArray("Signals")]
        [XmlArrayItem(typeof(Signal), ElementName = "Signal")]
        public List<Signal> SignalList { get; set; }
    }

    /// <summary>
    /// One signal inside a plan; its switching list orders the state changes of one cycle.
    /// </summary>
    public class Signal
    {
        /// <summary>
        /// The switch list is created here so deserialized or new signals never hold null.
        /// </summary>
        public Signal()
        {
            this.SwitchingList = new List<Switch>();
        }

        public int ProgressID { get; set; }

        /// <summary>
        /// Serialized as a "SwitchingList" wrapper holding repeated "Switch" elements.
        /// </summary>
        [XmlArray("SwitchingList")]
        [XmlArrayItem(typeof(Switch), ElementName = "Switch")]
        public List<Switch> SwitchingList { get; set; }
    }

    /// <summary>
    /// One state change; for example Time 30 with Status "Green" switches to green 30 seconds into
    /// the cycle.
    /// </summary>
    public class Switch
    {
        public Switch()
        {
        }

        /// <summary>
        /// Time in seconds after the startpoint of a cycle where the trafficlight state should be changed to the given state.
        /// </summary>
        public int Time { get; set; }

        /// <summary>
        /// Status to which the trafficlight should be set. [“None”, “Off”, “Red”, “Red Ambor”, “Yellow”, “Green”, “Flashing Red”, “Flashing Yellow”, “Flashing Green”]
        /// </summary>
        public string Status { get; set; }
    }
    
}
