using OmniaServer.DataLayer.V3.Assets;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OmniaServer.DataLayer.V4.Events
{
    /// <summary>
    /// Field mission. MissionId and ISUVehicleId may be null.
    /// </summary>
    [DataContract]
    public class Mission
    {
        /// <summary>
        /// Missione ISU in carico al fornitore
        /// </summary>
        [DataMember]
        public int? MissionId { get; set; }

        /// <summary>
        /// Utente di ISU che ha in carico l'evento
        /// </summary>
        [DataMember]
        public string ISUUserName { get; set; }

        /// <summary>
        /// Vehicle Id di ISU che ha in carico l'evento
        /// </summary>
        [DataMember]
        public int? ISUVehicleId { get; set; }

        [DataMember]
        public MissionStatus Status { get; set; }
    }

    /// <summary>
    /// Mission state at Time, with an optional position and parameters.
    /// </summary>
    [DataContract]
    public class MissionStatus
    {
        [DataMember]
        public string Description { get; set; }

        /// <summary>
        /// Not nullable, so when left unset it holds DateTime.MinValue.
        /// </summary>
        [DataMember]
        public DateTime Time { get; set; }

        [DataMember]
        public GeoInfo CurrentLocation { get; set; }

        /// <summary>
        /// Unlike most lists in these models, this one starts null.
        /// </summary>
        [DataMember]
        public List<MissionStatusParameter> Parameters { get; set; }
    }

    [DataContract]
    public class MissionStatusParameter
    {
        public MissionStatusParameter() { }

        /// <exception cref="ArgumentNullException"/>
        public MissionStatusParameter(string key, string value)
        {
            // Key and Value are required. ProgressId stays 0 unless the three-argument constructor
            // sets it.
            Key = key ?? throw new ArgumentNullException(nameof(key));
            Value = value ?? throw new ArgumentNullException(nameof(value));
        }

        /// <exception cref="ArgumentNullException"/>
        public MissionStatusParameter(string key, string value, int progressId) : this(key, value)
        {
            this.ProgressId = progressId;
        }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// It specifies the mission progress status
        /// </summary>
        [DataMember]
        public int ProgressId { get; set; }
    }
}
