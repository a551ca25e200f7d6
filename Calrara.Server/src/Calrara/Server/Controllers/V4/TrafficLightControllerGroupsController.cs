/*
 * Exposes traffic light controller groups over Web API. GET actions list all groups or fetch one
 * by GUID through the shared V3 equipment helpers. A POST action turns each ScatsRunIncidentPlan
 * command activation into a controller command message queued on the core service's message
 * broker. Another GET action reads a group's incident plans from the database and offers them as
 * the allowed INCIDENT_PLAN_ID values of that command.
 */
using Newtonsoft.Json;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Server.Controllers.V3;
using Calrara.Server.Database;
using Calrara.Server.OmniaIP;
using Calrara.Server.Services;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.ServiceModel;
using System.ServiceProcess;
using System.Web;
using System.Web.Http;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V4
{
    [XmlRoot("TrafficLightControllerGroups")]
    public class TrafficLightControllerGroupContainer : List<TrafficLightControllerGroup>
    {

    }

    /// <summary>
    /// The constructor gives each new group an empty parameter list rather than null.
    /// </summary>
    public class TrafficLightControllerGroup : Equipment, IParameters
    {
        public TrafficLightControllerGroup()
        {
            Parameters = new List<EquipmentParameter>();
        }

        [XmlArrayItem("TrafficLightControllerParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }

    public class TrafficLightControllerGroupsController : ApiController
    {
        private OmniaWebAPIService _service;

        public TrafficLightControllerGroupsController(OmniaWebAPIService service)
        {
            _service = service;
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllerGroups" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("index")]
        [HttpGet]
        public TrafficLightControllerGroupContainer GetData(string token)
        {
            // Uses the same helper and "tlcgroup" key as GetEquipment, but with the flag set to
            // true and both ids at -1; the cast matches the generic argument.
            return (TrafficLightControllerGroupContainer)V3.Common.GetEquipments<TrafficLightControllerGroupContainer>("tlcgroup", token, base.Url, true, -1, -1);
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllerGroups" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [ActionName("index")]
        [HttpGet]
        public TrafficLightControllerGroup GetEquipment(Guid guid, string token)
        {
            if (Guid.Empty != guid)
            {
                int equipmentId = V3.Common.GetEquipmentID(guid, "tlcgroup");

                if (equipmentId != -1)
                    return (TrafficLightControllerGroup)V3.Common.GetEquipments<TrafficLightControllerGroup>("tlcgroup", token, base.Url, false, equipmentId, -1);
            }

            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllerGroups" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpPost]
        public V1.CommandActivationsContainer CommandActivations(V1.CommandActivationsContainer commandActivationsContainer, Guid guid)
        {
            // A null container means the body did not bind, and the plain Exception reaches the
            // client as a server error rather than a 400.
            if (commandActivationsContainer == null)
                throw new Exception("Unable to deserialize CommandActivations");

            //Receive the XML with "ScatsRunIncidentPlan" command
            var commands = commandActivationsContainer.CommandActivations?.Where(x => x.CommandType.Equals("ScatsRunIncidentPlan", StringComparison.InvariantCultureIgnoreCase));
            // Commands stays null when the container has no list, and this skips the loop. Only
            // ScatsRunIncidentPlan entries are handled, matched ignoring case, and other command
            // types are ignored.
            if (commands != null)
            {
                foreach (var command in commands)
                {
                    // The parameter name match is case-sensitive. A missing parameter aborts the
                    // request, but messages queued by earlier commands in the loop stay queued.
                    var incidentPlan = command.CommandParameters.Where(x => x.Parameter.Equals("INCIDENT_PLAN_ID")).FirstOrDefault();
                    if (incidentPlan == null)
                        throw new Exception("Missing INCIDENT_PLAN_ID parameter");

                    // Int32.Parse turns "7" into 7 but throws FormatException for text such as
                    // "7a".
                    var incidentPlanId = System.Int32.Parse(incidentPlan.Value);

                    OmniaMsgContrCommand omsg = new OmniaMsgContrCommand();
                    omsg.PrepareToSend();
                    // The addressee is the id of the first entry in the controller list's values,
                    // and First throws if that list is empty.
                    omsg.idAddressee = System.Linq.Enumerable.First(OmniaDatabase.Instance.ControllerList.Values).id;

                    omsg.CommandList = new List<ControllerCommand>();
                    ControllerCommand cmdctrl = new ControllerCommand();
                    cmdctrl.CommandName = "ScatsRunIncidentPlan";
                    cmdctrl.CommandParameters = new Dictionary<string, object>();
                    cmdctrl.CommandParameters.Add("SCHEDULE_START", command.StartTime);
                    cmdctrl.CommandParameters.Add("SCHEDULE_STOP", command.StopTime);
                    cmdctrl.CommandParameters.Add("INCIDENT_PLAN_ID", incidentPlanId);

                    omsg.CommandList.Add(cmdctrl);


                    if (omsg.CommandList.Count > 0)
                    {
                        OmniaCoreService core = _service.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
                        // The message is queued only when the core service is found and running
                        // and its broker exists and is running. Otherwise it is dropped without
                        // error.
                        if (core != null && core.Status == System.ServiceProcess.ServiceControllerStatus.Running && core.taskMessageBroker != null && core.taskMessageBroker.IsRunning)
                        {

                            core.taskMessageBroker.AppendToInbox(omsg);
                        }
                    }

                }
            }

            // Sends back the received container unchanged.
            return commandActivationsContainer;
        }

        [SwaggerOperation(Tags = new[] { "TrafficLightControllerGroups" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public V1.SupportedCommandsContainer SupportedCommands(Guid guid)
        {
            //Find all IncidentPlan belonging to the group identified with uid
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = System.Data.CommandType.Text;

            // Suppress warning because application should be redesigned to use parameterized queries.
#pragma warning disable CA2100
            string query = string.Format("SELECT IncidentPlanID, Description FROM CG_IncidentPlans WHERE GroupID = (SELECT GroupID FROM CG_Groups where GUID = '{0}')", guid);
#pragma warning restore CA2100


            // The GUID is written in its default hyphenated form. The subquery finds the group's
            // GroupID, and the outer query lists that group's plans.
            DataTable resultTable = link.ExecuteQuery(query);

            V1.SupportedCommandsContainer response = new V1.SupportedCommandsContainer();
            // A null table or no rows yields an empty container, so a group with no incident plans
            // offers no commands.
            if (resultTable != null && resultTable.Rows.Count > 0)
            {
                V1.SupportedCommand command = new V1.SupportedCommand();
                command.CommandType = "ScatsRunIncidentPlan";
                command.SupportedCommandParameters = new List<V1.SupportedCommandParameter>();

                V1.SupportedCommandParameter scp = new V1.SupportedCommandParameter();
                scp.Parameter = "INCIDENT_PLAN_ID";
                // One parameter collects every plan. For example, rows (3, "Flood") and (5,
                // "Closure") become values "3" and "5" with those details.
                scp.ParameterType = "INTEGER";
                foreach (DataRow row in resultTable.Rows)
                {
                    // The cast needs the column to arrive as a boxed Int32, and any other type
                    // throws InvalidCastException.
                    int id = (int)row["IncidentPlanID"];
                    string desc = row["Description"].ToString();
                    V1.SupportedValue sup = new V1.SupportedValue();
                    sup.Value = id.ToString();
                    sup.Detail = desc;
                    scp.SupportedValues.Add(sup);
                }

                command.SupportedCommandParameters.Add(scp);
                response.Add(command);
            }
            return response;
        }
    }
}
