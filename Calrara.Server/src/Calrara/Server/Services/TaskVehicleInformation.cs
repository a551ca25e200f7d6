/*
 * Holds the vehicle service data in memory and writes its logs. Predictions, road events, last
 * vehicle positions and priority requests each live in a dictionary, and the methods here lock
 * that dictionary on itself before changing it, so API threads can call in at any time. Calls that
 * log only enqueue timestamped lines; Work, run by the task, drains the queue and appends the
 * lines to one file per log name and day. GetEncoded turns a stored prediction into the mobile
 * frame and judges its freshness against PredictionValidity.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Calrara.Server.OmniaIP;

namespace Calrara.Server.Services
{
    /// <summary>Vehicle position reported by a vehicle, a CAM or a DENM client.</summary>
    public class VehicleLocation
    {
        public string deviceId;
        public string clientIpAddress;
        public EVehicleTypes VehicleTypeID;
        public float latitude;
        public float longitude;
        public float altitude;
        public float heading;
        /// <summary>
        /// Stays -1 unless a caller sets it; the entries built by AskBusPrio keep -1.
        /// </summary>
        public float speed = -1;
        /// <summary>
        /// Local time when the object was built, not the time the position was measured.
        /// </summary>
        public DateTime time = DateTime.Now;
    }

    /// <summary>A road event (from a DENM): kept until it expires or is terminated.</summary>
    public class TrafficEvent
    {
        public DateTime DetectionTime;
        public DateTime ReferenceTime;
        /// <summary>
        /// Null means the event never expires by time; it leaves the store only when a terminated
        /// copy of it arrives in AddTrafficEvents.
        /// </summary>
        public DateTime? ExpirationTime;
        public int StationType;
        public int StationID;
        public int SequenceNumber;
        public double Latitude;
        public double Longitude;
        public int CauseCode;
        public int SubCauseCode;
        /// <summary>null: active; 0 cancelled, 1 negated.</summary>
        public long? Termination;
    }

    /// <summary>Signal prediction of one intersection as posted by the prediction service.</summary>
    [Newtonsoft.Json.JsonObject(Title = "prediction")]
    public class Prediction
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "intersectionId")]
        public int IntersectionId { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "timestampPredictionCreated")]
        public long TimestampPredictionCreated { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "prediction")]
        public string Data { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "loCode")]
        public string LocationCode { get; set; }
    }

    public class PredictionList : List<Prediction>
    {
    }

    /// <summary>A prediction in the mobile SPaT frame: fixed head, then marker time and encoded SPaT.</summary>
    public class MobilePrediction
    {
        public class MobileHead
        {
            public int Version;
            public long IntersectionId;
            /// <summary>1: the prediction is fresh, 0: older than the validity period.</summary>
            public int State;
            /// <summary>Server time, ms since 1970 UTC.</summary>
            public long ServerTime;
            /// <summary>Length of the bytes EncodedSpat stands for.</summary>
            public int Payload;
        }

        public class MobileBody
        {
            /// <summary>
            /// Set from the prediction's TimestampPredictionCreated, in the same milliseconds since
            /// 1970 as ServerTime.
            /// </summary>
            public long MarkerTime;
            /// <summary>The prediction as posted (base64).</summary>
            public string EncodedSpat;
        }

        public MobileHead Head;
        public MobileBody Body;
    }

    /// <summary>
    /// Vehicle information (OmniaCoreService.taskVehicleInformation): signal predictions per location
    /// code and intersection, vehicle traces, road events and bus priority requests of the vehicle
    /// service API. Car data, SPaT and trace logs are written by the task's own thread to
    /// &lt;working folder&gt;VehicleService\.
    /// </summary>
    public partial class TaskVehicleInformation : OmniaCoreTask
    {
        /// <summary>
        /// Keyed by Key(locationCode, intersectionId), so each intersection holds one prediction
        /// and the last one posted wins.
        /// </summary>
        private readonly Dictionary<string, Prediction> m_predictions = new Dictionary<string, Prediction>();
        /// <summary>
        /// Keyed by "StationID/SequenceNumber", for example "42/3", so a repeat of the same event
        /// replaces the stored one.
        /// </summary>
        private readonly Dictionary<string, TrafficEvent> m_events = new Dictionary<string, TrafficEvent>();
        /// <summary>
        /// Latest position per deviceId, with null ids sharing the "" key. It is public, and
        /// AddVehicleTrace locks it on itself while writing.
        /// </summary>
        public readonly Dictionary<string, VehicleLocation> LastLocations = new Dictionary<string, VehicleLocation>();
        /// <summary>
        /// One entry per vehicle id. A new request replaces the previous one, and no method here
        /// removes entries.
        /// </summary>
        public readonly Dictionary<uint, VehicleLocation> PriorityRequests = new Dictionary<uint, VehicleLocation>();
        /// <summary>
        /// Pairs of a file name stem and a timestamped line; Log fills the queue from any thread
        /// and Work empties it.
        /// </summary>
        private readonly Queue<KeyValuePair<string, string>> m_logLines = new Queue<KeyValuePair<string, string>>();

        /// <summary>Seconds a prediction stays fresh (MobilePrediction State 1).</summary>
        public int PredictionValidity = 60;

        public TaskVehicleInformation(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
        }

        public override string TaskName { get { return "Vehicle Information"; } }

        public override string AdditionalInfo
        {
            get { lock (m_predictions) return m_predictions.Count + " predictions, " + LastLocations.Count + " vehicles"; }
        }

        protected override void OnStart()
        {
            // GetKey with a default writes 60 into the registry when the value is missing, so the
            // setting shows up there after the first start. A non-numeric value makes Convert
            // throw here.
            PredictionValidity = Convert.ToInt32(Util.OmniaRegistry.Instance.GetKey(father.ServiceName + "\\" + TaskName, "PredictionValidity", 60));
        }

        private static string Key(string locationCode, object intersectionId)
        {
            // Lowercases the location and appends the id's string form: ("ABC", 7) gives "abc/7",
            // and a null location gives "/7". m_predictions and m_states both use this key format.
            return (locationCode ?? "").ToLowerInvariant() + "/" + intersectionId;
        }

        private void Log(string file, string line)
        {
            // The timestamp is taken at enqueue time, so a line keeps the moment it was logged
            // even if Work writes it much later.
            lock (m_logLines)
                m_logLines.Enqueue(new KeyValuePair<string, string>(file, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff ") + line));
        }

        public override void Work()
        {
            OmniaMsgHeader msg;
            // No message type is handled, so anything in the inbox is drained and reported.
            while ((msg = ReadInbox()) != null)
                Warning("Unexpected msg type " + msg.bClass + "." + msg.bType);

            List<KeyValuePair<string, string>> lines;
            // Swaps out the whole queue under the lock and writes afterwards, so threads that log
            // never wait on disk I/O.
            lock (m_logLines)
            {
                lines = m_logLines.ToList();
                m_logLines.Clear();
            }
            if (lines.Count == 0)
                return;
            try
            {
                string dir = Path.Combine(OmniaService.GetWorkingFolder(), "VehicleService");
                Directory.CreateDirectory(dir);
                // Writes one file per stem and day, named stem_yyyyMMdd.log. The day comes from
                // the write time, so a line logged just before midnight can land in the next day's
                // file.
                foreach (var g in lines.GroupBy(l => l.Key))
                    File.AppendAllLines(Path.Combine(dir, g.Key + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log"), g.Select(l => l.Value));
            }
            catch (Exception ex)
            {
                // The drained lines are not put back in the queue, so after a failed write they
                // are missing from the files.
                Error("unable to write the vehicle service logs", ex);
            }
        }

        public void AddCarData(string content)
        {
            Log("cardata", content);
        }

        public void LogSPAT(string locationCode, string content)
        {
            // Only the letters, digits and underscores of the location are kept: "A-1 b" gives
            // "spat_A1b", and a null location gives "spat_".
            Log("spat_" + string.Concat((locationCode ?? "").Where(c => char.IsLetterOrDigit(c) || c == '_')), content);
        }

        public void AddVehicleTrace(VehicleLocation location)
        {
            // Devices with a null deviceId are stored under "", so they overwrite one another.
            lock (LastLocations)
                LastLocations[location.deviceId ?? ""] = location;
            // Semicolon-separated fields: device, type, latitude, longitude, heading, speed and
            // client address; the numbers use the default string form of float.
            Log("traces", location.deviceId + ";" + location.VehicleTypeID + ";" + location.latitude + ";" + location.longitude + ";" + location.heading + ";" + location.speed + ";" + location.clientIpAddress);
        }

        /// <summary>Priority request of a bus or emergency vehicle; position in 1e-7 degrees, heading in 0.1 degrees.</summary>
        public void AskBusPrio(uint vehicleID, int latitude, int longitude, int heading)
        {
            // Example: latitude 451234567 becomes about 45.1234567 degrees, and heading 905
            // becomes 90.5. A float keeps about seven significant digits, so the stored
            // coordinates are rounded.
            lock (PriorityRequests)
                PriorityRequests[vehicleID] = new VehicleLocation { deviceId = vehicleID.ToString(), latitude = latitude * 1e-7f, longitude = longitude * 1e-7f, heading = heading / 10f };
            // The log text is computed in double, so it can show more digits than the stored float
            // values.
            Info("priority request from vehicle " + vehicleID + " at " + latitude * 1e-7 + "," + longitude * 1e-7);
        }

        public void AddPrediction(int intersectionId, long timestampPredictionCreated, string prediction, string locationCode)
        {
            // Replaces any earlier prediction for the same location and intersection, whatever its
            // timestamp.
            lock (m_predictions)
                m_predictions[Key(locationCode, intersectionId)] = new Prediction { IntersectionId = intersectionId, TimestampPredictionCreated = timestampPredictionCreated, Data = prediction, LocationCode = locationCode };
        }

        public PredictionList Get(ArrayList intersectionIds, string locationCode)
        {
            PredictionList list = new PredictionList();
            // Ids with no stored prediction are skipped. The list follows the order of
            // intersectionIds, and an id given twice appears twice.
            lock (m_predictions)
                foreach (object id in intersectionIds)
                    if (m_predictions.TryGetValue(Key(locationCode, id), out Prediction p))
                        list.Add(p);
            return list;
        }

        public MobilePrediction GetEncoded(int intersectionId, string locationCode)
        {
            Prediction p;
            // Returns null when nothing is stored under this key. Only the lookup is locked; p is
            // used after the lock is released.
            lock (m_predictions)
                if (!m_predictions.TryGetValue(Key(locationCode, intersectionId), out p))
                    return null;
            // Milliseconds since 1970 UTC, the scale in which TimestampPredictionCreated is
            // compared.
            long now = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds;
            // State example with PredictionValidity 60: a prediction created 59000 ms ago is fresh
            // (1), and one created 61000 ms ago gets 0. Payload decodes Data, so Data that is not
            // base64 makes Convert.FromBase64String throw.
            return new MobilePrediction
            {
                Head = new MobilePrediction.MobileHead
                {
                    Version = 1,
                    IntersectionId = intersectionId,
                    State = now - p.TimestampPredictionCreated <= PredictionValidity * 1000L ? 1 : 0,
                    ServerTime = now,
                    Payload = Convert.FromBase64String(p.Data).Length
                },
                Body = new MobilePrediction.MobileBody { MarkerTime = p.TimestampPredictionCreated, EncodedSpat = p.Data }
            };
        }

        public void AddTrafficEvents(List<TrafficEvent> events)
        {
            // An event with Termination set removes its key, even if that key was never stored;
            // any other event replaces or adds its entry.
            lock (m_events)
                foreach (TrafficEvent e in events)
                {
                    string k = e.StationID + "/" + e.SequenceNumber;
                    if (e.Termination != null)
                        m_events.Remove(k);
                    else
                        m_events[k] = e;
                }
        }

        /// <summary>The events not expired yet; expired ones are forgotten.</summary>
        public List<TrafficEvent> GetTrafficEvents()
        {
            lock (m_events)
            {
                // Expiry is checked only here, on read, against local DateTime.Now. The keys are
                // copied to a list first because a dictionary cannot be changed while it is being
                // enumerated.
                foreach (var k in m_events.Where(e => e.Value.ExpirationTime != null && e.Value.ExpirationTime < DateTime.Now).Select(e => e.Key).ToList())
                    m_events.Remove(k);
                // Returns a new list, but the TrafficEvent objects in it are the stored ones.
                return m_events.Values.ToList();
            }
        }
    }
}
