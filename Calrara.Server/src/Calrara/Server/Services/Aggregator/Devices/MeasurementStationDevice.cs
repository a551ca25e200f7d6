/*
 * A device of type MeasurementStation that keeps no data of its own, so its DisposeData releases
 * nothing.
 */
using System;

namespace Calrara.Server.Services.Aggregator.Devices
{
    internal class MeasurementStationDevice : GenericDevice
    {
        public override Types Type => Types.MeasurementStation;

        public MeasurementStationDevice(int id, int timeResolution) : base(id, timeResolution) { }

        public override void DisposeData() { }
    }
}
