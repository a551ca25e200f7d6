/*
 * Describes one alarm raised by a park sign: the sign (CalraraID, Code), the alarm's own
 * AlarmGUID, a start time and an optional end time, a one-line description, severity and type
 * strings, and an ordered list of named parameters. AddParameter appends to that list, and Equals
 * uses Code plus the list to match two alarms.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.ParkSign
{
  [Serializable]
  [DataContract]
  public class ParkSignAlarm
  {
    private int _calraraID;
    private string _code;
    private Guid _alarmGUID;
    private DateTime _startTime;
    /// <summary>
    /// A null EndTime is the only way this type shows an alarm without an end time; nothing checks
    /// that it falls after StartTime.
    /// </summary>
    private DateTime? _endTime;
    private string _description;
    /// <summary>
    /// Starts as an empty list so AddParameter works on a new object; the Parameters setter can
    /// replace it, with null included.
    /// </summary>
    private List<AlarmParameter> _parameters=new List<AlarmParameter>();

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
    public Guid AlarmGUID
    {
      get { return _alarmGUID; }
      set { _alarmGUID = value; }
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
        // CR and LF are removed and the result is trimmed, so "Fan\r\nstop " is stored as
        // "Fanstop". Null and empty are kept as given.
        if (!String.IsNullOrEmpty(value))
          value = (value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim());

        _description = value;
      }
    }

    [DataMember]
    public List<AlarmParameter> Parameters
    {
      get { return _parameters; }
      set { _parameters = value; }
    }

    /// <summary>
    /// Appends in call order and keeps duplicate names. The order matters to Equals, because Equals
    /// compares the parameters by index.
    /// </summary>
    public void AddParameter(string parameterName, object parameterValue)
    {
      AlarmParameter parameter = new AlarmParameter();
      parameter.Name = parameterName;
      parameter.Value = parameterValue;

      Parameters.Add(parameter);
    }

    /// <summary>
    /// Compares Code and then the parameters index by index using ToString on each Value; a null
    /// Value matches only a null Value. GUID, times, description, severity and type do not take part.
    /// </summary>
    public Boolean Equals(ParkSignAlarm alarm)
    {
      if (alarm == null) return false;
      // Matching is order-sensitive: [(A,1),(B,2)] and [(B,2),(A,1)] have equal counts but fail at
      // index 0. Names compare ordinally and case-sensitively. This is an overload and does not
      // override object.Equals, so List.Contains and any variable typed as object still compare by
      // reference.
      if ((Code == alarm.Code) && (Parameters.Count == alarm.Parameters.Count))
      {
        for (Int32 i = 0; i < Parameters.Count; i++)
        {
          if ((Parameters[i].Name != alarm.Parameters[i].Name) || ((Parameters[i].Value == null ? null : Parameters[i].Value.ToString()) != (alarm.Parameters[i].Value == null ? null : alarm.Parameters[i].Value.ToString()))) return false;
        }
        return true;
      }
      else
      {
        return false;
      }
    }

    private string _alarmSeverity;
    [DataMember]
    public string AlarmSeverity
    {
      get { return _alarmSeverity; }
      set { _alarmSeverity = value; }
    }

    private string _alarmType;
    [DataMember]
    public string AlarmType
    {
      get { return _alarmType; }
      set { _alarmType = value; }
    }
  }
}
