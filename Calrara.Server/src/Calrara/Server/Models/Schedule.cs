using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace Calrara.Server.Models
{
    /// <summary>
    /// Weekly schedule listing, for each day, the times at which plans are switched.
    /// </summary>
    public class Schedule
    {

        /// <summary>
        /// The day list starts empty, so an unfilled schedule serializes with no days rather than
        /// null.
        /// </summary>
        public Schedule()
        {
            this.DayList = new List<Day>();
        }

        /// <summary>
        /// Name of the schedule
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Description of the schedule
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// List of weekdays containing the day with the hours list in which the plans are changed
        /// </summary>
        [JsonProperty(PropertyName = "DaysOfWeek")]
        [XmlArray("DaysOfWeek")]
        [XmlArrayItem(typeof(Day), ElementName = "Day")]
        public List<Day> DayList { get; set; }
    }

    /// <summary>
    /// One day of the schedule with its ordered plan change times.
    /// </summary>
    public class Day
    {

        /// <summary>
        /// The time list starts empty, never null.
        /// </summary>
        public Day()
        {
            this.TimeOfDayList = new List<TimeOfDay>();
        }

        /// <summary>
        /// Name of the day for example "Monday"
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// List with times of the day in which the plan should be changed
        /// </summary>
        [JsonProperty(PropertyName = "TimesOfDay")]
        [XmlArray("TimesOfDay")]
        [XmlArrayItem(typeof(TimeOfDay), ElementName = "TimeOfDay")]
        public List<TimeOfDay> TimeOfDayList { get; set; }
    }

    /// <summary>
    /// One plan switch; for example From "22:00" To "25:00" runs the plan from 22:00 until 01:00
    /// the next day.
    /// </summary>
    public class TimeOfDay
    {
        /// <summary>
        /// Times are kept as strings so hour values above 23 survive serialization.
        /// </summary>
        public TimeOfDay()
        {
        }
        /// <summary>
        /// Start time in the format 'HH:mm'
        /// </summary>
        /// <value>Can not be null</value>
        /// <remarks >It's posible to enter a value greater than 23, for example '25:00'. This could be used in connection with the 'To' property if the plan should change after midnight.</remarks>
        public string From { get; set; }

        /// <summary>
        /// Time at which the plan should be deactivated
        /// </summary>
        /// <value>Can be null. If null 1 minute will be appended to the value of 'From' and the plan will only be activated on this time.</value>
        public string To { get; set; }

        /// <summary>
        /// ProgressID from the plan which should be activated
        /// </summary>
        public int PlanProgressId { get; set; }
    }
}
