/*
 * Serves the v3 profiler endpoints from the Profilers table reached through OmniaDatabaseLink. It
 * lists profilers, fetches one by GUID, describes its supported commands, applies command
 * activations and reports its status. Each GUID-based action first resolves the GUID to the row's
 * ExternalCode and then branches on that code. Only "MISTIC" is handed to MisticProfiler for
 * connection status, day type list, day type change and current day type. Any other code is
 * reported "Not Active", offers no day type values, ignores day type commands and has no status.
 */
using Calrara.Server.Services;
using Calrara.Server.Util;
using Swashbuckle.Swagger.Annotations;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Calrara.Server.Controllers.V1;

namespace Calrara.Server.Controllers.V3
{
    public class ProfilersController : ApiController
    {
        private OmniaWebAPIService m_service;

        public ProfilersController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        /// <summary>
        /// Implements GET /v3/profilers
        /// </summary>
        /// <returns>Profilers List </returns>
        [SwaggerOperation(Tags = new[] { "Profilers" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public ProfilerContainer GetData(string token)
        {
            // Builds one Profiler per row of Profilers; a null table yields an empty container.
            // Status is resolved per row, so each "MISTIC" row opens its own MisticDatabaseLink to
            // check the connection.
            ProfilerContainer profilerContainer = new ProfilerContainer();

            OmniaDatabaseLink dbLink = new OmniaDatabaseLink
            {
                CommandType = System.Data.CommandType.Text
            };


            string query = $@"
				SELECT ProfilerId, Description, ExternalCode, LastUpdate, GUID
				FROM Profilers
				";

            using (DataTable dtProfilers = dbLink.ExecuteQuery(query))
            {
                if (dtProfilers != null)
                {
                    foreach (DataRow drEquipment in dtProfilers.Rows)
                    {
                        Profiler profiler = new Profiler();

                        profiler.Code = drEquipment["ExternalCode"].ToString();
                        profiler.GUID = drEquipment["GUID"].ToString();
                        // A NULL Description is mapped to an empty string.
                        profiler.Description = drEquipment.IsNull("Description") ? string.Empty : drEquipment["Description"].ToString();
                        profiler.Type = "PROFILER";
                        // LastUpdate must be non-NULL: Convert.ToDateTime cannot convert DBNull,
                        // and the exception is not caught in this action.
                        profiler.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(Convert.ToDateTime(drEquipment["LastUpdate"]));

                        // Only "MISTIC" gets a live status check. Every other code is reported
                        // "Not Active" without any database call.
                        switch (profiler.Code)
                        {
                            case "MISTIC":
                                profiler.Status = MisticProfiler.Status();
                                break;
                            default:
                                profiler.Status = "Not Active";
                                break;
                        }

                        profilerContainer.Add(profiler);
                    }
                }
            }

            return profilerContainer;
        }

        /// <summary>
        /// Implements GET /v3/profilers/{guid}
        /// </summary>
        /// <param name="guid"></param>
        /// <returns>Profiler</returns>
        [SwaggerOperation(Tags = new[] { "Profilers" })]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Profiler GetEquipment(Guid guid, string token)
        {
            // An empty GUID skips the query and falls through to the 404 below, as does a GUID
            // with no matching row.
            if (Guid.Empty != guid)
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink
                {
                    CommandType = System.Data.CommandType.Text
                };

                string query = $@"
				SELECT ProfilerId, Description, ExternalCode, LastUpdate, GUID
				FROM Profilers
				WHERE GUID = '{guid.ToString()}'
				";

                using (DataTable dtProfilers = dbLink.ExecuteQuery(query))
                {
                    if (dtProfilers != null && dtProfilers.Rows.Count > 0)
                    {
                        // Only the first matching row is used, and it is mapped exactly as GetData
                        // maps each row.
                        DataRow drEquipment = dtProfilers.Rows[0];
                        Profiler profiler = new Profiler();

                        profiler.Code = drEquipment["ExternalCode"].ToString();
                        profiler.GUID = drEquipment["GUID"].ToString();
                        profiler.Description = drEquipment.IsNull("Description") ? string.Empty : drEquipment["Description"].ToString();
                        profiler.Type = "PROFILER";
                        profiler.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(Convert.ToDateTime(drEquipment["LastUpdate"]));

                        switch (profiler.Code)
                        {
                            case "MISTIC":
                                profiler.Status = MisticProfiler.Status();
                                break;
                            default:
                                profiler.Status = "Not Active";
                                break;
                        }

                        return profiler;
                    }
                }
            }

            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        [SwaggerOperation(Tags = new[] { "Profilers" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public SupportedCommandsContainer SupportedCommands(Guid guid)
        {
            // An unknown GUID is logged and answered with an empty container, not a 404. A known
            // GUID always gets exactly one SET_DAYTYPE command with one DAYTYPE parameter of type
            // STRING. Its allowed values are the MisticProfiler day types for "MISTIC" and none
            // for any other code.
            SupportedCommandsContainer supportedCommandsContainer = new SupportedCommandsContainer();

            string profilerCode = string.Empty;

            OmniaDatabaseLink dbLink = new OmniaDatabaseLink { CommandType = CommandType.Text };

            string query = $@"
				SELECT ExternalCode
				FROM Profilers
				WHERE GUID = '{guid.ToString()}'
				";

            using (DataTable dtProfilers = dbLink.ExecuteQuery(query))
            {
                if (dtProfilers != null && dtProfilers.Rows.Count > 0)
                {
                    DataRow drProfilers = dtProfilers.Rows[0];
                    profilerCode = drProfilers["ExternalCode"].ToString();
                }
                else
                {
                    Logger.Instance.Debug($"Profiler.CommandActivations(). Guid '{guid.ToString()}' not recognized");
                    return supportedCommandsContainer;
                }
            }

            {
                SupportedCommand supportedCommand = new SupportedCommand
                {
                    CommandType = "SET_DAYTYPE",
                    SupportedCommandParameters = new List<SupportedCommandParameter>(),
                };

                SupportedCommandParameter supportedCommandParameter = new SupportedCommandParameter
                {
                    Parameter = "DAYTYPE",
                    ParameterType = "STRING"
                };

                // AvailableDayTypes logs and swallows its own database errors, so a failure there
                // shows up as a partial or empty value list rather than an error response.
                List<DayType> availableDayTypes = null;
                switch (profilerCode)
                {
                    case "MISTIC":
                        availableDayTypes = MisticProfiler.AvailableDayTypes();
                        break;
                    default:
                        availableDayTypes = new List<DayType>();
                        break;
                }
                foreach (var dayType in availableDayTypes)
                {
                    // Each day type becomes one allowed value. Its code is what a client sends
                    // back as DAYTYPE to CommandActivations, and its description is the detail.
                    SupportedValue supportedValueResult = new SupportedValue
                    {
                        Value = dayType.Code,
                        Detail = dayType.Description
                    };

                    supportedCommandParameter.SupportedValues.Add(supportedValueResult);
                }

                supportedCommand.SupportedCommandParameters.Add(supportedCommandParameter);
                supportedCommandsContainer.Add(supportedCommand);
            }

            return supportedCommandsContainer;
        }

        [SwaggerOperation(Tags = new[] { "Profilers" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpPost]
        public CommandActivationsContainer CommandActivations(CommandActivationsContainer commandActivationsContainer, Guid guid)
        {
            // A null container means the request body could not be bound. It is rejected with a
            // plain exception before the GUID is looked up.
            if(commandActivationsContainer == null)
            {
                Logger.Instance.Debug($"Profiler.CommandActivations(). Command cannot be deserialized");
                throw new Exception($"Unable to deserialize CommandActivations");
            }

            string profilerCode = string.Empty;

            OmniaDatabaseLink dbLink = new OmniaDatabaseLink { CommandType = CommandType.Text };

            string query = $@"
				SELECT ExternalCode
				FROM Profilers
				WHERE GUID = '{guid.ToString()}'
				";

            // Unlike the GET actions, an unknown GUID here throws a general exception instead of
            // returning 404.
            using (DataTable dtProfilers = dbLink.ExecuteQuery(query))
            {
                if (dtProfilers != null && dtProfilers.Rows.Count > 0)
                {
                    DataRow drProfilers = dtProfilers.Rows[0];
                    profilerCode = drProfilers["ExternalCode"].ToString();
                }
                else
                {
                    Logger.Instance.Debug($"Profiler.CommandActivations(). Guid '{guid.ToString()}' not recognized");
                    throw new Exception($"Guid not recognized");
                }
            }

            // iterate the commands
            for (int i = 0; i < commandActivationsContainer.CommandActivations.Count; i++)
            {
                // Commands are applied in list order with no rollback. If a later command has an
                // unsupported type or parameter, or UpdateDayType throws, the earlier ones have
                // already been written.
                var commandActivation = commandActivationsContainer.CommandActivations[i];

                switch (commandActivation.CommandType)
                {
                    // SET_DAYTYPE is the only accepted command type and DAYTYPE its only accepted
                    // parameter. Anything else is logged and thrown, which ends the request.
                    case "SET_DAYTYPE":
                        foreach (var parameter in commandActivation.CommandParameters)
                        {
                            switch (parameter.Parameter)
                            {
                                case "DAYTYPE":
                                    string value = parameter.Value;
                                    DateTime startTime = commandActivation.StartTime;
                                    // For "MISTIC" the parameter value is passed as the day type
                                    // code, and exceptions from UpdateDayType reach the caller.
                                    // For any other code the command is accepted and does nothing.
                                    switch (profilerCode)
                                    {
                                        case "MISTIC":
                                            // update dayType
                                            MisticProfiler.UpdateDayType(new DayType { Code = value });

                                            break;
                                        default:
                                            break;
                                    }
                                    

                                    break;
                                default:
                                    Logger.Instance.Debug($"Profiler.CommandActivations(). CommandParameter '{parameter.Parameter}' not supported");
                                    throw new Exception($"CommandParameter '{parameter.Parameter}' not supported");
                            }
                        }
                        break;
                    default:
                        Logger.Instance.Debug($"Profiler.CommandActivations(). CommandType '{commandActivation.CommandType}' not supported");
                        throw new Exception($"CommandType '{commandActivation.CommandType}' not supported");
                }
            }    
            
            // The request container is returned as received; processing changes nothing in it.
            return commandActivationsContainer;
        }

        /// <summary>
        /// Gets the current status of a profiler
        /// </summary>
        /// <param name="guid"></param>
        /// <returns>Profiler Status</returns>
        [SwaggerOperation(Tags = new[] { "Profilers" })]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Status Status(Guid guid, string token)
        {
            // An empty GUID ends in the 404 at the bottom, and an unknown GUID throws a 404
            // inside. A profiler with no current day type also ends in the bottom 404; that covers
            // every code other than "MISTIC", and "MISTIC" when CurrentDayType returns null.
            if (Guid.Empty != guid)
            {
                string profilerCode = string.Empty;

                OmniaDatabaseLink dbLink = new OmniaDatabaseLink { CommandType = CommandType.Text };

                string query = $@"
				SELECT ExternalCode
				FROM Profilers
				WHERE GUID = '{guid.ToString()}'
				";

                using (DataTable dtProfilers = dbLink.ExecuteQuery(query))
                {
                    if (dtProfilers != null && dtProfilers.Rows.Count > 0)
                    {
                        DataRow drProfilers = dtProfilers.Rows[0];
                        profilerCode = drProfilers["ExternalCode"].ToString();
                    }
                    else
                    {
                        var notFoundResp = new HttpResponseMessage(HttpStatusCode.NotFound);
                        throw new HttpResponseException(notFoundResp);
                    }
                }

                Status status = new Status
                {
                    StatusParameters = new List<StatusParameter>()
                };

                DayType dayType = null;
                switch (profilerCode)
                {
                    case "MISTIC":
                        dayType = MisticProfiler.CurrentDayType();
                        break;
                    default:
                        break;
                }

                if (dayType != null)
                { 
                    // The update time is the date of the D_DAY_TYPE row that made this day type
                    // current, not the time of the request.
                    status.StatusParameters.Add(new StatusParameter { Parameter = "CURRENT_DAYTYPE", Value = dayType.Code });
                    status.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(dayType.Date);

                    return status;
                }
            }

            var resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }
    }
}
