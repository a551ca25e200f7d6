/*
 * Carries one area as a serializable data contract. Identity and text values sit in private fields
 * behind properties, while coordinate, vehicle and alarm lists are auto-properties. Every property
 * is a DataMember, so each one travels when the object is serialized.
 */
using System;
using System.Collections.Generic;

namespace Calrara.Communication.Interop.Data.Area
{
    [System.Serializable]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class Area
    {
        #region MEMBERS

        private Guid _gUID;
        private string _code;
        private string _description;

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
        /// Code referring to the unit
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Human interpretation of the area
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }

        /// <summary>
        /// Unlike the field-backed properties above, these auto-property lists start as null. A
        /// caller must assign a list before adding to it. Nothing here keeps Latitude and Longitude
        /// the same length.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<double> Latitude { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<double> Longitude { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<string> Vehicles { get; set; }

        [System.Runtime.Serialization.DataMemberAttribute()]
        public List<Int32> Alarms { get; set; }

        #endregion PROPERTIES
    }
}
