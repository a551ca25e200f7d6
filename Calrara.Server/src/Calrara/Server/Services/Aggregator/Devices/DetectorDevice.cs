using Calrara.Server.Services.Aggregator.Measures;
using System;

namespace Calrara.Server.Services.Aggregator.Devices
{
    /// <summary>
    /// Classe que representa um mediável de classes de veículo.
    /// </summary>
    class DetectorDevice : GenericDevice
    {
        public override Types Type => Types.Detector;

        /// <summary>
        /// Simple constructor.
        /// </summary>
        /// <param name="id">ID of the device</param>
        /// <param name="timeResolution">Device time resolution (in minutes)</param>
        public DetectorDevice(int id, int timeResolution)
            : base(id, timeResolution)
        {
        }

        /// <summary>
        /// A detector owns no extra data to release.
        /// </summary>
        public override void DisposeData()
        {
        }
    }
}
