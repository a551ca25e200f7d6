/*
 * Carries one software module as a data contract: the workstation it runs on, its CalraraID and
 * Code, a description, a priority and a type tag. Description flattens line breaks and Type is
 * validated and upper-cased; the other properties store their values unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.SoftwareModule
{
  [Serializable]
  [DataContract]
  public class SoftwareModule
  {
    private string _workstationName;
    private int _calraraID;
    private string _code;
    private string _description;
    ObjectPriorityTypes _priority;
    /// <summary>
    /// The default type is SIMULATOR; the Type setter is the only path that changes it.
    /// </summary>
    private string _type = "SIMULATOR";

    [DataMember]
    public string WorkstationName
    {
      get { return _workstationName; }
      set { _workstationName = value; }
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
    public string Description
    {
      get { return _description; }
      set 
      {
        // CR and LF are removed and the result is trimmed; null and empty pass through unchanged.
        if (!String.IsNullOrEmpty(value))
          value = (value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim());

        _description = value;
      }
    }

    [DataMember]
    public ObjectPriorityTypes Priority
    {
      get { return _priority; }
      set { _priority = value; }
    }

    [DataMember]
    public string Type
    {
      get { return _type; }
      set 
      {
        // Null or empty throws, and a value longer than 255 characters throws before upper-casing.
        // An accepted value is upper-cased, so "svc" is stored as "SVC".
        if (String.IsNullOrEmpty(value))
          throw new Exception("Must be a not empty value!");

        if (value.Length > 255)
          throw new Exception("Type length must be <= 255!");

        _type = value.ToUpperInvariant();
      }
    }
  }
}
