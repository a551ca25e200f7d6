using Calrara.Server.Services.Aggregator.Measures;
using System;

namespace Calrara.Server.Services.Profiler.Devices
{
    /// <summary>
    /// Classe que representa uma estação de detecção. Utilizada somente pelo Profiler.
    /// </summary>
    class MeasurementStation : GenericDevice
    {
        /// <summary>
        /// Identifies this device as a measuring station; the detectors it groups are linked
        /// through the devices container passed to the base constructor.
        /// </summary>
        public override Types Type => Types.MeasurementStation;

        /// <summary>
        /// Simple constructor.
        /// </summary>
        /// <param name="id">ID of the device</param>
        /// <param name="timeResolution">Device time resolution (in minutes)</param>
        /// <param name="devices">Reference to the devices container</param>
        public MeasurementStation(int id, int timeResolution, GenericDevices devices)
            : base(id, timeResolution, devices)
        {
        }
    }
}
