using Calrara.Server.Services.Performance;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calrara.Server.Services.Aggregator.Measures
{
    /// <summary>
    /// Combines the per-class measures of several detectors into one station value for that class.
    /// </summary>
    class TrafficClassifiedMeasures : GenericMeasures
    {
        public override GenericMeasure Aggregate(DateTime timestamp)
        {
            var result = new TrafficClassifiedMeasure(timestamp);

            var cnt_list = new List<float>();
            var spd_list = new List<float>();
            var spd_weights = new List<float>();
            var len_list = new List<float>();
            var len_weights = new List<float>();
            var wgt_list = new List<float>();
            var wgt_weights = new List<float>();

            // Elements are cast to TrafficClassifiedMeasure, so an element of another type throws
            // InvalidCastException.
            foreach (TrafficClassifiedMeasure measure in this)
            {
                if (measure.HasCountsMeasure)
                {
                    cnt_list.Add(measure.Counts);
                }

                // Speed, length and weight are taken only when the count is also known, because
                // the count is their weight; a speed reported without a count is dropped.
                if (measure.HasCountsMeasure && measure.HasSpeedMeasure)
                {
                    spd_list.Add(measure.Speed);
                    spd_weights.Add(measure.Counts);
                }

                if (measure.HasCountsMeasure && measure.HasLengthMeasure)
                {
                    len_list.Add(measure.Length);
                    len_weights.Add(measure.Counts);
                }

                if (measure.HasCountsMeasure && measure.HasWeightMeasure)
                {
                    wgt_list.Add(measure.Weight);
                    wgt_weights.Add(measure.Counts);
                }
            }

            // If there are no measures, return now.
            if (cnt_list.Count == 0 && spd_list.Count == 0 && len_list.Count == 0 && wgt_list.Count == 0)
            {
                // With nothing measured, every field of the result stays NaN.
                return result;
            }

            // Aggregate vehicles.
            result.Counts = cnt_list.Count > 0 ? cnt_list.Sum() : float.NaN;
            // Speeds are combined with a count-weighted harmonic mean, which is the space-mean
            // speed. For example, 10 vehicles at 50 km/h and 10 at 100 km/h give 20 / (10/50 +
            // 10/100), about 66.7 km/h, not the 75 km/h an arithmetic mean would give.
            result.Speed = spd_list.Count > 0 ? MathFunction.WeightedHarmonicMean(spd_list.ToArray(), spd_weights.ToArray()) : float.NaN;
            // Length and weight use a count-weighted arithmetic mean, because they are per-vehicle
            // quantities.
            result.Length = len_list.Count > 0 ? MathFunction.Average(len_list.ToArray(), len_weights.ToArray()) : float.NaN;
            result.Weight = wgt_list.Count > 0 ? MathFunction.Average(wgt_list.ToArray(), wgt_weights.ToArray()) : float.NaN;

            return result;
        }
    }

    class TrafficClassifiedMeasure : GenericMeasure
    {
        public override Types Type => Types.TrafficClassified;

        /// <summary>
        /// Verify whether the measure contains measured values.
        /// </summary>
        public override bool HasMeasure => HasCountsMeasure || HasSpeedMeasure || HasLengthMeasure || HasWeightMeasure;

        #region Values

        /// <summary>
        /// Counts count.
        /// </summary>
        public float Counts { get; set; }

        /// <summary>
        /// Verify whether the counts count was measured or not.
        /// </summary>
        public bool HasCountsMeasure => !float.IsNaN(Counts);


        /// <summary>
        /// Speed value. (in kilometers per hour).
        /// </summary>
        public float Speed { get; set; }

        /// <summary>
        /// Verify whether the speed value was measured or not.
        /// </summary>
        public bool HasSpeedMeasure => !float.IsNaN(Speed);


        /// <summary>
        /// Lenghts value. (in meters).
        /// </summary>
        public float Length { get; set; }

        /// <summary>
        /// Verify whether the lenghts value was measured or not.
        /// </summary>
        public bool HasLengthMeasure => !float.IsNaN(Length);


        /// <summary>
        /// Weights value. (in tons).
        /// </summary>
        public float Weight { get; set; }

        /// <summary>
        /// Verify whether the weights value was measured or not.
        /// </summary>
        public bool HasWeightMeasure => !float.IsNaN(Weight);

        #endregion

        public TrafficClassifiedMeasure(DateTime timestamp)
            : base(timestamp)
        {
            Counts = float.NaN;
            Speed = float.NaN;
            Length = float.NaN;
            Weight = float.NaN;
        }
    }
}
