/*
 * Builds the one traffic measure the filters get from a device's window of measures. Only measures
 * holding at least one value and stamped no later than the requested time are considered. Without
 * aggregation the last of them is copied; with aggregation each variable is combined over the
 * measures that have it. A variable with no data stays NaN, as the TrafficMeasure constructor sets
 * it.
 */
using Calrara.Server.Services.Performance;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Calrara.Server.Services.Profiler.Measures
{
  /// <summary>
  /// Traffic measures of one device; vehicles are already scaled to vehicles per hour.
  /// </summary>
  class TrafficMeasures : GenericMeasures
  {
    public override void CreateProfileMeasure(DateTime timestamp, bool aggregate)
    {
      var result = new TrafficMeasure(timestamp);
      // Where keeps the list order, so the last element is the latest only while measures are
      // stored in time order.
      var list = this.Cast<TrafficMeasure>().Where(m => m.HasMeasure && m.Timestamp <= timestamp).ToList();
      // With no usable measure neither branch runs and ProfileMeasure becomes an all-NaN measure,
      // so HasProfileMeasure is false.
      if (list.Count > 0 && !aggregate)
      {
        // All three values are copied as they are, so a last measure with only a speed leaves
        // vehicles and occupancy NaN even if earlier measures had them.
        TrafficMeasure last = list[list.Count - 1];
        result.Vehicles = last.Vehicles;
        result.Speed = last.Speed;
        result.Occupancy = last.Occupancy;
      }
      else if (list.Count > 0)
      {
        // Rates are averaged over time; speed is the harmonic mean weighted by vehicles.
        var veh = list.Where(m => m.HasVehiclesMeasure).Select(m => m.Vehicles).ToArray();
        // A speed counts only with a vehicles value beside it, because the vehicles are its
        // weight.
        var spd = list.Where(m => m.HasVehiclesMeasure && m.HasSpeedMeasure).ToList();
        var occ = list.Where(m => m.HasOccupancyMeasure).Select(m => m.Occupancy).ToArray();
        result.Vehicles = veh.Length > 0 ? MathFunction.Average(veh) : float.NaN;
        result.Speed = spd.Count > 0 ? MathFunction.WeightedHarmonicMean(spd.Select(m => m.Speed).ToArray(), spd.Select(m => m.Vehicles).ToArray()) : float.NaN;
        result.Occupancy = occ.Length > 0 ? MathFunction.Average(occ) : float.NaN;
      }
      ProfileMeasure = result;
    }
  }

  class TrafficMeasure : GenericMeasure
  {
    public override Types Type => Types.Traffic;

    public override bool HasMeasure => HasVehiclesMeasure || HasSpeedMeasure || HasOccupancyMeasure;

    /// <summary>
    /// Vehicles per hour.
    /// </summary>
    public float Vehicles { get; set; }

    public bool HasVehiclesMeasure => !float.IsNaN(Vehicles);

    /// <summary>
    /// Speed (km/h).
    /// </summary>
    public float Speed { get; set; }

    public bool HasSpeedMeasure => !float.IsNaN(Speed);

    /// <summary>
    /// Occupancy percentage.
    /// </summary>
    public float Occupancy { get; set; }

    public bool HasOccupancyMeasure => !float.IsNaN(Occupancy);

    public TrafficMeasure(DateTime timestamp) : base(timestamp)
    {
      Vehicles = float.NaN;
      Speed = float.NaN;
      Occupancy = float.NaN;
    }
  }
}
