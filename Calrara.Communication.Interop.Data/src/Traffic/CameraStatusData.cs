using System;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Class that represents a Camera status.
    /// This is for internal use and are not to be exported in interop definition.
    /// </summary>
    class CameraStatusData
    {
        /// <summary>
        /// Represents an online or offline status.
        /// </summary>
        public string cameraStatus { get; set; }

        /// <summary>
        /// Represents the time of the actual information.
        /// </summary>
        public DateTime cameraStatusTime { get; set; }

        /// <summary>
        /// Represents a list of alarms related to a Camera.
        /// </summary>
        public List<CameraAlarms> Alarms { get; set; }
    }
}
