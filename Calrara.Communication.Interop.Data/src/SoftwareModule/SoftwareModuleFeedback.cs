/*
 * Answers a request with its RequestId, a result and a list of software modules. The list stays
 * null until it is set, and the type carries only DataContract, not Serializable.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.SoftwareModule
{
  [DataContract]
  public class SoftwareModuleFeedback
  {
    private Int32 _requestId;
    private FeedbackResultType _result;
    private List<SoftwareModule> _list;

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

    /// <summary>
    /// The list of SoftwareModule is exposed as VariableMessageSignsList. That property name is
    /// also its data-member name, so renaming it changes the contract.
    /// </summary>
    [DataMember]
    public List<SoftwareModule> VariableMessageSignsList
    {
      get { return _list; }
      set { _list = value; }
    }
  }
}
