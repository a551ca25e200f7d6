/*
 * Reports one software module's status, keyed by WorkstationName and Code, together with the
 * TimeStamp it refers to. Every property stores its value unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.SoftwareModule
{
  [Serializable]
  [DataContract]
  public class SoftwareModuleStatusData
  {
    private string _workstationName;
    private string _code;
    private SoftwareModuleStatusType _status;
    /// <summary>
    /// The DateTime has no fixed Kind, and the type does not say whether it is UTC or local.
    /// </summary>
    private DateTime _timeStamp;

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
    public SoftwareModuleStatusType Status
    {
      get { return _status; }
      set { _status = value; }
    }

    [DataMember]
    public DateTime TimeStamp
    {
      get { return _timeStamp; }
      set { _timeStamp = value; }
    }
  }
}
