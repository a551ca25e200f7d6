using System;
using System.Collections.Generic;
using System.Linq;

namespace Calrara.Server.Services.Profiler.Profiles
{
  abstract class GenericOldProfile
  {
  }

  /// <summary>
  /// The stored day-type profile of a device (first entry, when found) followed by its recent
  /// measures; CreateOldProfile merges them into OldProfile.
  /// </summary>
  abstract class GenericOldProfiles : List<GenericOldProfile>
  {
    public bool HasOldProfiles => Count > 0;

    public GenericOldProfile OldProfile { get; protected set; }

    public bool HasOldProfile => OldProfile != null;

    public abstract void CreateOldProfile();
  }

  class TrafficOldProfile : GenericOldProfile
  {
    public float VehiclesOldProfile { get; set; } = float.NaN;
    public float SpeedOldProfile { get; set; } = float.NaN;
    public float OccupancyOldProfile { get; set; } = float.NaN;

    /// <summary>
    /// Days averaged into the stored profile.
    /// </summary>
    public int NumberOfDays { get; set; }

    public bool HasVehiclesOldProfile => !float.IsNaN(VehiclesOldProfile);
    public bool HasSpeedOldProfile => !float.IsNaN(SpeedOldProfile);
    public bool HasOccupancyOldProfile => !float.IsNaN(OccupancyOldProfile);
    public bool HasCompleteOldProfile => HasVehiclesOldProfile && HasSpeedOldProfile && HasOccupancyOldProfile;

    /// <summary>
    /// Set on a stored profile whose variable is missing: it is taken from the recent measures.
    /// </summary>
    public bool VehiclesToAggregate { get; set; }
    public bool SpeedToAggregate { get; set; }
    public bool OccupancyToAggregate { get; set; }
  }

  class TrafficOldProfiles : GenericOldProfiles
  {
    public override void CreateOldProfile()
    {
      var first = this[0] as TrafficOldProfile;
      bool toAggregate = first.VehiclesToAggregate || first.SpeedToAggregate || first.OccupancyToAggregate;
      if (!toAggregate && Count == 1)
      {
        OldProfile = first;
        return;
      }
      // With no stored profile every entry is a recent measure, all of them averaged.
      var measures = (toAggregate ? this.Skip(1) : this).Cast<TrafficOldProfile>().ToList();
      var result = new TrafficOldProfile();
      result.NumberOfDays = toAggregate ? first.NumberOfDays : 0;
      result.VehiclesOldProfile = toAggregate && !first.VehiclesToAggregate ? first.VehiclesOldProfile : Mean(measures.Select(m => m.VehiclesOldProfile));
      result.SpeedOldProfile = toAggregate && !first.SpeedToAggregate ? first.SpeedOldProfile : Mean(measures.Select(m => m.SpeedOldProfile));
      result.OccupancyOldProfile = toAggregate && !first.OccupancyToAggregate ? first.OccupancyOldProfile : Mean(measures.Select(m => m.OccupancyOldProfile));
      OldProfile = result;
    }

    private static float Mean(IEnumerable<float> values)
    {
      var v = values.Where(x => !float.IsNaN(x)).ToList();
      return v.Count > 0 ? v.Average() : float.NaN;
    }
  }
}
