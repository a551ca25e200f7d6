/*
 * Reads road events from the Mistic database and creates new ones through the Mistic SOAP service.
 * The two read methods add a WHERE clause and parameters to the shared column list and pass the
 * resulting table to Read, which maps each row to an Event. InsertEvent checks the event first and
 * returns early on errors. It then calls CreateEvent and, only after that succeeds,
 * CreateEventInstance. Failures come back as error strings in the result tuple rather than as
 * exceptions. CheckUser turns a user name into its user id.
 */
using Calrara.Server.Managers.Dto;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Calrara.Server.WS_Mistic;
using OmniaServer.DataLayer.V4.Events;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Text.RegularExpressions;

namespace Calrara.Server.Managers
{
    /// <summary>
    /// The road events of the Mistic system for the v4 Events controller: they are read from the
    /// Mistic database (D_EVT_EVENTINSTANCE) and created through the Mistic web service, whose
    /// address is the registry's Global Settings WS_MISTICSOAP_ADDRESS.
    /// </summary>
    public class EventManager
    {
        /// <summary>
        /// Because of the LEFT JOINs, an event whose creator or validator has no S_USERS row is
        /// still returned, with a null user name. The aliases supply the names that Read takes from
        /// EventsDto, such as TypeId and CreatorUsername.
        /// </summary>
        private const string EventColumns = @"SELECT E.eventInstanceId, E.eventCode, E.eventTitle, E.eventThirdPartyAgencyId, E.validFrom, E.validTo,
                E.updateTime, E.startTime, E.stopTime, E.severity, E.source AS SourceProcessor, E.status, E.valid, E.streetName, E.x, E.y,
                E.arcId, E.onBothDir, E.published, E.eventTypeId AS TypeId, E.eventSubtypeId AS SubTypeId,
                E.creatorUserId AS CreatorUserId, C.username AS CreatorUsername, E.validatorUserId AS ValidatorUserId, V.username AS ValidatorUsername
            FROM D_EVT_EVENTINSTANCE E
            LEFT JOIN S_USERS C ON C.userId = E.creatorUserId
            LEFT JOIN S_USERS V ON V.userId = E.validatorUserId";

        /// <summary>
        /// The events still running (not stopped yet) that match every filter given: geometry (WKT,
        /// WGS84) contains the event's position; eventCode; the user names of creator, validator,
        /// assignee and ISU operator.
        /// </summary>
        public T GetCurrentEvents<T>(string language, string geometry, string eventCode, string creatorUserName, string validatorUserName, string assigneeUserName, string isuUserName) where T : EventCollection, new()
        {
            MisticDatabaseLink db = new MisticDatabaseLink();
            db.CommandType = CommandType.Text;
            // An event counts as running when it has no stop time or its stop time is still ahead
            // of the database server's clock.
            string query = EventColumns + " WHERE (E.stopTime IS NULL OR E.stopTime > GETDATE())";
            if (!string.IsNullOrWhiteSpace(geometry))
            {
                db.AddParameter("@Geometry", geometry);
                // The WKT text is read as WGS84 geography. geography::Point takes latitude first,
                // so y is the latitude and x the longitude. An event is kept when its point lies
                // in or touches the shape.
                query += " AND geography::STGeomFromText(@Geometry, 4326).STIntersects(geography::Point(E.y, E.x, 4326)) = 1";
            }
            if (!string.IsNullOrWhiteSpace(eventCode))
            {
                db.AddParameter("@EventCode", eventCode);
                query += " AND E.eventCode = @EventCode";
            }
            // Each tuple holds a parameter name, the filter value and the event column to match.
            // Filters with a blank value are skipped by the loop below.
            var users = new[] { Tuple.Create("@Creator", creatorUserName, "E.creatorUserId"), Tuple.Create("@Validator", validatorUserName, "E.validatorUserId"),
                Tuple.Create("@Assignee", assigneeUserName, "E.eventAssigneeId"), Tuple.Create("@Isu", isuUserName, "E.isuUserId") };
            foreach (var user in users.Where(u => !string.IsNullOrWhiteSpace(u.Item2)))
            {
                db.AddParameter(user.Item1, user.Item2);
                // Only fixed parameter names and column names are formatted into the SQL; user
                // names reach the query as parameters. A name that matches no user makes the query
                // return no rows.
                query += string.Format(" AND {0} IN (SELECT userId FROM S_USERS WHERE username = {1})", user.Item3, user.Item1);
            }
            return Read<T>(db.ExecuteQuery(query + " ORDER BY E.startTime DESC"));
        }

        /// <summary>
        /// The event with the code (its latest instance), or an empty collection.
        /// </summary>
        public T GetEvent<T>(string eventCode, string language) where T : EventCollection, new()
        {
            MisticDatabaseLink db = new MisticDatabaseLink();
            db.CommandType = CommandType.Text;
            db.AddParameter("@EventCode", eventCode);
            // Sorting by instance id descending puts the latest instance first.
            T events = Read<T>(db.ExecuteQuery(EventColumns + " WHERE E.eventCode = @EventCode ORDER BY E.eventInstanceId DESC"));
            // Keeps only the first row. With 3 rows this is RemoveRange(1, 2), leaving index 0;
            // with 0 rows it is RemoveRange(0, 0) and nothing changes.
            events.Events.RemoveRange(Math.Min(1, events.Events.Count), Math.Max(0, events.Events.Count - 1));
            return events;
        }

        /// <summary>
        /// The Mistic user id of the user name, or -1 when there is no such user (or no database).
        /// </summary>
        public int CheckUser(string userName)
        {
            MisticDatabaseLink db = new MisticDatabaseLink();
            db.CommandType = CommandType.Text;
            db.AddParameter("@UserName", userName);
            int userId = -1;
            // Whenever ExecuteScalar reports false, -1 is returned, whatever userId holds.
            return db.ExecuteScalar("SELECT TOP 1 userId FROM S_USERS WHERE username = @UserName", ref userId, -1) ? userId : -1;
        }

        /// <summary>
        /// Creates the event (with a new code when it has none) and its first instance through the
        /// Mistic web service. The event needs a description and a POINT geometry. Returns whether
        /// it was created, its code and the errors found.
        /// </summary>
        public Tuple<bool, string, List<string>> InsertEvent<T>(T evt, int creatorUserId, bool isUntrusted) where T : Event
        {
            List<string> errors = new List<string>();
            // A generated code is "EVT" followed by the local time to the millisecond, 17 digits
            // in all.
            string code = string.IsNullOrWhiteSpace(evt.EventCode) ? "EVT" + DateTime.Now.ToString("yyyyMMddHHmmssfff", CultureInfo.InvariantCulture) : evt.EventCode;
            if (string.IsNullOrWhiteSpace(evt.Description))
                errors.Add("Description missing");
            // Captures x then y from text such as "point( 12.5 45.1 )", giving x 12.5 and y 45.1,
            // ignoring case and spaces.
            Match point = Regex.Match(evt.WktGeometry ?? "", @"^\s*POINT\s*\(\s*([-+0-9.eE]+)\s+([-+0-9.eE]+)\s*\)\s*$", RegexOptions.IgnoreCase);
            if (!point.Success)
                errors.Add("WktGeometry missing or not a POINT");
            // Both checks run before this return, so the caller gets every error at once and
            // nothing is sent to the service.
            if (errors.Count > 0)
                return Tuple.Create(false, code, errors);
            // The same instant is used for the update time, the default start time and the
            // CreateEvent call, so all three match.
            DateTime now = DateTime.Now;
            CreateEventInstanceRequest request = new CreateEventInstanceRequest
            {
                eventCode = code,
                status = 'A',
                creatorUserId = creatorUserId,
                valid = isUntrusted ? 0 : 1,
                updateTime = now,
                startTime = evt.StartTime?.Value ?? now,
                stopTime = evt.EndTime?.Value,
                visible = 1,
                eventTitle = evt.Description,
                x = float.Parse(point.Groups[1].Value, CultureInfo.InvariantCulture),
                y = float.Parse(point.Groups[2].Value, CultureInfo.InvariantCulture),
                srs = "EPSG:4326",
                notes = string.Join("\n", evt.Notes ?? new List<string>()),
                details = string.Join("\n", evt.Details ?? new List<string>()),
                published = evt.Published ? 1 : 0,
                isUntrusted = isUntrusted,
            };
            try
            {
                // Without a registry value, the service is reached at the localhost default
                // address.
                string address = OmniaRegistry.Instance.GetKey("Global Settings", "WS_MISTICSOAP_ADDRESS", "http://localhost/Omnia/Web/WebServicesApp/WS_Mistic.asmx").ToString();
                // Raises the binding's default reply size limit so large replies are not rejected.
                WS_MisticSoapClient client = new WS_MisticSoapClient(new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue }, new EndpointAddress(address));
                try
                {
                    // The instance is created only after the event itself. A false result from
                    // either call adds an error instead of throwing.
                    if (!client.CreateEvent(code, now, 0, isUntrusted))
                        errors.Add("Event not created");
                    else if (!((WS_MisticSoap)client).CreateEventInstance(request).CreateEventInstanceResult)
                        errors.Add("Event instance not created");
                    client.Close();
                }
                catch
                {
                    // On any exception the channel is aborted, since closing a faulted channel
                    // would throw again. The exception is then rethrown to the outer handler.
                    client.Abort();
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Registry, channel and call failures all land here. They are logged and reported
                // as an error, so the method returns false along with the code.
                Logger.Instance.Error("EventManager.InsertEvent: " + ex.Message);
                errors.Add("Event service unavailable: " + ex.Message);
            }
            // Success means no error was collected. The code is returned even on failure,
            // including a code that was generated.
            return Tuple.Create(errors.Count == 0, code, errors);
        }

        /// <summary>
        /// Turns event rows into events.
        /// </summary>
        private static T Read<T>(DataTable rows) where T : EventCollection, new()
        {
            // A null table, as the read methods may pass, yields an empty collection.
            T events = new T();
            if (rows == null)
                return events;
            foreach (EventsDto dto in MapperWrapper.Instance.Mapper.Map<IEnumerable<EventsDto>>(rows.CreateDataReader()))
            {
                // The WKT is rebuilt with invariant culture so the decimal mark is a dot: x 12.5
                // and y 45.1 give "POINT(12.5 45.1)". Severity and the type ids become string
                // parameters in the same culture.
                events.Events.Add(new Event
                {
                    EventCode = dto.eventCode,
                    Description = dto.eventTitle,
                    StartTime = new OmniaServer.DataLayer.V3.Events.StartTime { Value = dto.startTime },
                    EndTime = new OmniaServer.DataLayer.V3.Events.EndTime { Value = dto.stopTime },
                    UpdateTime = new OmniaServer.DataLayer.V3.Events.UpdateTime { Value = dto.updateTime },
                    Status = new Status { Id = dto.status, Description = dto.status },
                    CreatorUserName = dto.CreatorUsername,
                    ValidatorUserName = dto.ValidatorUsername,
                    Published = dto.published != 0,
                    WktGeometry = string.Format(CultureInfo.InvariantCulture, "POINT({0} {1})", dto.x, dto.y),
                    Parameters = new List<OmniaServer.DataLayer.V3.Events.Parameter>
                    {
                        new OmniaServer.DataLayer.V3.Events.Parameter { Key = "severity", Value = dto.severity.ToString(CultureInfo.InvariantCulture) },
                        new OmniaServer.DataLayer.V3.Events.Parameter { Key = "streetName", Value = dto.streetName },
                        new OmniaServer.DataLayer.V3.Events.Parameter { Key = "typeId", Value = dto.TypeId.ToString(CultureInfo.InvariantCulture) },
                        new OmniaServer.DataLayer.V3.Events.Parameter { Key = "subTypeId", Value = dto.SubTypeId.ToString(CultureInfo.InvariantCulture) },
                    },
                });
            }
            return events;
        }
    }
}
