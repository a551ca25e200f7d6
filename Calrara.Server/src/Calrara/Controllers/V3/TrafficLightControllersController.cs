/*
 * Serves traffic light controllers over HTTP by handing most work to the shared Common helpers
 * under the "trafficlightcontroller" type name. Actions that take a guid first turn it into an
 * internal id with GetEquipmentID and answer 404 when the guid is empty or the id comes back as
 * -1. Posting command activations reads the controller's ExternalCode from the database and sends
 * one ControllerCommand per activation through the interop adapter. SupportedCommands builds the
 * per-controller command catalog from several queries, filling in the allowed values of each
 * parameter from plans or from a stored range string.
 */
using Calrara.Communication.Interop.Adapter;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Server.Controllers;
using Calrara.Server.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Web;
using System.Web.Http;
using Swashbuckle.Swagger.Annotations;

namespace Calrara.Controllers.V3
{
    public class TrafficLightControllersController : ApiController
    {
        /// <summary>
        /// Injected service, passed on to the Common post helpers so they can forward incoming
        /// data.
        /// </summary>
        private OmniaWebAPIService _service;
        public TrafficLightControllersController(OmniaWebAPIService service)
        {
            _service = service;
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.TrafficLightControllerContainer GetData(string token)
        {
            // The list flag is true and both ids are -1, which is the same call shape the other
            // controllers use for a full listing.
            return (Server.Controllers.V1.TrafficLightControllerContainer)Server.Controllers.V3.Common.GetEquipments<Server.Controllers.V1.TrafficLightControllerContainer>("trafficlightcontroller", token, this.Url, true, -1, -1);
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.TrafficLightController GetEquipment(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                // GetEquipmentID maps the public guid to the internal id; -1 means no controller
                // has that guid.
                int id = Server.Controllers.V3.Common.GetEquipmentID(guid, "trafficlightcontroller");
                if (id != -1)
                {
                    // The list flag is false here, so the resolved id selects this one controller
                    // instead of the whole list.
                    return (Server.Controllers.V1.TrafficLightController)Server.Controllers.V3.Common.GetEquipments<Server.Controllers.V1.TrafficLightController>("trafficlightcontroller", token, this.Url, false, id, -1);
                }
            }

            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Shares the "status" action name with GetDeviceStatus; a request without a guid reaches
        /// this overload and gets the status of every controller of the type.
        /// </summary>
        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("status")]
        [HttpGet]
        public List<Server.Controllers.V3.Status> Status(string token)
        {
            // The token is not used here; only the type name selects the statuses.
            return Server.Controllers.V3.Common.GetStatus("trafficlightcontroller");
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("status")]
        [HttpGet]
        public Server.Controllers.V3.Status GetDeviceStatus(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                int id = Server.Controllers.V3.Common.GetEquipmentID(guid, "trafficlightcontroller");
                if (id != -1)
                {
                    // The single-device overload of GetStatus takes the resolved internal id, not
                    // the guid.
                    return Server.Controllers.V3.Common.GetStatus(id, "trafficlightcontroller");
                }
            }

            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [ActionName("status")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(string token, Guid guid, Server.Controllers.V3.Status status)
        {
            // The final true flag is the only difference from PostDiagnosticStatus, which passes
            // false for the same status type.
            return Server.Controllers.V3.Common.PostStatus(status, guid, "trafficlightcontroller", this.Request, _service, true);
        }

        [HttpGet]
        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Server.Controllers.V1.CommandActivationsContainer CommandActivations(Guid guid)
        {
            // Builds a single example activation: a TIME_PLAN command with PROGRAM set to "12", a
            // fixed source text and action "Strategy 26".
            var commandActivationsContainer = new Server.Controllers.V1.CommandActivationsContainer();
            var commandActivation = new Server.Controllers.V1.CommandActivation();
            commandActivation.CommandType = "TIME_PLAN";
            var commandParameter = new Server.Controllers.V1.CommandParameter();
            commandParameter.Parameter = "PROGRAM";

            commandParameter.Value = "12";
            commandActivation.CommandParameters.Add(commandParameter);
            commandActivation.Source = "External system name";
            commandActivation.Action = "Strategy 26";
            commandActivationsContainer.CommandActivations.Add(commandActivation);
            return commandActivationsContainer;
        }

        [HttpPost]
        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Server.Controllers.V1.CommandActivationsContainer CommandActivations(Server.Controllers.V1.CommandActivationsContainer commandActivationsContainer, Guid guid)
        {
            // A missing or unreadable body ends here with a plain exception rather than a 400
            // response.
            if (commandActivationsContainer == null)
                throw new Exception("Unable to deserialize CommandActivations");

            // One adapter instance, obtained with an empty name, sends every command built in the
            // loop below.
            OmniaAdapter adapter = OmniaWebAPIService.AdapterInstance("");

            //Get the external identifier for the controller.
            OmniaDatabaseLink databaseLink = new OmniaDatabaseLink();
            databaseLink.CommandType = CommandType.Text;
            // The Guid is formatted into the query text; the ExternalCode found for it is the
            // identifier the adapter's commands are addressed with.
            string query = string.Format("SELECT ExternalCode From Controllers Where Guid = '{0}'", guid);
            using (DataTable dataTable = databaseLink.ExecuteQuery(query))
            {
                // No matching row means an unknown controller and a 404; a null table skips both
                // this check and the send loop, so the body is returned unchanged.
                if (dataTable != null && dataTable.Rows.Count == 0)
                    throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
                if (dataTable != null)
                {
                    // Only the first row is read, and a NULL ExternalCode makes this cast throw.
                    string externalCode = (string)dataTable.Rows[0]["ExternalCode"];

                    for (int i = 0; i < commandActivationsContainer.CommandActivations.Count; i++)
                    {
                        var item = commandActivationsContainer.CommandActivations[i];
                        var request = new ControllerCommand();
                        request.CommandName = item.CommandType;
                        request.ControllerCode = externalCode;//Get the external identifier.
                        // Millisecond is the millisecond part of the current time, so the id is
                        // always between 0 and 999.
                        request.RequestId = DateTime.Now.Millisecond;

                        // The parameter dictionary is created or emptied so that each command
                        // starts with only the keys added below.
                        if (request.CommandParameters == null)
                        {
                            request.CommandParameters = new Dictionary<string, object>();
                        }
                        else
                        {
                            request.CommandParameters.Clear();
                        }

                        // The four fixed keys come first; a client parameter with one of these
                        // names, or a repeated name, makes Dictionary.Add throw and stops the
                        // sending of the remaining activations.
                        request.CommandParameters.Add("SCHEDULE_START", item.StartTime);
                        request.CommandParameters.Add("SCHEDULE_STOP", item.StopTime);
                        request.CommandParameters.Add("SENDER", 'A');
                        // Priorities from 1 to 99 are kept and anything else becomes 1; for
                        // example 50 stays 50, while 0 or 150 both become 1.
                        if (item.Priority > 0 && item.Priority < 100)
                            request.CommandParameters.Add("PRIORITY", item.Priority);
                        else
                            request.CommandParameters.Add("PRIORITY", 1);

                        foreach (var parameter in item.CommandParameters)
                        {
                            int n;
                            // Each value is typed by trying int first, then bool, then falling
                            // back to the raw string: "12" becomes the int 12, "true" the bool
                            // true and "plan A" stays a string.
                            if (int.TryParse(parameter.Value, out n))
                            {
                                request.CommandParameters.Add(parameter.Parameter, n);
                            }
                            else
                            {
                                bool m;
                                if (bool.TryParse(parameter.Value, out m))
                                {
                                    request.CommandParameters.Add(parameter.Parameter, m);
                                }
                                else
                                {
                                    request.CommandParameters.Add(parameter.Parameter, parameter.Value);
                                }
                            }

                        }
                        // Commands go out one at a time in list order, each call also carrying
                        // 5000; a throw here leaves later activations unsent.
                        adapter.SendControllerCommand(request, 5000);
                    }
                }
            }
            // The response echoes the posted container as received; nothing from the adapter is
            // written into it.
            return commandActivationsContainer;
        }

        [HttpGet]
        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Server.Controllers.V1.SupportedCommandsContainer SupportedCommands(Guid guid)
        {
            var databaseLink = new OmniaDatabaseLink();
            databaseLink.CommandType = CommandType.Text;

            // The first half finds commands enabled for this controller directly, the second those
            // enabled for its controller type; UNION drops rows that appear in both halves.
            string query = string.Format(@"
				SELECT
					UCC.CommandID AS ID,
					URF.FunctionCode AS FunctionCode,
					UCC.Name,
					OrderID
					FROM
					UC_Commands UCC
					INNER JOIN UC_ControllerRights UCCR 
					ON UCC.CommandID = UCCR.CommandID AND UCCR.Enabled = 1
					INNER JOIN Controllers C
					ON C.ControllerID = UCCR.ControllerID
					INNER JOIN UR_Functions URF
					ON URF.FunctionID = UCC.FunctionID
					WHERE
					C.Guid = '{0}'
					UNION
					(
						SELECT
						UCC.CommandID,
						URF.FunctionCode,
						UCC.Name,
						OrderID
						FROM
						UC_Commands UCC
						INNER JOIN UC_ControllerTypeRights UCCR 
						ON UCC.CommandID = UCCR.CommandID AND UCCR.Enabled = 1
						INNER JOIN ControllerTypes CT
						ON CT.ControllerTypeID = UCCR.ControllerTypeID
						INNER JOIN Controllers C
						ON CT.ControllerTypeID = C.ControllerTypeID
						INNER JOIN UR_Functions URF
						ON URF.FunctionID = UCC.FunctionID
						WHERE
						C.Guid = '{0}'
					)", guid);
            // A null result gives an empty container; each command row then runs its own parameter
            // query.
            DataTable dataTable = databaseLink.ExecuteQuery(query);
            var commands = new Server.Controllers.V1.SupportedCommandsContainer();
            if (dataTable != null)
            {
                for (int i = 0; i < dataTable.Rows.Count; i++)
                {
                    DataRow row = dataTable.Rows[i];
                    var command = new Server.Controllers.V1.SupportedCommand();
                    int commandId = (int)row["ID"];
                    string functionCode = (string)row["FunctionCode"];
                    command.CommandType = (string)row["Name"];
                    // One extra query per command, keyed by CommandID, loads that command's
                    // parameters.
                    string parameterQuery = string.Format("SELECT * FROM UC_Parameters WHERE CommandId = {0}", commandId);

                    DataTable dataTable2 = databaseLink.ExecuteQuery(parameterQuery);
                    if (dataTable2 != null)
                    {
                        // A null parameter table leaves SupportedCommandParameters as the
                        // SupportedCommand object sets it; otherwise the list is created fresh
                        // before being filled.
                        command.SupportedCommandParameters = new List<Server.Controllers.V1.SupportedCommandParameter>();
                        for (int k = 0; k < dataTable2.Rows.Count; k++)
                        {
                            DataRow row2 = dataTable2.Rows[k];
                            var supportedCommandParameter = new Server.Controllers.V1.SupportedCommandParameter();
                            supportedCommandParameter.Parameter = (string)row2["ParameterName"];
                            // A NULL ParameterRange becomes null, which later means no values are
                            // derived from a range.
                            string range = (row2["ParameterRange"] != DBNull.Value) ? (string)row2["ParameterRange"] : null;
                            int type = (int)row2["ParameterTypeId"];
                            // Maps the numeric ParameterTypeId to its type name; an id not covered
                            // by the enum leaves ParameterType unset.
                            switch (type)
                            {
                                case ((int)Server.Controllers.V3.SupportedCommandParameterEnum.STRING)://STRING
                                    supportedCommandParameter.ParameterType = "STRING";
                                    break;
                                case ((int)Server.Controllers.V3.SupportedCommandParameterEnum.INTEGER)://INTEGER
                                    supportedCommandParameter.ParameterType = "INTEGER";
                                    break;
                                case ((int)Server.Controllers.V3.SupportedCommandParameterEnum.BOOLEAN)://BOOLEAN
                                    supportedCommandParameter.ParameterType = "BOOLEAN";
                                    break;
                                case ((int)Server.Controllers.V3.SupportedCommandParameterEnum.DATETIME)://DATETIME
                                    supportedCommandParameter.ParameterType = "DATETIME";
                                    break;
                                case ((int)Server.Controllers.V3.SupportedCommandParameterEnum.FILE)://FILE
                                    supportedCommandParameter.ParameterType = "FILE";
                                    break;
                                default:
                                    break;
                            }
                            int parameterId = (int)row2["ParameterID"];

                            // ParameterIDs 10000 through 10010 are used directly as a
                            // ControllerPlanTypeID, so each such parameter lists the controller's
                            // non-deleted plans of that plan type.
                            if (10000 <= parameterId && parameterId <= 10010)
                            {
                                //Get strategies for a controller
                                string query2 = string.Format(@"
								SELECT P.ProgressID, Name FROM PL_ControllerPlans P 
								INNER JOIN Controllers C on 
								C.ControllerID = P.ControllerID WHERE P.Deleted = 0 AND C.Guid = '{0}'
								AND P.ControllerPlanTypeID = {1}", guid, parameterId);
                                DataTable dataTable3 = databaseLink.ExecuteQuery(query2);
                                if (dataTable3 != null)
                                {
                                    for (int l = 0; l < dataTable3.Rows.Count; l++)
                                    {
                                        DataRow row3 = dataTable3.Rows[l];
                                        var supportedValue = new Server.Controllers.V1.SupportedValue();

                                        // ProgressID becomes the value a client sends back, and
                                        // the plan name, when present, becomes its Detail.
                                        supportedValue.Value = ((int)row3["ProgressID"]).ToString();
                                        if (row3["Name"] != DBNull.Value)
                                        {
                                            supportedValue.Detail = (row3["Name"] as string);
                                        }
                                        supportedCommandParameter.SupportedValues.Add(supportedValue);
                                    }
                                }
                            }
                            else
                            {
                                // Outside the plan-type id range, the parameter name decides:
                                // PROGRAM lists plans, any other name falls back to its range
                                // string.
                                switch (supportedCommandParameter.Parameter)
                                {
                                    case "PROGRAM":
                                        //Get all programs.
                                        string query2 = string.Format(@"
                                        select 
	                                        P.ProgressID, Name from PL_ControllerPlans P 
	                                        inner join Controllers C on 
	                                        C.ControllerID = P.ControllerID WHERE P.Deleted = 0 AND (P.ControllerPlanTypeID = 1 OR P.ControllerPlanTypeID = 2) AND C.Guid = '{0}'

                                        UNION 

                                        select
                                            P.ProgressID, Name from PL_RoadsideUnitPlans P
	                                        inner join Controllers C on
	                                        P.RoadsideUnitID = C.RoadsideUnitID WHERE P.Deleted = 0 AND C.RoadsideUnitID IS NOT NULL AND C.Guid = '{0}'
                                        ", guid);

                                        DataTable dataTable3 = databaseLink.ExecuteQuery(query2);
                                        if (dataTable3 != null)
                                        {
                                            for (int l = 0; l < dataTable3.Rows.Count; l++)
                                            {
                                                DataRow row3 = dataTable3.Rows[l];
                                                var supportedValue = new Server.Controllers.V1.SupportedValue();

                                                supportedValue.Value = ((int)row3["ProgressID"]).ToString();
                                                if (row3["Name"] != DBNull.Value)
                                                {
                                                    supportedValue.Detail = (row3["Name"] as string);
                                                }
                                                supportedCommandParameter.SupportedValues.Add(supportedValue);
                                            }
                                        }
                                        break;
                                    default:
                                        // Range strings are split on '_' and read differently
                                        // depending on the parameter type.
                                        if (range != null)
                                        {
                                            if (type == ((int)Server.Controllers.V3.SupportedCommandParameterEnum.INTEGER))
                                            {
                                                supportedCommandParameter.ParameterType = "INTEGER";
                                                string[] splitted = range.Split('_');
                                                // Two parts on an INTEGER parameter are read as
                                                // inclusive bounds, with reversed bounds swapped:
                                                // "5_1" gives min 1 and max 5 and so the values 1,
                                                // 2, 3, 4, 5.
                                                if (splitted.Length == 2)
                                                {
                                                    int min = 0;
                                                    int max = 0;
                                                    bool rangeParsed = false;
                                                    try
                                                    {
                                                        // A non-numeric bound makes int.Parse throw; the
                                                        // empty catch leaves rangeParsed false, so no values
                                                        // are added for that parameter.
                                                        min = int.Parse(splitted[0]);
                                                        max = int.Parse(splitted[1]);
                                                        if (min > max)
                                                        {
                                                            min = max;
                                                            max = int.Parse(splitted[0]);
                                                        }
                                                        rangeParsed = true;
                                                    }
                                                    catch
                                                    {
                                                    }

                                                    if (rangeParsed)
                                                    {
                                                        // One entry is added per integer, so a range such as
                                                        // "0_255" produces 256 values.
                                                        for (int m = min; m <= max; m++)
                                                        {
                                                            var supportedValue = new Server.Controllers.V1.SupportedValue();
                                                            supportedValue.Value = m.ToString();
                                                            supportedCommandParameter.SupportedValues.Add(supportedValue);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Any other number of parts is taken as a list of
                                                    // allowed values, for example "1_3_7" gives 1, 3 and
                                                    // 7, and a range with no '_' gives itself as the
                                                    // only value.
                                                    for (int i1 = 0; i1 < splitted.Length; i1++)
                                                    {
                                                        var supportedValue = new Server.Controllers.V1.SupportedValue();
                                                        supportedValue.Value = splitted[i1];
                                                        supportedCommandParameter.SupportedValues.Add(supportedValue);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // For non-integer types every part is a value, for
                                                // example "ON_OFF" gives ON and OFF.
                                                string[] splitted = range.Split('_');
                                                for (int n = 0; n < splitted.Length; n++)
                                                {
                                                    var supportedValue = new Server.Controllers.V1.SupportedValue();
                                                    supportedValue.Value = splitted[n];
                                                    supportedCommandParameter.SupportedValues.Add(supportedValue);

                                                }
                                            }
                                        }
                                        break;
                                }


                            }
                            // Each parameter is added after its values are filled, keeping the
                            // order of the UC_Parameters rows.
                            command.SupportedCommandParameters.Add(supportedCommandParameter);
                        }
                    }
                    commands.Add(command);
                }
            }
            return commands;
        }


        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [ActionName("feedback")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostFeedback(string token, Guid guid, Server.Controllers.V1.SignalGroupFeedbacks fbdata)
        {
            // Unlike the other actions here, feedback is posted under the type name "controller".
            return Server.Controllers.V3.Common.PostFeedback(fbdata, guid, "controller", this.Request, _service);
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [ActionName("movements")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Server.Controllers.V1.MovementContainer Movements(Guid guid, string token)
        {
            // The guid is checked against controllers, not movements, before any movements are
            // requested.
            if (Guid.Empty != guid)
            {
                int id = Server.Controllers.V3.Common.GetEquipmentID(guid, "trafficlightcontroller");
                if (id != -1)
                {
                    // The list flag is true with the item id at -1, as in a plain listing, and the
                    // controller's internal id goes in the last argument, so the movement list is
                    // requested for this controller.
                    return (Server.Controllers.V1.MovementContainer)Server.Controllers.V3.Common.GetEquipments<Server.Controllers.V1.MovementContainer>("movement", token, this.Url, true, -1, id);
                }
            }

            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [ActionName("measures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Server.Controllers.V1.Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
        {
            if (Guid.Empty != guid)
            {
                // The id is resolved first only to reject unknown guids with 404; GetMeasurement
                // then receives both the guid and that id.
                int id = Server.Controllers.V3.Common.GetEquipmentID(guid, "trafficlightcontroller");
                if (id != -1)
                {
                    return Server.Controllers.V3.Common.GetMeasurement(guid, "trafficlightcontroller", fromDate, toDate, id);
                }
            }

            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [ActionName("measures")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostMeasurement(string token, Guid guid, Server.Controllers.V1.Measurement tdata)
        {
            // The posted measurement, the guid and the request go to Common together with the
            // service, without any check here.
            return Server.Controllers.V3.Common.PostMeasurement(tdata, guid, "trafficlightcontroller", this.Request, _service);
        }



        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [ActionName("alarms")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostAlarms(string token, Guid guid, global::OmniaServer.DataLayer.V4.Alarms.AlarmCollection alarms)
        {
            // Alarms use the V4 data layer collection type and are passed straight to Common.
            return Server.Controllers.V3.Common.PostAlarms(alarms, guid, "trafficlightcontroller", this.Request, _service);
        }


        [SwaggerOperation(Tags = new[] { "TrafficLightControllers" })]
        [ActionName("diagnostic")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostDiagnosticStatus(Guid guid, string token, Server.Controllers.V3.Status status)
        {
            // Uses the same Status body and helper as PostStatus, but with the final flag set to
            // false.
            return Server.Controllers.V3.Common.PostStatus(status, guid, "trafficlightcontroller", this.Request, _service, false);
        }
    }
}
