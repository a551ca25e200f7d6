using System;
using System.Collections.Generic;
using System.Linq;
using Calrara.Server.Services.Profiler.Measures;
using Calrara.Server.Services.Profiler.Profiles;
using Calrara.Server.Services.Profiler.Filters;

namespace Calrara.Server.Services.Profiler.Devices
{
  /// <summary>
  /// Generic class to manage a set of profiler devices.
  /// </summary>
  abstract class GenericDevices:Dictionary<int, GenericDevice>
  {
    #region Properties

    /// <summary>
    /// Shared by every device set. The static constructor leaves it empty, so no device gets
    /// measures, previsions, old profiles or filters until types are added.
    /// </summary>
    static public HashSet<GenericMeasure.Types> MeasuresSupported { get; private set; }

    /// <summary>
    /// Produces whether the collection has detectors or not.
    /// </summary>
    public bool HasDevices
    {
      get { return Count > 0; }
    }

    #endregion

    /// <summary>
    /// Runs once per process, before the first use of MeasuresSupported, so the set is never null.
    /// </summary>
    static GenericDevices()
    {
      MeasuresSupported = new HashSet<GenericMeasure.Types>();
    }

    #region Public Methods

    /// <summary>
    /// Initializes the dictionary of profiler devices.
    /// </summary>
    /// <returns>Number of devices of the profiler.</returns>
    public int Initialize(int profilerInterval)
    {
      // A subclass fills the dictionary here; the returned count is zero when nothing was
      // imported.
      ImportDevices(profilerInterval);

      return Count;
    }

    /// <summary>
    /// Generates the profile measures (needs device names, so it cannot be invoked from Initialize).
    /// </summary>
    /// <param name="profileMeasureTimestamp">Clean timestamp to generate profile measures.</param>
    /// <param name="interval">Minutes of interval between measures.</param>
    public void CreateProfileMeasures(DateTime profileMeasureTimestamp, int interval)
    {
      foreach (var d in Values)
      {
        d.CreateProfileMeasures(profileMeasureTimestamp, interval);
      }
    }

    /// <summary>
    /// Generates old profiles from profiled measures.
    /// </summary>
    public void CreateOldProfiles()
    {
      foreach (var d in Values)
      {
        d.CreateOldProfiles();
      }
    }

    /// <summary>
    /// Generates and initializes filters.
    /// </summary>
    /// <returns>Amount of devices with initialized filters.</returns>
    public int CreateFilters()
    {
      int initializedFiltersCount = 0;

      foreach (var d in Values)
      {
        bool initialized = false;

        // A filter is initialized only when the device has an old profile for that type, so
        // filters without history stay uninitialized. A device counts once however many of its
        // filters were initialized.
        foreach (var mt in MeasuresSupported)
        {
          if (d.OldProfiles.ContainsKey(mt) && d.OldProfiles[mt].HasOldProfile && d.Filters.ContainsKey(mt))
          {
            var f = d.Filters[mt];
            f.Initialize( d);
            initialized = true;
          }
        }

        if (initialized)
        {
          initializedFiltersCount++;
        }
      }

      return initializedFiltersCount;
    }

    /// <summary>
    /// Applies filters to measures to get profiled measures.
    /// </summary>
    public void ProfileData()
    {
      foreach (var d in Values)
      {
        // Types without a filter are skipped. Filters run even if CreateFilters did not initialize
        // them, so each filter must cope with having no history.
        foreach (var f in from mt in MeasuresSupported where d.Filters.ContainsKey(mt) select d.Filters[mt])
        {
          f.ProfileData( d);
        }
      }
    }

    #endregion

    #region Private Methods

    #endregion

    #region Abstract methods

    /// <summary>
    /// Imports the profiler devices.
    /// </summary>
    public abstract void ImportDevices(int profilerInterval);
    
    /// <summary>
    /// Imports measures.
    /// </summary>
    public abstract void ImportMeasures(DateTime timeLower, DateTime timeUpper);

    /// <summary>
    /// Imports previsions.
    /// </summary>
    public abstract void ImportPrevisions(DateTime timeLower, DateTime timeUpper);

    /// <summary>
    /// The old profile, prevision and export methods below are left for subclasses, which decide
    /// how data is loaded and saved.
    /// </summary>
    public abstract void ImportOldProfiles(DateTime timeUpper, int dayTypeId);

    public abstract void ImportFuturePrevisionOldProfiles(DateTime timeLower, int dayTypeId);

    public abstract int ExportProfile(DateTime timeUpper, int dayTypeId);

    public abstract void ExportPrevisions(DateTime timeUpper);

    #endregion
  }
}
