/*
 * Describes one camera as a serializable data contract: identity, network address, mounting, PTZ
 * flag and position, each held in a private field behind a DataMember property. Two setters change
 * what they are given. Description strips line breaks and trims. Type rejects empty or overlong
 * text and stores it upper-cased. Type reads SIMULATOR until it is set.
 */
using System;
using Calrara.Communication.Interop.Data;

namespace Calrara.Communication.Interop.Data.Camera
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContract]
    public class Camera
    {
        #region MEMBERS

        private Guid _gUID;
        private int _omniaID;
        private string _code;
        private string _description;
        private ObjectPriorityTypes _priority;
        private string _iP;
        private string _url;
        private int? _height;
        private bool _pTZ;
        /// <summary>
        /// Nullable, like _height, so an unset position stays null instead of reading as 0,0.
        /// </summary>
        private double? _latitude;
        private double? _longitude;

        #endregion MEMBERS

        #region PROPERTIES

        /// <summary>
        /// Unique Id
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public Guid GUID
        {
            get { return _gUID; }
            set { _gUID = value; }
        }

        /// <summary>
        /// Omnia unique Id
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OmniaID
        {
            get { return _omniaID; }
            set { _omniaID = value; }
        }

        /// <summary>
        /// Code referring to the unit
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Human interpretation of the camera
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return _description; }
            set
            {
                // Null and empty values are stored as given. Any other value loses every CR and LF
                // without a space being inserted, then is trimmed. For example, "Main\r\nGate "
                // becomes "MainGate".
                if (String.IsNullOrEmpty(value) == false)
                {
                    value = value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
                }

                _description = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public ObjectPriorityTypes Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Type
        {
            get { return _type; }
            set
            {
                // Null or empty input throws, so Type can never be cleared once the default is in
                // place. Each throw happens before _type is assigned, so the previous value is
                // kept.
                if(String.IsNullOrEmpty(value) == false )
                {
                    // A 256-character value throws; 255 is the longest accepted length.
                    if(value.Length > 255)
                        throw new Exception("Type length must be <= 255!");
                    // The value is stored upper-cased with the invariant culture, so "dome" reads
                    // back as "DOME" whatever casing the caller used.
                    _type = value.ToUpperInvariant();
                }
                else
                { 
                    throw new Exception("Must be a not empty value!");
                }
            }
        }

        /// <summary>
        /// IP Number for the camera
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string IP
        {
            get { return _iP; }
            set { _iP = value; }
        }

        /// <summary>
        /// Url for the camera
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Url
        {
            get { return _url; }
            set { _url = value; }
        }

        /// <summary>
        /// Height for the camera in meters
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int? Height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Claims if the camera is ptz or static
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool PTZ
        {
            get { return _pTZ; }
            set { _pTZ = value; }
        }

        /// <summary>
        /// Latitude position of the camera
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double? Latitude
        {
            get { return _latitude; }
            set { _latitude = value; }
        }

        /// <summary>
        /// Longitude position of the camera
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public double? Longitude
        {
            get { return _longitude; }
            set { _longitude = value; }
        }

        /// <summary>
        /// Default returned by Type until its setter runs. It is set as a field initializer as each
        /// instance is constructed.
        /// </summary>
        string _type = "SIMULATOR";

        #endregion PROPERTIES

        #region CONSTRUCTORS

        /// <summary>
        /// Empty, because every default comes from the field initializers.
        /// </summary>
        public Camera()
        {
        }

        #endregion CONSTRUCTORS
    }
}
