namespace Calrara.Server.Services.Performance
{
    using System.Linq;
    using Calrara.Server.Services.Aggregator.Devices;

    internal class DetectorToMeasumentStationAggregator : Aggregator
    {
        public DetectorDevices Detectors { get; private set; }

        public MeasurementStationDevices MeasurementStations { get; private set; }

        /// <summary>
        /// DetectorDevices takes the station collection, so stations are created first.
        /// </summary>
        public DetectorToMeasumentStationAggregator(System.DateTime timeLower, System.DateTime timeUpper) : base(timeLower, timeUpper)
        {
            // Creating Measument Stations must precede creating Detectors
            MeasurementStations = new MeasurementStationDevices();
            Detectors = new DetectorDevices(MeasurementStations);
        }

        public override void DisposeData()
        {
            // Dispose detectors
            Detectors.Dispose();

            // Dispose Measurement Stations
            MeasurementStations.Dispose();
        }

        public override int ImportData()
        {
            // Import from Omnia Measument Stations i.e from MTS_Sensors
            MeasurementStations.ImportDevices();

            // Import from Omnia Detectors i.e from DET_Detectors
            Detectors.ImportDevices();

            // -1 makes the job stop without advancing the ini, so the window is aggregated later.
            if (!MeasurementStations.HasDevices || !Detectors.HasDevices)
            {
                return -1; // Problem with Database Connection
            }

            // Import the data (incoming) from the Parent Object
            MeasurementStations.ImportMeasures(TimeLower, TimeUpper);

            // Populate children with respective queue contents
            Detectors.ImportMeasures(TimeLower, TimeUpper);

            // Counts stations that have either plain or classified data pending aggregation.
            return MeasurementStations.Count(ms => ms.Value.HasToBeAggregated || ms.Value.HasClassifiedToBeAggregated);
        }

        public override void AggregateData()
        {
            MeasurementStations.Aggregate();
        }

        public override bool CommitData()
        {
            return MeasurementStations.ExportMeasures();
        }
    }
}
