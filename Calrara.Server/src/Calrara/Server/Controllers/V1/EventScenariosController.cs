/*
 * Web API endpoints for event scenarios stored in the D_EVT_SITUATION table of the Mistic
 * database. The read actions map each row's GUID, name, description, situation code and input time
 * onto an EventScenario with Type "EVENT_SCENARIO". The list action returns every row. Single
 * lookup, supported commands and command posting first confirm that the GUID exists and answer 404
 * Not Found otherwise. The only command accepted sets or clears the row's forceActive flag.
 */
using System;
using System.Data;
using System.Net;
using System.Web.Http;
using System.Xml.Serialization;
using Calrara.Server.Util;
using Calrara.Server.Services;
using System.Net.Http;
using Newtonsoft.Json;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Provides various methods to access event scenario data.
    /// </summary>
    public class EventScenariosController : ApiController
    {
        #region member

        private OmniaWebAPIService m_service;

        #endregion

        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="EventScenariosController" /> class.
        /// </summary>
        /// <param name="service">The service.</param>
        public EventScenariosController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        #endregion

        /// <summary>
        /// There is no WHERE clause, so every scenario row is returned. A null table yields an
        /// empty container rather than an error.
        /// </summary>
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public EventScenarioContainer GetData(string token)
        {
            EventScenarioContainer container = new EventScenarioContainer();
            // read Mistic database for data.
            MisticDatabaseLink mysql = new MisticDatabaseLink();
            mysql.CommandType = CommandType.Text;

            string sql = string.Format(@" SELECT ES.GUID, ES.situationCode AS Model, ES.descr AS Description, ES.inputTime AS LastUpdate, ES.name as ExternalCode
														FROM D_EVT_SITUATION ES
														");

            using (DataTable dt = mysql.ExecuteQuery(sql))
            {
                if (dt != null)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        EventScenario obj = new EventScenario();
                        // Each column is copied only when it is not DBNull; otherwise the property
                        // keeps its default.
                        if (row["ExternalCode"] != DBNull.Value) obj.Code = row["ExternalCode"].ToString();
                        if (row["Description"] != DBNull.Value) obj.Description = row["Description"].ToString();
                        if (row["Model"] != DBNull.Value) obj.Model = row["Model"].ToString();
                        // ToUniversalTime treats an Unspecified value as local time. The "s"
                        // format gives yyyy-MM-ddTHH:mm:ss, and the appended Z marks the result as
                        // UTC.
                        if (row["LastUpdate"] != DBNull.Value) obj.LastUpdateTimeUTC = ((DateTime)row["LastUpdate"]).ToUniversalTime().ToString("s") + "Z";
                        if (row["GUID"] != DBNull.Value) obj.GUID = row["GUID"].ToString();
                        obj.Type = "EVENT_SCENARIO";

                        container.Add(obj);
                    }
                }
            }

            return container;
        }

        /// <summary>
        /// An empty GUID skips the query and, like an unknown GUID, ends in 404. Only the first
        /// matching row is used.
        /// </summary>
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public EventScenario GetEquipment(Guid guid, string token)
        {
            // check that GUID is not empty!
            if (Guid.Empty != guid)
            {
                EventScenario obj = new EventScenario();
                MisticDatabaseLink mysql = new MisticDatabaseLink();
                mysql.CommandType = CommandType.Text;
                string sql = string.Format(@" SELECT ES.GUID, ES.situationCode AS Model, ES.descr AS Description, ES.inputTime AS LastUpdate, ES.name as ExternalCode
															FROM D_EVT_SITUATION ES
															WHERE GUID = '{0}'", guid.ToString());
                using (DataTable dt = mysql.ExecuteQuery(sql))
                {
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        DataRow row = dt.Rows[0];
                        if (row["ExternalCode"] != DBNull.Value) obj.Code = row["ExternalCode"].ToString();
                        if (row["Description"] != DBNull.Value) obj.Description = row["Description"].ToString();
                        if (row["Model"] != DBNull.Value) obj.Model = row["Model"].ToString();
                        if (row["LastUpdate"] != DBNull.Value) obj.LastUpdateTimeUTC = ((DateTime)row["LastUpdate"]).ToUniversalTime().ToString("s") + "Z";
                        if (row["GUID"] != DBNull.Value) obj.GUID = row["GUID"].ToString();
                        obj.Type = "EVENT_SCENARIO";

                        return obj;
                    }
                }
            }

            HttpResponseMessage resp = new HttpResponseMessage(HttpStatusCode.NotFound);
            throw new HttpResponseException(resp);
        }

        /// <summary>
        /// Existence check only: ExecuteScalarObj must succeed and return a non-null value,
        /// otherwise the result is 404. A known scenario offers exactly one command,
        /// FORCE_ACTIVATION.
        /// </summary>
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public SupportedCommandsContainer SupportedCommands(Guid guid, string token)
        {
            MisticDatabaseLink mysql = new MisticDatabaseLink();
            mysql.CommandType = CommandType.Text;
            string sql = string.Format(@" SELECT ES.GUID
														FROM D_EVT_SITUATION ES
														WHERE GUID = '{0}'", guid.ToString());


            // do not return any commands if equipment doesn't match!
            Object result = null;
            if ((!mysql.ExecuteScalarObj(sql, ref result)) || (null == result))
            {
                HttpResponseMessage resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                throw new HttpResponseException(resp);
            }

            SupportedCommandsContainer container = new SupportedCommandsContainer();
            SupportedCommand cmd = new SupportedCommand();
            cmd.CommandType = "FORCE_ACTIVATION";
            container.Add(cmd);

            return container;
        }

        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpPost]
        public CommandActivationsContainer CommandActivations(string token, Guid guid, CommandActivationsContainer commandActivationsContainer)
        {
            // A null body means the request could not be read into the container. It is raised as
            // a plain exception, not an HTTP status.
            if (commandActivationsContainer == null)
            {
                Logger.Instance.Debug("EventScenariosController.CommandActivations(). Unable to deserialize CommandActivations", null);
                throw new Exception("Unable to deserialize CommandActivations");
            }

            try
            {
                // check that GUID exists
                MisticDatabaseLink mysql = new MisticDatabaseLink();
                mysql.CommandType = CommandType.Text;
                string sql = string.Format(@" SELECT ES.GUID
														FROM D_EVT_SITUATION ES
														WHERE GUID = '{0}'", guid.ToString());


                // do not accept any commands if equipment doesn't match!
                Object result = null;
                // Thrown inside the try, so the HttpResponseException handler below passes the 404
                // through unchanged.
                if ((!mysql.ExecuteScalarObj(sql, ref result)) || (null == result))
                {
                    HttpResponseMessage resp = new HttpResponseMessage(HttpStatusCode.NotFound);
                    throw new HttpResponseException(resp);
                }

                for (int i = 0; i < commandActivationsContainer.CommandActivations.Count; i++)
                {
                    // commit to database
                    CommandActivation ca = commandActivationsContainer.CommandActivations[i];

                    DateTime now = DateTime.Now;
                    DateTime? startTime = null;
                    DateTime? endTime = null;

                    int prio = ca.Priority;

                    if (now >= ca.StartTime) startTime = ca.StartTime;
                    // endTime is non-null exactly when the stop time is now or later.
                    if (now <= ca.StopTime) endTime = ca.StopTime;

                    switch (ca.CommandType)
                    {
                        // Example: a stop time one hour ahead leaves endTime set, so forceActive
                        // becomes 1 and lastUpdate becomes the current local time in sortable
                        // form. A stop time already past leaves endTime null, which clears
                        // forceActive and lastUpdate.
                        case "FORCE_ACTIVATION":
                            if (endTime != null)
                            {
                                sql = string.Format(@" UPDATE D_EVT_SITUATION SET forceActive = 1, lastUpdate = '{1}' WHERE GUID = '{0}'", guid.ToString(), DateTime.Now.ToString("s"));
                            }
                            else
                            {
                                sql = string.Format(@" UPDATE D_EVT_SITUATION SET forceActive = 0, lastUpdate = null WHERE GUID = '{0}'", guid.ToString());
                            }
                            // Each activation is written separately, so if a later one fails, the
                            // earlier updates stay applied.
                            if (!mysql.ExecuteNonQuery(sql, true))
                            {
                                throw new Exception(string.Format("EventScenariosController: Command {0} not activated", ca.CommandType));
                            }
                            break;

                        default:
                            // An unknown command type stops the loop; the general handler below
                            // logs it and rethrows.
                            throw new Exception(string.Format("EventScenariosController: Invalid command {0}", ca.CommandType));
                    }
                }
            }
            catch (HttpResponseException)
            {
                // Rethrown as is, so the 404 status reaches the client instead of being wrapped by
                // the general handler.
                throw;
            }
            catch (Exception ex)
            {
                Logger.Instance.Debug("EventScenariosController.CommandActivations(). Error: " + ex.Message, null);
                // The failure is logged, and a new exception carrying only the message is thrown.
                throw new Exception(ex.Message);
            }
            // On success the request container is returned unchanged.
            return commandActivationsContainer;
        }
    }
}
