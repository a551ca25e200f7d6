/*
 * Carries one event record as a flat set of public properties with no behaviour of its own.
 * Optional times and identifiers use nullable types, so an absent value stays null rather than
 * defaulting to zero or DateTime.MinValue.
 */
using System;

namespace Calrara.Server.Managers.Dto
{
    public class EventsDto
    {
        public int eventInstanceId { get; set; }
        public string eventCode { get; set; }
        public string eventTitle { get; set; }
        public int eventThirdPartyAgencyId { get; set; }
        /// <summary>
        /// Null here or in validTo means no value was set.
        /// </summary>
        public DateTime? validFrom { get; set; }
        public DateTime? validTo { get; set; }
        public DateTime updateTime { get; set; }
        public DateTime? startTime { get; set; }
        public DateTime? stopTime { get; set; }
        public int severity { get; set; }
        public string SourceProcessor { get; set; }
        public string status { get; set; }
        public int valid { get; set; }
        public string streetName { get; set; }
        public float x { get; set; }
        public float y { get; set; }
        public int? arcId { get; set; }
        public bool? onBothDir { get; set; }
        public int published { get; set; }
        public int TypeId { get; set; }
        public string TypeDescription { get; set; }
        public int SubTypeId { get; set; }
        public string SubTypeDescription { get; set; }
        public string CreatorUsername { get; set; }
        public string ValidatorUsername { get; set; }
        public int? CreatorUserId { get; set; }
        public int? ValidatorUserId { get; set; }     
        /// <summary>
        /// This is a separate property from eventThirdPartyAgencyId above, and each holds its own
        /// value, because C# names are case-sensitive.
        /// </summary>
        public int EventThirdPartyAgencyId { get; set; }
    }
}
