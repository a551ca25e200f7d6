/*
 * Groups the alarms for one park sign, identified by GUID, into a single message; Alarms starts
 * empty and AddAlarm appends to it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.ParkSign
{
  [Serializable]
  [DataContract]
  public class ParkSignAlarmData
  {
    private Guid _gUID;
    private List<ParkSignAlarm> _alarms = new List<ParkSignAlarm>();

    [DataMember]
    public Guid GUID
    {
      get { return _gUID; }
      set { _gUID = value; }
    }

    [DataMember]
    public List<ParkSignAlarm> Alarms
    {
      get { return _alarms; }
      set { _alarms = value; }
    }

    public void AddAlarm(ParkSignAlarm alarm)
    {
      // Appends without checking for null or for an alarm that Equals one already present.
      Alarms.Add(alarm);
    }
  }
}
