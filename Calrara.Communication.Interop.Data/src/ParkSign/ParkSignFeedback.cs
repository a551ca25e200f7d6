/*
 * Answers a request with its RequestId, a FeedbackResultType result and a list of park signs.
 * Unlike the other park sign types it carries only DataContract, not Serializable, and the list
 * stays null until it is set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.ParkSign
{
  [DataContract]
  public class ParkSignFeedback
  {
    private Int32 _requestId;
    private FeedbackResultType _result;
    private List<ParkSign> _list;

    [DataMember]
    public Int32 RequestId
    {
      get { return _requestId; }
      set { _requestId = value; }
    }

    [DataMember]
    public FeedbackResultType Result
    {
      get { return _result; }
      set { _result = value; }
    }

    [DataMember]
    public List<ParkSign> ParkSignsList
    {
      get { return _list; }
      set { _list = value; }
    }
  }
}
