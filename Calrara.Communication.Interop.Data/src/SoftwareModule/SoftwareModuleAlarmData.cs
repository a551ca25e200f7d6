/*
 * Groups the alarms of one software module, identified by WorkstationName and Code, into a single
 * message. Alarms starts as an empty list and AddAlarm appends to it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.SoftwareModule
{
  [Serializable]
  [DataContract]
  public class SoftwareModuleAlarmData
  {
    private string _workstationName;
    private string _code;
    private List<SoftwareModuleAlarm> _alarms = new List<SoftwareModuleAlarm>();

    [DataMember]
    public string WorkstationName
    {
      get { return _workstationName; }
      set { _workstationName = value; }
    }

    [DataMember]
    public string Code
    {
      get { return _code; }
      set { _code = value; }
    }

    [DataMember]
    public List<SoftwareModuleAlarm> Alarms
    {
      get { return _alarms; }
      set { _alarms = value; }
    }

    public void AddAlarm(SoftwareModuleAlarm alarm)
    {
      // There is no check for null or for an alarm that already appears; each call adds exactly
      // one entry.
      Alarms.Add(alarm);
    }
  }
}
