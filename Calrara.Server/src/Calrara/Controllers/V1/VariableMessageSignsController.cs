/*
 * Exposes variable message signs over HTTP: listing, single lookup, status read and write, the
 * message library a panel supports, and activation of one message. Lookup and status reads turn a
 * guid into a numeric id through the shared Common helpers, using the "variablemessagesign" type
 * key, and answer 404 when the guid is empty or unresolved. SupportedCommands calls Messages and
 * lists that panel's library entries as the values of a single SET_MESSAGE command.
 * CommandActivations finds the panel id, accepts exactly one SET_MESSAGE activation, inserts it
 * through a stored procedure, and writes the returned id back into the request object it returns.
 */
#region Imports

using Calrara.Server.Models;
using System;
using System.Web.Http;
using System.Net.Http;
using System.Net;
using System.Data;
using System.Collections.Generic;
using Swashbuckle.Swagger.Annotations;
using Calrara.Server.Services;
using Calrara.Server.Controllers;
using Calrara.Server.Util;

#endregion Imports

namespace Calrara.Controllers.V1
{
    /// <summary>
    /// Variable Message Sign controller
    /// </summary>
    public class VariableMessageSignsController : ApiController
    {
        /// <summary>
        /// Only PostStatus reads this service, and it just passes it on to Common.PostStatus.
        /// </summary>
        OmniaWebAPIService m_service;

        /// <summary>
        /// VariableMessageSign constructor
        /// </summary>
        /// <param name="service"></param>
        public VariableMessageSignsController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        /// <summary>
        /// Retrives VariableMessageSigns.
        /// </summary>
        /// <returns>A list of VariableMessageSign.</returns>
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.VariableMessageSignContainer GetData(string token)
        {
            // Unlike GetEquipment, no flag or id is passed here, so the helper's defaults choose
            // what is returned. The result is cast to the container type.
            return (Server.Controllers.V1.VariableMessageSignContainer)Server.Controllers.V1.Common.GetEquipments<Server.Controllers.V1.VariableMessageSignContainer>("variablemessagesign", token, this.Url);
        }

        /// <summary>
        /// Retrives VariableMessageSigns.
        /// </summary>
        /// <returns>The VariableMessageSign.</returns>
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.VariableMessageSign GetEquipment(Guid guid, string token)
        {
            // An empty guid, or a guid that GetEquipmentID maps to -1, falls through to the 404
            // below.
            if (Guid.Empty != guid)
            {
                int id = Server.Controllers.V1.Common.GetEquipmentID(guid, "variablemessagesign");
                // The resolved id and the false flag ask the helper for this one sign, and the
                // result is cast to VariableMessageSign.
                if (id != -1)
                    return (Server.Controllers.V1.VariableMessageSign)Server.Controllers.V1.Common.GetEquipments<Server.Controllers.V1.VariableMessageSign>("variablemessagesign", token, this.Url, false, id);
            }

            // Throwing HttpResponseException makes Web API send this 404 response as it is, rather
            // than an error response.
            HttpResponseMessage resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Retrives the status of a VariableMessageSign.
        /// </summary>
        /// <returns>A status element.</returns>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.Status Status(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                int id = Server.Controllers.V1.Common.GetEquipmentID(guid, "variablemessagesign");
                if (id != -1)
                    return Server.Controllers.V1.Common.GetStatus(id, "variablemessagesign");
            }

            HttpResponseMessage resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Sets the status of a Variable Message Sign
        /// </summary>
        /// <returns>A status element.</returns>
        [ActionName("status")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(string token, Guid guid, Server.Controllers.V1.Status status)
        {
            // Guid lookup, validation and the HTTP response all come from Common.PostStatus. The
            // token parameter is not forwarded.
            return Server.Controllers.V1.Common.PostStatus(status, guid, "variablemessagesign", this.Request, m_service, true);
        }

        /// <summary>
        /// Retrieves supported messages from a Variable Message Sign
        /// </summary>
        /// <returns>VariableMessageSignMessageContainer</returns>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.VariableMessageSignMessageContainer Messages(Guid guid, string token)
        {
            Server.Controllers.V1.VariableMessageSignMessageContainer result = new Server.Controllers.V1.VariableMessageSignMessageContainer();

            MisticDatabaseLink dl = new MisticDatabaseLink();
            dl.CommandType = CommandType.Text;
            // The batch first loads the panel's panelId and styleId into variables. It then
            // selects library rows with that style whose panelId is this panel's or negative. If
            // the guid matches no panel, both variables stay NULL, comparisons with NULL never
            // hold, and no rows come back.
            string sql = string.Format(@"
				DECLARE @panelId int, @styleId int
				SELECT @panelId=panelId, @styleId=styleId FROM S_VMS_PANELS WHERE GUID='{0}'

				SELECT *
				FROM S_VMS_LIBRARY
				WHERE styleId = @styleId
				AND   (panelId = @panelId OR panelId < 0)
			", guid);

            DataTable dt = dl.ExecuteQuery(sql);
            // A null table leaves the container empty rather than null.
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    Server.Controllers.V1.VariableMessageSignMessage message = new Server.Controllers.V1.VariableMessageSignMessage();
                    message.GUID = dr["GUID"].ToString();
                    message.Description = dr["Description"].ToString();
                    message.Type = "VmsMessage";

                    result.Add(message);
                }
            }

            return result;
        }

        /// <summary>
        /// Retrieves supported commands from a Variable Message Sign
        /// </summary>
        /// <returns>SupportedCommandsContainer</returns>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.SupportedCommandsContainer SupportedCommands(Guid guid, string token)
        {
            // Builds one SET_MESSAGE command with a single STRING parameter named MESSAGE. The
            // parameter's allowed values are filled in below.
            Server.Controllers.V1.SupportedCommandsContainer scc = new Server.Controllers.V1.SupportedCommandsContainer();
            Server.Controllers.V1.SupportedCommand sc = new Server.Controllers.V1.SupportedCommand();
            sc.CommandType = "SET_MESSAGE";
            sc.SupportedCommandParameters = new List<Server.Controllers.V1.SupportedCommandParameter>();
            Server.Controllers.V1.SupportedCommandParameter scp = new Server.Controllers.V1.SupportedCommandParameter();
            scp.Parameter = "MESSAGE";
            scp.ParameterType = "STRING";
            sc.SupportedCommandParameters.Add(scp);

            scp.SupportedValues = new List<Server.Controllers.V1.SupportedValue>();

            // This reuses the Messages query. Each library row's GUID becomes a Value, with its
            // Description as Detail. A panel with no library rows still returns the command, with
            // an empty value list.
            Server.Controllers.V1.VariableMessageSignMessageContainer vmsmc = this.Messages(guid, token);
            foreach (Server.Controllers.V1.VariableMessageSignMessage vmsm in vmsmc)
            {
                scp.SupportedValues.Add(new Server.Controllers.V1.SupportedValue()
                {
                    Value = vmsm.GUID,
                    Detail = vmsm.Description
                });
            }

            scc.Add(sc);
            return scc;
        }

        /// <summary>
        /// Sends Variable Message Sign messages
        /// </summary>
        /// <returns>CommandActivationsContainer</returns>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpPost]
        public Server.Controllers.V1.CommandActivationsContainer CommandActivations(string token, Guid guid, Server.Controllers.V1.CommandActivationsContainer commandActivationsContainer)
        {
            Logger.Instance.Debug("VariableMessageSignsController - Starting CommandActivations", null);
            // A missing body is rejected before the try block, so it throws without the logging in
            // the catch below.
            if (commandActivationsContainer == null)
            {
                Logger.Instance.Debug("VariableMessageSignsController.CommandActivations(). Unable to deserialize CommandActivations", null);
                throw new Exception("Unable to deserialize CommandActivations");
            }
            else
            {
                try
                {
                    // The same link serves both the panel lookup and, after its CommandType
                    // changes, the stored procedure call.
                    MisticDatabaseLink dl = new MisticDatabaseLink();
                    dl.CommandType = CommandType.Text;
                    int panelId = -1;

                    // Get Panel ID
                    string sql = string.Format("SELECT * FROM S_VMS_PANELS WHERE GUID = '{0}'", guid);
                    using (DataTable dt = dl.ExecuteQuery(sql))
                    {
                        if (dt == null || dt.Rows.Count == 0)
                        {
                            Logger.Instance.Debug("VariableMessageSignsController.CommandActivations(). Panel not found", null);
                            throw new Exception("Panel not found");
                        }

                        // Only the first matching panel row is used.
                        panelId = int.Parse(dt.Rows[0]["panelId"].ToString());
                    }

                    // Exactly one activation is accepted, so zero or two both fail, and the loop
                    // below runs once.
                    if (commandActivationsContainer.CommandActivations.Count != 1)
                    {
                        Logger.Instance.Debug("VariableMessageSignsController.CommandActivations(). Only one command is possible to activate", null);
                        throw new Exception("Only one command is possible to activate");
                    }
                    for (int i = 0; i < commandActivationsContainer.CommandActivations.Count; i++)
                    {
                        Server.Controllers.V1.CommandActivation ca = commandActivationsContainer.CommandActivations[i];
                        if (ca.CommandType != "SET_MESSAGE")
                        {
                            throw new Exception("Invalid command: " + ca.CommandType);
                        }

                        String strGuidLibrary = "";
                        long? strategyId = null;
                        // When Action splits into exactly two space-separated parts, the second
                        // part is the strategy id. For example, "run 42" gives 42. Any other shape
                        // leaves strategyId null, and a non-numeric second part makes long.Parse
                        // throw.
                        if (ca.Action.Split(' ').Length == 2)
                            strategyId = long.Parse((ca.Action.Split(' '))[1]);
                        DateTime dtmNow = DateTime.Now;
                        DateTime? validFrom = null;
                        DateTime? validTo = null;
                        int priority = ca.Priority;

                        validFrom = ca.StartTime;
                        // StopTime becomes validTo only if it is not already in the past by local
                        // time. An expired StopTime is replaced with the current time at the check
                        // below.
                        if (dtmNow <= ca.StopTime)
                        {
                            validTo = ca.StopTime;
                        }

                        // Only the MESSAGE parameter is read, and if it appears more than once,
                        // the last value wins.
                        foreach (Server.Controllers.V1.CommandParameter cp in ca.CommandParameters)
                        {
                            switch (cp.Parameter)
                            {
                                case "MESSAGE":
                                    strGuidLibrary = cp.Value;
                                    break;
                            }
                        }

                        if (!validTo.HasValue)
                        {
                            validTo = dtmNow;
                        }

                        // If the message is empty or the priority is -1, nothing is inserted and
                        // no error is raised. The activation is returned without a GUID.
                        if (strGuidLibrary != "" && validFrom.HasValue && validTo.HasValue && priority != -1)
                        {
                            Logger.Instance.Debug(string.Format("Calling stored procedure SP_VmsInsert with parameters: [PanelId: {0}] [Priority: {1}] [validFrom: {2}] [validTo: {3}] [libraryGuid: {4}] [strategyId: {5}]",
                                panelId,
                                priority,
                               !validFrom.HasValue ? "null" : validFrom.ToString(),
                               !validTo.HasValue ? "null" : validTo.ToString(),
                               (strGuidLibrary == null ? "null" : strGuidLibrary),
                               !strategyId.HasValue ? "null" : strategyId.Value.ToString()), null);
                            // CommandType switches from Text to StoredProcedure here, after the
                            // panel lookup has run as text on the same link.
                            dl.CommandType = CommandType.StoredProcedure;
                            dl.AddParameter("@PanelId", panelId);
                            dl.AddParameter("@Priority", priority);
                            dl.AddParameter("@validFrom", validFrom.Value);
                            dl.AddParameter("@validTo", validTo.Value);
                            // A MESSAGE value that is not a guid makes Guid.Parse throw. The catch
                            // below then handles it.
                            dl.AddParameter("@libraryGuid", Guid.Parse(strGuidLibrary));
                            dl.AddParameter("@strategyId", strategyId);

                            using (DataSet ds = dl.ExecuteQueryForDataset("SP_VmsInsert"))
                            {
                                // Only a result with exactly one row supplies an id, and its first
                                // column is stored as the activation's GUID.
                                if (ds != null && ds.Tables[0].Rows.Count == 1)
                                {
                                    commandActivationsContainer.CommandActivations[i].GUID = ds.Tables[0].Rows[0][0].ToString();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every failure in the try block is logged, then rethrown as a plain Exception
                    // carrying only the message. This includes panel not found, a wrong count and
                    // an invalid command. The original exception type and stack trace are not
                    // kept.
                    Logger.Instance.Debug("VariableMessageSignsController.CommandActivations(). Error: " + ex.Message, null);
                    throw new Exception(ex.Message);
                }
            }

            // The caller's own container is returned, with the GUID set on the activation when the
            // insert produced one.
            return commandActivationsContainer;
        }
    }
}
