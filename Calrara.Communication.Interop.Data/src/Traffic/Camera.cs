using System;

namespace Calrara.Communication.Interop.Data.Traffic
{
    /// <summary>
    /// Class that represents a camera that belongs to an aggregated Unit.
    /// This is for internal use and are not to be exported in interop definition.
    /// </summary>
    class Camera
    {
        /// <summary>
        /// Class that represents the code of a camera
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Class that represents the description of a camera
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Class that represents the GUID of a camera
        /// </summary>
        public Guid GUID { get; set; }

        /// <summary>
        /// Class that represents the latitude of a camera
        /// </summary>
        public double? Latitude { get; set; }

        /// <summary>
        /// Class that represents the longitude of a camera
        /// </summary>
        public double? Longitude { get; set; }

        /// <summary>
        /// Class that represents the last update time
        /// </summary>
        public DateTime? LastUpdate {get; set;}
    }
}
