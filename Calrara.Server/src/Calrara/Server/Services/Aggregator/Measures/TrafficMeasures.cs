using Calrara.Server.Services.Performance;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calrara.Server.Services.Aggregator.Measures
{
    /// <summary>
    /// Combines the total-traffic measures of the detectors of one station for a single interval.
    /// </summary>
    class TrafficMeasures : GenericMeasures
    {
        public override GenericMeasure Aggregate(DateTime timestamp)
        {
            var result = new TrafficMeasure(timestamp);

            var veh_list = new List<float>();
            var spd_list = new List<float>();
            var spd_weights = new List<float>();
            var occ_list = new List<float>();

            // Elements are cast to TrafficMeasure, so an element of another type throws
            // InvalidCastException.
            foreach (TrafficMeasure measure in this)
            {
                if (measure.HasVehiclesMeasure)
                {
                    // Vehicle volumes are summed across detectors, so the station total is the
                    // traffic over all of its lanes.
                    veh_list.Add(measure.Vehicles);
                }

                // A speed is taken only together with a vehicle count, which is its weight in the
                // harmonic mean; for example 5 vehicles at 60 km/h and 15 at 120 km/h give 20 /
                // (5/60 + 15/120) = 96 km/h.
                if (measure.HasVehiclesMeasure && measure.HasSpeedMeasure)
                {
                    spd_list.Add(measure.Speed);
                    spd_weights.Add(measure.Vehicles);
                }

                if (measure.HasOccupancyMeasure)
                {
                    // Occupancy is kept even without a vehicle count.
                    occ_list.Add(measure.Occupancy);
                }
            }

            // If there are no measures, return now.
            if (veh_list.Count == 0 && spd_list.Count == 0 && occ_list.Count == 0)
            {
                return result;
            }

            // Aggregate vehicles.
            result.Vehicles = veh_list.Count > 0 ? veh_list.Sum() : float.NaN;
            result.Speed = spd_list.Count > 0 ? MathFunction.WeightedHarmonicMean(spd_list.ToArray(), spd_weights.ToArray()) : float.NaN;
            // Occupancy is averaged without weights, because it is a share of time per detector
            // and not a per-vehicle quantity.
            result.Occupancy = occ_list.Count > 0 ? MathFunction.Average(occ_list.ToArray()) : float.NaN;

            return result;
        }
    }

    class TrafficMeasure : GenericMeasure
    {
        public override Types Type => Types.Traffic;

        /// <summary>
        /// Verify whether the measure contains measured values.
        /// </summary>
        public override bool HasMeasure => HasVehiclesMeasure || HasSpeedMeasure || HasOccupancyMeasure;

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
        /// Speed value. (in kilometers per hour).
        /// </summary>
        public float Speed { get; set; }

        /// <summary>
        /// Verify whether the speed value was measured or not.
        /// </summary>
        public bool HasSpeedMeasure => !float.IsNaN(Speed);


        /// <summary>
        /// Occupancy percentage.
        /// </summary>
        public float Occupancy { get; set; }

        /// <summary>
        /// Verify whether the occupancy value was measured or not.
        /// </summary>
        public bool HasOccupancyMeasure => !float.IsNaN(Occupancy);

        #endregion

        public TrafficMeasure(DateTime timestamp) : base(timestamp)
        {
            Vehicles = float.NaN;
            Speed = float.NaN;
            Occupancy = float.NaN;
        }
    }
}
