using System.Collections.Generic;
using System;
using System.Linq;
using Calrara.Server.Services.Profiler.Measures;
using Calrara.Server.Services.Profiler.Filters;
using Calrara.Server.Services.Profiler.Profiles;

namespace Calrara.Server.Services.Profiler.Devices
{
  /// <summary>
  /// Generic device class.
  /// </summary>
  abstract class GenericDevice
  {
    /// <summary>
    /// Type of devices.
    /// </summary>
    public enum Types { Unknown, Detector, MeasurementStation }

    #region Properties
    /// <summary>
    /// Type or the devices.
    /// </summary>
    public abstract Types Type { get; }

    /// <summary>
    /// Reference to the devices dictionary to access to all devices.
    /// </summary>
    public GenericDevices Devices { get; private set; }

    public int Id { get; private set; }

    public int TimeResolution { get; private set; }

    public Dictionary<GenericMeasure.Types, GenericMeasures> Measures { get; private set; }

    public Dictionary<GenericMeasure.Types, GenericPrevision> Previsions { get; private set; }

    public Dictionary<GenericMeasure.Types, GenericOldProfiles> OldProfiles { get; private set; }

    public Dictionary<GenericMeasure.Types, GenericFilter> Filters { get; private set; }
    #endregion

    #region Public methods
    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="id">Device identifier.</param>
    /// <param name="timeResolution">Measure resolution (in minutes).</param>
    /// <param name="devices">Dictionary of all profiler devices.</param>
    public GenericDevice(int id, int timeResolution, GenericDevices devices)
    {
      Id = id;
      TimeResolution = timeResolution;
      Devices = devices;
      Measures = new Dictionary<GenericMeasure.Types, GenericMeasures>();
      Previsions = new Dictionary<GenericMeasure.Types, GenericPrevision>();
      OldProfiles = new Dictionary<GenericMeasure.Types, GenericOldProfiles>();
      // All four dictionaries start empty; Initialize fills them per supported measure type.
      Filters = new Dictionary<GenericMeasure.Types, GenericFilter>();
    } // GenericDevice

    /// <summary>
    /// Initializes the device to perform measuring.
    /// </summary>
    public void Initialize()
    {


      // With no supported types the device stays empty, and the Add methods do nothing for it.
      foreach (var mt in GenericDevices.MeasuresSupported)
      {
        AddMeasures(mt);
        AddPrevision(mt);
        AddOldProfiles(mt);
        AddFilter(mt);
      }

    } // Initialize

    /// <summary>
    /// Creates profile measures outside Initialize method, cause we need list of devices.
    /// </summary>
    /// <param name="profileMeasureTimestamp">Clean timestamp to generate profile measures.</param>
    /// <param name="interval">Minutes of interval between measures.</param>
    public void CreateProfileMeasures(DateTime profileMeasureTimestamp, int interval)
    {
      // Devices with no measures for a type are skipped, so no profile measure is created for
      // them.
      foreach (var ms in (from ms in Measures.Values where ms.HasMeasures select ms))
      {
        // The flag is true only when the device's resolution is finer than the interval; for
        // example 1-minute data with a 5-minute interval gives true, while 5 and 5 gives false.
        ms.CreateProfileMeasure( profileMeasureTimestamp, (TimeResolution < interval));
      }
    }

    /// <summary>
    /// Creates the old profiles that have data.
    /// </summary>
    public void CreateOldProfiles()
    {
      // Only old profiles that already hold data produce a profile.
      foreach (var op in (from op in OldProfiles.Values where op.HasOldProfiles select op))
      {
        op.CreateOldProfile();
      }
    }

    /// <summary>
    /// Adds measures for each device.
    /// </summary>
    /// <param name="type">Type of measure to add.</param>
    /// <returns>Measures of the device.</returns>
    public GenericMeasures AddMeasures(GenericMeasure.Types type)
    {
      // Calling this again returns the existing entry, so Initialize can run more than once
      // without duplicate keys.
      if (Measures.ContainsKey(type)) return Measures[type];

      // Traffic is the only type that gets an instance; any other type leaves the dictionary
      // unchanged.
      if (type == GenericMeasure.Types.Traffic)
        Measures.Add(type, new TrafficMeasures());

      // Callers receive null for a type with no implementation, so the result must be checked
      // before use.
      if (!Measures.ContainsKey(type)) return null;

      return Measures[type];
    } // AddMeasures

    /// <summary>
    /// Adds the prevision of a measure type.
    /// </summary>
    /// <param name="type">Type of measure to add.</param>
    /// <returns>Prevision of the device.</returns>
    public GenericPrevision AddPrevision(GenericMeasure.Types type)
    {
      if (Previsions.ContainsKey(type)) return Previsions[type];

      if (type == GenericMeasure.Types.Traffic)
        Previsions.Add(type, new TrafficPrevision());

      if (!Previsions.ContainsKey(type)) return null;

      return Previsions[type];
    } // AddPrevision

    /// <summary>
    /// Adds the old profiles of a measure type.
    /// </summary>
    /// <param name="type">Type of measure to add.</param>
    /// <returns>Old profiles of the device.</returns>
    public GenericOldProfiles AddOldProfiles(GenericMeasure.Types type)
    {
      // The same rules as AddMeasures apply: an existing entry is reused, only Traffic is created,
      // and other types return null.
      if (OldProfiles.ContainsKey(type)) return OldProfiles[type];

      if (type == GenericMeasure.Types.Traffic)
        OldProfiles.Add(type, new TrafficOldProfiles());

      if (!OldProfiles.ContainsKey(type)) return null;

      return OldProfiles[type];
    } // AddOldProfiles

    /// <summary>
    /// Adds the filter of a measure type.
    /// </summary>
    /// <param name="type">Type of measure to add.</param>
    /// <returns>Filter of the device.</returns>
    public GenericFilter AddFilter(GenericMeasure.Types type)
    {
      if (Filters.ContainsKey(type)) return Filters[type];

      if (type == GenericMeasure.Types.Traffic)
        Filters.Add(type, new TrafficFilter());

      if (!Filters.ContainsKey(type)) return null;

      return Filters[type];
    } // AddFilter
    #endregion

    #region Abstract methods
    #endregion 
  }
}
