using System;
using System.Collections.Generic;

namespace Calrara.Server.Services.Profiler.Measures
{
  /// <summary>
  /// Base for the profiler measures; an unmeasured value is NaN.
  /// </summary>
  abstract class GenericMeasure
  {
    /// <summary>
    /// Measure types the profiler can handle.
    /// </summary>
    public enum Types { Unknown = 0, Traffic = 1 }

    public abstract Types Type { get; }

    public abstract bool HasMeasure { get; }

    public DateTime Timestamp { get; private set; }

    public GenericMeasure(DateTime timestamp)
    {
      Timestamp = timestamp;
    }
  }

  /// <summary>
  /// The measures of one device in the profiler window, in time order, and the single measure
  /// the filters are fed with (ProfileMeasure).
  /// </summary>
  abstract class GenericMeasures : List<GenericMeasure>
  {
    public bool HasMeasures => Count > 0;

    public GenericMeasure ProfileMeasure { get; protected set; }

    public bool HasProfileMeasure => ProfileMeasure != null && ProfileMeasure.HasMeasure;

    /// <summary>
    /// Builds ProfileMeasure at the given timestamp: the average of the window's measures when
    /// aggregate is set (device resolution finer than the profiler interval), else the last one.
    /// </summary>
    public abstract void CreateProfileMeasure(DateTime timestamp, bool aggregate);
  }
}
