namespace Calrara.Server.Services.Profiler.Profiles
{
  /// <summary>
  /// Filter state stored by the previous run for one device (one entry per measured variable).
  /// </summary>
  abstract class GenericPrevision
  {
    public abstract bool HasPrevision { get; }
  }

  /// <summary>
  /// Kalman state of one variable: level deviation from the profile (Alpha), its trend (Beta) and
  /// the 2x2 covariance (Deviation).
  /// </summary>
  class PrevisionParameters
  {
    public float Alpha { get; set; }
    public float Beta { get; set; }
    public float[,] Deviation { get; private set; }

    public PrevisionParameters()
    {
      Deviation = new float[2, 2];
    }
  }

  class TrafficPrevision : GenericPrevision
  {
    public PrevisionParameters VehiclesPrevision { get; set; }
    public PrevisionParameters SpeedPrevision { get; set; }
    public PrevisionParameters OccupancyPrevision { get; set; }

    public bool HasVehiclesPrevision => VehiclesPrevision != null;
    public bool HasSpeedPrevision => SpeedPrevision != null;
    public bool HasOccupancyPrevision => OccupancyPrevision != null;

    public override bool HasPrevision => HasVehiclesPrevision || HasSpeedPrevision || HasOccupancyPrevision;

    /// <summary>
    /// Set when the variable has no stored state: its filter starts fresh.
    /// </summary>
    public bool IsVehiclesFirstTime { get; set; } = true;
    public bool IsSpeedFirstTime { get; set; } = true;
    public bool IsOccupancyFirstTime { get; set; } = true;
  }
}
