/*
 * Reports one park sign's state at TimeStamp: the sign's GUID, a status value, and two message
 * columns held as string arrays. Every property stores its value unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.ParkSign
{
  [Serializable]
  [DataContract]
  public class ParkSignStatusData
  {
    private Guid _gUID;
    private ParkSignStatusType _status;
    /// <summary>
    /// The two columns are separate arrays; no code here keeps them the same length, and either may
    /// be null.
    /// </summary>
    private String[] _messageListColumn1;
    private String[] _messageListColumn2;
    /// <summary>
    /// The DateTime has no fixed Kind here, so readers cannot assume it is UTC or local time.
    /// </summary>
    private DateTime _timeStamp;

    [DataMember]
    public Guid GUID
    {
      get { return _gUID; }
      set { _gUID = value; }
    }

    [DataMember]
    public ParkSignStatusType Status
    {
      get { return _status; }
      set { _status = value; }
    }

    [DataMember]
    public String[] MessageListColumn1
    {
      get { return _messageListColumn1; }
      set { _messageListColumn1 = value; }
    }

    [DataMember]
    public String[] MessageListColumn2
    {
      get { return _messageListColumn2; }
      set { _messageListColumn2 = value; }
    }

    [DataMember]
    public DateTime TimeStamp
    {
      get { return _timeStamp; }
      set { _timeStamp = value; }
    }
  }
}
