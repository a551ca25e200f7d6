using Calrara.Server.Services.Profiler.Measures;
using System;

namespace Calrara.Server.Services.Profiler.Devices
{
  /// <summary>
  /// Detector class.
  /// </summary>
  class Detector : GenericDevice
  {
    /// <summary>
    /// Type or the devices.
    /// </summary>
    public override Types Type
    {
      // The profiler reports this device as a detector; the base class keeps no type of its own,
      // so each device subclass must supply one.
      get{return Types.Detector;}
    }

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="id">Device identifier.</param>
    /// <param name="timeResolution">Measure resolution (in minutes).</param>
    /// <param name="devices">Dictionary of all profiler devices.</param>
    public Detector(int id, int timeResolution, GenericDevices devices)
      : base(id, timeResolution, devices)
    { }
  }
}
