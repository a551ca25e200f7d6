/*
 * Serves variable message sign equipment over HTTP: listing and single lookup, status reads and
 * writes, the sign's message library, its supported commands, command activation, DATEX II
 * inventory and visualized status, alarms and diagnostics. Most actions hand off to `Common`
 * helpers with the type key "variablemessagesign". Only `Messages` and `CommandActivations` query
 * the database themselves, each through its own `MisticDatabaseLink`. `SupportedCommands` builds
 * its value list by calling `Messages`. `CommandActivations` resolves the panel from the GUID,
 * checks the single SET_MESSAGE activation, runs the stored procedure `SP_VmsInsert` and writes
 * the returned GUID back into the container it returns.
 */
using Calrara.Server.Controllers.V3.DatexII.v2_3;
using Calrara.Server.Services;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Xml.Serialization;

namespace Calrara.Controllers.V3
{
    public class VariableMessageSignsController : System.Web.Http.ApiController
    {
        /// <summary>
        /// Injected service, used here only as an argument to `Common.PostStatus` and
        /// `Common.PostAlarms`.
        /// </summary>
        private Calrara.Server.Services.OmniaWebAPIService _service;

        public VariableMessageSignsController(Calrara.Server.Services.OmniaWebAPIService service)
        {
            _service = service;
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.HttpGet]
        [System.Web.Http.ActionName("index")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Calrara.Server.Controllers.V1.VariableMessageSignContainer GetData(string token)
        {
            // The list form passes true and -1 for the equipment id. `GetEquipment` passes false
            // and the resolved id to the same helper.
            return ((Calrara.Server.Controllers.V1.VariableMessageSignContainer)(Calrara.Server.Controllers.V3.Common.GetEquipments<Calrara.Server.Controllers.V1.VariableMessageSignContainer>("variablemessagesign", token, this.Url, true, -1, -1)));
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.HttpGet]
        [System.Web.Http.ActionName("index")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Calrara.Server.Controllers.V1.VariableMessageSign GetEquipment(System.Guid guid, string token)
        {
            // An empty GUID, or an id of -1 from `GetEquipmentID` (no match), falls through to a
            // 404 thrown as `HttpResponseException`, so the caller never gets a null body.
            if ((System.Guid.Empty != guid))
            {
                int equipmentId = Calrara.Server.Controllers.V3.Common.GetEquipmentID(guid, "variablemessagesign");
                if ((equipmentId != -1))
                {
                    return ((Calrara.Server.Controllers.V1.VariableMessageSign)(Calrara.Server.Controllers.V3.Common.GetEquipments<Calrara.Server.Controllers.V1.VariableMessageSign>("variablemessagesign", token, this.Url, false, equipmentId, -1)));
                }
            }
            System.Net.Http.HttpResponseMessage res = new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
            throw new System.Web.Http.HttpResponseException(res);
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.HttpGet]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Calrara.Server.Controllers.V3.Status Status(System.Guid guid, string token)
        {
            // Same NotFound rule as `GetEquipment`: an empty GUID or an unresolved id ends in a
            // 404.
            if ((System.Guid.Empty != guid))
            {
                int equipmentId = Calrara.Server.Controllers.V3.Common.GetEquipmentID(guid, "variablemessagesign");
                if ((equipmentId != -1))
                {
                    return Calrara.Server.Controllers.V3.Common.GetStatus(equipmentId, "variablemessagesign");
                }
            }
            System.Net.Http.HttpResponseMessage res = new System.Net.Http.HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
            throw new System.Web.Http.HttpResponseException(res);
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.HttpPost]
        [System.Web.Http.ActionName("status")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public System.Net.Http.HttpResponseMessage PostStatus(string token, System.Guid guid, Calrara.Server.Controllers.V3.Status status)
        {
            // The last argument is true here and false in `PostDiagnosticStatus`, which forwards
            // the same status shape. The `token` is not passed on.
            return Calrara.Server.Controllers.V3.Common.PostStatus(status, guid, "variablemessagesign", Request, _service, true);
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.HttpGet]
        [System.Web.Http.ActionName("status")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public System.Collections.Generic.List<Calrara.Server.Controllers.V3.Status> Status(string token)
        {
            // Only the type key reaches `GetStatus`. The `token` is accepted but not used.
            return Calrara.Server.Controllers.V3.Common.GetStatus("variablemessagesign");
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.HttpGet]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Calrara.Server.Controllers.V1.VariableMessageSignMessageContainer Messages(System.Guid guid, string token)
        {
            Calrara.Server.Controllers.V1.VariableMessageSignMessageContainer lst = new Calrara.Server.Controllers.V1.VariableMessageSignMessageContainer();
            Calrara.Server.Services.MisticDatabaseLink db = new Calrara.Server.Services.MisticDatabaseLink();
            db.CommandType = System.Data.CommandType.Text;
            // The batch first loads the panel's panelId and styleId by GUID. It then returns the
            // library rows of that style whose panelId equals the panel's or is negative. If no
            // panel has this GUID, both variables stay NULL, the comparisons match nothing, and
            // the container comes back empty.
            string cmd = string.Format(@"
				DECLARE @panelId int, @styleId int
				SELECT @panelId=panelId, @styleId=styleId FROM S_VMS_PANELS WHERE GUID='{0}'

				SELECT *
				FROM S_VMS_LIBRARY
				WHERE styleId = @styleId
				AND   (panelId = @panelId OR panelId < 0)
			", guid);
            // A null table adds no messages, so the caller gets an empty container rather than an
            // error.
            System.Data.DataTable result = db.ExecuteQuery(cmd);
            if ((result != null))
            {
                foreach (System.Data.DataRow row in result.Rows)
                {
                    Calrara.Server.Controllers.V1.VariableMessageSignMessage message = new Calrara.Server.Controllers.V1.VariableMessageSignMessage();
                    // Only the GUID and Description columns are copied. Every entry gets the fixed
                    // type "VmsMessage".
                    message.GUID = row["GUID"].ToString();
                    message.Description = row["Description"].ToString();
                    message.Type = "VmsMessage";
                    lst.Add(message);
                }
            }
            return lst;
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.HttpGet]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Calrara.Server.Controllers.V1.SupportedCommandsContainer SupportedCommands(System.Guid guid, string token)
        {
            // Builds exactly one SET_MESSAGE command with a single STRING parameter, MESSAGE. Its
            // supported values are this panel's library entries, with the entry GUID as Value and
            // the Description as Detail.
            Calrara.Server.Controllers.V1.SupportedCommandsContainer lst = new Calrara.Server.Controllers.V1.SupportedCommandsContainer();
            Calrara.Server.Controllers.V1.SupportedCommand cmd = new Calrara.Server.Controllers.V1.SupportedCommand();
            cmd.CommandType = "SET_MESSAGE";
            cmd.SupportedCommandParameters = new List<Calrara.Server.Controllers.V1.SupportedCommandParameter>();
            Calrara.Server.Controllers.V1.SupportedCommandParameter param = new Calrara.Server.Controllers.V1.SupportedCommandParameter();
            param.Parameter = "MESSAGE";
            param.ParameterType = "STRING";
            cmd.SupportedCommandParameters.Add(param);
            param.SupportedValues = new List<Calrara.Server.Controllers.V1.SupportedValue>();
            // Reuses `Messages`, so for an unknown panel GUID the command is still returned, but
            // with an empty `SupportedValues` list.
            foreach (Calrara.Server.Controllers.V1.VariableMessageSignMessage item in Messages(guid, token))
            {
                param.SupportedValues.Add(new Calrara.Server.Controllers.V1.SupportedValue()
                { Value = item.GUID, Detail = item.Description });
            }
            lst.Add(cmd);
            return lst;
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.HttpPost]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Calrara.Server.Controllers.V1.CommandActivationsContainer CommandActivations(string token, System.Guid guid, Calrara.Server.Controllers.V1.CommandActivationsContainer commandActivationsContainer)
        {
            // A body that failed to bind arrives as null. It is logged and rejected before any
            // database work.
            if ((commandActivationsContainer == null))
            {
                Calrara.Server.Util.Logger.Instance.Debug("VariableMessageSignsController.CommandActivations(). Unable to deserialize CommandActivations");
                throw new System.Exception("Unable to deserialize CommandActivations");
            }
            // Every exception raised inside, including the validation ones below, is logged and
            // rethrown as a plain `System.Exception` that carries only the message. The original
            // exception type and stack trace are dropped.
            try
            {
                Calrara.Server.Services.MisticDatabaseLink db = new Calrara.Server.Services.MisticDatabaseLink();
                db.CommandType = System.Data.CommandType.Text;
                int panelId = -1;
                // `panelId` comes from the first matching row of S_VMS_PANELS. A null or empty
                // result raises "Panel not found".
                string query = string.Format("SELECT * FROM S_VMS_PANELS WHERE GUID = '{0}'", guid);
                using (System.Data.DataTable tab = db.ExecuteQuery(query))
                {
                    if ((tab == null || tab.Rows.Count == 0))
                    {
                        Calrara.Server.Util.Logger.Instance.Debug("VariableMessageSignsController.CommandActivations(). Panel not found");
                        throw new System.Exception("Panel not found");
                    }
                    panelId = int.Parse(tab.Rows[0]["panelId"].ToString());
                }
                // Exactly one activation is accepted, so zero or several are rejected and the loop
                // below runs once.
                if ((commandActivationsContainer.CommandActivations.Count != 1))
                {
                    Calrara.Server.Util.Logger.Instance.Debug("VariableMessageSignsController.CommandActivations(). Only one command is possible to activate");
                    throw new System.Exception("Only one command is possible to activate");
                }
                for (int i = 0; (i < commandActivationsContainer.CommandActivations.Count); i = (i + 1))
                {
                    Calrara.Server.Controllers.V1.CommandActivation cmd = commandActivationsContainer.CommandActivations[i];
                    // The converted times are written back into the request objects, so the
                    // returned container carries local times. A `DateTime` of Unspecified kind is
                    // treated as UTC by `ToLocalTime`.
                    cmd.StartTime = cmd.StartTime.ToLocalTime();
                    cmd.StopTime = cmd.StopTime.ToLocalTime();
                    if ((cmd.CommandType != "SET_MESSAGE"))
                    {
                        throw new System.Exception(("Invalid command: " + cmd.CommandType));
                    }
                    string libraryGuid = "";
                    System.Nullable<long> strategyId = new System.Nullable<long>();
                    strategyId = null;
                    // The Action is split on spaces. Exactly two tokens make the second the
                    // strategy id, for example "start 42" gives 42. Any other count leaves
                    // `strategyId` null. A non-numeric second token throws `FormatException`, and
                    // a null Action throws as well, both caught below.
                    if ((cmd.Action.Split(' ').Length == 2))
                    {
                        strategyId = long.Parse(cmd.Action.Split(' ')[1]);
                    }
                    System.DateTime now = System.DateTime.Now;
                    System.Nullable<System.DateTime> validFrom = new System.Nullable<System.DateTime>();
                    validFrom = null;
                    System.Nullable<System.DateTime> validTo = new System.Nullable<System.DateTime>();
                    validTo = null;
                    // A priority of -1 skips the insert further down.
                    int priority = System.Convert.ToInt32(cmd.Priority);
                    validFrom = cmd.StartTime;
                    // `validFrom` is always the start time. `validTo` is the stop time only while
                    // it has not passed; otherwise it becomes `now` below. For example, at 10:00
                    // with a stop time of 09:00, `validTo` is 10:00.
                    if ((now <= cmd.StopTime))
                    {
                        validTo = cmd.StopTime;
                    }
                    // If several MESSAGE parameters are sent, the last one wins. With none,
                    // `libraryGuid` stays "" and no insert happens.
                    foreach (Calrara.Server.Controllers.V1.CommandParameter param in cmd.CommandParameters)
                    {
                        string id = param.Parameter;
                        if ((id == "MESSAGE"))
                        {
                            libraryGuid = param.Value;
                        }
                    }
                    if ((validTo == null))
                    {
                        validTo = now;
                    }
                    // `validFrom` and `validTo` are always set by this point, so the insert in
                    // practice depends on a MESSAGE value and a priority other than -1. When
                    // skipped, the activation is returned without a new GUID.
                    if (((libraryGuid != ""
                                && (validFrom != null
                                && (validTo != null && (priority != -1))))))
                    {
                        // The same link that ran the text query is switched to stored-procedure
                        // mode before its parameters are added. `Guid.Parse` throws on a malformed
                        // MESSAGE value.
                        db.CommandType = System.Data.CommandType.StoredProcedure;
                        db.AddParameter("@PanelId", panelId);
                        db.AddParameter("@Priority", priority);
                        db.AddParameter("@validFrom", validFrom.Value);
                        db.AddParameter("@validTo", validTo.Value);
                        db.AddParameter("@libraryGuid", System.Guid.Parse(libraryGuid));
                        db.AddParameter("@strategyId", strategyId);
                        using (System.Data.DataSet result = db.ExecuteQueryForDataset("SP_VmsInsert"))
                        {
                            // The new GUID is taken from the first cell only when the first table
                            // has exactly one row. Otherwise the activation keeps whatever GUID it
                            // was sent with.
                            if (((result != null && (result.Tables[0].Rows.Count == 1))))
                            {
                                commandActivationsContainer.CommandActivations[i].GUID = result.Tables[0].Rows[0][0].ToString();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                Calrara.Server.Util.Logger.Instance.Debug(("VariableMessageSignsController.CommandActivations(). Error: " + ex.Message));
                throw new System.Exception(ex.Message);
            }
            // Returns the caller's own container, updated in place with local times and any GUID
            // assigned above.
            return commandActivationsContainer;
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        [System.Web.Http.HttpGet]
        [System.Web.Http.ActionName("VmsInventory")]
        public Calrara.Server.Controllers.V3.DatexII.v2_3.D2LogicalModel GetVms(string token)
        {
            // Full VMS inventory as a DATEX II v2.3 `D2LogicalModel`. The `token` is not used.
            return Calrara.Server.Controllers.V3.Common.GetVmsInventory<Calrara.Server.Controllers.V3.DatexII.v2_3.D2LogicalModel>();
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        [System.Web.Http.HttpGet]
        [System.Web.Http.ActionName("VmsInventoryByGuid")]
        public Calrara.Server.Controllers.V3.DatexII.v2_3.D2LogicalModel GetVms(System.Guid guid, string token)
        {
            // Same inventory, limited by `Common.GetVmsInventory` to the given GUID.
            return Calrara.Server.Controllers.V3.Common.GetVmsInventory<Calrara.Server.Controllers.V3.DatexII.v2_3.D2LogicalModel>(guid);
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.HttpGet]
        [System.Web.Http.ActionName("VisualizedStatus")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public Calrara.Server.Controllers.V3.DatexII.v2_3.D2LogicalModel GetVmsPublication(string token)
        {
            // Visualized status for all signs, in the same DATEX II model.
            return Calrara.Server.Controllers.V3.Common.GetVmsVisualizedStatus<Calrara.Server.Controllers.V3.DatexII.v2_3.D2LogicalModel>();
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.ActionName("VisualizedStatusByid")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        [System.Web.Http.HttpGet]
        public Calrara.Server.Controllers.V3.DatexII.v2_3.D2LogicalModel GetVmsPublication(System.Guid guid, string token)
        {
            // Visualized status restricted by GUID inside `Common.GetVmsVisualizedStatus`.
            return Calrara.Server.Controllers.V3.Common.GetVmsVisualizedStatus<Calrara.Server.Controllers.V3.DatexII.v2_3.D2LogicalModel>(guid);
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.HttpPost]
        [System.Web.Http.ActionName("alarms")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public System.Net.Http.HttpResponseMessage PostAlarms(string token, System.Guid guid, global::OmniaServer.DataLayer.V4.Alarms.AlarmCollection alarms)
        {
            // The alarm collection is forwarded with the type key, the raw request and the
            // injected service.
            return Calrara.Server.Controllers.V3.Common.PostAlarms(alarms, guid, "variablemessagesign", Request, _service);
        }

        [SwaggerOperation(Tags = new[] { "VariableMessageSigns" })]
        [System.Web.Http.HttpPost]
        [System.Web.Http.ActionName("diagnostic")]
        [Calrara.Server.Controllers.HttpHeader("Access-Control-Allow-Origin", "*")]
        public System.Net.Http.HttpResponseMessage PostDiagnosticStatus(System.Guid guid, string token, Calrara.Server.Controllers.V3.Status status)
        {
            // Same helper as `PostStatus`, told apart only by the final false.
            return Calrara.Server.Controllers.V3.Common.PostStatus(status, guid, "variablemessagesign", Request, _service, false);
        }
    }
}
