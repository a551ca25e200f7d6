/*
 * Serves the traffic light controller part of the V1 API: listing and single lookup, status,
 * command activations and the commands each controller supports, feedback, movements and measures.
 * Lookups by Guid first resolve it with Common.GetEquipmentID, and an empty Guid or a result of -1
 * is answered with 404. Posted command activations are matched to the controller's ExternalCode
 * and sent one by one through the interop adapter as ControllerCommand objects. Supported commands
 * come from the database: the command rights of the controller and of its controller type, then
 * each command's parameters and their allowed values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Calrara.Communication.Interop.Adapter;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Server.Services;
using Calrara.Server.Controllers;
using Calrara.Server.Models;

namespace Calrara.Controllers.V1
{
    using Error = Calrara.Server.Models.Error;
    using Calrara.Server.Controllers.V1;

    public class TrafficLightControllersController : ApiController
    {

        /// <summary>
        /// Set once by the constructor and handed to Common.PostStatus, PostFeedback and
        /// PostMeasurement, which also receive the current Request.
        /// </summary>
        OmniaWebAPIService m_service;

        public TrafficLightControllersController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public TrafficLightControllerContainer GetData(string token)
        {
            // The true flag asks for every traffic light controller; GetEquipment passes false
            // along with the single resolved id.
            return Common.GetEquipments<TrafficLightControllerContainer>("trafficlightcontroller", token, this.Url, true);
        }


        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public TrafficLightController GetEquipment(Guid guid, string token)
        {

            // An empty Guid, or one that GetEquipmentID cannot resolve (-1), skips to the 404
            // below.
            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "trafficlightcontroller");
                if (id != -1)
                {
                    return Common.GetEquipments<TrafficLightController>("trafficlightcontroller", token, this.Url, false, id);
                }
            }

            var resp = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);

            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// With no ActionName attribute, Web API routes this action by its method name, Status.
        /// </summary>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Status Status(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "trafficlightcontroller");
                if (id != -1)
                {
                    return Common.GetStatus(id, "trafficlightcontroller");
                }
            }
            var resp = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);

            throw new HttpResponseException(resp);
        }

        [ActionName("status")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostStatus(string token, Guid guid, Status status)
        {
            // Unlike the GET above, the Guid goes to Common.PostStatus as given, without being
            // resolved to an id here.
            return Common.PostStatus(status, guid, "trafficlightcontroller", Request, m_service, true);
        }


        /// <summary>
        /// Builds the same single TIME_PLAN activation on every call, with PROGRAM set to 12 and
        /// fixed Source and Action texts, whatever guid is given.
        /// </summary>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public CommandActivationsContainer CommandActivations(Guid guid)
        {
            var container = new CommandActivationsContainer();

            var ca = new CommandActivation();
            ca.CommandType = "TIME_PLAN";
            CommandParameter cp = new CommandParameter();
            cp.Parameter = "PROGRAM";
            cp.Value = "12";
            ca.CommandParameters.Add(cp);
            ca.Source = "External system name";
            ca.Action = "Strategy 26";

            container.CommandActivations.Add(ca);


            return container;

        }

        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpPost]
        public CommandActivationsContainer CommandActivations(CommandActivationsContainer commandActivationsContainer, Guid guid)
        {
            // A body that cannot be bound to the container arrives as null and is rejected with a
            // plain Exception, not an HTTP status.
            if (commandActivationsContainer == null) throw new Exception("Unable to deserialize CommandActivations");


            // One adapter instance serves every command sent below.
            var adapter = OmniaWebAPIService.AdapterInstance("");

            var olink = new OmniaDatabaseLink();
            olink.CommandType = System.Data.CommandType.Text;
            string qString = string.Format("SELECT ExternalCode From Controllers Where Guid = '{0}'", guid);
            using (var objDataTable = olink.ExecuteQuery(qString))
            {

                // A controller Guid with no matching row gives 404 before any command is sent. If
                // the query returns null, no command is sent and the posted container is still
                // returned.
                if (objDataTable != null && objDataTable.Rows.Count == 0)
                    throw new HttpResponseException(new HttpResponseMessage(HttpStatusCode.NotFound));
                if (objDataTable != null)
                {

                    // Only the first row is read; its ExternalCode is the key the adapter uses to
                    // address the controller.
                    string externalcode = (string)objDataTable.Rows[0]["ExternalCode"];

                    for (int i = 0; i < commandActivationsContainer.CommandActivations.Count; i++)
                    {
                        var comActivation = commandActivationsContainer.CommandActivations[i];

                        ControllerCommand usCommand = new ControllerCommand();
                        usCommand.CommandName = comActivation.CommandType;
                        usCommand.ControllerCode = externalcode;
                        // Millisecond only ranges from 0 to 999, so this id repeats across
                        // requests made in the same millisecond of different seconds.
                        usCommand.RequestId = DateTime.Now.Millisecond;


                        // Starting from an empty dictionary means each command carries only the
                        // parameters added below.
                        if (usCommand.CommandParameters == null)
                        {
                            usCommand.CommandParameters = new Dictionary<string, object>();
                        }
                        else
                        {
                            usCommand.CommandParameters.Clear();
                        }

                        usCommand.CommandParameters.Add("SCHEDULE_START", comActivation.StartTime);
                        usCommand.CommandParameters.Add("SCHEDULE_STOP", comActivation.StopTime);
                        // SENDER is added as the character 'A', not as a string.
                        usCommand.CommandParameters.Add("SENDER", 'A');
                        //check that priority is not null or outside range
                        if (comActivation.Priority > 0 && comActivation.Priority < 100)
                        {
                            // Only priorities from 1 to 99 pass through; for example 0, -5 or 150
                            // are all sent as 1.
                            usCommand.CommandParameters.Add("PRIORITY", comActivation.Priority);
                        }
                        else
                        {
                            usCommand.CommandParameters.Add("PRIORITY", 1);
                        }

                        foreach (var parameter in comActivation.CommandParameters)
                        {
                            int iValue;
                            bool bValue;
                            // Each value is typed by trying int first, then bool, then keeping the
                            // string: "12" becomes 12, "true" becomes true, "12.5" stays text.
                            // Dictionary.Add throws if a caller parameter repeats a key already
                            // present, such as PRIORITY.
                            if (Int32.TryParse(parameter.Value, out iValue))
                                usCommand.CommandParameters.Add(parameter.Parameter, iValue);
                            else if (Boolean.TryParse(parameter.Value, out bValue))
                                usCommand.CommandParameters.Add(parameter.Parameter, bValue);
                            else
                                usCommand.CommandParameters.Add(parameter.Parameter, parameter.Value);
                        }


                        // Commands are sent in the order they appear in the posted container, one
                        // call per activation.
                        adapter.SendControllerCommand(usCommand, 5000);
                    }
                }
            }
            // The posted container is echoed back unchanged; nothing from the adapter calls is
            // added to it.
            return commandActivationsContainer;
        }


        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public SupportedCommandsContainer SupportedCommands(Guid guid)
        {
            var olink = new OmniaDatabaseLink();
            olink.CommandType = System.Data.CommandType.Text;

            // Commands come from two sources: rights enabled for this controller directly and
            // rights enabled for its controller type. UNION drops rows that are identical in both,
            // so a command granted both ways is listed once.
            string qString = string.Format(

            @"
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


            // A null result leaves the container empty rather than failing.
            var result = olink.ExecuteQuery(qString);

            var scs = new SupportedCommandsContainer();

            if (result != null)
            {
                for (int i = 0; i < result.Rows.Count; i++)
                {
                    DataRow row = result.Rows[i];

                    var sc = new SupportedCommand();

                    int id = (int)row["ID"];
                    string functionCode = (string)row["FunctionCode"];
                    sc.CommandType = (string)row["Name"];


                    // Runs one parameter query per command row, each using the same database link.
                    var queryPar = olink.ExecuteQuery(String.Format("select * from UC_Parameters where CommandId = {0}", id));
                    // When this query returns null, the command is still added but its
                    // SupportedCommandParameters list is never created.
                    if (queryPar != null)
                    {
                        sc.SupportedCommandParameters = new List<SupportedCommandParameter>();


                        for (int i2 = 0; i2 < queryPar.Rows.Count; i2++)
                        {
                            DataRow row2 = queryPar.Rows[i2];


                            var scp = new SupportedCommandParameter();

                            scp.Parameter = (string)row2["ParameterName"];

                            string range = row2["ParameterRange"] != DBNull.Value ? (string)row2["ParameterRange"] : null;

                            int parType = (int)row2["ParameterTypeId"];

                            // Only type ids 0 to 4 are mapped; any other id leaves ParameterType
                            // unset.
                            switch (parType)
                            {
                                case 0:
                                    scp.ParameterType = "STRING";
                                    break;
                                case 1:
                                    scp.ParameterType = "INTEGER";
                                    break;
                                case 2:
                                    scp.ParameterType = "BOOLEAN";
                                    break;
                                case 3:
                                    scp.ParameterType = "DATETIME";
                                    break;
                                case 4:
                                    scp.ParameterType = "FILE";
                                    break;

                            }

                            // PROGRAM takes its allowed values from the controller's plans of type
                            // 1 and from the plans of its roadside unit, if it has one, rather
                            // than from ParameterRange.
                            if (scp.Parameter == "PROGRAM")
                            {
                                var plans = olink.ExecuteQuery(string.Format
                                    (@"
                                        select 
	                                        P.ProgressID, Name from PL_ControllerPlans P 
	                                        inner join Controllers C on 
	                                        C.ControllerID = P.ControllerID where P.ControllerPlanTypeID = 1 and C.Guid = '{0}'

                                        union 

                                        select
                                            P.ProgressID, Name from PL_RoadsideUnitPlans P
	                                        inner join Controllers C on
	                                        P.RoadsideUnitID = C.RoadsideUnitID AND C.RoadsideUnitID IS NOT NULL and C.Guid = '{0}'
                                        ", guid));
                                if (plans != null)
                                {
                                    for (int i3 = 0; i3 < plans.Rows.Count; i3++)
                                    {
                                        DataRow row3 = plans.Rows[i3];

                                        var value = new SupportedValue();
                                        // ProgressID is the value the caller sends back as
                                        // PROGRAM, as text.
                                        value.Value = ((int)row3["ProgressID"]).ToString();

                                        // A plan without a name gets no Detail.
                                        if (row3["Name"] != DBNull.Value)
                                        {
                                            value.Detail = row3["Name"] as string;
                                        }

                                        scp.SupportedValues.Add(value);

                                    }
                                }
                            }
                            else if (range != null)
                            {


                                // The range holds allowed values separated by underscores: "1_2_3"
                                // yields three values "1", "2" and "3".
                                string[] aVal = range.Split('_');

                                for (int i3 = 0; i3 < aVal.Length; i3++)
                                {
                                    var value = new SupportedValue();
                                    value.Value = aVal[i3];
                                    scp.SupportedValues.Add(value);
                                }
                            }

                            sc.SupportedCommandParameters.Add(scp);
                        }
                    }
                    scs.Add(sc);
                }
            }

            return scs;
        }

        [ActionName("feedback")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostFeedback(string token, Guid guid, SignalGroupFeedbacks fbdata)
        {
            // The object type passed here is "controller", not "trafficlightcontroller" as in the
            // other calls of this class, and the Guid is passed unresolved.
            return Common.PostFeedback(fbdata, guid, "controller", Request, m_service);
        }

        [ActionName("movements")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public MovementContainer Movements(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "trafficlightcontroller");
                if (id != -1)
                {
                    // The -1 is passed for the single-equipment id and the resolved controller id
                    // as the last argument, and the true flag asks for a full list, so the result
                    // holds the movements of this one controller.
                    return Common.GetEquipments<MovementContainer>("movement", token, this.Url, true, -1, id);
                }
            }

            var resp = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);

            throw new HttpResponseException(resp);
        }

        [ActionName("measures")]
        [HttpGet]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Measurement GetMeasurement(Guid guid, string token, DateTime fromDate, DateTime toDate)
        {
            if (Guid.Empty != guid)
            {
                int id = Common.GetEquipmentID(guid, "trafficlightcontroller");
                if (id != -1)
                {
                    // Both the Guid and the resolved id are passed on, whereas MovementsController
                    // passes only the Guid and does not answer 404.
                    return Common.GetMeasurement(guid, "trafficlightcontroller", fromDate, toDate, id);
                }
            }

            var resp = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);

            throw new HttpResponseException(resp);
        }

        [ActionName("measures")]
        [HttpPost]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PostMeasurement(string token, Guid guid, Measurement tdata)
        {
            // As with the other posts, the Guid goes to Common.PostMeasurement without being
            // checked here, so an unknown controller gets no 404 from this method.
            return Common.PostMeasurement(tdata, guid, "trafficlightcontroller", Request, m_service);
        }
    }
}
