/*
 * Describes one licence-plate reading unit as a data contract: a Guid, an int id, a code, a
 * description, a priority, a type, an IP, a URL and optional coordinates. The Description setter
 * flattens text to one line. The Type setter rejects empty or overlong values and upper-cases the
 * rest. All other setters store values as given.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.LprUnit
{
    [Serializable(), DataContract()]
    public class LprUnit
    {
        #region Private Members
        /// <summary>
        /// Defaults to "SIMULATOR" until the Type setter replaces it.
        /// </summary>
        string _type = "SIMULATOR";
        private Guid _gUID;
        private int _calraraID;
        private string _code;
        private string _description;
        private ObjectPriorityTypes _priority;
        /// <summary>
        /// IP and Url are kept as plain strings; their setters store any text, including null,
        /// without parsing it.
        /// </summary>
        private string _iP;
        private string _url;
        private double? _latitude;
        private double? _longitude;
        #endregion

        #region Public Properties
        
        [DataMember()]
        public Guid GUID
        {
            get { return this._gUID; }
            set { this._gUID = value; }
        }
        
        [DataMember()]
        public int CalraraID
        {
            get { return this._calraraID; }
            set { this._calraraID = value; }
        }
        
        [DataMember()]
        public string Code
        {
            get { return this._code; }
            set { this._code = value; }
        }
        
        [DataMember()]
        public string Description
        {
            get { return this._description; }
            set
            {
                // Removes all CR and LF characters, then trims. For example, "Gate 3\nexit "
                // becomes "Gate 3exit". Null or empty is stored as given.
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
                }
                this._description = value;
            }
        }
        
        [DataMember()]
        public ObjectPriorityTypes Priority
        {
            get { return this._priority; }
            set { this._priority = value; }
        }
        
        [DataMember()]
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                // An empty or null value throws, so the current type is kept. A value of more than
                // 255 characters also throws. Valid values are stored upper-cased with the
                // invariant culture, for example "lpr" becomes "LPR".
                if (!string.IsNullOrEmpty(value))
                {
                    if (value.Length > 255)
                    {
                        throw new Exception("Type length must be <= 255!");
                    }
                    this._type = value.ToUpperInvariant();
                }
                else
                {
                    throw new Exception("Must be a not empty value!");
                }
            }
        }
        
        [DataMember()]
        public string IP
        {
            get { return this._iP; }
            set { this._iP = value; }
        }
        
        [DataMember()]
        public string Url
        {
            get { return this._url; }
            set { this._url = value; }
        }
        
        [DataMember()]
        public double? Latitude
        {
            get { return this._latitude; }
            set { this._latitude = value; }
        }
        
        [DataMember()]
        public double? Longitude
        {
            get { return this._longitude; }
            set { this._longitude = value; }
        }
        #endregion
    }
}
