using System;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Class that represents a camera alarm.
    /// This is for internal use and are not to be exported in interop definition.
    /// </summary>
    class CameraAlarms
    {
        /// <summary>
        /// Represents an alarm severity.
        /// </summary>
        public string Severity { get; set; }

        /// <summary>
        /// Represents an alarm type.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Represents an alarm code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Represents an alarm description.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Represents the start time of the alarm.
        /// </summary>
        public DateTime StartTime { get; set; }

        /// <summary>
        /// Represents the update time of the alarm.
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// Represents the end time of the alarm.
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Represents the alarm status.
        /// </summary>
        public string Status { get; set; }
    }
}
