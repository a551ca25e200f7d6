/*
 * Passes module framework messages from a slave server on to the master server's Web API. Each
 * queued message is turned into a URL and a JSON body by Route. The route depends on the message
 * type, and the master's token is added as a query parameter. The body is sent with a blocking
 * POST. OnStart must run before Work, because it reads the token and creates the shared
 * HttpClient, and OnStop disposes that client. The slave configuration is read again for each
 * message. When it is missing, or the POST fails, the message is logged and lost.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;

using Calrara.Server.OmniaIP;
using Calrara.Server.Util;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Master forwarder (OmniaCoreService.taskMasterForwarder): on a slave server, hands the module
    /// framework messages (class MSG_MODFRAMEWORK) on to the master's Web API at
    /// http://MasterHost:MasterPort (ServiceBroker.SlaveConfiguration), as the master's own clients
    /// post them: feedback, status and measures of a controller, and SPaT predictions. The token of
    /// the master's API is &lt;core&gt;\Master Forwarder\MasterToken.
    /// </summary>
    public class TaskMasterForwarder : OmniaCoreTask
    {
        /// <summary>Route of each message type; {0} is the message's ID (the controller GUID).</summary>
        private static readonly Dictionary<byte, string> Routes = new Dictionary<byte, string>
        {
            { OmniaModuleFrameworkMessageTypes.msgSignalGroupFeedback, "api/v1/trafficlightcontrollers/{0}/feedback" },
            { OmniaModuleFrameworkMessageTypes.msgControllerStatus, "api/v1/trafficlightcontrollers/{0}/status" },
            { OmniaModuleFrameworkMessageTypes.msgControllerMeasure, "api/v1/trafficlightcontrollers/{0}/measures" },
            { OmniaModuleFrameworkMessageTypes.msgControllerSignalPrediction, "api/v2/itsmessages/spats2" },
        };

        /// <summary>
        /// Created in OnStart with a 10-second timeout and reused for every POST until OnStop.
        /// </summary>
        private HttpClient m_http;
        /// <summary>
        /// Read from the registry under the service name plus TaskName; defaults to "".
        /// </summary>
        private string m_token;
        /// <summary>
        /// Counts only POSTs whose response had a success status code.
        /// </summary>
        public int iForwarded = 0;

        public TaskMasterForwarder(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
        }

        public override string TaskName { get { return "Master Forwarder"; } }

        public override string ConnectionsInfo
        {
            get
            {
                OmniaSlaveConfiguration cfg = ServiceBroker.Instance.SlaveConfiguration;
                return cfg == null ? "not a slave" : cfg.MasterHost + ":" + cfg.MasterPort + " " + iForwarded + " sent";
            }
        }

        protected override void OnStart()
        {
            // The key path is built from TaskName, so renaming the task changes where the token is
            // read.
            m_token = OmniaRegistry.Instance.GetKey(father.ServiceName + "\\" + TaskName, "MasterToken", "").ToString();
            m_http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        }

        protected override void OnStop()
        {
            m_http?.Dispose();
        }

        /// <summary>URL and JSON body of a message for the master's API, null if it has none.</summary>
        public KeyValuePair<string, string>? Route(OmniaMsgHeader msg, OmniaSlaveConfiguration cfg)
        {
            // Stays Guid.Empty for SPaT predictions, whose route has no {0}, so string.Format
            // ignores it.
            Guid id = Guid.Empty;
            object body;
            if (msg is OmniaMsgMFSignalGroupFeedback feedback)
            {
                id = feedback.ID;
                // Feedback is wrapped in a one-element array under SignalGroupFeedbacks.
                body = new Dictionary<string, object> { { "SignalGroupFeedbacks", new[] { feedback.Feedback } } };
            }
            else if (msg is OmniaMsgMFControllerStatus status)
            {
                id = status.ID;
                body = status.Status;
            }
            else if (msg is OmniaMsgMFControllerMeasure measure)
            {
                id = measure.ID;
                body = measure.Measure;
            }
            else if (msg is OmniaMsgMFControllerSignalPrediction prediction)
                body = new SPATV2.SPAT { intersections = new SPATV2.IntersectionStateList { IntersectionState = new[] { prediction.Spat } } };
            else
                return null;
            string url = "http://" + cfg.MasterHost + ":" + cfg.MasterPort + "/" + string.Format(Routes[msg.bType], id) + "?token=" + Uri.EscapeDataString(m_token ?? "");
            return new KeyValuePair<string, string>(url, Newtonsoft.Json.JsonConvert.SerializeObject(body));
        }

        public override void Work()
        {
            OmniaMsgHeader msg;
            while ((msg = ReadInbox()) != null)
            {
                // Read for each message, so a configuration change applies from the next message.
                // Without one, the message is dropped.
                OmniaSlaveConfiguration cfg = ServiceBroker.Instance.SlaveConfiguration;
                if (cfg == null)
                {
                    Warning("not a slave: msg " + msg.bClass + "." + msg.bType + " dropped");
                    continue;
                }
                var r = Route(msg, cfg);
                if (r == null)
                {
                    Warning("Unexpected msg type " + msg.bClass + "." + msg.bType);
                    continue;
                }
                try
                {
                    // PostAsync(...).Result blocks this task until the response arrives or the
                    // 10-second timeout is reached.
                    using (var content = new StringContent(r.Value.Value, Encoding.UTF8, "application/json"))
                    using (HttpResponseMessage resp = m_http.PostAsync(r.Value.Key, content).Result)
                    {
                        if (resp.IsSuccessStatusCode)
                            iForwarded++;
                        else
                            Warning("master refused " + r.Value.Key + ": " + (int)resp.StatusCode);
                    }
                }
                catch (Exception ex)
                {
                    // GetBaseException unwraps the AggregateException thrown by .Result, so the
                    // log shows the underlying network error. The message is not retried.
                    Warning("unable to reach the master at " + cfg.MasterHost + ":" + cfg.MasterPort, ex.GetBaseException());
                }
            }
        }
    }
}
