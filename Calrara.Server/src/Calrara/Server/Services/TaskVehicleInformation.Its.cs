/*
 * Keeps the latest SPaT intersection state for each location and intersection, together with the
 * timestamp of the message that carried it, and hands the states out again or forwards them.
 * AddPredictionV2 writes into m_states under its lock, and GetPredictions filters it by key under
 * the same lock. SendPredictionToMasterForwarder skips the store and queues one message per state
 * to the master forwarder task.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Calrara.Server.OmniaIP;
using Calrara.Server.Controllers.V1.ItsMessages;

namespace Calrara.Server.Services
{
    /// <summary>The SPaT (ITS messages) predictions: one IntersectionState per location code and intersection.</summary>
    public partial class TaskVehicleInformation
    {
        /// <summary>
        /// Keyed by Key(location, intersection id), so the case of the location does not matter.
        /// The long is the container's TimestampMessage. A later container for the same key
        /// replaces the earlier entry whatever its timestamp.
        /// </summary>
        private readonly Dictionary<string, KeyValuePair<long, SPATV2.IntersectionState>> m_states = new Dictionary<string, KeyValuePair<long, SPATV2.IntersectionState>>();

        public void AddPredictionV2(IntersectionMessageContainer container)
        {
            if (container?.sPAT?.intersections?.IntersectionState == null)
                return;
            lock (m_states)
                foreach (SPATV2.IntersectionState s in container.sPAT.intersections.IntersectionState)
                    m_states[Key(container.LocationCode, s.id.id)] = new KeyValuePair<long, SPATV2.IntersectionState>(container.TimestampMessage, s);
        }

        /// <summary>The states of the given intersection codes (all of the location if none is given).</summary>
        public IntersectionMessageContainer GetPredictions(ArrayList intersectionCodes, string locationCodeORregionId)
        {
            // Blank and null codes are dropped, and Key turns each code into a string, so 12 and
            // "12" both give "abc/12" for location "ABC". If no code is left, the whole location
            // is returned.
            var codes = intersectionCodes.Cast<object>().Where(c => c != null && c.ToString() != "").Select(c => Key(locationCodeORregionId, c)).ToList();
            var found = new List<KeyValuePair<long, SPATV2.IntersectionState>>();
            // With no codes, the prefix Key(location, "") ends in a slash, so location "ab"
            // matches "ab/5" but not "abc/5".
            lock (m_states)
                foreach (var s in m_states)
                    if (codes.Count == 0 ? s.Key.StartsWith(Key(locationCodeORregionId, "")) : codes.Contains(s.Key))
                        found.Add(s.Value);
            // TimestampMessage is the newest stored timestamp among the found states, or 0 when
            // none matched. The states come out in dictionary order, not in the order of the
            // codes.
            return new IntersectionMessageContainer
            {
                LocationCode = locationCodeORregionId,
                TimestampMessage = found.Count > 0 ? found.Max(f => f.Key) : 0,
                sPAT = new SPATV2.SPAT { intersections = new SPATV2.IntersectionStateList { IntersectionState = found.Select(f => f.Value).ToArray() } }
            };
        }

        /// <summary>On a slave: each intersection state goes to the master through the master forwarder.</summary>
        public void SendPredictionToMasterForwarder(IntersectionMessageContainer container)
        {
            if (container?.sPAT?.intersections?.IntersectionState == null)
                return;
            foreach (SPATV2.IntersectionState s in container.sPAT.intersections.IntersectionState)
            {
                OmniaMsgMFControllerSignalPrediction msg = new OmniaMsgMFControllerSignalPrediction { Spat = s };
                msg.PrepareToSend();
                // PrepareToSend has to run before queuing. A false return from AppendToInbox only
                // logs a warning, and the loop goes on with the next state, so nothing is retried.
                if (!AppendToInbox(father.taskMasterForwarder, msg))
                    Warning("master forwarder not running: prediction of intersection " + s.id?.id + " not forwarded");
            }
        }
    }
}
