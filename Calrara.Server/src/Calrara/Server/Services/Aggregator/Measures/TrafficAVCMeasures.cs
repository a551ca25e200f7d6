using Calrara.Server.Services.Performance;
using System;
using System.Collections.Generic;

namespace Calrara.Server.Services.Aggregator.Measures
{
    /// <summary>
    /// Combines the AVC measures of several detectors into one station value per interval.
    /// </summary>
    class TrafficAVCMeasures : GenericMeasures
    {
        /// <summary>
        /// Every element must be a TrafficAVCMeasure, since the foreach casts each item and an
        /// element of another type would throw InvalidCastException.
        /// </summary>
        public override GenericMeasure Aggregate(DateTime timestamp)
        {
            var result = new TrafficAVCMeasure(timestamp);

            var gap_list = new List<float>();
            var gap_weights = new List<float>();

            var hdw_list = new List<float>();
            var hdw_weights = new List<float>();

            var len_list = new List<float>();
            var len_weights = new List<float>();

            foreach (TrafficAVCMeasure measure in this)
            {
                if (measure.HasVehiclesMeasure)
                    result.Vehicles = (result.HasVehiclesMeasure ? result.Vehicles : 0.0f) + measure.Vehicles;

                if (measure.HasGapMeasure)
                {
                    gap_list.Add(measure.Gap);
                    // Each value is weighted by its vehicle count when that count is known, and by
                    // 1 otherwise. For example, gaps 2 s over 10 vehicles and 4 s with no count
                    // give (20 + 4) / 11, about 2.18 s, assuming Average is weighted by these
                    // values.
                    gap_weights.Add(measure.HasVehiclesMeasure ? measure.Vehicles : 1.0f);
                }

                if (measure.HasHeadwayMeasure)
                {
                    hdw_list.Add(measure.Headway);
                    hdw_weights.Add(measure.HasVehiclesMeasure ? measure.Vehicles : 1.0f);
                }

                if (measure.HasLengthMeasure)
                {
                    len_list.Add(measure.Length);
                    len_weights.Add(measure.HasVehiclesMeasure ? measure.Vehicles : 1.0f);
                }
            }
            // If there are no measures, return now.
            if (gap_list.Count == 0 && hdw_list.Count == 0 && len_list.Count == 0)
            {
                // With no gap, headway or length measured, those keep the NaN values set by its
                // constructor; HasMeasure is false unless a vehicle count was summed.
                return result;
            }
            // Aggregate values.
            result.Gap = gap_list.Count > 0 ? MathFunction.Average(gap_list.ToArray(), gap_weights.ToArray()) : float.NaN;
            // A quantity with no input stays NaN even when the other quantities have values.
            result.Headway = hdw_list.Count > 0 ? MathFunction.Average(hdw_list.ToArray(), hdw_weights.ToArray()) : float.NaN;
            result.Length = len_list.Count > 0 ? MathFunction.Average(len_list.ToArray(), len_weights.ToArray()) : float.NaN;

            return result;
        }
    }

    /// <summary>
    /// Vehicles is reset to NaN in the constructor, so it counts as not measured until it is
    /// assigned.
    /// </summary>
    class TrafficAVCMeasure : GenericMeasure
    {

        public override Types Type => Types.TrafficAVC;

        /// <summary>
        /// Verify whether the measure contains measured values.
        /// </summary>
        public override bool HasMeasure => HasVehiclesMeasure || HasGapMeasure || HasHeadwayMeasure || HasLengthMeasure;

        #region Values

        /// <summary>
        /// Vehicles count.
        /// </summary>
        public float Vehicles { get; set; }

        /// <summary>
        /// Verify whether the vehicles count was measured or not.
        /// </summary>
        public bool HasVehiclesMeasure => !float.IsNaN(Vehicles);


        /// <summary>
        /// Average time gap. (in seconds).
        /// </summary>
        public float Gap { get; set; }

        /// <summary>
        /// Verify whether the gaps value was measured or not.
        /// </summary>
        public bool HasGapMeasure => !float.IsNaN(Gap);


        /// <summary>
        /// Average time headway. (in seconds).
        /// </summary>
        public float Headway { get; set; }

        /// <summary>
        /// Verify whether the headways value was measured or not.
        /// </summary>
        public bool HasHeadwayMeasure => !float.IsNaN(Headway);


        /// <summary>
        /// Lenghts value. (in meters).
        /// </summary>
        public float Length { get; set; }

        /// <summary>
        /// Verify whether the lenghts value was measured or not.
        /// </summary>
        public bool HasLengthMeasure => !float.IsNaN(Length);

        #endregion

        public TrafficAVCMeasure(DateTime timestamp)
            : base(timestamp)
        {
            Vehicles = float.NaN;
            Gap = float.NaN;
            Headway = float.NaN;
            Length = float.NaN;
        }
    }
}
