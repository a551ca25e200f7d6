using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.VariableMessageSign
{
    /// <summary>
    /// Class that represents a Variable Message Sign Unit
    /// </summary>
    [Serializable, DataContract]
    public class VariableMessageSign
    {
        #region member variables
        /// <summary>
        /// Class field - GUID
        /// </summary>
        private Guid _gUID;

        /// <summary>
        /// Class field - Calrara Id
        /// </summary>
        private int _calraraID;

        /// <summary>
        /// Class field - Code
        /// </summary>
        private string _code;

        /// <summary>
        /// Class field - Description
        /// </summary>
        private string _description;

        /// <summary>
        /// Class field - Priority
        /// </summary>
        private ObjectPriorityTypes _priority;

        /// <summary>
        /// Class field - Type
        /// </summary>
        private string _type = "SIMULATOR";

        /// <summary>
        /// Class field - Ip
        /// </summary>
        private string _iP;

        /// <summary>
        /// Class field - Url
        /// </summary>
        private string _url;

        /// <summary>
        /// Class field - PanelWidth
        /// </summary>
        private int? _panelWidth;

        /// <summary>
        /// Class field - PanelHeight
        /// </summary>
        private int? _panelHeight;

        /// <summary>
        /// Class field - Latitude
        /// </summary>
        private double? _latitude;

        /// <summary>
        /// Class field - Longitude
        /// </summary>
        private double? _longitude;
        #endregion // member variables

        #region properties
        /// <summary>
        /// Property for the GUID field
        /// </summary>
        /// <value>GUID</value>
        [DataMember]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }

        /// <summary>
        /// Property for the CalraraID field
        /// </summary>
        /// <value>CalraraID</value>
        [DataMember]
        public int CalraraID
        {
            get { return _calraraID; }
            set { _calraraID = value; }
        }

        /// <summary>
        /// Property for the Code field
        /// </summary>
        /// <value>Code</value>
        [DataMember]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Property for the Description field
        /// </summary>
        /// <value>Description</value>
        [DataMember]
        public string Description
        {
            get { return _description; }
            // Line breaks are removed without inserting a space, so "A\nB " becomes "AB". Null and
            // empty values are stored unchanged.
            set { if (!string.IsNullOrEmpty(value)) value = value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim(); _description = value; }
        }

        /// <summary>
        /// Property for the Priority field
        /// </summary>
        /// <value>Priority</value>
        [DataMember]
        public ObjectPriorityTypes Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        /// <summary>
        /// Property for the Type field
        /// </summary>
        /// <value>Type</value>
        [DataMember]
        public string Type
        {
            // "SIMULATOR" is set by the initializer only for instances built in code.
            // DataContractSerializer skips initializers, so a message that omits Type leaves this
            // null.
            get { return _type; }
            // Null, empty and anything over 255 characters throw; any other value is stored
            // upper-cased with the invariant culture. Because the setter runs during
            // deserialization, an incoming message with a bad Type fails to deserialize.
            set { if (!string.IsNullOrEmpty(value)) { if (value.Length > 255) throw new Exception("Type length must be <= 255!"); _type = value.ToUpperInvariant(); } else { throw new Exception("Must be a not empty value!"); } }
        }

        /// <summary>
        /// Property for the Ip field
        /// </summary>
        /// <value>Ip</value>
        [DataMember]
        public string IP
        {
            get { return _iP; }
            set { _iP = value; }
        }

        /// <summary>
        /// Property for the Url field
        /// </summary>
        /// <value>Url</value>
        [DataMember]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// Property for the PanelWidth field
        /// </summary>
        /// <value>PanelWidth</value>
        [DataMember]
        public int? PanelWidth
        {
            // Panel size is nullable, and width and height are set independently; no check ties
            // them together or keeps them positive.
            get { return _panelWidth; }
            set { _panelWidth = value; }
        }

        /// <summary>
        /// Property for the PanelHeight field
        /// </summary>
        /// <value>PanelHeight</value>
        [DataMember]
        public int? PanelHeight
        {
            get { return _panelHeight; }
            set { _panelHeight = value; }
        }

        /// <summary>
        /// Property for the Latitude field
        /// </summary>
        /// <value>Latitude</value>
        [DataMember]
        public double? Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }

        /// <summary>
        /// Property for the Longitude field
        /// </summary>
        /// <value>Longitude</value>
        [DataMember]
        public double? Longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }
        #endregion // properties
    }
}
