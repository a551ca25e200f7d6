/*
 * Carries one priority request, for example a vehicle's request at a signal group, for JSON
 * output. The raw ArrivalTime and the short offset fields are hidden from serialization. Computed
 * string properties take over their JSON names instead. Each offset is a number of seconds added
 * to ArrivalTime, and the result is written as a UTC round-trip ("o") timestamp.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Calrara.Server.Controllers.V4
{
    public class PriorityRequestDto
    {
        public PriorityRequestDto()
        {
        }

        public Guid? MovementGuid { get; set; }

        public Guid? ControllerGuid { get; set; }

        public short? SignalGroupProgressID { get; set; }

        public string RouteExternalCode { get; set; }

        public string Trip { get; set; }

        public string Vehicle { get; set; }

        public int? Weight { get; set; }

        /// <summary>
        /// Hidden so that JSON gets only the UTC string from ArrivalTimeIso under this name.
        /// ToUniversalTime treats an Unspecified-kind value as local time.
        /// </summary>
        [JsonIgnore]
        public DateTime? ArrivalTime { get; set; }

        [JsonProperty("ArrivalTime")]
        public string ArrivalTimeIso => ArrivalTime?.ToUniversalTime().ToString("o");

        /// <summary>
        /// This and the following short fields are offsets in seconds from ArrivalTime, so they can
        /// reach about ±9.1 hours (±32767 s).
        /// </summary>
        [JsonIgnore]
        public short? FirstArrivalPrediction { get; set; }

        [JsonIgnore]
        public short? FirstPredictionAt { get; set; }

        [JsonIgnore]
        public short? FirstGreenStart { get; set; }

        [JsonIgnore]
        public short? FirstGreenEnd { get; set; }

        [JsonIgnore]
        public short? CrossingGreenStart { get; set; }

        [JsonIgnore]
        public short? CrossingGreenEnd { get; set; }

        [JsonIgnore]
        public short? CrossingTime { get; set; }

        [JsonIgnore]
        public short? CrossingConfirmation { get; set; }

        /// <summary>
        /// Null when either the offset or ArrivalTime is null. For example, an ArrivalTime of
        /// 10:00:00 UTC with an offset of -15 gives 09:59:45 UTC. The other Dt properties below
        /// follow the same rule for their own fields.
        /// </summary>
        [JsonProperty("FirstArrivalPrediction")]
        public string FirstArrivalPredictionDt => FirstArrivalPrediction == null || ArrivalTime == null ? null : ArrivalTime.Value.AddSeconds((double)FirstArrivalPrediction.GetValueOrDefault()).ToUniversalTime().ToString("o");

        [JsonProperty("FirstPredictionAt")]
        public string FirstPredictionAtDt => FirstPredictionAt == null || ArrivalTime == null ? null: ArrivalTime.Value.AddSeconds((double)FirstPredictionAt.GetValueOrDefault()).ToUniversalTime().ToString("o");

        [JsonProperty("FirstGreenStart")]
        public string FirstGreenStartDt => FirstGreenStart == null || ArrivalTime == null ? null : ArrivalTime.Value.AddSeconds((double)FirstGreenStart.GetValueOrDefault()).ToUniversalTime().ToString("o");

        [JsonProperty("FirstGreenEnd")]
        public string FirstGreenEndDt => FirstGreenEnd == null || ArrivalTime == null ? null : ArrivalTime.Value.AddSeconds((double)FirstGreenEnd.GetValueOrDefault()).ToUniversalTime().ToString("o");

        [JsonProperty("CrossingGreenStart")]
        public string CrossingGreenStartDt => CrossingGreenStart == null || ArrivalTime == null ? null : ArrivalTime.Value.AddSeconds((double)CrossingGreenStart.GetValueOrDefault()).ToUniversalTime().ToString("o");

        [JsonProperty("CrossingGreenEnd")]
        public string CrossingGreenEndDt => CrossingGreenEnd == null || ArrivalTime == null ? null : ArrivalTime.Value.AddSeconds((double)CrossingGreenEnd.GetValueOrDefault()).ToUniversalTime().ToString("o");

        [JsonProperty("CrossingTime")]
        public string CrossingTimeDt => CrossingTime == null || ArrivalTime == null ? null : ArrivalTime.Value.AddSeconds((double)CrossingTime.GetValueOrDefault()).ToUniversalTime().ToString("o");

        [JsonProperty("CrossingConfirmation")]
        public string CrossingConfirmationDt => CrossingConfirmation == null || ArrivalTime == null ? null : ArrivalTime.Value.AddSeconds((double)CrossingConfirmation.GetValueOrDefault()).ToUniversalTime().ToString("o");

        /// <summary>
        /// From here on the fields are serialized as they are, under their own names.
        /// </summary>
        public int? WaitingTime { get; set; }

        public int? PredictionsNumber { get; set; }

        public int? ArrivalTimeAdjustment { get; set; }

        public int? PollingPeriod { get; set; }

        public byte? JumpAhead { get; set; }

        public byte? JumpBack { get; set; }

        public int? VehicleID { get; set; }

        public string ControllerExternalCode { get; set; }

        public string MovementExternalCode { get; set; }

        public string SignalGroupExternalCode { get; set; }
    }
}
