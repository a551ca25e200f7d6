using System;
using System.Net.Http.Formatting;

namespace Calrara.Server.Services.Aggregator.Measures
{
    /// <summary>
    /// Base for all measures. An unmeasured value is held as NaN, and the Has... properties of each
    /// subclass test for NaN rather than zero, so a real zero reading still counts as measured.
    /// </summary>
    abstract class GenericMeasure
    {
        /// <summary>
        /// Mediable type.
        /// </summary>
        public enum Types
        {
            Unknown = 0,
            Traffic = 1,
            TrafficClassified = 2,
            TrafficAVC = 3
        }
        public abstract Types Type { get; }

        /// <summary>
        /// Verify whether the measure contains measured values.
        /// </summary>
        public abstract bool HasMeasure { get; }

        #region Aggregation details
        /// <summary>
        /// Timestamp of the instant that this measure refers to.
        /// </summary>
        public DateTime Timestamp { get; private set; }

        /// <summary>
        /// Aggregation accuracy percentage. Default is -1 (not used).
        /// </summary>
        public float Accuracy { get; set; }
        #endregion

        /// <summary>
        /// Accuracy starts at -1 to mark it as not used; the importers later map any negative
        /// accuracy to NaN.
        /// </summary>
        public GenericMeasure(DateTime timestamp)
        {
            Timestamp = timestamp;
            Accuracy = -1;
        }
    }
}
