/*
 * Describes one alarm from a software module: its AlarmGUID, CalraraID and Code, a start time and
 * an optional end time, a one-line description, severity and type strings, and an ordered list of
 * named parameters. AddParameter fills that list, and Equals matches two alarms on Code and the
 * list alone.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.SoftwareModule
{
  [Serializable]
  [DataContract]
  public class SoftwareModuleAlarm
  {
    private Guid _alarmGUID;
    private int _calraraID;
    private string _code;
    private DateTime _startTime;
    /// <summary>
    /// Null when no end time is known; nothing checks it against StartTime.
    /// </summary>
    private DateTime? _endTime;
    private string _description;
    /// <summary>
    /// Starts empty so AddParameter can append on a new object; the setter may replace it, with
    /// null included.
    /// </summary>
    private List<AlarmParameter> _parameters = new List<AlarmParameter>();
    private string _alarmSeverity;
    private string _alarmType;

    [DataMember]
    public Guid AlarmGUID
    {
      get { return _alarmGUID; }
      set { _alarmGUID = value; }
    }

    [DataMember]
    public int CalraraID
    {
      get { return _calraraID; }
      set { _calraraID = value; }
    }

    [DataMember]
    public string Code
    {
      get { return _code; }
      set { _code = value; }
    }

    [DataMember]
    public DateTime StartTime
    {
      get { return _startTime; }
      set { _startTime = value; }
    }

    [DataMember]
    public DateTime? EndTime
    {
      get { return _endTime; }
      set { _endTime = value; }
    }

    [DataMember]
    public string Description
    {
      get { return _description; }
      set
      {
        // " Low disk \n" is stored as "Low disk": CR and LF are removed and then the ends are
        // trimmed. Null and empty stay as given.
        if (!String.IsNullOrEmpty(value))
          value = (value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim());

        _description = value;
      }
    }

    [DataMember]
    public string AlarmSeverity
    {
      get { return _alarmSeverity; }
      set { _alarmSeverity = value; }
    }

    [DataMember]
    public string AlarmType
    {
      get { return _alarmType; }
      set { _alarmType = value; }
    }

    [DataMember]
    public List<AlarmParameter> Parameters
    {
      get { return _parameters; }
      set { _parameters = value; }
    }

    /// <summary>
    /// Appends in call order without merging duplicate names; Equals walks the list in that order.
    /// </summary>
    public void AddParameter(string parameterName, object parameterValue)
    {
      AlarmParameter parameter = new AlarmParameter();
      parameter.Name = parameterName;
      parameter.Value = parameterValue;

      Parameters.Add(parameter);
    }

    /// <summary>
    /// Matches on Code and on parameters pair by pair, comparing Value through ToString, so 5 and
    /// "5" count as equal. GUID, times, description, severity and type are ignored. A null
    /// parameter Value matches only a null Value.
    /// </summary>
    public Boolean Equals(SoftwareModuleAlarm alarm)
    {
      if (alarm == null) return false;
      // The early exit on a different Code or count keeps the index loop inside both lists. As an
      // overload rather than an override of object.Equals, it is not used by List.Contains or
      // dictionaries, which fall back to reference equality.
      if ((Code != alarm.Code) || (Parameters.Count != alarm.Parameters.Count)) return false;
      for (Int32 i = 0; i < Parameters.Count; i++)
      {
        // Position matters: parameters (A,1),(B,2) against (B,2),(A,1) fail at index 0. Names are
        // compared ordinally and case-sensitively.
        if ((Parameters[i].Name != alarm.Parameters[i].Name) || ((Parameters[i].Value == null ? null : Parameters[i].Value.ToString()) != (alarm.Parameters[i].Value == null ? null : alarm.Parameters[i].Value.ToString()))) return false;
      }

      return true;
    }
  }
}
