/*
 * Describes a parking house as a data contract. It holds a Guid, an int id, a code and a
 * description, plus a priority, a type, optional coordinates and two space totals. Description is
 * cleaned to a single trimmed line when set. Type must be non-empty and at most 255 characters,
 * and is stored in upper case. The other properties, including the space counts, keep whatever
 * value is given.
 */
using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data.ParkingHouse
{
    [Serializable(), DataContract()]
    public class ParkingHouse
    {
        #region Private Members
        /// <summary>
        /// Keeps "SIMULATOR" as the type until a valid value is assigned through the Type setter.
        /// </summary>
        string _type = "SIMULATOR";
        private Guid _gUID;
        private int _calraraID;
        private string _code;
        private string _description;
        private ObjectPriorityTypes _priority;
        /// <summary>
        /// Nullable so a parking house without a known position keeps both coordinates null. No
        /// range check is made.
        /// </summary>
        private double? _latitude;
        private double? _longitude;
        /// <summary>
        /// Plain ints with no validation, so negative totals are accepted. No total across the two
        /// counts is computed, and a caller that needs the overall capacity must add them, for
        /// example 40 reserved plus 160 not reserved gives 200.
        /// </summary>
        private int _reservedTotalSpaces;
        private int _notReservedTotalSpaces;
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
                // Skips null and empty values. Otherwise it strips every line break and trims, so
                // "Level 1\r\n" becomes "Level 1".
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
                // Null or empty throws and leaves the previous type in place. So does a length
                // over 255, checked before conversion. An accepted value is upper-cased with the
                // invariant culture, for example "multi-storey" becomes "MULTI-STOREY".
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
        /// <summary>
        /// Total reserved spaces of the parking house
        /// </summary>
        [DataMember()]
        public int ReservedTotalSpaces
        {
            get { return this._reservedTotalSpaces; }
            set { this._reservedTotalSpaces = value; }
        }
        /// <summary>
        /// Total not reserved spaces of the parking house
        /// </summary>
        [DataMember()]
        public int NotReservedTotalSpaces
        {
            get { return this._notReservedTotalSpaces; }
            set { this._notReservedTotalSpaces = value; }
        }
        #endregion
    }
}
