/*
 * Describes one environment sensor as a data contract: a Guid, an int id, a code, a cleaned
 * one-line description, a priority, an upper-cased type and optional coordinates. The Description
 * and Type setters normalize or check their input. Every other property stores its value
 * unchanged.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.EnvironmentSensor
{
    [Serializable(), DataContract()]
    public class EnvironmentSensor
    {
        #region Private Members
        /// <summary>
        /// Starts as "SIMULATOR" and keeps that value until the Type setter accepts a new one.
        /// </summary>
        string _type = "SIMULATOR";
        private Guid _gUID;
        private int _calraraID;
        private string _code;
        private string _description;
        private ObjectPriorityTypes _priority;
        /// <summary>
        /// Nullable, so a sensor can have no position: both coordinates stay null until set, and
        /// neither depends on the other.
        /// </summary>
        private double? _latitude;
        private double? _longitude;
        #endregion

        #region Public Properties
        /// <summary>
        /// Global Unique Identifier
        /// </summary>
        [DataMember()]
        public Guid GUID
        {
            get { return this._gUID; }
            set { this._gUID = value; }
        }
        /// <summary>
        /// ID internally used by NMS
        /// </summary>
        [DataMember()]
        public int CalraraID
        {
            get { return this._calraraID; }
            set { this._calraraID = value; }
        }
        /// <summary>
        /// Alphanumeric Fully Qualified Device code in the form of
        /// _AREANAME_-_NUMERIC-CD_-_DEVNAME_-_STRING-CD_
        /// </summary>
        [DataMember()]
        public string Code
        {
            get { return this._code; }
            set { this._code = value; }
        }
        /// <summary>
        /// Device Description
        /// </summary>
        [DataMember()]
        public string Description
        {
            get { return this._description; }
            set
            {
                // Null and empty pass through unchanged. Otherwise every CR and LF is removed and
                // the ends are trimmed, for example "  Pump A\r\nnorth " becomes "Pump Anorth";
                // the two lines join with no space between them.
                if (!string.IsNullOrEmpty(value))
                {
                    value = value.Replace("\r\n", "").Replace("\n", "").Replace("\r", "").Trim();
                }
                this._description = value;
            }
        }
        /// <summary>
        /// Device Priority for replication/synchronization
        /// </summary>
        [DataMember()]
        public ObjectPriorityTypes Priority
        {
            get { return this._priority; }
            set { this._priority = value; }
        }
        /// <summary>
        /// Device PIA Type Definition CalraraDefines, not used for simulators.
        /// </summary>
        [DataMember()]
        public string Type
        {
            get
            {
                return _type;
            }
            set
            {
                // Null or empty throws, so Type can never be cleared once set; the exceptions are
                // plain System.Exception, not ArgumentException.
                if (!string.IsNullOrEmpty(value))
                {
                    // The length is checked before upper-casing: 255 characters are accepted and
                    // 256 are rejected. A serializer that assigns this data member runs the same
                    // checks.
                    if (value.Length > 255)
                    {
                        throw new Exception("Type length must be <= 255!");
                    }
                    // Upper-cases with the invariant culture, so "sim-a" is stored as "SIM-A" on
                    // any machine, whatever its locale.
                    this._type = value.ToUpperInvariant();
                }
                else
                {
                    throw new Exception("Must be a not empty value!");
                }
            }
        }
        /// <summary>
        /// Device Latitude
        /// </summary>
        [DataMember()]
        public double? Latitude
        {
            get { return this._latitude; }
            set { this._latitude = value; }
        }
        /// <summary>
        /// Device Longitude
        /// </summary>
        [DataMember()]
        public double? Longitude
        {
            get { return this._longitude; }
            set { this._longitude = value; }
        }
        #endregion
    }
}
