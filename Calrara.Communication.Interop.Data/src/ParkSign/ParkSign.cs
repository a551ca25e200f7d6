/*
 * Carries one park sign as a data contract: its identity (GUID, CalraraID, Code), descriptive
 * text, a priority, a type tag, optional coordinates, an image string with its name, and two
 * display arrays. Only Description and Type change or check their input; every other property
 * stores what it is given.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.ParkSign
{
  [Serializable]
  [DataContract]
  public class ParkSign
  {
    private Guid _gUID;
    private int _calraraID;
    private string _code;
    private string _description;
    private ObjectPriorityTypes _priority;
    /// <summary>
    /// Starts as SIMULATOR; only the Type setter can change it, and that setter rejects null and
    /// empty input.
    /// </summary>
    private string _type = "SIMULATOR";
    /// <summary>
    /// Latitude and Longitude are nullable, so a sign can be sent without a position; nothing ties
    /// the two together, so one may be set without the other.
    /// </summary>
    private Double? _latitude;
    private Double? _longitude;
    private String _image=null;
    private String _imageName=null;
    /// <summary>
    /// No code here keeps DisplayTypeList and DisplayPositionList the same length, and either may
    /// be null.
    /// </summary>
    private ParkSignDisplayType[] _displayTypeList;
    private System.Drawing.Point[] _displayPositionList;

    [DataMember]
    public Guid GUID
    {
      get { return _gUID; }
      set { _gUID = value; }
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
        // Line breaks are removed, not replaced by spaces, and then the ends are trimmed: "
        // Line1\r\nLine2 \n" becomes "Line1Line2". Null and empty are stored unchanged.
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
        // Null or empty throws. The length check runs on the raw value before upper-casing, so 255
        // characters is the most that is kept, and "led" reads back as "LED". Because DataMember
        // sits on the property, values that arrive through data contract deserialization also pass
        // these checks.
        if (String.IsNullOrEmpty(value))
          throw new Exception("Must be a not empty value!");

        if (value.Length > 255)
          throw new Exception("Type length must be <= 255!");

        _type = value.ToUpperInvariant();
      }
    }

    [DataMember]
    public Double? Latitude
    {
      get { return _latitude; }
      set { _latitude = value; }
    }

    [DataMember]
    public Double? Longitude
    {
      get { return _longitude; }
      set { _longitude = value; }
    }

    [DataMember]
    public String Image
    {
      get { return _image; }
      set { _image = value; }
    }

    [DataMember]
    public String ParkSignImageName
    {
      get { return _imageName; }
      set { _imageName = value; }
    }
    [DataMember]
    public ParkSignDisplayType[] DisplayTypeList
    {
      get { return _displayTypeList; }
      set { _displayTypeList = value; }
    }
    [DataMember]
    public System.Drawing.Point[] DisplayPositionList
    {
      get { return _displayPositionList; }
      set { _displayPositionList = value; }
    }
  }
}
