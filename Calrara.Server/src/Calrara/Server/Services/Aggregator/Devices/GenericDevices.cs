using Calrara.Server.Services.Aggregator.Measures;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calrara.Server.Services.Aggregator.Devices
{
    /// <summary>
    /// Abstract class that represents a collection of GenericDevice.
    /// </summary>
    abstract class GenericDevices : Dictionary<int, GenericDevice>, IDisposable
    {
        /// <summary>
        /// Returns true if the container contains at least one device.
        /// </summary>
        public bool HasDevices => Count > 0;

        /// <summary>
        /// Flags that indicate the supported measures by the devices.
        /// </summary>
        public HashSet<GenericMeasure.Types> SupportedMeasures { get; private set; }

        /// <summary>
        /// Flags that indicate the supported classified measures by the devices.
        /// </summary>
        public HashSet<GenericMeasure.Types> SupportedClassfiedMeasures { get; private set; }

        /// <summary>
        /// Constructor that actually initializes the SupportedMeasures.
        /// </summary>
        public GenericDevices()
        {
            SupportedMeasures = new HashSet<GenericMeasure.Types>();
            SupportedClassfiedMeasures = new HashSet<GenericMeasure.Types>();
        }

        /// <summary>
        /// Dispose container resources.
        /// </summary>
        public void Dispose()
        {
            // Devices are disposed before the container is cleared, because clearing first would
            // lose the references to them.
            foreach (GenericDevice device in Values)
            {
                device.Dispose();
            }

            Clear();
            SupportedMeasures.Clear();
            SupportedClassfiedMeasures.Clear();

            // The subclass hook runs last, after the devices and the measure sets are cleared.
            DisposeData();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose container data.
        /// </summary>
        public abstract void DisposeData();

        /// <summary>
        /// Import devices from database. Only ids are needed.
        /// </summary>
        public abstract void ImportDevices();

        /// <summary>
        /// Import measures from database within the given time interval.
        /// </summary>
        /// <param name="timeLower">Lower timestamp</param>
        /// <param name="timeUpper">Upper timestamp</param>
        public abstract void ImportMeasures(DateTime timeLower, DateTime timeUpper);

        /// <summary>
        /// Only devices marked during ImportMeasures are aggregated, so ImportMeasures must run
        /// first. The total and the classified passes use separate marks, so a device may go
        /// through one pass, both or neither.
        /// </summary>
        public void Aggregate()
        {
            //Aggregate Measures
            foreach (var device in Values.Where(dv => dv.HasToBeAggregated))
            {
                device.Aggregate();
            }

            foreach (var device in Values.Where(dv => dv.HasClassifiedToBeAggregated))
            {
                device.AggregateClassified();
            }
        }

        public abstract bool ExportMeasures();
    }
}
