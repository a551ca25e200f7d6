/*
 * Serves the V3 controllers, such as CamerasController. Most methods pass straight through to
 * V1.Common, while the status and alarm methods convert between the V3 types and V1.Status on the
 * way. GetStatus for a whole type lists object ids and GUIDs from the Omnia database, then asks
 * V1.Common for each status in turn. The DATEX II methods read panels from the Mistic database
 * through ReadPanels and map each row into publication objects. NewModel then wraps the
 * publication, stamping its time, creator and language.
 */
using Calrara.Server.Controllers.V1;
using Calrara.Server.Controllers.V3.DatexII.v2_2;
using Calrara.Server.Controllers.V3.DatexII.v2_3;
using Calrara.Server.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http.Routing;

namespace Calrara.Server.Controllers.V3
{
    /// <summary>
    /// Common helper methods for V3 controllers: the V1 helpers with V3's Status (which carries
    /// the GUID), alarm posting, and the DATEX II publications of the variable message signs.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Passes every argument through to V1.Common unchanged; the caller casts the dynamic
        /// result to the container or single item it asked for.
        /// </summary>
        public static dynamic GetEquipments<T>(string objectType, string token = "", UrlHelper uh = null, bool isContainer = true, int oid = -1, int parentOid = -1) where T : class
        {
            return V1.Common.GetEquipments<T>(objectType, token, uh, isContainer, oid, parentOid);
        }

        public static int GetEquipmentID(Guid guid, string objectName)
        {
            return V1.Common.GetEquipmentID(guid, objectName);
        }

        public static string GetObjectTypeByName(string objectType)
        {
            return V1.Common.GetObjectTypeByName(objectType);
        }

        public static string ConvertDateTimeToUTCString(DateTime? time)
        {
            return V1.Common.ConvertDateTimeToUTCString(time);
        }

        public static string ConvertTimeSpanToUTCString(TimeSpan? time, DateTimeKind timeKind = DateTimeKind.Local)
        {
            return V1.Common.ConvertTimeSpanToUTCString(time, timeKind);
        }

        /// <summary>
        /// Measurements of one object; without toDate, up to now.
        /// </summary>
        public static Measurement GetMeasurement(Guid guid, string objectName, DateTime fromDate, DateTime? toDate, int oid = -1)
        {
            return V1.Common.GetMeasurement(guid, objectName, fromDate, toDate ?? DateTime.Now, oid);
        }

        public static HttpResponseMessage PostMeasurement(Measurement meas, Guid guid, string objectName, HttpRequestMessage Request, OmniaWebAPIService service)
        {
            return V1.Common.PostMeasurement(meas, guid, objectName, Request, service);
        }

        public static HttpResponseMessage PostFeedback(SignalGroupFeedbacks feedbacks, Guid guid, string objectName, HttpRequestMessage Request, OmniaWebAPIService service)
        {
            return V1.Common.PostFeedback(feedbacks, guid, objectName, Request, service);
        }

        /// <summary>
        /// Copies each status parameter into a new V3 StatusParameter and passes the alarms
        /// through; the GUID comes from the caller, not from the V1 status.
        /// </summary>
        private static Status ToV3(V1.Status status, string guid)
        {
            return new Status { GUID = guid, LastUpdateTimeUTC = status.LastUpdateTimeUTC, StatusParameters = status.StatusParameters.Select(p => new StatusParameter { Parameter = p.Parameter, Value = p.Value }).ToList(), Alarms = status.Alarms };
        }

        /// <summary>
        /// Only the object id is known here, so the returned status has a null GUID.
        /// </summary>
        public static Status GetStatus(int oid, string objectType)
        {
            return ToV3(V1.Common.GetStatus(oid, objectType), null);
        }

        /// <summary>
        /// The status of every (not deleted) object of the type, each with its GUID.
        /// </summary>
        public static List<Status> GetStatus(string objectType)
        {
            List<Status> result = new List<Status>();
            // The trafficlightcontroller type is stored in the controller table; a null type gives
            // a null table and an empty list.
            string table = "trafficlightcontroller".Equals(objectType) ? "controller" : objectType;
            // The table name is formatted into the SQL text, so any name holding characters other
            // than letters, digits and underscores returns an empty list without a query.
            if (table == null || !table.All(ch => char.IsLetterOrDigit(ch) || ch == '_'))
                return result;
            OmniaDatabaseLink link = new OmniaDatabaseLink();
            link.CommandType = CommandType.Text;
            // Signs are keyed by their external code in GetStatus, as in Cache.GetEquipmentID.
            string query = "variablemessagesign".Equals(table)
                ? "SELECT ExternalCode AS OID, GUID FROM variablemessagesigns WHERE Deleted = 0"
                : string.Format("SELECT {0}ID AS OID, GUID FROM {0}s WHERE Deleted = 0", table);
            // For camera the query reads cameraID AS OID and GUID from cameras, listing only rows
            // whose Deleted flag is 0.
            DataTable dt = link.ExecuteQuery(query);
            if (dt != null)
            {
                foreach (DataRow row in dt.Rows)
                {
                    int oid;
                    // Rows whose OID is not an integer are skipped; every other row costs one V1
                    // status lookup, made with the original objectType rather than the table name.
                    if (int.TryParse(row["OID"].ToString(), out oid))
                        result.Add(ToV3(V1.Common.GetStatus(oid, objectType), row["GUID"].ToString()));
                }
            }
            return result;
        }

        public static HttpResponseMessage PostStatus(Status status, Guid guid, string objectName, HttpRequestMessage Request, OmniaWebAPIService service, bool forwardAlarms = true)
        {
            // A null body stays null for V1.Common.PostStatus to answer; null parameters stay
            // null, while null alarms become an empty list.
            V1.Status v1 = status == null ? null : new V1.Status
            {
                LastUpdateTimeUTC = status.LastUpdateTimeUTC,
                StatusParameters = status.StatusParameters?.Select(p => new V1.StatusParameter { Parameter = p.Parameter, Value = p.Value }).ToList(),
                Alarms = status.Alarms ?? new List<Alarm>(),
            };
            // forwardAlarms is passed through unchanged; CamerasController sets it false for
            // diagnostic posts.
            return V1.Common.PostStatus(v1, guid, objectName, Request, service, forwardAlarms);
        }

        /// <summary>
        /// Hands posted alarms of an object to the alarms service.
        /// </summary>
        public static HttpResponseMessage PostAlarms(OmniaServer.DataLayer.V4.Alarms.AlarmCollection alarms, Guid guid, string objectName, HttpRequestMessage Request, OmniaWebAPIService service)
        {
            // Checks run in order: a missing body or alarm list gives 400, an empty or unknown
            // GUID gives 404, and only then are the alarms converted and forwarded.
            if (alarms == null || alarms.Alarms == null)
                return Request.CreateResponse(HttpStatusCode.BadRequest, new Models.Error("Unable to parse Alarms data"));
            int oID = Guid.Empty == guid ? -1 : GetEquipmentID(guid, objectName);
            if (-1 == oID)
                return Request.CreateResponse(HttpStatusCode.NotFound, new Models.Error("GUID not found"));
            // Each V4 alarm becomes a V1 Alarm field by field; a null parameter list becomes an
            // empty one.
            V1.Status status = new V1.Status
            {
                Alarms = alarms.Alarms.Select(a => new Alarm
                {
                    GUID = a.GUID, Severity = a.Severity, Type = a.Type, Code = a.Code, StartTime = a.StartTime, UpdateTime = a.UpdateTime,
                    EndTime = a.EndTime, Description = a.Description, Acknowledged = a.Acknowledged, Blocked = a.Blocked,
                    AlarmParameters = (a.AlarmParameters ?? new List<OmniaServer.DataLayer.V4.Alarms.AlarmParameter>()).Select(p => new AlarmParameter { Parameter = p.Parameter, Value = p.Value, ProgressId = p.ProgressId }).ToList(),
                }).ToList(),
            };
            try
            {
                // Uses the same trafficlightcontroller-to-controller mapping as GetStatus; any
                // exception from forwarding becomes a 500 with no body.
                V1.Common.ForwardGenericAlarm(guid, status, "trafficlightcontroller".Equals(objectName) ? "controller" : objectName, service);
            }
            catch
            {
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }
            return new HttpResponseMessage(HttpStatusCode.OK);
        }

        #region DATEX II publications of the variable message signs

        private static D2LogicalModel NewModel(PayloadPublication publication)
        {
            // One supplier identifier serves as both the publication creator and the exchange
            // supplier.
            InternationalIdentifier supplier = new InternationalIdentifier { country = CountryEnum.it, nationalIdentifier = "OMNIA" };
            // The publication time is the local time of the call, set again on every build.
            publication.publicationTime = DateTime.Now;
            publication.publicationCreator = supplier;
            publication.lang = "en";
            return new D2LogicalModel { exchange = new Exchange { supplierIdentification = supplier }, payloadPublication = publication };
        }

        /// <summary>
        /// Adds the GUID filter as a parameter and always orders by panel id; the query passed in
        /// must end without an outer WHERE or ORDER BY, since both are appended to it.
        /// </summary>
        private static DataTable ReadPanels(Guid? guid, string query)
        {
            MisticDatabaseLink db = new MisticDatabaseLink();
            db.CommandType = CommandType.Text;
            if (guid.HasValue)
            {
                db.AddParameter("@GUID", guid.Value);
                query += " WHERE P.GUID = @GUID";
            }
            return db.ExecuteQuery(query + " ORDER BY P.panelId");
        }

        private static MultilingualString Text(string text)
        {
            // A null text is written as an empty string, so the multilingual value is never null.
            return new MultilingualString { values = new[] { new MultilingualStringValue { lang = "en", Value = text ?? "" } } };
        }

        /// <summary>
        /// The sign inventory (all signs, or the one with the GUID) as a DATEX II VMS table
        /// publication: one unit record per panel, holding its description and position.
        /// </summary>
        public static T GetVmsInventory<T>(Guid? guid = null) where T : D2LogicalModel
        {
            // The id VMS and version 1 are the table reference that the units built by
            // GetVmsVisualizedStatus point to.
            VmsUnitTable table = new VmsUnitTable { id = "VMS", version = "1" };
            DataTable panels = ReadPanels(guid, "SELECT P.GUID, P.panelId, P.description, P.latitude, P.longitude FROM S_VMS_PANELS P");
            if (panels != null)
            {
                // Each panel becomes one unit record, identified by the panel GUID and holding a
                // single VMS.
                table.vmsUnitRecord = panels.Rows.Cast<DataRow>().Select(row => new VmsUnitRecord
                {
                    id = row["GUID"].ToString(),
                    version = "1",
                    numberOfVms = 1,
                    vmsRecord = new[]
                    {
                        new _VmsUnitRecordVmsIndexVmsRecord
                        {
                            // A panel missing latitude or longitude gets no location; otherwise
                            // both coordinates are converted to float.
                            vmsIndex = 1,
                            vmsRecord = new VmsRecord
                            {
                                vmsDescription = Text(row["description"] as string),
                                vmsLocation = row["latitude"] == DBNull.Value || row["longitude"] == DBNull.Value ? null : new Point
                                {
                                    pointByCoordinates = new PointByCoordinates { pointCoordinates = new PointCoordinates { latitude = Convert.ToSingle(row["latitude"]), longitude = Convert.ToSingle(row["longitude"]) } }
                                },
                            },
                        },
                    },
                }).ToArray();
            }
            VmsTablePublication publication = new VmsTablePublication
            {
                headerInformation = new HeaderInformation { confidentiality = ConfidentialityValueEnum.noRestriction, informationStatus = InformationStatusEnum.real },
                vmsUnitTable = new[] { table },
            };
            // NewModel creates a D2LogicalModel, so this cast succeeds only when T is that type.
            return (T)NewModel(publication);
        }

        /// <summary>
        /// What the signs (all, or the one with the GUID) show now, as a DATEX II VMS
        /// publication: per panel the active queued message of highest priority, as one text line.
        /// </summary>
        public static T GetVmsVisualizedStatus<T>(Guid? guid = null) where T : D2LogicalModel
        {
            List<VmsUnit> units = new List<VmsUnit>();
            // OUTER APPLY keeps a panel with no queue entry, leaving message and validFrom null.
            // Otherwise it picks the entry that is neither expired nor deleted and has the highest
            // priority; ties are taken in no set order.
            DataTable panels = ReadPanels(guid, @"SELECT P.GUID, P.panelId, M.description AS message, M.validFrom
                FROM S_VMS_PANELS P
                OUTER APPLY (SELECT TOP 1 L.description, Q.validFrom FROM D_VMS_QUEUE Q INNER JOIN S_VMS_LIBRARY L ON L.libraryId = Q.libraryId
                    WHERE Q.panelId = P.panelId AND Q.isExpired = 0 AND Q.isDeleted = 0 ORDER BY Q.priority DESC) M");
            if (panels != null)
            {
                foreach (DataRow row in panels.Rows)
                {
                    // vmsWorking is set true for every panel.
                    Vms vms = new Vms { vmsWorking = true };
                    // A panel without an active message gets a Vms with no message.
                    if (row["message"] != DBNull.Value)
                    {
                        VmsMessage message = new VmsMessage
                        {
                            timeLastSet = row["validFrom"] == DBNull.Value ? DateTime.Now : (DateTime)row["validFrom"],
                            textPage = new[] { new _TextPage { pageNumber = 1, vmsText = new VmsText { vmsTextLine = new[] { new _VmsTextLineIndexVmsTextLine { lineIndex = 1, vmsTextLine = new VmsTextLine { vmsTextLine = row["message"].ToString() } } } } } },
                        };
                        vms.vmsMessage = new[] { new _VmsMessageIndexVmsMessage { messageIndex = 1, vmsMessage = message } };
                    }
                    // Points to the inventory table by the same id VMS and version 1, and to the
                    // unit by panel GUID, matching the records built by GetVmsInventory.
                    units.Add(new VmsUnit
                    {
                        vmsUnitTableReference = new VersionedReference { id = "VMS", version = "1" },
                        vmsUnitReference = new VersionedReference { id = row["GUID"].ToString(), version = "1" },
                        vms = new[] { new _VmsUnitVmsIndexVms { vmsIndex = 1, vms = vms } },
                    });
                }
            }
            VmsPublication publication = new VmsPublication
            {
                headerInformation = new HeaderInformation { confidentiality = ConfidentialityValueEnum.noRestriction, informationStatus = InformationStatusEnum.real },
                vmsUnit = units.ToArray(),
            };
            return (T)NewModel(publication);
        }

        #endregion
    }
}
