using System.Collections.Generic;

namespace Calrara.Server.Services
{
    /// <summary>
    /// ITS messages exchanged with vehicles and applications by the VehicleService API: each holds
    /// one UPER-encoded ITS PDU (CAM, DENM).
    /// </summary>
    public class ItsPduMessageList : List<ItsPduMessage>
    {
    }

    public class ItsPduMessage
    {
        /// <summary>The PER-encoded PDU.</summary>
        public byte[] ItsPduPayload { get; set; }

        /// <summary>Milliseconds since 2004-01-01 (TimestampIts) of the event's reference.</summary>
        public long ReferenceTime { get; set; }

        /// <summary>Milliseconds since 2004-01-01 (TimestampIts) of the event's detection.</summary>
        public long DetectionTime { get; set; }

        /// <summary>The DENM action the PDU belongs to.</summary>
        public ActionID ActionID { get; set; }
    }

    /// <summary>
    /// Identifies a DENM event: the originating station and its sequence number.
    /// </summary>
    public class ActionID
    {
        public int StationID { get; set; }
        public int SequenceNumber { get; set; }
    }
}
