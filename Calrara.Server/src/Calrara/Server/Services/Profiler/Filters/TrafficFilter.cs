/*
 * Runs one Kalman filter per traffic variable (vehicles, speed, occupancy) for a device.
 * Initialize must run first. It reads the device's traffic old profile and stored prevision, and
 * creates a filter only for a variable whose old profile value is not NaN and whose type has
 * profiler parameters. ProfileData then feeds the device's traffic ProfileMeasure to each existing
 * filter. It raises NumberOfDays when at least one filter reports that it used its value.
 */
using Calrara.Server.Services.Performance;
using Calrara.Server.Services.Profiler.Devices;
using Calrara.Server.Services.Profiler.Measures;
using Calrara.Server.Services.Profiler.Profiles;

namespace Calrara.Server.Services.Profiler.Filters
{
  /// <summary>
  /// Turns a device's measures into profiles and predictions.
  /// </summary>
  abstract class GenericFilter
  {
    public abstract bool HasFilter { get; }

    /// <summary>
    /// Creates the filters from the device's old profile and stored prevision state.
    /// </summary>
    public abstract void Initialize(GenericDevice device);

    /// <summary>
    /// Feeds the device's profile measure to the filters.
    /// </summary>
    public abstract void ProfileData(GenericDevice device);
  }

  /// <summary>
  /// Each of the three filters is optional and stays null when its variable has no stored profile
  /// value or no profiler parameters; the Has...Filter properties test exactly that.
  /// </summary>
  class TrafficFilter : GenericFilter
  {
    public KalmanFilter VehiclesFilter { get; private set; }
    public KalmanFilter SpeedFilter { get; private set; }
    public KalmanFilter OccupancyFilter { get; private set; }

    public bool HasVehiclesFilter => VehiclesFilter != null;
    public bool HasSpeedFilter => SpeedFilter != null;
    public bool HasOccupancyFilter => OccupancyFilter != null;

    public override bool HasFilter => HasVehiclesFilter || HasSpeedFilter || HasOccupancyFilter;

    /// <summary>
    /// Days averaged into the new profile.
    /// </summary>
    public int NumberOfDays { get; private set; }

    public override void Initialize(GenericDevice device)
    {
      // Initialize expects a traffic old profile here, since the lines below read it without a
      // null check.
      var oldProfile = device.OldProfiles[GenericMeasure.Types.Traffic].OldProfile as TrafficOldProfile;
      GenericPrevision p;
      // TryGetValue leaves p null when no state is stored; prevision is then null and each Create
      // call below gets null state.
      device.Previsions.TryGetValue(GenericMeasure.Types.Traffic, out p);
      var prevision = p as TrafficPrevision;

      // Set before the Create calls below, since each new KalmanFilter takes this day count.
      NumberOfDays = oldProfile.NumberOfDays;
      // Stored state is handed over only when a prevision exists and the variable's first-time
      // flag is cleared; otherwise the filter starts from the old profile value alone.
      if (oldProfile.HasVehiclesOldProfile)
        VehiclesFilter = Create(ProfilerParameters.ParameterTypes.Vehicles, oldProfile.VehiclesOldProfile,
          prevision != null && !prevision.IsVehiclesFirstTime ? prevision.VehiclesPrevision : null);
      if (oldProfile.HasSpeedOldProfile)
        SpeedFilter = Create(ProfilerParameters.ParameterTypes.Speed, oldProfile.SpeedOldProfile,
          prevision != null && !prevision.IsSpeedFirstTime ? prevision.SpeedPrevision : null);
      if (oldProfile.HasOccupancyOldProfile)
        OccupancyFilter = Create(ProfilerParameters.ParameterTypes.Occupancy, oldProfile.OccupancyOldProfile,
          prevision != null && !prevision.IsOccupancyFirstTime ? prevision.OccupancyPrevision : null);
    }

    private KalmanFilter Create(ProfilerParameters.ParameterTypes type, float oldProfile, PrevisionParameters state)
    {
      ProfilerParameters parameters;
      // A variable type with no entry in NewProfiler.Parameters gets no filter, so its property
      // stays null and ProfileData skips it.
      if (!NewProfiler.Parameters.TryGetValue(type, out parameters))
        return null;
      return new KalmanFilter(parameters, oldProfile, NumberOfDays, state);
    }

    public override void ProfileData(GenericDevice device)
    {
      if (!HasFilter)
        return;
      GenericMeasures measures;
      device.Measures.TryGetValue(GenericMeasure.Types.Traffic, out measures);
      // measure is null when the device has no traffic measures or its ProfileMeasure is not a
      // TrafficMeasure; each filter then gets NaN.
      var measure = measures == null ? null : measures.ProfileMeasure as TrafficMeasure;

      bool used = false;
      // The non-short-circuit |= makes every existing filter update even after an earlier one
      // returned true.
      if (HasVehiclesFilter)
        used |= VehiclesFilter.Update(measure == null ? float.NaN : measure.Vehicles);
      if (HasSpeedFilter)
        used |= SpeedFilter.Update(measure == null ? float.NaN : measure.Speed);
      if (HasOccupancyFilter)
        used |= OccupancyFilter.Update(measure == null ? float.NaN : measure.Occupancy);
      // The count grows by at most one per call: with NumberOfDays at 20 and two of the three
      // filters using their value, it becomes 21.
      if (used)
        NumberOfDays++;
    }
  }
}
