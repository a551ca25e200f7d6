/*
 * Describes one parking house alarm with the same shape as the park sign alarm: CalraraID and
 * Code, an AlarmGUID, a start time and an optional end time, a one-line description, severity and
 * type strings, and an ordered parameter list. AddParameter fills the list, and Equals matches two
 * alarms on Code and that list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.ParkingHouse
{
  [Serializable]
  [DataContract]
  public class ParkingHouseAlarm
  {
    private int _calraraID;
    private string _code;
    private Guid _alarmGUID;
    private DateTime _startTime;
    /// <summary>
    /// Null means no end time has been given; no check orders it against StartTime.
    /// </summary>
    private DateTime? _endTime;
    private string _description;
    /// <summary>
    /// Initialized to an empty list so AddParameter works at once; the Parameters setter can
    /// replace the list, with null included.
    /// </summary>
    private List<AlarmParameter> _parameters = new List<AlarmParameter>();
    private string _alarmSeverity;
    private string _alarmType;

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
        // Line breaks are dropped, not turned into spaces, so "Door\r\nopen" is stored as
        // "Dooropen". Null or empty is kept as given.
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
    /// Appends in call order and keeps duplicate names. Equals compares by position, so the call
    /// order decides equality.
    /// </summary>
    public void AddParameter(string parameterName, object parameterValue)
    {
      AlarmParameter parameter = new AlarmParameter();
      parameter.Name = parameterName;
      parameter.Value = parameterValue;

      Parameters.Add(parameter);
    }

    /// <summary>
    /// Two alarms are equal when Code matches and each parameter matches by Name and by
    /// Value.ToString() at the same index. A null Value matches only a null Value. Identity
    /// fields, times and severity are not compared.
    /// </summary>
    public Boolean Equals(ParkingHouseAlarm alarm)
    {
      if (alarm == null) return false;
      // Counts are compared first so the loop can index both lists up to Parameters.Count. As an
      // overload, not an override of object.Equals, it is not used by List.Contains or other
      // default-equality lookups, which compare references.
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
  }
}
