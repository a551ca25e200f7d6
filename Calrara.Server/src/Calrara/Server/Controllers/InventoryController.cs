using AutoMapper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Calrara.Server.Database;
using Calrara.Server.Models;
using Calrara.Server.Services;
using Calrara.Server.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using Detector = Calrara.Server.Models.Detector;
using SignalGroup = Calrara.Server.Models.SignalGroup;
using Calrara.Communication.Interop.Data.Traffic;

namespace Calrara.Server.Controllers
{
    /// <summary>
    /// The attribute keeps every action of this controller out of the API description listing. It
    /// does not change how requests are routed to them.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    public class InventoryController : ApiController
    {
        /// <summary>
        /// The member names use the same underscore style as the EquipmentType strings. The actions
        /// in this controller compare types as plain strings such as "TRAFFIC_LIGHT_CONTROLLER",
        /// not against this enum.
        /// </summary>
        public enum EquipmentTypes
        {
            All,
            Traffic_Light_Controller,
            Camera,
            Park_Sign,
            VMS,
            Environment_Sensor,
            Parking_House
        }

        /// <summary>
        /// Every GeoInfo this controller returns carries this text as its projection. POST and PUT
        /// reject any incoming projection that differs from it by even one character.
        /// </summary>
        private readonly string wgs84 = "EPSG:4326 / WGS 84";
        /// <summary>
        /// Set once by the constructor and read only on the feedback path, where it is passed to
        /// the V1.Common status and feedback posting calls.
        /// </summary>
        private OmniaWebAPIService m_service;

        /// <summary>
        /// The service arrives through the constructor, so it is the same object for every action
        /// on this controller instance.
        /// </summary>
        public InventoryController(OmniaWebAPIService service)
        {
            m_service = service;
        }

        #region Individual Equipment

        /// <summary>
        /// Builds the full inventory and returns the single item with this GUID, or null when none
        /// matches.
        /// </summary>
        [HttpGet]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
	    public Equipment Get(Guid id, string token)
	    {
		    // This runs all five inventory queries and builds a URI for every item, so a lookup by
		    // one GUID costs as much as listing the whole inventory.
		    Inventory l_Equipments = Get(token);

		    if (l_Equipments == null)
			    return null;

		    // Inventory may hold the same GUID under several types. Only the first match is
		    // returned.
		    var l_Statements = l_Equipments.Equipments.Where(equipment => equipment.EquipmentGUID == id);
		    var eq = new List<Equipment>();
		    for (int i = 0; i < l_Statements.Count(); i++)
		    {
			    eq.Add(l_Statements.ElementAt(i));
		    }
		    // FirstOrDefault gives null when no item matched. Because GUIDs are compared without
		    // regard to type, a detector and a controller sharing a GUID would both match, and the
		    // list order of Get decides the winner.
		    return eq.FirstOrDefault();
	    }

        #region Controller

        /// <summary>
        /// Returns a controller with its status, signal groups, detectors, roadside unit and open
        /// alarms. Null means the GUID is unknown or hidden.
        /// </summary>
        [HttpGet]
        [ActionName("trafficlightcontroller")]
        public TrafficLightController GetController(string token, Guid id)
        {
            // The GUID is passed as a nullable, so GetControllers appends a filter on C.Guid. Its
            // inner join on the intersection with ProgressID 1 means a controller without that
            // intersection gives no row here, and the method then returns null even though the
            // controller exists.
            DataTable dt = GetControllers(id);

            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row is read. The latest-status join matches every status row that
                // shares the newest StatusTime, and the plan join can also repeat rows, so further
                // rows may exist and are ignored.
                DataRow dr = dt.Rows[0];
                // This string becomes EquipmentType. With underscores removed and lower-cased it
                // becomes trafficlightcontroller, the action name passed into ObjectUri.
                string type = "TRAFFIC_LIGHT_CONTROLLER";

                // ToUniversalTime treats a DateTime of unspecified kind as local time, so database
                // times are shifted by the server's offset. A missing LastUpdate is reported as
                // the current time rather than left null.
                var obj = new TrafficLightController
                {
                    EquipmentGUID = (Guid)dr["GUID"],
                    EquipmentType = type,
                    Code = dr["ExternalCode"] != DBNull.Value ? (string)dr["ExternalCode"] : null,
                    Description = dr["Description"] != DBNull.Value ? (string)dr["Description"] : null,
                    Uri = Url.Link("DefaultApi", new EquipmentRoute<Guid>((Guid)dr["GUID"])) + "?token=" + token,
                    ObjectUri = Url.Link("DefaultApi", new EquipmentRoute<Guid, string>((Guid)dr["GUID"], type.Replace("_", "").ToLower())) + "?token=" + token,
                    GeoInfo = dr["WGS84Latitude"] != DBNull.Value && dr["WGS84Longitude"] != DBNull.Value
                                ? new GeoInfo
                                {
                                    Latitude = (double)dr["WGS84Latitude"],
                                    Longitude = (double)dr["WGS84Longitude"],
                                    Projection = wgs84
                                }
                                : null,
                    LastUpdateTimeUTC = dr["LastUpdate"] != DBNull.Value ? ((DateTime)dr["LastUpdate"]).ToUniversalTime() : (DateTime?)DateTime.Now.ToUniversalTime()
                };

                var status = new EquipmentStatus();
                // The query turns a missing status row into '' descriptions. An empty description
                // therefore means no parameter, and the numeric id is then never parsed.
                if (dr["ControllerStatusDescription"].ToString().Length > 0)
                {
                    // The numeric status id is cast to ControllerStatusType and printed by name.
                    // For example, an id that matches a member gives that member's name, while an
                    // id with no member prints as its digits, such as "42".
                    status.Parameters.Add(new EquipmentStatusParameter
                    {
                        Parameter = "STATUS",
                        Value = ((ControllerStatusType)int.Parse(dr["ControllerStatusID"].ToString())).ToString()
                    });
                }
                // The operating mode follows the same rule as STATUS. The id is cast to
                // ControllerOperatingModeType and its name is sent, or the digits when the enum
                // has no such member.
                if (dr["ControllerOperationModeDescription"].ToString().Length > 0)
                {
                    status.Parameters.Add(new EquipmentStatusParameter
                    {
                        Parameter = "OPERATING_MODE",
                        Value = ((ControllerOperatingModeType)int.Parse(dr["ControllerOperationModeID"].ToString())).ToString()
                    });
                }
                // Custom mode has no enum. The description text from ControllerCustomModeList is
                // sent as it stands.
                if (dr["ControllerCustomModeDescription"].ToString().Length > 0)
                {
                    status.Parameters.Add(new EquipmentStatusParameter
                    {
                        Parameter = "CUSTOM_MODE",
                        Value = dr["ControllerCustomModeDescription"].ToString()
                    });
                }
                // The query builds this text. Plan 3 with a named plan row "Morning" gives "3 -
                // Morning", plan 3 without a name gives "3", and no status row gives "" so no PLAN
                // parameter is added.
                if (dr["ControllerPlanName"].ToString().Length > 0)
                {
                    status.Parameters.Add(new EquipmentStatusParameter
                    {
                        Parameter = "PLAN",
                        Value = dr["ControllerPlanName"].ToString()
                    });
                }
                // This column is not wrapped in isnull by the query. A database null arrives as
                // DBNull, whose ToString is empty, so the same length check still skips it.
                if (dr["ControllerSourceDescription"].ToString().Length > 0)
                {
                    status.Parameters.Add(new EquipmentStatusParameter
                    {
                        Parameter = "SOURCE",
                        Value = dr["ControllerSourceDescription"].ToString()
                    });
                }
                // With no status row, the status time falls back to now.
                status.LastUpdateTimeUTC = dr["StatusTime"] != DBNull.Value ? ((DateTime)dr["StatusTime"]).ToUniversalTime() : DateTime.Now.ToUniversalTime();
                // Status is attached now so that the alarm loop below can append to
                // obj.Status.Alarms.
                obj.Status = status;

                //Signal groups
                DataTable dtList = GetSignalGroupsOfController(id);
                // A null table means the query failed, and the controller is then returned with no
                // signal groups and a count of zero.
                if (dtList != null)
                {
                    foreach (DataRow drl in dtList.Rows)
                    {
                        var signalGroup = new SignalGroup();

                        signalGroup.EquipmentGUID = (Guid)drl["Guid"];
                        signalGroup.ExternalCode = drl["ExternalCode"] != DBNull.Value ? (string)drl["ExternalCode"] : null;
                        signalGroup.MaintenanceCode = drl["MaintenanceCode"] != DBNull.Value ? (string)drl["MaintenanceCode"] : null;
                        // The value is unboxed straight to int, so the column must hold an int. A
                        // database null here throws InvalidCastException and fails the whole
                        // request.
                        signalGroup.ProgressId = (int)drl["ProgressID"];

                        obj.SignalGroups.Add(signalGroup);
                    }
                }
                // This count is the number of visible, non-deleted signal groups. SendSignalGroup
                // sizes its status array from NumberOfSignalGroups.
                obj.NumberOfSignalGroups = obj.SignalGroups.Count;

                //Detectors
                dtList = GetDetectorsOfController(id);
                if (dtList != null)
                {
                    foreach (DataRow drl in dtList.Rows)
                    {
                        var detector = new Detector();

                        detector.EquipmentGUID = (Guid)drl["Guid"];
                        detector.ExternalCode = drl["ExternalCode"] != DBNull.Value ? (string)drl["ExternalCode"] : null;
                        detector.MaintenanceCode = drl["MaintenanceCode"] != DBNull.Value ? (string)drl["MaintenanceCode"] : null;
                        detector.ProgressId = (int)drl["ProgressID"];

                        // The type and status names are upper-cased with the invariant culture so
                        // the result does not depend on the server's culture. The status is the
                        // description of the newest status row, or stays unset when none exists.
                        if (drl["TypeName"] != DBNull.Value)
                        {
                            detector.DetectorType = drl["TypeName"].ToString().ToUpperInvariant();
                        }
                        if (drl["Status"] != DBNull.Value)
                        {
                            detector.Status = drl["Status"].ToString().ToUpperInvariant();
                        }

                        obj.Detectors.Add(detector);
                    }
                }
                // Like the signal group count, this is the number of visible detector rows.
                // SendSignalGroup uses it as the size of the detector activity array.
                obj.NumberOfDetectors = obj.Detectors.Count;

                //RoadsideUnits
                DataTable dtList2 = GetRoadsideUnitsOfController(id);
                // The roadside unit is read through the controller's RoadsideUnitID column and
                // filtered to visible, non-deleted units.
                if (dtList2 != null)
                {
                    foreach (DataRow drl in dtList2.Rows)
                    {
                        var roadsideUnit = new RoadsideUnit
                        {
                            EquipmentGUID = (Guid)drl["Guid"],
                            Code = drl["ExternalCode"] != DBNull.Value ? (string)drl["ExternalCode"] : null,
                            Description = drl["Description"] != DBNull.Value ? (string)drl["Description"] : null,
                            LastUpdateTimeUTC = dr["LastUpdate"] != DBNull.Value ? ((DateTime)dr["LastUpdate"]).ToUniversalTime() : (DateTime?)DateTime.Now.ToUniversalTime(),
                            RoadsideUnitType = drl["RoadsideUnitType"] != DBNull.Value ? (string)drl["RoadsideUnitType"] : null
                        };

                        // Only one roadside unit is kept. If the query returns several, the last
                        // row wins.
                        obj.RoadsideUnit = roadsideUnit;
                    }
                }

                //Alarms
                DataTable dtList3 = GetAlarmsOfController(id);
                // A null alarm table leaves Alarms as it was created by EquipmentStatus and skips
                // the count update below.
                if (dtList3 != null)
                {
                    foreach (DataRow drl in dtList3.Rows)
                    {
                        // UpdateTime is the time of this request, not a stored value. StartTime is
                        // cast straight from AlarmTime, so a null alarm time throws and fails the
                        // request.
                        obj.Status.Alarms.Add(new EquipmentAlarm
                        {
                            Code = drl["ControllerErrorCode"] != DBNull.Value ? (string)drl["ControllerErrorCode"] : null,
                            Description = drl["AlarmDescription"] != DBNull.Value ? (string)drl["AlarmDescription"] : null,
                            EndTime = null,
                            EquipmentGUID = id,
                            Severity = drl["ErrorSeverity"] != DBNull.Value ? (string)drl["ErrorSeverity"] : null,
                            UpdateTime = DateTime.Now.ToUniversalTime(),
                            StartTime = ((DateTime)drl["AlarmTime"]).ToUniversalTime(),
                            Status = AlarmStatus.Active
                        });
                    }
                    // Left at its default when the alarm query returns null.
                    obj.Status.ActiveAlarmsCount = obj.Status.Alarms.Count;
                }

                return obj;
            }

            return null;
        }

        /// <summary>
        /// Returns the roadside unit linked to the controller, restricted to visible and
        /// non-deleted units.
        /// </summary>
        private DataTable GetRoadsideUnitsOfController(Guid id)
        {
            // Each query helper builds its own link and adds its parameters before running. No
            // link is shared between helpers.
            var dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;

            dbLink.AddParameter("@Guid", id);

            // Inner joins from the controller row to the unit and its type drop a unit whose type
            // row is missing, not only hidden or deleted units.
            string strExec = @"select R.Guid, R.ExternalCode, R.Description, R.LastUpdate, T.Name as RoadsideUnitType, R.LastUpdate from Controllers C
					inner join RoadsideUnits R on C.RoadsideUnitID = R.RoadsideUnitID
					inner join RoadsideUnitTypes T on T.RoadsideUnitTypeID = R.RoadsideUnitTypeID where C.Guid = @Guid and R.Visible = 1 and R.Deleted = 0";

            return dbLink.ExecuteQuery(strExec);
        }

        private DataTable GetSignalGroupsOfController(Guid id)
		{
			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			// The GUID is passed as a parameter rather than written into the SQL text.
			dbLink.AddParameter("@Guid", id);

			// Ordered by ProgressID so the list follows signal group numbering.
			string strExec = @"select S.* from Controllers C inner join SignalGroups S on S.ControllerID = C.ControllerID where C.Guid = @Guid" +
				" and S.Visible = 1 and S.Deleted = 0 order by S.ProgressID";


			return dbLink.ExecuteQuery(strExec);
		}

		private DataTable GetDetectorsOfController(Guid id)
		{
			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			dbLink.AddParameter("@Guid", id);

			// The LEFT JOINs keep detectors that have no type or no status row. The correlated
			// subquery picks the status row with the newest StatusTime for each detector.
			string strExec = @"
				select D.*, T.Name as TypeName, L.Description AS Status from Controllers C inner join Detectors D on D.ControllerID = C.ControllerID 
				LEFT JOIN DetectorTypes T ON T.DetectorTypeID = D.DetectorTypeID
				LEFT JOIN D_DetectorStatus S ON S.DetectorID = D.DetectorID 
				AND S.StatusTime = (SELECT TOP 1 StatusTime FROM D_DetectorStatus WHERE DetectorID = D.DetectorID ORDER BY StatusTime DESC)
				LEFT JOIN DetectorStatusList L ON L.DetectorStatusID = S.DetectorStatusID
				where C.Guid = @Guid and D.Visible = 1 and D.Deleted = 0 order by D.ProgressID";


			return dbLink.ExecuteQuery(strExec);
		}

		/// <summary>
		/// Only alarms without an end time, meaning open alarms, are returned.
		/// </summary>
		private DataTable GetAlarmsOfController(Guid id)
		{
			// Only alarms whose AlarmEndTime is null are selected, so closed alarms never reach
			// the controller's status.
			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			dbLink.AddParameter("@Guid", id);

			// The description comes from a database function given the error description and the
			// alarm's two info bytes. The left join keeps alarms whose error has no severity row,
			// and their Severity is then null.
			string strExec = @"
			select CA.AlarmTime, CE.ControllerErrorCode,
			dbo.fnSOconvertsAlarmDescription(CE.[Description],CA.InfoByte1,CA.InfoByte2,null) AS [AlarmDescription],
			ES.Description as ErrorSeverity
			from Controllers C 
			inner join D_ControllerAlarms CA on C.ControllerID = CA.ControllerID 
			inner join ControllerErrors CE on CE.ControllerErrorID = CA.ControllerErrorID
			left join ErrorSeverity ES on ES.ErrorSeverityID = CE.ErrorSeverityID
			where CA.AlarmEndTime is null and C.Guid = @Guid
			";


			return dbLink.ExecuteQuery(strExec);
		}

        #endregion Traffic Light Controller

        #region Parking House

        [HttpGet]
        [ActionName("parkinghouse")]
        public ParkingHouse GetParkingHouse(string token, Guid id)
        {

            return null;
        }

        #endregion Parking House

        #region VMS

        /// <summary>
        /// Returns a message sign with its latest status and open alarms, or null when not found.
        /// </summary>
        [HttpGet]
        [ActionName("variablemessagesign")]
        public VMS GetVariableMessageSign(string token, Guid id)
        {
            // The GUID filter is appended inside GetVariableMessageSigns. A hidden or deleted sign
            // gives no rows and the method returns null.
            DataTable dt = GetVariableMessageSigns(id);

            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // Lower-cased without underscores this gives variablemessagesign, which is both
                // the ObjectUri segment and the table stem GetDeviceAlarms builds from
                // EquipmentType.
                string type = "VARIABLE_MESSAGE_SIGN";

                var obj = new VMS
                {
                    EquipmentGUID = (Guid)dr["GUID"],
                    EquipmentType = type,
                    Code = dr["ExternalCode"] != DBNull.Value ? (string)dr["ExternalCode"] : null,
                    Description = dr["Description"] != DBNull.Value ? (string)dr["Description"] : null,
                    Uri = Url.Link("DefaultApi", new EquipmentRoute<Guid>((Guid)dr["GUID"])) + "?token=" + token,
                    ObjectUri = Url.Link("DefaultApi", new EquipmentRoute<Guid, string>((Guid)dr["GUID"], type.Replace("_", "").ToLower())) + "?token=" + token,
                    GeoInfo = dr["WGS84Latitude"] != DBNull.Value && dr["WGS84Longitude"] != DBNull.Value
                                ? new GeoInfo
                                {
                                    Latitude = (double)dr["WGS84Latitude"],
                                    Longitude = (double)dr["WGS84Longitude"],
                                    Projection = wgs84
                                }
                                : null,
                    LastUpdateTimeUTC = dr["LastUpdate"] != DBNull.Value ? ((DateTime)dr["LastUpdate"]).ToUniversalTime() : DateTime.Now.ToUniversalTime()
                };

                var status = new EquipmentStatus();
                // Status comes from a LEFT JOIN, so it may be DBNull. Its empty ToString then
                // skips the parameter, while a present value is upper-cased with the current
                // culture.
                if (dr["Status"].ToString().Length > 0)
                {
                    status.Parameters.Add(new EquipmentStatusParameter
                    {
                        Parameter = "STATUS",
                        Value = dr["Status"].ToString().ToUpper()
                    });
                }
                // As with controllers, a sign without any status row reports the current time as
                // its status time.
                status.LastUpdateTimeUTC = dr["StatusTime"] != DBNull.Value ? ((DateTime)dr["StatusTime"]).ToUniversalTime() : DateTime.Now.ToUniversalTime();
                obj.Status = status;

                // The alarm tables are derived from the equipment type. See GetDeviceAlarms.
                obj.Status.Alarms = GetDeviceAlarms(obj);                

                obj.Status.ActiveAlarmsCount = obj.Status.Alarms.Count;

                return obj;
            }

            return null;
        }


        #endregion VMS

        #region Camera

        /// <summary>
        /// Returns a camera with its latest status and open alarms, or null when the GUID is
        /// unknown, hidden or deleted. It follows the same steps as the message sign action.
        /// </summary>
        [HttpGet]
        [ActionName("camera")]
        public Camera GetCamera(string token, Guid id)
        {
            // GetCameras appends the GUID filter. Position comes from UI_Cameras, and a camera
            // without that row gets no GeoInfo.
            DataTable dt = GetCameras(id);

            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // CAMERA becomes camera for both the ObjectUri segment and the alarm table names
                // in GetDeviceAlarms.
                string type = "CAMERA";

                var obj = new Camera
                {
                    EquipmentGUID = (Guid)dr["GUID"],
                    EquipmentType = type,
                    Code = dr["ExternalCode"] != DBNull.Value ? (string)dr["ExternalCode"] : null,
                    Description = dr["Description"] != DBNull.Value ? (string)dr["Description"] : null,
                    Uri = Url.Link("DefaultApi", new EquipmentRoute<Guid>((Guid)dr["GUID"])) + "?token=" + token,
                    ObjectUri = Url.Link("DefaultApi", new EquipmentRoute<Guid, string>((Guid)dr["GUID"], type.Replace("_", "").ToLower())) + "?token=" + token,
                    GeoInfo = dr["WGS84Latitude"] != DBNull.Value && dr["WGS84Longitude"] != DBNull.Value
                                ? new GeoInfo
                                {
                                    Latitude = (double)dr["WGS84Latitude"],
                                    Longitude = (double)dr["WGS84Longitude"],
                                    Projection = wgs84
                                }
                                : null,
                    LastUpdateTimeUTC = dr["LastUpdate"] != DBNull.Value ? ((DateTime)dr["LastUpdate"]).ToUniversalTime() : DateTime.Now.ToUniversalTime()
                };

                var status = new EquipmentStatus();
                if (dr["Status"].ToString().Length > 0)
                {
                    status.Parameters.Add(new EquipmentStatusParameter
                    {
                        Parameter = "STATUS",
                        Value = dr["Status"].ToString().ToUpper()
                    });
                }
                status.LastUpdateTimeUTC = dr["StatusTime"] != DBNull.Value ? ((DateTime)dr["StatusTime"]).ToUniversalTime() : DateTime.Now.ToUniversalTime();
                obj.Status = status;

                // The alarm list replaces whatever list EquipmentStatus started with, and its
                // count becomes ActiveAlarmsCount.
                obj.Status.Alarms = GetDeviceAlarms(obj);

                obj.Status.ActiveAlarmsCount = obj.Status.Alarms.Count;

                return obj;
            }

            return null;
        }

        
        #endregion Camera

        #region Devices available alarms

        /// <summary>
        /// Builds table names from the type with underscores removed and lower-cased. For example,
        /// "CAMERA" reads cameras, D_cameraAlarms and cameraAlarms. Only open alarms are read, and
        /// all are reported as Warning.
        /// </summary>
        private List<EquipmentAlarm> GetDeviceAlarms(Equipment equipment)
        {
            // Example: VARIABLE_MESSAGE_SIGN becomes variablemessagesign, so the query reads
            // variablemessagesigns, D_variablemessagesignAlarms and variablemessagesignAlarms, and
            // joins on variablemessagesignID and variablemessagesignAlarmID.
            var type = equipment.EquipmentType.Replace("_", "").ToLower();
            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;

            // Only the GUID is a parameter. The table and column names are text taken from
            // EquipmentType, which GetCamera and GetVariableMessageSign set from fixed literals
            // before calling.
            dbLink.AddParameter("@Guid", equipment.EquipmentGUID);

            // Severity is the ErrorSeverity description reached through the alarm definition's
            // AlarmSeverityID, or null when no severity row matches.
            string strExec = @"
				select CA.AlarmTime, CE.AlarmCode, CA.Description AS [AlarmDescription],
				ES.Description as Severity
				from " + type + @"s C 
				inner join D_" + type + @"Alarms CA on C." + type + @"ID = CA." + type + @"ID 
				inner join " + type + @"Alarms CE on CE." + type + @"AlarmID = CA." + type + @"AlarmID
				left join ErrorSeverity ES on ES.ErrorSeverityID = CE.AlarmSeverityID
				where CA.AlarmEndTime is null and C.Guid = @Guid
			";

            var alarms = dbLink.ExecuteQuery(strExec);

            var res = new List<EquipmentAlarm>();

            // One active alarm is produced per open row. UpdateTime is the request time, and a
            // null AlarmTime throws when cast.
            foreach (DataRow rw in alarms.Rows)
            {
                res.Add(new EquipmentAlarm
                {
                    Code = rw["AlarmCode"] != DBNull.Value ? (string)rw["AlarmCode"] : null,
                    Description = rw["AlarmDescription"] != DBNull.Value ? (string)rw["AlarmDescription"] : null,
                    EndTime = null,
                    EquipmentGUID = equipment.EquipmentGUID,
                    Severity = rw["Severity"] != DBNull.Value ? (string)rw["Severity"] : null,
                    UpdateTime = DateTime.Now.ToUniversalTime(),
                    StartTime = ((DateTime)rw["AlarmTime"]).ToUniversalTime(),
                    Status = AlarmStatus.Active
                });
            }

            return res;
        }        

        #endregion

        #region Measurement_Station

        /// <summary>
        /// Returns a measurement station with code, road name as description and URIs, or null when
        /// the GUID is unknown, hidden or deleted. No status or alarms are read for stations.
        /// </summary>
        [HttpGet]
        [ActionName("measurementstation")]
        public MeasurmentStation GetMeasurementStation(string token, Guid id)
        {
            // The station query's Description column is the name of the station's road, taken from
            // the Roads join.
            DataTable dt = GetMeasurementStations(id);

            if (dt != null && dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // MEASUREMENT_STATION yields the ObjectUri segment measurementstation, the name of
                // this action.
                string type = "MEASUREMENT_STATION";

                var obj = new MeasurmentStation
                {
                    EquipmentGUID = (Guid)dr["GUID"],
                    EquipmentType = type,
                    Code = dr["ExternalCode"] != DBNull.Value ? (string)dr["ExternalCode"] : null,
                    Description = dr["Description"] != DBNull.Value ? (string)dr["Description"] : null,
                    Uri = Url.Link("DefaultApi", new EquipmentRoute<Guid>((Guid)dr["GUID"])) + "?token=" + token,
                    ObjectUri = Url.Link("DefaultApi", new EquipmentRoute<Guid, string>((Guid)dr["GUID"], type.Replace("_", "").ToLower())) + "?token=" + token,
                    GeoInfo = dr["WGS84Latitude"] != DBNull.Value && dr["WGS84Longitude"] != DBNull.Value
                                ? new GeoInfo
                                {
                                    Latitude = (double)dr["WGS84Latitude"],
                                    Longitude = (double)dr["WGS84Longitude"],
                                    Projection = wgs84
                                }
                                : null,
                    LastUpdateTimeUTC = dr["LastUpdate"] != DBNull.Value ? ((DateTime)dr["LastUpdate"]).ToUniversalTime() : DateTime.Now.ToUniversalTime()
                };

                return obj;
            }

            return null;
        }

        #endregion Measurement_Station

        #region Detector
        /// <summary>
        /// Lists the detectors of one controller. Each detector gets an ObjectUri pointing at the
        /// single-detector action, but no Uri or position.
        /// </summary>
        [HttpGet]
        [ActionName("detectors")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Detectors GetDetectors(string token, Guid id)
        {
            // An unknown controller gives 400, not 404.
            int controllerId = GetControllerId(id);
            if (controllerId == -1)
            {
                var l_Error = new Error("Equipment GUID not found on System");
                HttpResponseMessage l_HttpRequest = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, l_Error);
                throw new HttpResponseException(l_HttpRequest);
            }

            // The result always holds a list, possibly empty, so an existing controller with no
            // detectors returns an empty DetectorsList rather than an error.
            Detectors obj = new Detectors();

            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;
            // The filter uses the integer ControllerID resolved above, not the GUID, so a hidden
            // or deleted controller has already been rejected.
            dbLink.AddParameter("@ControllerId", controllerId);

            // There is no ORDER BY, so the database decides the detector order.
            // GetDetectorsOfController, used by the controller detail, sorts by ProgressID
            // instead.
            string strExec = @"
                SELECT
				D.[DetectorID],
				D.[ControllerID],
				T.Name AS TypeName,
				D.[ProgressID],
				D.[MaintenanceCode],
				D.[MeasurementStationID],
				D.[ExternalCode],
				D.[LastUpdate],
				D.[GUID],
				L.Description AS Status
				FROM Detectors D
				LEFT JOIN DetectorTypes T ON T.DetectorTypeID = D.DetectorTypeID
				LEFT JOIN D_DetectorStatus S ON S.DetectorID = D.DetectorID 
				AND S.StatusTime = (SELECT TOP 1 StatusTime FROM D_DetectorStatus WHERE DetectorID = D.DetectorID ORDER BY StatusTime DESC)
				LEFT JOIN DetectorStatusList L ON L.DetectorStatusID = S.DetectorStatusID
                WHERE Visible = 1 AND Deleted = 0 AND ControllerID = @ControllerId";

            DataTable detectorList = dbLink.ExecuteQuery(strExec);
            // A failed query gives a null table, and the response is then an empty list with
            // status 200.
            if (detectorList != null)
            {
                for (int i = 0; i < detectorList.Rows.Count; i++)
                {
                    DataRow dr = detectorList.Rows[i];

                    Detector detector = new Detector();

                    // The GUID is parsed from its text form. A malformed value would throw
                    // FormatException and fail the request.
                    var detectorGuid = new Guid(dr["GUID"].ToString());

                    detector.EquipmentGUID = detectorGuid;
                    // The route gets the GUID as text and the fixed segment "detector", matching
                    // the ActionName of GetDetector, with the token appended as a query string.
                    detector.ObjectUri = Url.Link("DefaultApi", new EquipmentRoute<string, string>(detectorGuid.ToString(), "detector")) + "?token=" + token;

                    if (dr["TypeName"] != DBNull.Value)
                    {
                        detector.DetectorType = dr["TypeName"].ToString().ToUpperInvariant();
                    }

                    if (dr["ExternalCode"] != DBNull.Value)
                    {
                        detector.ExternalCode = dr["ExternalCode"].ToString();
                    }

                    if (dr["MaintenanceCode"] != DBNull.Value)
                    {
                        detector.MaintenanceCode = dr["MaintenanceCode"].ToString();
                    }

                    // An unparsable ProgressID leaves the default.
                    if (dr["ProgressID"] != DBNull.Value)
                    {
                        try
                        {
                            detector.ProgressId = int.Parse(dr["ProgressID"].ToString());
                        }
                        catch
                        {
                        }
                    }

                    if (dr["Status"] != DBNull.Value)
                    {
                        detector.Status = dr["Status"].ToString().ToUpperInvariant();
                    }

                    obj.DetectorsList.Add(detector);
                }
            }

            return obj;
        }

        /// <summary>
        /// Returns one detector by GUID. An unknown GUID, or a detector with no matching row, gives
        /// 400.
        /// </summary>
        [HttpGet]
        [ActionName("detector")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public Detector GetDetector(string token, Guid id)
        {
            // GetDetectorId already applies the Visible and Deleted filters, so the query below
            // repeats them only as a second check.
            int detectorId = GetDetectorId(id);
            if (detectorId == -1)
            {
                var l_Error = new Error("Equipment GUID not found on System");
                HttpResponseMessage l_HttpRequest = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, l_Error);
                throw new HttpResponseException(l_HttpRequest);
            }

            Detectors obj = new Detectors();

            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;
            // The detector is selected by its integer id, so at most one row is expected.
            dbLink.AddParameter("@DetectorId", detectorId);

            string strExec = @"
                SELECT
				D.[DetectorID],
				D.[ControllerID],
				T.Name AS TypeName,
				D.[ProgressID],
				D.[MaintenanceCode],
				D.[MeasurementStationID],
				D.[ExternalCode],
				D.[LastUpdate],
				D.[GUID],
				L.Description AS Status
				FROM Detectors D
				LEFT JOIN DetectorTypes T ON T.DetectorTypeID = D.DetectorTypeID
				LEFT JOIN D_DetectorStatus S ON S.DetectorID = D.DetectorID 
				AND S.StatusTime = (SELECT TOP 1 StatusTime FROM D_DetectorStatus WHERE DetectorID = D.DetectorID ORDER BY StatusTime DESC)
				LEFT JOIN DetectorStatusList L ON L.DetectorStatusID = S.DetectorStatusID
                WHERE Visible = 1 AND Deleted = 0 AND D.DetectorId = @DetectorId";

            DataTable detectorList = dbLink.ExecuteQuery(strExec);
            // A row is missing here only if the detector changed between the id lookup and this
            // query.
            if (detectorList != null && detectorList.Rows.Count > 0)
            {
                DataRow dr = detectorList.Rows[0];

                Detector detector = new Detector();

                // Fields are filled exactly as in GetDetectors. An unparsable ProgressID is
                // skipped by the empty catch, leaving the model's default.
                var detectorGuid = new Guid(dr["GUID"].ToString());

                detector.EquipmentGUID = detectorGuid;
                detector.ObjectUri = Url.Link("DefaultApi", new EquipmentRoute<string, string>(detectorGuid.ToString(), "detector")) + "?token=" + token;

                if (dr["TypeName"] != DBNull.Value)
                {
                    detector.DetectorType = dr["TypeName"].ToString().ToUpperInvariant();
                }

                if (dr["ExternalCode"] != DBNull.Value)
                {
                    detector.ExternalCode = dr["ExternalCode"].ToString();
                }

                if (dr["MaintenanceCode"] != DBNull.Value)
                {
                    detector.MaintenanceCode = dr["MaintenanceCode"].ToString();
                }

                if (dr["ProgressID"] != DBNull.Value)
                {
                    try
                    {
                        detector.ProgressId = int.Parse(dr["ProgressID"].ToString());
                    }
                    catch
                    {
                    }
                }

                if (dr["Status"] != DBNull.Value)
                {
                    detector.Status = dr["Status"].ToString().ToUpperInvariant();
                }

                return detector;
            }
            var error = new Error("No Detector for the selected GUID.");
            HttpResponseMessage l_HttpResponse = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
            throw new HttpResponseException(l_HttpResponse);
        }
        #endregion Detector

        #endregion Individual Equipment

        #region All Equipment

        /// <summary>
        /// Filters the full inventory by type. Underscores and case are ignored, so
        /// "traffic_light_controller" matches TRAFFIC_LIGHT_CONTROLLER.
        /// </summary>
        [HttpGet]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
	    public Inventory GetEquipmentsByType(string token, string equipmenttype)
	    {
		    // A null equipmenttype throws here and the request fails. For example,
		    // "Variable_Message_Sign" and "variablemessagesign" both become variablemessagesign.
		    equipmenttype = equipmenttype.Replace("_", "").ToLower();

		    // The full inventory is built first, including URIs for every item, and the type
		    // filter runs in memory afterwards.
		    Inventory l_Equipments = Get(token);

		    List<Equipment> l_Objs = new List<Equipment>();

		    List<Equipment> l_Final = new List<Equipment>();

		    // Each item's type gets the same treatment, so TRAFFIC_LIGHT_CONTROLLER matches
		    // "traffic_light_controller", "TrafficLightController" and "trafficlightcontroller".
		    var l_Statements =
			    l_Equipments.Equipments.Where(o => o.EquipmentType.Replace("_", "").ToLower() == equipmenttype.ToLower());

		    foreach (Equipment eq in l_Statements)
		    {
			    l_Final.Add(eq);
			    // The inventory time becomes the newest LastUpdateTimeUTC among the matched items.
			    // Items without a time are skipped.
			    if (eq.LastUpdateTimeUTC != null)
			    {
				    // Example: matched items at 08:00, with no time, and at 08:30 leave the
				    // inventory time at 08:30.
				    if (l_Equipments.LastUpdateTimeUTC != null)
				    {
					    if (eq.LastUpdateTimeUTC > l_Equipments.LastUpdateTimeUTC)
						    l_Equipments.LastUpdateTimeUTC = eq.LastUpdateTimeUTC;
				    }
				    else
				    {
					    l_Equipments.LastUpdateTimeUTC = eq.LastUpdateTimeUTC;
				    }
			    }
		    }

            // The same Inventory object is returned with only the matching items. An unknown type
            // gives an empty list, not an error.
            l_Equipments.Equipments = l_Final;

		    return l_Equipments;
	    }

        /// <summary>
        /// With a null guid, returns all visible, non-deleted controllers. Only intersections with
        /// ProgressID 1 supply the position, and the latest status row is joined.
        /// </summary>
        private DataTable GetControllers(Guid? guid)
        {
            // The guid, when given, is written into the SQL text in its hyphenated ToString form
            // inside quotes. It is not passed as a parameter.
            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;

            // The inner join on the intersection with ProgressID 1 removes controllers without
            // that intersection from both the inventory and the detail view. The isnull defaults
            // give 0 ids and '' descriptions when no status row exists.
            string strExec = @"
			select C.Guid, C.ExternalCode,C.Description,CT.Name as ControllerType,
					isnull(SL.ControllerStatusID,0) as ControllerStatusID,
					isnull(SL.Description, '') as ControllerStatusDescription,
					ISNULL(OSL.ControllerOpModeID,0) as ControllerOperationModeID,
					isnull(OSL.Description, '') as ControllerOperationModeDescription,
					isnull(CSL.CustomModeID,0) as ControllerCustomModeID,
					isnull(CSL.Description, '') as ControllerCustomModeDescription,
					S.PlanID as ControllerPlanProgressID,
					CASE WHEN CP.Name IS NOT NULL 
						THEN CAST(S.PlanID AS VARCHAR(50)) + ' - ' + CP.Name 
						ELSE ISNULL(CAST(S.PlanID AS varchar(50)), '') END AS ControllerPlanName,
					isnull(S.ControllerStatusSourceID,0) as ControllerStatusSourceID,
					CSSL.Description as ControllerSourceDescription,
					UI.WGS84Latitude, 
					UI.WGS84Longitude, 
					C.LastUpdate,
					S.StatusTime
			FROM Controllers C 
				inner join ControllerTypes CT on CT.ControllerTypeID = C.ControllerTypeID
				inner join Intersections I on I.ControllerID = C.ControllerID and I.ProgressID = 1
				left join UI_Intersections UI on UI.IntersectionID = I.IntersectionID
				left join D_ControllerStatus S on C.ControllerID = S.ControllerID 
				and S.StatusTime = (SELECT TOP 1 StatusTime FROM D_ControllerStatus WHERE ControllerID = C.ControllerID ORDER BY StatusTime DESC)
				left join ControllerStatusList SL on SL.ControllerStatusID = S.ControllerStatusID
				left join ControllerOpModeList OSL on OSL.ControllerOpModeID = S.ControllerOpModeID
				left join ControllerCustomModeList CSL on CSL.CustomModeID = S.CustomModeID
				left join ControllerStatusSourceList CSSL on CSSL.ControllerStatusSourceID = S.ControllerStatusSourceID
				left join PL_ControllerPlans AS CP ON CP.ControllerID = C.ControllerID and CP.ProgressID = S.PlanID
			WHERE C.Visible = 1 and C.Deleted = 0" +
                            (guid != null ? "and C.Guid = '" + guid.ToString() + "'" : "") + @"
			";


            return dbLink.ExecuteQuery(strExec);
        }

        /// <summary>
        /// Unlike GetDetectorsOfController, this query has no controller join, so the inventory
        /// lists every visible, non-deleted detector whatever the state of its controller.
        /// </summary>
        private DataTable GetDetectors(Guid? guid)
        {
            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;

            // Description and StatusTime are selected here for the inventory, which reads
            // Description, ExternalCode, GUID and LastUpdate.
            string strExec = @"
                SELECT
				D.[DetectorID],
				D.[ControllerID],
				T.Name AS TypeName,
				D.[ProgressID],
				D.[MaintenanceCode],
				D.[Description],
				D.[MeasurementStationID],
				D.[ExternalCode],
				D.[LastUpdate],
				D.[GUID],
				L.Description AS Status,
				S.StatusTime
				FROM Detectors D
				LEFT JOIN DetectorTypes T ON T.DetectorTypeID = D.DetectorTypeID
				LEFT JOIN D_DetectorStatus S ON S.DetectorID = D.DetectorID 
				AND S.StatusTime = (SELECT TOP 1 StatusTime FROM D_DetectorStatus WHERE DetectorID = D.DetectorID ORDER BY StatusTime DESC)
				LEFT JOIN DetectorStatusList L ON L.DetectorStatusID = S.DetectorStatusID
                WHERE Visible = 1 AND Deleted = 0" +
                            (guid != null ? "and D.Guid = '" + guid.ToString() + "'" : "");

            return dbLink.ExecuteQuery(strExec);
        }

        /// <summary>
        /// Position comes from a LEFT JOIN on UI_Cameras. A camera without a position row still
        /// appears, with null coordinates and therefore no GeoInfo.
        /// </summary>
        private DataTable GetCameras(Guid? guid)
        {
            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;

            // Status is the description of the newest camera status row, chosen the same way as
            // for controllers and detectors.
            string strExec = @"
                SELECT
				C.[CameraID],
				T.Name AS TypeName,
				C.[Description],
				C.[ExternalCode],
				C.[LastUpdate],
				C.[GUID],
				L.Description AS Status,
				UI.WGS84Latitude,
				UI.WGS84Longitude,
				S.StatusTime
				FROM Cameras C
				LEFT JOIN CameraTypes T ON T.CameraTypeID = C.CameraTypeID
				LEFT JOIN D_CameraStatus S ON S.CameraID = C.CameraID 
				AND S.StatusTime = (SELECT TOP 1 StatusTime FROM D_CameraStatus WHERE CameraID = C.CameraID ORDER BY StatusTime DESC)
				LEFT JOIN CameraStatusList L ON L.CameraStatusID = S.CameraStatusID
				LEFT JOIN UI_Cameras UI on UI.CameraID = C.CameraID
                WHERE Visible = 1 AND Deleted = 0" +
                            (guid != null ? "and C.Guid = '" + guid.ToString() + "'" : "");

            return dbLink.ExecuteQuery(strExec);
        }

        /// <summary>
        /// Message signs use the same query shape as cameras, with their own type, status, status
        /// list and position tables.
        /// </summary>
        private DataTable GetVariableMessageSigns(Guid? guid)
        {
            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;

            string strExec = @"
                SELECT
				C.[VariableMessageSignID],
				T.Name AS TypeName,
				C.[Description],
				C.[ExternalCode],
				C.[LastUpdate],
				C.[GUID],
				L.Description AS Status,
				UI.WGS84Latitude,
				UI.WGS84Longitude,
				S.StatusTime
				FROM VariableMessageSigns C
				LEFT JOIN VariableMessageSignTypes T ON T.VariableMessageSignTypeID = C.VariableMessageSignTypeID
				LEFT JOIN D_VariableMessageSignStatus S ON S.VariableMessageSignID = C.VariableMessageSignID 
				AND S.StatusTime = (SELECT TOP 1 StatusTime FROM D_VariableMessageSignStatus WHERE VariableMessageSignID = C.VariableMessageSignID ORDER BY StatusTime DESC)
				LEFT JOIN VariableMessageSignStatusList L ON L.VariableMessageSignStatusID = S.VariableMessageSignStatusID
				LEFT JOIN UI_VariableMessageSigns UI on UI.VariableMessageSignID = C.VariableMessageSignID
                WHERE Visible = 1 AND Deleted = 0" +
                            (guid != null ? "and C.Guid = '" + guid.ToString() + "'" : "");

            return dbLink.ExecuteQuery(strExec);
        }

        /// <summary>
        /// The station's Description is its road name. A station without a road gets a null
        /// description through the LEFT JOIN.
        /// </summary>
        private DataTable GetMeasurementStations(Guid? guid)
        {
            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;

            // Latitude and longitude are always null, so stations never get GeoInfo.
            string strExec = @"
				SELECT C.ExternalCode, R.Name as Description, GUID, null as WGS84Latitude, null as WGS84Longitude, LastUpdate 
					FROM MeasurementStations C 
					LEFT JOIN Roads R on R.RoadID =C.RoadID
					LEFT JOIN UI_MeasurementStations UIC ON UIC.MeasurementStationID = C.MeasurementStationID  
					WHERE C.Visible = 1 AND C.Deleted = 0" +
                            (guid != null ? "and C.Guid = '" + guid.ToString() + "'" : "");

            return dbLink.ExecuteQuery(strExec);
        }

        #endregion All Equipment

        #region GET

        /// <summary>
        /// Lists controllers, detectors, cameras, measurement stations and message signs in that
        /// order. Detectors get no URIs or position, and their time stays null when LastUpdate is
        /// missing.
        /// </summary>
        [HttpGet]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
	    public Inventory Get(string token)
	    {
            // The inventory time is not set here. GetEquipmentsByType fills it from the matched
            // items.
            Inventory l_Inventory = new Inventory();
            List<Equipment> l_Equipments = new List<Equipment>();

            // TRAFFIC_LIGHT_CONTROLLER
            DataTable dt1 = GetControllers(null);
            // A null table, meaning a failed query, skips this type without error, and the other
            // types are still listed.
            if (dt1 != null)
            {
                string type = "TRAFFIC_LIGHT_CONTROLLER";

                for (int i = 0; i < dt1.Rows.Count; i++)
                {
                    DataRow dr = dt1.Rows[i];

                    var eq = new Equipment
                    {
                        EquipmentGUID = (Guid)dr["GUID"],
                        EquipmentType = type,
                        Code = dr["ExternalCode"] != DBNull.Value ? (string)dr["ExternalCode"] : null,
                        Description = dr["Description"] != DBNull.Value ? (string)dr["Description"] : null,
                        Uri = Url.Link("DefaultApi", new EquipmentRoute<Guid>((Guid)dr["GUID"])) + "?token=" + token,
                        ObjectUri = Url.Link("DefaultApi", new EquipmentRoute<Guid, string>((Guid)dr["GUID"], type.Replace("_", "").ToLower())) + "?token=" + token,
                        GeoInfo = dr["WGS84Latitude"] != DBNull.Value && dr["WGS84Longitude"] != DBNull.Value
                                ? new GeoInfo
                                {
                                    Latitude = (double)dr["WGS84Latitude"],
                                    Longitude = (double)dr["WGS84Longitude"],
                                    Projection = wgs84
                                }
                                : null,
                        LastUpdateTimeUTC = dr["LastUpdate"] != DBNull.Value ? ((DateTime)dr["LastUpdate"]).ToUniversalTime() : DateTime.Now.ToUniversalTime()
                    };
                    
                    l_Equipments.Add(eq);
                }
            }

            // DETECTOR
            DataTable dt2 = GetDetectors(null);
            // Detector items are built without Uri, ObjectUri or GeoInfo. The inventory therefore
            // gives no link to a detector's own action.
            if (dt2 != null)
            {
                string type = "DETECTOR";

                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    DataRow dr = dt2.Rows[i];

                    var eq = new Equipment();

                    // The GUID is cast directly, so the column must be a uniqueidentifier. For
                    // other types the same cast is used inside the object initialiser.
                    eq.EquipmentGUID = (Guid)dr["GUID"];
                    eq.EquipmentType = type;
                    if (dr["ExternalCode"] != DBNull.Value)
                    {
                        eq.Code = dr["ExternalCode"].ToString();
                    }
                    if (dr["Description"] != DBNull.Value)
                    {
                        eq.Description = dr["Description"].ToString();
                    }
                    // Unlike the other types, a detector without LastUpdate keeps a null time
                    // instead of the current time.
                    if (dr["LastUpdate"] != DBNull.Value)
                    {
                        eq.LastUpdateTimeUTC = ((DateTime)dr["LastUpdate"]).ToUniversalTime();
                    }
                    

                    l_Equipments.Add(eq);
                }
            }

            // CAMERA
            DataTable dt3 = GetCameras(null);
            // Cameras carry a position when UI_Cameras has both coordinates, and their ObjectUri
            // segment is camera.
            if (dt3 != null)
            {
                string type = "CAMERA";

                for (int i = 0; i < dt3.Rows.Count; i++)
                {
                    DataRow dr = dt3.Rows[i];

                    var eq = new Equipment
                    {
                        EquipmentGUID = (Guid)dr["GUID"],
                        EquipmentType = type,
                        Code = dr["ExternalCode"] != DBNull.Value ? (string)dr["ExternalCode"] : null,
                        Description = dr["Description"] != DBNull.Value ? (string)dr["Description"] : null,
                        Uri = Url.Link("DefaultApi", new EquipmentRoute<Guid>((Guid)dr["GUID"])) + "?token=" + token,
                        ObjectUri = Url.Link("DefaultApi", new EquipmentRoute<Guid, string>((Guid)dr["GUID"], type.Replace("_", "").ToLower())) + "?token=" + token,
                        GeoInfo = dr["WGS84Latitude"] != DBNull.Value && dr["WGS84Longitude"] != DBNull.Value
                                ? new GeoInfo
                                {
                                    Latitude = (double)dr["WGS84Latitude"],
                                    Longitude = (double)dr["WGS84Longitude"],
                                    Projection = wgs84
                                }
                                : null,
                        LastUpdateTimeUTC = dr["LastUpdate"] != DBNull.Value ? ((DateTime)dr["LastUpdate"]).ToUniversalTime() : DateTime.Now.ToUniversalTime()
                    };

                    l_Equipments.Add(eq);
                }
            }
            
            // MEASUREMENT_STATION
            DataTable dt5 = GetMeasurementStations(null);
            if (dt5 != null)
            {
                string type = "MEASUREMENT_STATION";

                for (int i = 0; i < dt5.Rows.Count; i++)
                {
                    DataRow dr = dt5.Rows[i];

                    // Stations always have null coordinates from their query, so the GeoInfo check
                    // below always yields null for them.
                    var eq = new Equipment
                    {
                        EquipmentGUID = (Guid)dr["GUID"],
                        EquipmentType = type,
                        Code = dr["ExternalCode"] != DBNull.Value ? (string)dr["ExternalCode"] : null,
                        Description = dr["Description"] != DBNull.Value ? (string)dr["Description"] : null,
                        Uri = Url.Link("DefaultApi", new EquipmentRoute<Guid>((Guid)dr["GUID"])) + "?token=" + token,
                        ObjectUri = Url.Link("DefaultApi", new EquipmentRoute<Guid, string>((Guid)dr["GUID"], type.Replace("_", "").ToLower())) + "?token=" + token,
                        GeoInfo = dr["WGS84Latitude"] != DBNull.Value && dr["WGS84Longitude"] != DBNull.Value
                                ? new GeoInfo
                                {
                                    Latitude = (double)dr["WGS84Latitude"],
                                    Longitude = (double)dr["WGS84Longitude"],
                                    Projection = wgs84
                                }
                                : null,
                        LastUpdateTimeUTC = dr["LastUpdate"] != DBNull.Value ? ((DateTime)dr["LastUpdate"]).ToUniversalTime() : DateTime.Now.ToUniversalTime()
                    };

                    
                    l_Equipments.Add(eq);
                }
            }
            
            // VMS
            DataTable dtVMS = GetVariableMessageSigns(null);
            if (dtVMS != null)
            {
                string type = "VARIABLE_MESSAGE_SIGN";

                for (int i = 0; i < dtVMS.Rows.Count; i++)
                {
                    DataRow dr = dtVMS.Rows[i];

                    // Message signs come last, with ObjectUri segment variablemessagesign and a
                    // position from UI_VariableMessageSigns.
                    var eq = new Equipment
                    {
                        EquipmentGUID = (Guid)dr["GUID"],
                        EquipmentType = type,
                        Code = dr["ExternalCode"] != DBNull.Value ? (string)dr["ExternalCode"] : null,
                        Description = dr["Description"] != DBNull.Value ? (string)dr["Description"] : null,

                        Uri = Url.Link("DefaultApi", new EquipmentRoute<Guid>((Guid)dr["GUID"])) + "?token=" + token,
                        ObjectUri = Url.Link("DefaultApi", new EquipmentRoute<Guid, string>((Guid)dr["GUID"], type.Replace("_", "").ToLower())) + "?token=" + token,
                        GeoInfo = dr["WGS84Latitude"] != DBNull.Value && dr["WGS84Longitude"] != DBNull.Value
                                ? new GeoInfo
                                {
                                    Latitude = (double)dr["WGS84Latitude"],
                                    Longitude = (double)dr["WGS84Longitude"],
                                    Projection = wgs84
                                }
                                : null,
                        LastUpdateTimeUTC = dr["LastUpdate"] != DBNull.Value ? ((DateTime)dr["LastUpdate"]).ToUniversalTime() : DateTime.Now.ToUniversalTime()
                    };

                    l_Equipments.Add(eq);
                }
            }

            // Items appear grouped by type in the order they were queried. Within a type the order
            // is whatever the database returns, because none of these queries sorts.
            l_Inventory.Equipments = l_Equipments;

            return l_Inventory;
        }

        #endregion GET

        #region POST

        /// <summary>
        /// Creates equipment. Only TRAFFIC_LIGHT_CONTROLLER is supported, and every other type
        /// gives 400.
        /// </summary>
        [HttpPost]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
	    public HttpResponseMessage PostEquipment(string token, Equipment eq)
	    {
		    // Web API passes null when the body is missing or cannot be deserialised into
		    // Equipment.
		    if (eq == null)
		    {
			    var l_Error = new Error("Unable to deserialize incoming data");
			    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, l_Error);
		    }

		    try
		    {
                // The checks run in a fixed order, and the first failure decides the message:
                // code, then type, then projection presence, then projection value.
                if (string.IsNullOrEmpty(eq.Code))
                {
                    var error = new Error("Missing Code");
                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                }
                if (string.IsNullOrEmpty(eq.EquipmentType))
                {
                    var error = new Error("Missing EquipmentType");
                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                }
                if (eq.GeoInfo!=null && string.IsNullOrEmpty(eq.GeoInfo.Projection))
                {
                    var error = new Error("Missing Projection");
                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                }
                // The projection must equal the wgs84 string exactly.
                if (eq.GeoInfo != null && eq.GeoInfo.Projection != wgs84)
                {
                    var error = new Error("Invalid Projection, must be: EPSG:4326 / WGS 84");
                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                }

                // The switch is exact and case-sensitive, so "traffic_light_controller" is
                // rejected here, even though GetEquipmentsByType would accept that spelling.
                switch (eq.EquipmentType)
                {
                    case "TRAFFIC_LIGHT_CONTROLLER":

                        //Create controller
                        int controllerId = GetControllerId(eq.Code, 0);

                        if (controllerId != -1)
                        {
                            var error = new Error("Equipment Code already exist");
                            return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                        }

                        // The arguments are description, a fixed controller type text, no roadside
                        // unit, the code, sub-system 0 and priority 2. A null result means the
                        // connection check failed, and the request then gets 500.
                        DataTable controllerData = AddController(eq.Description, "VALVIVIA - TEST SITE", null, eq.Code, 0, 2);
                        // The procedure's first row carries the new ControllerID and GUID, which
                        // the steps below depend on.
                        if (controllerData != null && controllerData.Rows.Count > 0)
						{
                            DataRow drControllerData = controllerData.Rows[0];
                            
                            // A non-numeric ControllerID throws, the outer catch logs it, and the
                            // response is 500.
                            int id = int.Parse(drControllerData["ControllerID"].ToString());
                            string guid = drControllerData["GUID"].ToString();                            

                            // -1 from the procedure means the controller was not created, and no
                            // intersection or children are added.
                            if (id != -1)
                            {
                                // Add Intersection
                                double? latitude = null;
                                double? longitude = null;
                                // A GUID that cannot be parsed throws here, before any
                                // intersection is created, and the outer catch turns it into 500.
                                Guid guidGuid = new Guid(guid);
                                GeoInfo geoInfo = null;

                                // The position is copied field by field, including Direction, into
                                // the object returned to the caller. Latitude and longitude also
                                // go to AddIntersection.
                                if (eq.GeoInfo != null)
                                {
                                    geoInfo = new GeoInfo();
                                    latitude = eq.GeoInfo.Latitude;
                                    longitude = eq.GeoInfo.Longitude;

                                    geoInfo.Latitude = eq.GeoInfo.Latitude;
                                    geoInfo.Longitude = eq.GeoInfo.Longitude;
                                    geoInfo.Projection = eq.GeoInfo.Projection;
                                    geoInfo.Direction = eq.GeoInfo.Direction;
                                }

                                // A null result from AddIntersection means the intersection
                                // failed. The controller row is kept and the response is 500.
                                string iGuid = AddIntersection(eq.Description, id, 0, -1, 0, eq.Code, latitude, longitude);

                                if (iGuid != null)
								{
                                    // Every new controller gets 22 detectors and 22 signal groups.
                                    // They are numbered 1–22, and their codes equal their numbers.
                                    AddDetectors(id, 22);
                                    AddSignalGroups(id, 22);

                                    // The response is built from the request and the new GUID, not
                                    // read back from the database. It has a Uri but no ObjectUri,
                                    // and Status is null.
                                    var l_Equipment = new Equipment
                                    {
                                        Code = eq.Code,
                                        Description = eq.Description,
                                        EquipmentGUID = guidGuid,
                                        EquipmentType = eq.EquipmentType,
                                        GeoInfo = geoInfo,
                                        LastUpdateTimeUTC = DateTime.Now.ToUniversalTime(),
                                        Status = null,
                                        Uri = Url.Link("DefaultApi", new EquipmentRoute<Guid>(guidGuid)) + "?token=" + token
                                    };

                                    // 201 Created carries the built Equipment as its body.
                                    return Request.CreateResponse<Equipment>(HttpStatusCode.Created, l_Equipment);
                                }

                                return new HttpResponseMessage(HttpStatusCode.InternalServerError);                              
                            }

                            return new HttpResponseMessage(HttpStatusCode.InternalServerError);
                        }

                        return new HttpResponseMessage(HttpStatusCode.InternalServerError);
                }

                // This is reached only for types other than TRAFFIC_LIGHT_CONTROLLER, because
                // every path inside that case returns.
                var l_Error = new Error("Not supported Equipment Type");
                return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, l_Error);

            }
            catch  (Exception ex)
		    {
                // Only the message is logged. The caller gets 500 with no body.
                Logger.Instance.Error("Post Equipment: " + ex.Message);
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }
	    }

        /// <summary>
        /// Calls AddController2. Returns null without running anything when the connection check
        /// fails.
        /// </summary>
        private DataTable AddController(string description, string controllertype, string roadsideunitId, string externalcode, int subsytemId, int priorityId)
        {
            // The connection is checked before any parameter is added. On failure nothing runs and
            // the caller sees null.
            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
            if (dbLink.VerifyConnection())
            {
                dbLink.CommandType = CommandType.StoredProcedure;

                dbLink.AddParameter("@Description", description, SqlDbType.VarChar, 255);
                dbLink.AddParameter("@ControllerType", controllertype, SqlDbType.VarChar, 50);

                // An empty or null roadside unit id is sent as SQL NULL. PostEquipment always
                // passes null here.
                if (string.IsNullOrEmpty(roadsideunitId))
                {
                    dbLink.AddParameter("@RoadsideUnitID", System.Data.SqlTypes.SqlInt32.Null);
                }
                else
                {
                    // A roadside unit id that is not numeric is stored as NULL instead of failing.
                    try
                    {
                        int roadsideunitIdInt = int.Parse(roadsideunitId);
                        dbLink.AddParameter("@RoadsideUnitID", roadsideunitIdInt, SqlDbType.Int);
                    }
                    catch
                    {
                        dbLink.AddParameter("@RoadsideUnitID", System.Data.SqlTypes.SqlInt32.Null);
                    }
                }

                dbLink.AddParameter("@ExternalCode", externalcode, SqlDbType.VarChar, 255);
                dbLink.AddParameter("@SubSystemID", subsytemId, SqlDbType.Int);
                dbLink.AddParameter("@ObjectPriorityID", priorityId, SqlDbType.Int);                

                // The procedure's result set is returned as it stands, and PostEquipment reads
                // ControllerID and GUID from its first row.
                return dbLink.ExecuteQueryWithPrepare("AddController2");
            }
            return null;
        }

        /// <summary>
        /// Creates the intersection and returns its GUID, or null on failure. Controller and
        /// intersection positions are stored only when both coordinates are given.
        /// </summary>
        private string AddIntersection(string description, int controllerId, int areaId, int maintenanceAreaId, int subSystemId, string externalCode, double? latitude, double? longitude)
        {
            // GUID stays null unless the procedure returns a row with a GUID and an IntersectionID
            // other than -1.
            string guid = null;

            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.StoredProcedure;

                // PostEquipment passes area 0, maintenance area -1, which becomes SQL NULL below,
                // and sub-system 0.
                dbLink.AddParameter("@ControllerID", controllerId, SqlDbType.Int);

                if (description != null)
                    dbLink.AddParameter("@Description", description, SqlDbType.VarChar, 255);
                else
                    dbLink.AddParameter("@Description", System.Data.SqlTypes.SqlString.Null);

                dbLink.AddParameter("@AreaID", areaId, SqlDbType.Int);

                // -1 is the sentinel for "no maintenance area" and is sent as SQL NULL.
                if (maintenanceAreaId != -1)
                    dbLink.AddParameter("@MaintenanceAreaID", maintenanceAreaId, SqlDbType.Int);
                else
                    dbLink.AddParameter("@MaintenanceAreaID", System.Data.SqlTypes.SqlInt32.Null);

                dbLink.AddParameter("@SubSystemID", subSystemId, SqlDbType.Int);

                if (externalCode != null)
                    dbLink.AddParameter("@ExternalCode", externalCode, SqlDbType.VarChar, 255);
                else
                    dbLink.AddParameter("@ExternalCode", System.Data.SqlTypes.SqlString.Null);

                // Any exception from this point on, including a non-numeric IntersectionID, is
                // caught below and returns null.
                DataTable data = dbLink.ExecuteQueryWithPrepare("AddIntersection");

                if (data != null && data.Rows.Count > 0)
                {
                    DataRow dr = data.Rows[0];

                    // A row with a null GUID counts as failure and returns null, as does an empty
                    // result.
                    if (dr["GUID"] != DBNull.Value)
                    {
                        int intersectionId = int.Parse(dr["IntersectionID"].ToString());
                        // -1 from the procedure is treated as failure even when a GUID is
                        // returned.
                        if (intersectionId != -1)
                        {
                            guid = dr["GUID"].ToString();

                            if (latitude != null && longitude != null)
                            {
                                // Both position writes are made, and their bool results are
                                // ignored, so the intersection counts as created even if storing
                                // the position fails.
                                AddControllerUI(controllerId, (double)latitude, (double)longitude);
                                AddIntersectionUI(intersectionId, (double)latitude, (double)longitude);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged. The null return tells PostEquipment to answer 500.
                Logger.Instance.Error("Exception on AddIntersection: " + ex.Message);
                guid = null;
            }
            return guid;
        }

        /// <summary>
        /// Stores the controller's position through a procedure. It returns that call's result, or
        /// false on any exception, and its caller does not check it.
        /// </summary>
        private bool AddControllerUI(int controllerId, double latitude, double longitude)
        {
            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.StoredProcedure;

                dbLink.AddParameter("@ControllerID", controllerId, SqlDbType.Int);
                dbLink.AddParameter("@Latitude", latitude, SqlDbType.Float);
                dbLink.AddParameter("@Longitude", longitude, SqlDbType.Float);


                return dbLink.ExecuteNonQueryWithPrepare("AddControllerUI");
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Stores the intersection's position the same way as AddControllerUI. Failures are reduced
        /// to false and not reported.
        /// </summary>
        private bool AddIntersectionUI(int intersectionId, double latitude, double longitude)
        {
            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.StoredProcedure;

                dbLink.AddParameter("@IntersectionID", intersectionId, SqlDbType.Int);
                dbLink.AddParameter("@Longitude", longitude, SqlDbType.Float);
                dbLink.AddParameter("@Latitude", latitude, SqlDbType.Float);

                return dbLink.ExecuteNonQueryWithPrepare("AddIntersectionUI");
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion POST

        #region PUT

        /// <summary>
        /// Updates description and code of a controller. The response echoes the request body
        /// rather than reading the row back.
        /// </summary>
        [HttpPut]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage PutEquipment(string token, Guid id, Equipment eq)
        {
            // A null body skips every check and ends with the "Unable to deserialize" 400 at the
            // bottom.
            if (eq != null)
            {
                if (string.IsNullOrEmpty(eq.Code))
                {
                    var error = new Error("Missing Code");
                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                }
                if (string.IsNullOrEmpty(eq.EquipmentType))
                {
                    var error = new Error("Missing EquipmentType");
                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                }
                if (eq.GeoInfo != null && string.IsNullOrEmpty(eq.GeoInfo.Projection))
                {
                    var error = new Error("Missing Projection");
                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                }
                if (eq.GeoInfo != null && eq.GeoInfo.Projection != wgs84)
                {
                    var error = new Error("Invalid Projection, must be: EPSG:4326 / WGS 84");
                    return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                }

                // As in POST, the match is case-sensitive. Other types return 400 before any
                // lookup.
                switch (eq.EquipmentType)
                {
                    case "TRAFFIC_LIGHT_CONTROLLER":

                        // Update controller
                        int controllerId = GetControllerId(id);

                        if (controllerId != -1)
                        {
                            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                            if (dbLink.VerifyConnection())
                            {
                                dbLink.CommandType = CommandType.Text;

                                // Only Description, ExternalCode and LastUpdate are written, and
                                // getdate() stamps the database server's local time.
                                string sqlCommand = @"UPDATE Controllers
		                                SET
		                                [Description] = @Description,
		                                ExternalCode = @ExternalCode,
		                                LastUpdate = getdate()
		                                WHERE ControllerID = @ControllerID";

                                dbLink.AddParameter("@ControllerID", controllerId, SqlDbType.Int);

                                // A null description is written as SQL NULL, clearing the stored
                                // description. An empty string is stored as empty.
                                if (eq.Description != null)
                                    dbLink.AddParameter("@Description", eq.Description, SqlDbType.VarChar, 255);
                                else
                                    dbLink.AddParameter("@Description", System.Data.SqlTypes.SqlString.Null);

                                dbLink.AddParameter("@ExternalCode", eq.Code, SqlDbType.VarChar, 255);

                                // The response depends only on this bool. Whether any row changed
                                // is not checked.
                                bool result = dbLink.ExecuteNonQuery(sqlCommand, true);

                                if (result)
                                {
                                    return Request.CreateResponse<Equipment>(HttpStatusCode.OK, eq);
                                }
                            }

                            // Both a failed connection check and a failed update end here with 500
                            // and no body.
                            return new HttpResponseMessage(HttpStatusCode.InternalServerError);
                        }

                        // 404 is used only when the type is supported but the GUID does not
                        // resolve to a visible controller.
                        var he = new Error("Equipment GUID not found");
                        return Request.CreateResponse<Error>(HttpStatusCode.NotFound, he);
                }

                var l_Error = new Error("Not supported Equipment Type");
                return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, l_Error);
            }

            var l_Error2 = new Error("Unable to deserialize incoming data");
            return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, l_Error2);
        }

        #endregion PUT

        #region DELETE

        /// <summary>
        /// Deletes by controller GUID only. Other equipment types are reported as not found.
        /// </summary>
        [HttpDelete]
        [ActionName("index")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public HttpResponseMessage DeleteEquipment(string token, Guid id)
        {
            //Controller
            int controllerId = GetControllerId(id);
            // Only controllers are looked up. A detector or camera GUID fails this lookup and gets
            // the not-found 400 below.
            if (controllerId != -1)
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.StoredProcedure;

                // The procedure receives the integer ControllerID under the name @id.
                dbLink.AddParameter("@id", controllerId);

                bool result = dbLink.ExecuteNonQuery("DeleteController", true);

                if (result)
                {
                    return new HttpResponseMessage(HttpStatusCode.OK);
                }
                return new HttpResponseMessage(HttpStatusCode.InternalServerError);
            }
            // Unknown, hidden or deleted GUIDs get 400 with an Error body, while a failed delete
            // gets 500 with no body.
            var error = new Error("Equipment GUID not found on System");
            return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
        }

		#endregion DELETE

		#region Add controller auxiliary functions

		/// <summary>
		/// Creates detectors 1..numberOfDetectors with no type, measurement station or detection
		/// unit. Individual failures are only logged.
		/// </summary>
		private void AddDetectors(int controllerId, int numberOfDetectors)
		{
			// The loop runs from 1 to numberOfDetectors inclusive. For example, 22 creates
			// ProgressIDs 1 through 22, and zero or a negative count creates none.
			for (int i = 1; i < numberOfDetectors + 1; i++)
			{
				// The arguments are: no type, this controller, ProgressID i, no measurement
				// station, code "i", sub-system 0, no detection unit, maintenance code "i". The
				// returned GUID is ignored.
				AddDetector(null, controllerId, i, -1, i.ToString(), 0, -1, i.ToString());
			}
		}

		/// <summary>
		/// Creates one detector through a procedure and returns its GUID, or null when no GUID
		/// comes back or an exception occurs. Sentinels -1 and null become SQL NULL.
		/// </summary>
		private string AddDetector(int? detectorTypeId, int controllerId, int progressId, int measurementStationId, string externalCode, int subSystemId, int detectionUnitId, string maintenanceCode)
		{
			string guid = null;

			try
			{
				OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
				dbLink.CommandType = CommandType.StoredProcedure;
				// A null type id is sent as SqlInt32.Null so the procedure receives a typed NULL.
				if (detectorTypeId != null)
					dbLink.AddParameter("@DetectorTypeID", (int)detectorTypeId, SqlDbType.Int);
				else
					dbLink.AddParameter("@DetectorTypeID", System.Data.SqlTypes.SqlInt32.Null);

				dbLink.AddParameter("@ControllerID", controllerId, SqlDbType.Int);
				dbLink.AddParameter("@ProgressID", progressId, SqlDbType.Int);

				if (maintenanceCode != null)
					dbLink.AddParameter("@MaintenanceCode", maintenanceCode, SqlDbType.VarChar, 50);
				else
					dbLink.AddParameter("@MaintenanceCode", System.Data.SqlTypes.SqlString.Null);

				if (measurementStationId != -1)
					dbLink.AddParameter("@MeasurementStationID", measurementStationId, SqlDbType.Int);
				else
					dbLink.AddParameter("@MeasurementStationID", System.Data.SqlTypes.SqlInt32.Null);

				dbLink.AddParameter("@ExternalCode", externalCode, SqlDbType.VarChar, 255);
				dbLink.AddParameter("@SubSystemID", subSystemId, SqlDbType.Int);

				if (detectionUnitId != -1)
					dbLink.AddParameter("@DetectionUnitID", detectionUnitId, SqlDbType.Int);
				else
					dbLink.AddParameter("@DetectionUnitID", System.Data.SqlTypes.SqlInt32.Null);

				// The procedure's first row is expected to hold the new detector's GUID.
				DataTable data = dbLink.ExecuteQueryWithPrepare("AddDetector");

				if (data != null && data.Rows.Count > 0)
				{
					DataRow dr = data.Rows[0];

					if (dr["GUID"] != DBNull.Value)
					{
						guid = dr["GUID"].ToString();
                    }
				}
			}
			catch (Exception ex)
			{
				Logger.Instance.Error("Exception on AddDetector: " + ex.Message);
				guid = null;
			}
			return guid;
		}

		private void AddSignalGroups(int controllerId, int numberOfSignals)
		{
			// Runs from 1 to numberOfSignals inclusive, giving ProgressIDs 1 through n. For
			// example, 22 gives groups 1 to 22.
			for (int i = 1; i < numberOfSignals + 1; i++)
			{
				// Maintenance code, description and external code are all the number as text, such
				// as "7" for the seventh group, on sub-system 0.
				AddSignalGroup(controllerId, i, i.ToString(), i.ToString(), i.ToString(), 0);
			}
		}

		/// <summary>
		/// Creates one signal group through a procedure and returns its GUID, or null on failure.
		/// Unlike AddDetector, every text parameter is sent as given, with no NULL substitution.
		/// </summary>
		private string AddSignalGroup(int controllerId, int progressId, string maintenanceCode, string description, string externalCode, int subSystemId)
		{
			string guid = null;

			try
			{
				OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
				dbLink.CommandType = CommandType.StoredProcedure;

				dbLink.AddParameter("@ControllerID", controllerId, SqlDbType.Int);
				dbLink.AddParameter("@ProgressID", progressId, SqlDbType.Int);

				dbLink.AddParameter("@MaintenanceCode", maintenanceCode, SqlDbType.VarChar, 50);
				dbLink.AddParameter("@Description", description, SqlDbType.VarChar, 255);
				dbLink.AddParameter("@ExternalCode", externalCode, SqlDbType.VarChar, 255);

				dbLink.AddParameter("@SubSystemID", subSystemId, SqlDbType.Int);

				// The first row of the procedure result is read for the GUID. An empty or null
				// result returns null without logging.
				DataTable data = dbLink.ExecuteQueryWithPrepare("AddSignalGroup");

				if (data != null && data.Rows.Count > 0)
				{
					DataRow dr = data.Rows[0];

					if (dr["GUID"] != DBNull.Value)
					{
						guid = dr["GUID"].ToString();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.Instance.Error("Exception on AddSignalGroup: " + ex.Message);
				guid = null;
			}
			return guid;
		}

		#endregion Add controller auxiliary functions

		#region Measures

		/// <summary>
		/// Parses with the server culture. Null gives null, and an unparsable value ends the
		/// request with 400.
		/// </summary>
		private DateTime? stringToDate(string sDateFormat)
		{
			// A null input returns null, which the measure queries treat as an open bound.
			DateTime? date = null;
			try
			{
				// Convert.ToDateTime parses with the server's current culture, so an ambiguous
				// text such as a day/month pair is read in that culture's order.
				if (sDateFormat != null)
				{
					date = Convert.ToDateTime(sDateFormat);
				}
			}
			catch
			{
				// Throwing HttpResponseException from this helper ends the whole action with 400,
				// before any database call.
				var l_Error = new Error("Inventory Controller: Wrong date format.");
				HttpResponseMessage l_HttpRequest = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, l_Error);
				throw new HttpResponseException(l_HttpRequest);
			}

			return date;
		}

		/// <summary>
		/// Routes by GUID: a detector GUID gives detector measures, and any other GUID is read as a
		/// measurement station.
		/// </summary>
		[HttpGet]
		[ActionName("measures")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		public Measures GetTrafficDataMeasures(string token, Guid id, string fromdate, string todate)
		{
			// Check from/to date
			DateTime? dFrom = stringToDate(fromdate);
			// Both dates are parsed before the GUID is looked up, so a bad date gives 400 even
			// when the GUID is unknown.
			DateTime? dTo = stringToDate(todate);

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			// The detector test is parameterised and does not filter Visible or Deleted, while
			// GetDetectorId does. A deleted detector's GUID therefore takes the detector branch
			// with id -1.
			dbLink.AddParameter("@Guid", id);

			// Count always returns one row. The not-found branch is reached only when the query
			// itself fails.
			DataTable dtEquipmentType = dbLink.ExecuteQuery("select isnull(count(1), 0) as DetectorsCount from Detectors Where Guid = @Guid");
			if (dtEquipmentType != null && dtEquipmentType.Rows.Count > 0)
			{
				// A GUID that is not a detector is passed to the station branch without a check.
				// If no visible station has it, the station query runs with id -1 instead of
				// returning 404.
				if ((int)dtEquipmentType.Rows[0]["DetectorsCount"] > 0)
				{
					// This is a detector
					return GetDetectorTrafficDataMeasures(token, id, dFrom, dTo);
				}

				// This is a measurement station
				return GetMeasurementStationTrafficDataMeasures(token, id, dFrom, dTo);
			}
			
			//GUID not found
			var l_Error = new Error("Equipment Guid not found!");
			HttpResponseMessage l_HttpRequest = Request.CreateResponse<Error>(HttpStatusCode.NotFound, l_Error);
			throw new HttpResponseException(l_HttpRequest);			
		}
		
		/// <summary>
		/// Returns per-timestamp cycle lengths, stage lengths and stage sample counts for a
		/// controller. Dates are parsed first, and the GUID is not checked before the data query.
		/// </summary>
		[HttpGet]
		[ActionName("controllermeasures")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		public ControllerMeasures GetTrafficDataControllerMeasures(string token, Guid id, string fromdate, string todate)
		{
			// Check from/to date
			DateTime? dFrom = stringToDate(fromdate);
			DateTime? dTo = stringToDate(todate);

			// This is a controller			
			return GetControllerTrafficDataMeasures(token, id, dFrom, dTo);
		}

		private ControllerMeasures GetControllerTrafficDataMeasures(string token, Guid id, DateTime? dFrom, DateTime? dTo)
		{
			// An unknown, hidden or deleted controller gives -1, and the measures below are then
			// queried for id -1 rather than rejected.
			int controllerId = GetControllerId(id);

			ControllerMeasures cms = new ControllerMeasures();
			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			dbLink.AddParameter("@ControllerId", controllerId);

			// A bound is added as a parameter only when present, and the SQL below refers only to
			// the parameters that were added.
			if (dFrom.HasValue)
			{
				dbLink.AddParameter("@fromDate", dFrom);
			}

			if (dTo.HasValue)
			{
				dbLink.AddParameter("@toDate", dTo);
			}

			// The cycle length is the sum of the Seconds of all stage rows sharing a Timestamp.
			// For example, stages of 20, 30 and 40 seconds give 90.
			string strExec = @"
                    SELECT S.Timestamp, cast(sum(S.Seconds) as float) as CycleLength
					  FROM
					   TM_Stages S INNER JOIN
					   RoadsideUnits RSU on RSU.RoadsideUnitID = S.RoadsideUnitID INNER JOIN
					   Controllers C on C.RoadsideUnitID = RSU.RoadsideUnitID
					  WHERE C.ControllerID = @ControllerId ";

			// With both bounds given, the range is inclusive. A single bound is exclusive.
			if (dFrom.HasValue && dTo.HasValue)
			{
				strExec += " AND S.Timestamp BETWEEN @fromDate AND @toDate";
			}
			else if (dFrom.HasValue && !dTo.HasValue)
			{
				strExec += " AND S.Timestamp > @fromDate";
			}
			else if (!dFrom.HasValue && dTo.HasValue)
			{
				strExec += " AND S.Timestamp < @toDate";
			}

			// Rows are grouped by timestamp and returned in ascending time order, so MeasuresList
			// is sorted by time.
			strExec += " GROUP BY S.Timestamp ORDER BY S.Timestamp ";

			DataTable dtCounters = dbLink.ExecuteQuery(strExec);

			if (dtCounters != null)
			{
				foreach (DataRow dr2 in dtCounters.Rows)
				{
					ControllerMeasure ms = new ControllerMeasure();

					// A null Timestamp leaves the measure's timestamp unset, yet the per-row stage
					// query below still converts it and would throw.
					if (dr2["Timestamp"] != DBNull.Value)
					{
						ms.timestamp = Convert.ToDateTime(dr2["Timestamp"]);
					}

					// Convert.ToInt32 on the double sum rounds to the nearest integer, with halves
					// going to the even value, so 89.5 gives 90 and 90.5 gives 90.
					if (dr2["CycleLength"] != DBNull.Value)
					{
						// The summed cycle length is truncated to an integer, and -1 marks a
						// missing value.
						ms.CycleLength = Convert.ToInt32(dr2["CycleLength"]);
					}
					else
					{
						ms.CycleLength = -1;
					}

					// This reuses the outer link, so parameters are added to it on every row.
					dbLink.AddParameter("@ControllerId", controllerId);
					dbLink.AddParameter("@Date", Convert.ToDateTime(dr2["Timestamp"]), SqlDbType.DateTime);

					// For each grouped timestamp, a second query fetches that moment's individual
					// stages in ProgressID order. This makes one extra database round trip per
					// returned timestamp.
					string strExec2 = @"
						  SELECT ProgressID, Seconds, nSamples FROM TM_Stages S INNER JOIN
						   RoadsideUnits RSU on RSU.RoadsideUnitID = S.RoadsideUnitID INNER JOIN
						   Controllers C on C.RoadsideUnitID = RSU.RoadsideUnitID
						  WHERE
						   C.ControllerID = @ControllerId
						   AND S.Timestamp = @Date
							ORDER BY ProgressID ASC
					";


					DataTable dtCounters2 = dbLink.ExecuteQuery(strExec2);
					if (dtCounters2 != null)
					{
						// Each stage row adds one entry to the stage length list and one to the
						// stage count list, both keyed by the same ProgressID, so the two lists
						// stay aligned.
						foreach (DataRow dr3 in dtCounters2.Rows)
						{
							RoadsideUnitStageLength mss = new RoadsideUnitStageLength();
							mss.ProgressId = int.Parse(dr3["ProgressID"].ToString());
							mss.StageLenght = int.Parse(dr3["Seconds"].ToString());
							ms.RoadsideUnitStageLengths.RoadsideUnitStageLengthsList.Add(mss);

							RoadsideUnitStageCount msc = new RoadsideUnitStageCount();
							msc.ProgressId = int.Parse(dr3["ProgressID"].ToString());
							msc.StageCount = int.Parse(dr3["nSamples"].ToString());
							ms.RoadsideUnitStageCounts.RoadsideUnitStageCountsList.Add(msc);
						}
					}

					cms.MeasuresList.Add(ms);
				}
			}

			return cms;
		}

		/// <summary>
		/// Missing values in a measure are reported as -1 rather than null.
		/// </summary>
		private Measures GetDetectorTrafficDataMeasures(string token, Guid id, DateTime? dFrom, DateTime? dTo)
		{
			// An unknown detector gives -1, and the query then runs for that id instead of
			// failing.
			int detectorId = GetDetectorId(id);

			Measures ms = new Measures();
			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			dbLink.AddParameter("@DetectorId", detectorId);

			if (dFrom.HasValue)
			{
				dbLink.AddParameter("@fromDate", dFrom);
			}

			if (dTo.HasValue)
			{
				dbLink.AddParameter("@toDate", dTo);
			}

            // The LEFT JOIN keeps detector rows without a matching AVC row at the same timestamp.
            // Columns supplied only by the AVC table then come back null and are reported as -1.
            string strExec = @"
                    SELECT TMDM.DetectorID, TMDM.Timestamp, Vehicles As Count, Speed, Occupancy, Accuracy, Gap, Headway, Length FROM TM_DetectorMeasures TMDM
                      LEFT JOIN TM_DetectorAVCMeasures TMAVC 
                      ON TMAVC.DetectorID = TMDM.DetectorID AND TMDM.Timestamp = TMAVC.Timestamp
                  WHERE TMDM.DetectorID = @DetectorId ";

            // The bounds follow the same rules as the controller measures: both bounds inclusive,
            // a single bound exclusive.
            if (dFrom.HasValue && dTo.HasValue)
			{
				strExec += " AND TMDM.Timestamp BETWEEN @fromDate AND @toDate";
			}
			else if (dFrom.HasValue && !dTo.HasValue)
			{
				strExec += " AND TMDM.Timestamp > @fromDate";
			}
			else if (!dFrom.HasValue && dTo.HasValue)
			{
				strExec += " AND TMDM.Timestamp < @toDate";
			}


			DataTable dtCounters1 = dbLink.ExecuteQuery(strExec);

			if (dtCounters1 != null)
			{
				// There is no ORDER BY, so measures come back in the order the database returns
				// them.
				foreach (DataRow dr1 in dtCounters1.Rows)
				{
					Measure m = new Measure();

					if (dr1["Timestamp"] != DBNull.Value)
					{
						m.timestamp = Convert.ToDateTime(dr1["Timestamp"]);
					}

					// Convert.ToInt32 accepts any numeric column type and rounds non-integers to
					// the nearest value, with halves going to the even value.
					if (dr1["Count"] != DBNull.Value)
					{
						m.Count = Convert.ToInt32(dr1["Count"]);
					}
					else
					{
						m.Count = -1;
					}

					if (dr1["Speed"] != DBNull.Value)
					{
						m.Speed = Convert.ToDouble(dr1["Speed"]);
					}
					else
					{
						m.Speed = -1;
					}

					if (dr1["Occupancy"] != DBNull.Value)
					{
						m.Occupancy = Convert.ToDouble(dr1["Occupancy"]);
					}
					else
					{
						m.Occupancy = -1;
					}

					if (dr1["Accuracy"] != DBNull.Value)
					{
						m.Accuracy = Convert.ToDouble(dr1["Accuracy"]);
					}
					else
					{
						m.Accuracy = -1;
					}

					if (dr1["Gap"] != DBNull.Value)
					{
						m.Gap = Convert.ToDouble(dr1["Gap"]);
					}
					else
					{
						m.Gap = -1;
					}

					if (dr1["Headway"] != DBNull.Value)
					{
						m.Headway = Convert.ToDouble(dr1["Headway"]);
					}
					else
					{
						m.Headway = -1;
					}

					if (dr1["Length"] != DBNull.Value)
					{
						m.Length = Convert.ToDouble(dr1["Length"]);
					}
					else
					{
						m.Length = -1;
					}

					
					ms.MeasuresList.Add(m);
				}
			}

			return ms;
		}

        private Measures GetMeasurementStationTrafficDataMeasures(string token, Guid id, DateTime? dFrom, DateTime? dTo)
        {
            // The id is resolved with the Visible and Deleted filters, and -1 results in a query
            // that finds no rows unless some station row carries id -1.
            int measurementStationId = GetMeasurementStationId(id);

            Measures ms = new Measures();
            OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
            dbLink.CommandType = CommandType.Text;

            dbLink.AddParameter("@MeasurementStationID", measurementStationId);

            if (dFrom.HasValue)
            {
                dbLink.AddParameter("@fromDate", dFrom);
            }

            if (dTo.HasValue)
            {
                dbLink.AddParameter("@toDate", dTo);
            }

            // Stations have no accuracy column, so 100 is reported for every row.
            string strExec = @"SELECT TMDM.MeasurementStationID, TMDM.Timestamp, Vehicles As Count, Speed, Occupancy, 100 as Accuracy, Gap, Headway, Length FROM TM_StationMeasures TMDM
                      LEFT JOIN TM_StationAVCMeasures TMAVC 
                      ON TMAVC.MeasurementStationID = TMDM.MeasurementStationID AND TMDM.Timestamp = TMAVC.Timestamp
                  WHERE TMDM.MeasurementStationID = @MeasurementStationID ";

            if (dFrom.HasValue && dTo.HasValue)
            {
                strExec += " AND TMDM.Timestamp BETWEEN @fromDate AND @toDate";
            }
            else if (dFrom.HasValue && !dTo.HasValue)
            {
                strExec += " AND TMDM.Timestamp > @fromDate";
            }
            else if (!dFrom.HasValue && dTo.HasValue)
            {
                strExec += " AND TMDM.Timestamp < @toDate";
            }


            // Rows map to Measure exactly as on the detector path, so both endpoints produce the
            // same shape.
            DataTable dtCounters1 = dbLink.ExecuteQuery(strExec);

            if (dtCounters1 != null)
            {
                foreach (DataRow dr1 in dtCounters1.Rows)
                {
                    Measure m = new Measure();

                    if (dr1["Timestamp"] != DBNull.Value)
                    {
                        m.timestamp = Convert.ToDateTime(dr1["Timestamp"]);
                    }

                    if (dr1["Count"] != DBNull.Value)
                    {
                        m.Count = Convert.ToInt32(dr1["Count"]);
                    }
                    else
                    {
                        m.Count = -1;
                    }

                    if (dr1["Speed"] != DBNull.Value)
                    {
                        m.Speed = Convert.ToDouble(dr1["Speed"]);
                    }
                    else
                    {
                        m.Speed = -1;
                    }

                    if (dr1["Occupancy"] != DBNull.Value)
                    {
                        m.Occupancy = Convert.ToDouble(dr1["Occupancy"]);
                    }
                    else
                    {
                        m.Occupancy = -1;
                    }

                    if (dr1["Accuracy"] != DBNull.Value)
                    {
                        m.Accuracy = Convert.ToDouble(dr1["Accuracy"]);
                    }
                    else
                    {
                        m.Accuracy = -1;
                    }

                    if (dr1["Gap"] != DBNull.Value)
                    {
                        m.Gap = Convert.ToDouble(dr1["Gap"]);
                    }
                    else
                    {
                        m.Gap = -1;
                    }

                    if (dr1["Headway"] != DBNull.Value)
                    {
                        m.Headway = Convert.ToDouble(dr1["Headway"]);
                    }
                    else
                    {
                        m.Headway = -1;
                    }

                    if (dr1["Length"] != DBNull.Value)
                    {
                        m.Length = Convert.ToDouble(dr1["Length"]);
                    }
                    else
                    {
                        m.Length = -1;
                    }


                    ms.MeasuresList.Add(m);
                }
            }

            return ms;
        }
        #endregion Measures

        #region Detector remove

        /// <summary>
        /// Deletes a detector. The controller GUID must exist, but the detector is not checked to
        /// belong to it.
        /// </summary>
        [HttpDelete]
		[ActionName("detectors")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		public HttpResponseMessage DeleteDetector(string token, Guid id, Guid objectguid)
		{
			//Controller
			int controllerId = GetControllerId(id);
			// The controller must resolve first. Only then is the detector GUID looked up, so a
			// bad controller GUID is reported even when the detector GUID is also bad.
			if (controllerId != -1)
			{
				//Detector
				int detectorId = GetDetectorId(objectguid);
				// A hidden or already deleted detector resolves to -1 and gets the 400 below.
				if (detectorId != -1)
				{
					OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
					dbLink.CommandType = CommandType.StoredProcedure;

					// The procedure receives the integer DetectorID under the name @DetID.
					dbLink.AddParameter("@DetID", detectorId);

					bool result = dbLink.ExecuteNonQuery("DeleteDetector", true);

					if (result)
					{
						return new HttpResponseMessage(HttpStatusCode.OK);
					}
					return new HttpResponseMessage(HttpStatusCode.InternalServerError);
				}
				// Not-found cases throw HttpResponseException with an Error body, while a failed
				// delete returns 500 with no body.
				var error = new Error("Detector GUID not found on System");
				HttpResponseMessage l_HttpRequest = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
				throw new HttpResponseException(l_HttpRequest);
			}
			else
			{
				var error = new Error("Equipment GUID not found on System");
				HttpResponseMessage l_HttpRequest = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
				throw new HttpResponseException(l_HttpRequest);
			}
		}

		private int GetDetectorId(Guid gui)
		{
			// Returns -1 when there is no row, the row is hidden or deleted, the id is null, or
			// the id cannot be parsed. All four cases look the same to callers.
			int detectorId = -1;

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			// The GUID's default ToString form, 32 hex digits with hyphens, is written into the
			// SQL text in quotes.
			string cmd = "SELECT DetectorID FROM Detectors WHERE Visible = 1 AND Deleted = 0 AND GUID = '" + gui.ToString() + "'";

			DataTable dtDetectorIds = dbLink.ExecuteQuery(cmd);
			if (dtDetectorIds != null && dtDetectorIds.Rows.Count > 0)
			{
				DataRow dr = dtDetectorIds.Rows[0];
				if (dr["DetectorID"] != DBNull.Value)
				{
					try
					{
						detectorId = int.Parse(dr["DetectorID"].ToString());
					}
					catch
					{
					}
				}
			}
			return detectorId;
		}

		private int GetMeasurementStationId(Guid gui)
		{
			// Follows the same lookup and -1 rules as GetDetectorId, but against
			// MeasurementStations.
			int measurementStationId = -1;

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			string cmd = "SELECT MeasurementStationID FROM MeasurementStations WHERE Visible = 1 AND Deleted = 0 AND GUID = '" + gui.ToString() + "'";

			DataTable dtMeasurementStationIds = dbLink.ExecuteQuery(cmd);
			if (dtMeasurementStationIds != null && dtMeasurementStationIds.Rows.Count > 0)
			{
				DataRow dr = dtMeasurementStationIds.Rows[0];
				if (dr["MeasurementStationID"] != DBNull.Value)
				{
					try
					{
						measurementStationId = int.Parse(dr["MeasurementStationID"].ToString());
					}
					catch
					{
					}
				}
			}
			return measurementStationId;
		}
		#endregion Detector remove

		#region Helper methods

		/// <summary>
		/// Decides whether incoming data for a controller code should be written to LogReceived.
		/// Returns true when the code equals the configured value, or for every code when the
		/// configured value is "any".
		/// </summary>
		public static bool IsEnabledLogRecv(string extCode)
        {

            try
            {
                // The reload time and cached code are static, so one reload serves every request
                // in the process.
                DateTime t_now = DateTime.Now;

                // The setting is read from SystemVariables at most once every 60 seconds. Between
                // reloads the cached strLoggedCode is used, so a change to the setting takes up to
                // a minute to apply.
                if (t_now >= tReload)
                {
                    // The next reload time is moved forward before the query runs. If the query
                    // throws, the old value therefore stays cached for another minute rather than
                    // being retried on every call.
                    tReload = t_now.AddSeconds(60);
                    DataTable dt = OmniaDatabase.Instance.Select("select [VALUE] from SystemVariables where [KEY]='LogController'");

                    if ((dt != null) && (dt.Rows.Count > 0))
                    {
                        // A null VALUE cannot be cast to string and throws. Because tReload has
                        // already moved, logging then stays off until the next reload a minute
                        // later.
                        strLoggedCode = (string)dt.Rows[0][0];
                        dt = OmniaDatabase.Instance.Select("select top 1 Details from LogReceived");
                        // A null result is taken to mean the LogReceived table cannot be read. The
                        // table is then dropped, recreated, and registered in CleanTables, keyed
                        // on its Created column.
                        if (dt == null)
                        {
                            OmniaDatabase.Instance.ExecSQL("drop table LogReceived", true);
                            OmniaDatabase.Instance.ExecSQL("CREATE TABLE LogReceived( ExternalCode varchar(255) NOT NULL, DataType varchar(50) NOT NULL, Created datetime NOT NULL, Received datetime NOT NULL, Details varchar(255))", true);
                            OmniaDatabase.Instance.ExecSQL(@"if not exists (select 1 from CleanTables where TableName='LogReceived')
								insert into CleanTables (TableName, TimeField, MaintenanceFamily)
								values ('LogReceived', 'Created', 'temp')", true);
                        }
                    }
                    else
                    {
                        // When the key is missing it is created with the "#blank#" value. That
                        // value matches no code except a literal "#blank#", so logging stays off
                        // until someone edits the row.
                        OmniaDatabase.Instance.ExecSQL("insert into SystemVariables ([KEY], [VALUE]) values('LogController', '#blank#')", true);
                        strLoggedCode = "#blank#";
                    }
                }

                // The comparison is exact and case-sensitive. A null extCode never matches unless
                // strLoggedCode is also null.
                return  (extCode == strLoggedCode) || (strLoggedCode == "any") ;
            }
            catch
            {
            }
            // Any exception, including one from the reload, disables logging for this call only.
            return false;
        }

        /// <summary>
        /// Writes one LogReceived row. Failures are logged at Info level and never reach the
        /// caller.
        /// </summary>
        public static void LogRecvTime(string extCode, DateTime tCreated, DateTime tRecv,
                                            string dataType, string details)
        {
            try
            {
                // Single quotes in details are replaced by spaces, while code and type have their
                // quotes doubled. A null details value throws here and the row is skipped.
                details = details.Replace('\'', ' ');
                string safeExtCode = extCode?.Replace("'", "''");
                string safeDataType = dataType?.Replace("'", "''");
                // Times are formatted to milliseconds by OmniaDatabase.TimeToSQL_ms.
                string Sql = "insert into LogReceived (ExternalCode, DataType, Created, Received, Details) values ('" + safeExtCode + "', '" + safeDataType +
                    "', " + OmniaDatabase.TimeToSQL_ms(tCreated) + ", " + OmniaDatabase.TimeToSQL_ms(tRecv) + ", '" + details + "')";
                // ExecSQL receives the whole statement as text. Any failure is caught below, so
                // the caller's data path never sees it.
                OmniaDatabase.Instance.ExecSQL(Sql, true);
            }
            catch (Exception ex)
            {
                // Failures are logged at Info level, not Error.
                Logger.Instance.Info("insert in LogReceived failed: " + ex.Message);
            }

        }

        #endregion Helper methods

        #region Equipment Feedback
        /// <summary>
        /// Accepts a batch of signal group feedbacks for controller id. Each feedback is converted
        /// to the V1 model and its status is posted. In slave mode it is also forwarded to the
        /// master. Finally the whole batch is posted once as V1 feedback.
        /// </summary>
        [HttpPost]
        public HttpResponseMessage SignalGroupFeedbacks(string token, Guid id, SignalGroupFeedbacks feedbacks)
        {

            // The response is 200 unless the body is null. Exceptions are logged and still
            // answered with 200, so callers never see a processing failure.
            HttpStatusCode code = HttpStatusCode.OK;
            DateTime tBegin = DateTime.Now;
            try
            {
                // A shared counter is used for throughput statistics across calls.
                TestCounter t = OmniaWebAPIService.TestInstance();

                if (feedbacks != null)
                {
                    // The V1 batch collects one converted feedback per input and is posted once
                    // after the loop, so per-feedback statuses are posted before the batch.
                    var feedbacks2 = new V1.SignalGroupFeedbacks();
                    feedbacks2.Feedbacks = new List<V1.SignalGroupFeedback>();
					// A null Feedbacks list throws here. The catch logs it, and the caller still
					// gets 200.
					foreach(SignalGroupFeedback feedback in feedbacks.Feedbacks)
					{
						V1.SignalGroupFeedback feedback2 = new V1.SignalGroupFeedback();
                        // Feedback time is rendered as UTC ISO 8601 with milliseconds and a
                        // literal Z. For example, 07:05:03.250 local time at UTC+1 becomes
                        // "…T06:05:03.250Z".
                        feedback2.FeedbackTimeUTC = feedback.TimeStamp.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'");
                        // The V1 model carries the counters as strings taken from the String
                        // properties, not the numeric ones.
                        feedback2.BaseCycleCounter = feedback.BaseCycleCounterString;
                        feedback2.WorkingCycleCounter = feedback.WorkingCycleCounterString;
                        feedback2.SignalGroupData = new List<V1.SignalGroupDatum>();
                        // ProgressIds are sent as text, and statuses are copied as they stand,
                        // without checking them against any enum.
                        foreach (SignalGroup signalgroup in feedback.SignalGroupList)
                        {
                            feedback2.SignalGroupData.Add(new V1.SignalGroupDatum()
                            {
                                ProgressID = signalgroup.ProgressId.ToString(),
                                Status = signalgroup.Status
                            });
                        }
                        feedback2.DetectorData = new List<V1.DetectorDatum>();
                        foreach (Detector detector in feedback.DetectorList)
                        {
                            feedback2.DetectorData.Add(new V1.DetectorDatum()
                            {
                                ProgressID = detector.ProgressId.ToString(),
                                Status = detector.Status,
                            });
                        }
                        feedbacks2.Feedbacks.Add(feedback2);

                        //Status
                        V1.Status status = new V1.Status()
                        {
                            LastUpdateTimeUTC = feedback2.FeedbackTimeUTC,
                            StatusParameters = new List<V1.StatusParameter>()
                        };

                        // STATUS is always added, even when feedback.Status is null.
                        status.StatusParameters.Add(new V1.StatusParameter()
                        {
                            Parameter = "STATUS",
                            Value = feedback.Status
                        });
                        // PLAN and PLAN_TYPE are sent only when a plan progress id is present.
                        // PLAN_TYPE is always TIME_PLAN.
                        if (feedback.PlanProgressId != null)
						{
                            status.StatusParameters.Add(new V1.StatusParameter()
                            {
                                Parameter = "PLAN",
                                Value = feedback.PlanProgressId.Value.ToString()
                            });
                            status.StatusParameters.Add(new V1.StatusParameter()
                            {
                                Parameter = "PLAN_TYPE",
                                Value = "TIME_PLAN"
                            });
                        }

                        // The status is posted for each feedback in the batch, in order, under the
                        // "controller" equipment kind.
                        V1.Common.PostStatus(status, id, "controller", this.Request, m_service, false);

                        // Send Message to SG
                        if (ServiceBroker.Instance.Slave)
                        {
                            // The as cast gives null when the found service is not an
                            // OmniaCoreService, and the next line would then throw. That would
                            // stop the remaining feedbacks and skip the batch post.
                            var s = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
                            if (s.taskMasterForwarder != null && s.Status == System.ServiceProcess.ServiceControllerStatus.Running && s.taskMasterForwarder.IsRunning)
                            {
                                var msg = new OmniaIP.OmniaMsgMFSignalGroupFeedback()
                                {
                                    ID = id,
                                    Feedback = feedback
                                };
                                // PrepareToSend is called before the message is placed in the
                                // inbox.
                                msg.PrepareToSend();
                                s.taskMasterForwarder.AppendToInbox(msg);
                            }
                        }
                    }

                    // The batch is posted only after every feedback has been converted and its
                    // status posted. An exception inside the loop skips it.
                    V1.Common.PostFeedback(feedbacks2, id, "controller", this.Request, m_service);

                    TimeSpan tDur = DateTime.Now - tBegin;

                    // Elapsed time is added in whole milliseconds. A batch is counted once, and
                    // each feedback in it is counted individually.
                    t.TotalTime += Convert.ToInt32(tDur.TotalMilliseconds);
                    ++t.Counter;
                    t.Feedbacks += feedbacks.Feedbacks.Count;
                    // Averages are logged every 1000 calls. For example, 1000 calls totalling
                    // 45000 ms and 60000 feedbacks log "45 ms/call" and "60.00 pictures per call".
                    if (t.Counter % 1000 == 0 && t.Counter > 0)
                    {
						Logger.Instance.Info("Stats about feedbacks: calls " + t.Counter + " - "
                                     + (t.TotalTime / t.Counter).ToString() + " ms/call - "
                                     + ((float) t.Feedbacks/(float) t.Counter).ToString("0.00") + " pictures per call");
                    }
                    // Counters reset every 10000 calls, so the averages cover at most the last
                    // 10000 calls.
                    if (t.Counter % 10000 == 0)
                    {
                        t.Reset();
                    }
                }
                else
                {
                    string msg = "";
                    if (feedbacks == null)
                    {
                        // This branch runs only when the body is null, which is the single case
                        // that changes the response to 400.
                        code = HttpStatusCode.BadRequest;
                        msg = "feedbacks ";
                    }

                    Logger.Instance.Warning(String.Format("InventoryController->SignalGroupFeedbacks: {0}is null, unable to understand the object model.", msg));
                }
            }
            catch (Exception ex)
            {
                // The message and stack trace are logged, but code stays at 200, so the response
                // below still reports success.
                Logger.Instance.Error(String.Format("InventoryController->SignalGroupFeedbacks: {0}{1}", ex.Message, ex.StackTrace));
            }
            // CreateResponse with only a status code sends no body.
            return Request.CreateResponse(code);
        }

        /// <summary>
        /// Pushes one feedback to the communication adapter as signal group data, then as
        /// controller status data. Each part has its own try block, so a failure in the first still
        /// lets the second run.
        /// </summary>
        private void SendSignalGroup(TrafficLightController equipment, string token, Guid id, SignalGroupFeedback feedback, DateTime tRecv)
        {
            // The adapter is fetched once and used for both sends below.
            Calrara.Communication.Interop.Adapter.OmniaAdapter adapter = OmniaWebAPIService.AdapterInstance("");
            try
            {
                var data = new Calrara.Communication.Interop.Data.Traffic.SignalGroupData();
                // tRecv is the caller's receive time, kept apart from the feedback's own
                // TimeStamp.
                data.tRecv = tRecv;
                data.ControllerCode = equipment.Code;
                data.TimeStamp = feedback.TimeStamp;
                data.BaseCycleCounter = feedback.BaseCycleCounter;
                data.CycleCounter = feedback.WorkingCycleCounter;
                data.Stage = feedback.Stage;
                // The tag counts feedback periods since tTagBase, the local midnight at type load.
                // For example, with a period of 0.5 s, a timestamp 90 s after that midnight gives
                // tag 180. A period of 0 or less leaves the tag unset.
                if (OmniaWebAPIService.fSignalFeedbackPeriod > 0)
                {
                    data.IncrementalTag = (int)((feedback.TimeStamp - tTagBase).TotalSeconds / OmniaWebAPIService.fSignalFeedbackPeriod);
                }
                // The array sizes come from the controller's configured signal group and detector
                // counts. Value throws if those counts are not set.
                data.NumberOfSignalGroups = equipment.NumberOfSignalGroups.Value;
                // The array has one slot per configured signal group. Slots with no matching
                // feedback entry keep the enum's default value.
                data.SignalGroupStatus = new SignalGroupStatusType[data.NumberOfSignalGroups];
                foreach(SignalGroup signalGroup in feedback.SignalGroupList)
                {
                    // Status strings must match SignalGroupStatusType names exactly. A name that
                    // does not match throws and abandons the whole signal group send.
                    SignalGroupStatusType status = (SignalGroupStatusType)Enum.Parse(typeof(SignalGroupStatusType), signalGroup.Status);
                    // A ProgressId is 1-based and maps to array slot ProgressId-1. Ids above the
                    // configured count are dropped.
                    if (signalGroup.ProgressId - 1 < data.NumberOfSignalGroups)
                    {
                        // A ProgressId of 0 or less gives a negative index and throws, which
                        // abandons the whole signal group send, as an unknown status name does.
                        data.SignalGroupStatus[signalGroup.ProgressId - 1] = status;
                    }
                }
                // Detectors follow the same rules as signal groups: array size from the configured
                // count, 1-based ProgressId, and ids above the count dropped.
                data.NumberOfDetectors = equipment.NumberOfDetectors.Value;
                data.DetectorActivityStatus = new DetectorActivityStatusType[data.NumberOfDetectors];
                foreach (Detector detector in feedback.DetectorList)
                {
                    // Detector status names must match DetectorActivityStatusType names exactly,
                    // including case.
                    DetectorActivityStatusType status = (DetectorActivityStatusType)Enum.Parse(typeof(DetectorActivityStatusType), detector.Status);
                    if (detector.ProgressId - 1 < data.NumberOfDetectors)
                    {
                        data.DetectorActivityStatus[detector.ProgressId - 1] = status;
                    }
                }
                // This send runs only when every entry in both lists parsed and fitted. Otherwise
                // the catch logs and the status send below still runs.
                adapter.SendSignalGroupData(data);
            }
            catch(Exception ex)
            {
                Logger.Instance.Error("An error has occurred in SendSignalGroupData:" + ex.Message);
            }

            try
            {
                var data = new Calrara.Communication.Interop.Data.Traffic.ControllerStatusData();
                // bCompleteList is set to true on every status sent from here.
                data.bCompleteList = true;
                data.ControllerCode = equipment.Code;
                data.TimeStamp = feedback.TimeStamp;
                data.PlanType = ControllerPlanType.TIME_PLAN;
                // A missing plan id is sent as plan 0.
                data.PlanProgressId = feedback.PlanProgressId != null ? (int)feedback.PlanProgressId : 0;
                // Enum.Parse is case-sensitive and throws on a null or unknown status, which skips
                // the whole status send.
                data.ControllerStatus = (ControllerStatusType)Enum.Parse(typeof(ControllerStatusType), feedback.Status);
                // The operating mode is set only when the feedback carries one.
                if (feedback.WorkingMode != null)
                {
                    data.ControllerOperatingMode = (ControllerOperatingModeType)Enum.Parse(typeof(ControllerOperatingModeType), feedback.WorkingMode);
                }
                // Operating mode is left unset when WorkingMode is null. A mode name that does not
                // parse throws before this send.
                adapter.SendControllerStatusData(data);
            }
            catch (Exception ex)
            {
                // Errors are only logged, and the method returns normally in every case.
                Logger.Instance.Error("An error has occurred in SendControllerStatusData:" + ex.Message);
            }
        }

        /// <summary>
        /// Returns 60 generated feedbacks, one per second. Each has five green signal groups and
        /// five free detectors, and the controller id is not looked up.
        /// </summary>
        [HttpGet]
        [ActionName("signalgroupfeedbacks")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        public SignalGroupFeedbacks Get(string token, Guid id)
        {
            // UTC is taken first, so the truncation below works on UTC ticks.
            DateTime tLoging = DateTime.Now.ToUniversalTime();
            // Truncates the UTC time to a whole second. There are 10,000,000 ticks per second, so
            // 12:00:03.4567 becomes 12:00:03.
            tLoging = tLoging.AddTicks(- (tLoging.Ticks%10000000));

            var feed = new List<SignalGroupFeedback>();
            // Example: at 12:00:03.4567 UTC the feedbacks carry 12:00:03 through 12:01:02, with
            // BaseCycleCounter 0 to 59.
            for (int i = 0; i < 60; i++ )
            {
                var SignalGroupFeedback = new SignalGroupFeedback();
                // Every generated feedback has status ON, stage 1, plan 1 and no working cycle
                // counter.
                SignalGroupFeedback.Status = "ON";
                SignalGroupFeedback.Stage = 1;
                SignalGroupFeedback.PlanProgressId = 1;
                SignalGroupFeedback.WorkingCycleCounter = null; 
                // The loop index serves as the base cycle counter, so consecutive feedbacks count
                // up by one.
                SignalGroupFeedback.BaseCycleCounter = i;
                SignalGroupFeedback.TimeStamp = tLoging.AddSeconds(i); 
                for(int j = 0; j < 5; j++)
                {
                    var signalgroup = new SignalGroup(); 
                    signalgroup.ProgressId = j+1; 
                    signalgroup.Status = "GREEN"; 
                    SignalGroupFeedback.SignalGroupList.Add(signalgroup);
                    var detector = new Detector();
                    detector.ProgressId = j+1;
                    detector.Status = "FREE";
                    SignalGroupFeedback.DetectorList.Add(detector);
                }
                feed.Add(SignalGroupFeedback);
            }
            // The GUID and token are not read, so every controller gets the same generated data.
            var feedbacks = new SignalGroupFeedbacks();
            feedbacks.Feedbacks = feed;
            return feedbacks;
        }

        #endregion Equipment Feedback

        #region Plans
        /// <summary>
        /// Lists the plans of a controller. Each plan lists its signals, and each signal lists its
        /// switching times and colours from PL_ControllerPlanDescription.
        /// </summary>
        [HttpGet]
        [ActionName("plans")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
		public Plans Plans(string token, Guid id)
		{
			//Controller
			int controllerId = GetControllerId(id);
			// A hidden, deleted or unknown controller gives 400 with an Error body.
			if (controllerId == -1)
			{
                var error = new Error("Equipment GUID not found on System");
                HttpResponseMessage l_HttpResponse = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                throw new HttpResponseException(l_HttpResponse);
            }

			// A controller with no plans, or a failed plan query, returns an empty PlansList.
			Plans l_Plans = new Plans();

			// Maps each SignalGroupID back to its ProgressID, the id used by InsertPlan.
			Dictionary<int, int> sgProgressIds = GetSignalGroupsForController(controllerId).ToDictionary(kv => kv.Value, kv => kv.Key);

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			dbLink.AddParameter("@ControllerId", controllerId);

			// Only visible, non-deleted plans are listed, in the order the database returns them.
			string strExec = @"
                SELECT ControllerPlanID, GUID, Name, ProgressID, Description, CycleLength, Offset FROM PL_ControllerPlans
                WHERE Visible = 1 AND Deleted = 0 AND ControllerID = @ControllerId";

			DataTable dtPlansList = dbLink.ExecuteQuery(strExec);
			if (dtPlansList != null)
			{
				for (int i = 0; i < dtPlansList.Rows.Count; i++)
				{
					DataRow dr = dtPlansList.Rows[i];
					Plan l_Plan = new Plan();
					// The plan GUID is parsed from text, and a malformed value throws and fails
					// the request.
					l_Plan.GUID = new Guid(dr["GUID"].ToString());

					// A plan whose id cannot be parsed stays at -1. It is still returned, but
					// without signals.
					int iPlanId = -1;
					try
					{
						iPlanId = int.Parse(dr["ControllerPlanID"].ToString());
					}
					catch
					{
					}

					// A missing or unparsable cycle length or offset becomes 0, and a missing or
					// unparsable progress id becomes -1.
					int cycleSec = 0;
					if (dr["CycleLength"] != DBNull.Value)
					{
						try
						{
							cycleSec = int.Parse(dr["CycleLength"].ToString());
						}
						catch
						{
						}

					}
					// The cycle length stays 0 when the column is null or not an integer.
					l_Plan.CycleDuration = cycleSec;

					string description = string.Empty;
					if (dr["Description"] != DBNull.Value)
					{
						description = dr["Description"].ToString();
					}
					l_Plan.Description = description;

					string name = string.Empty;
					if (dr["Name"] != DBNull.Value)
					{
						name = dr["Name"].ToString();
					}

					l_Plan.Name = name;

					int offsetSec = 0;
					if (dr["Offset"] != DBNull.Value)
					{
						try
						{
							offsetSec = int.Parse(dr["Offset"].ToString());
						}
						catch
						{
						}

					}
					l_Plan.Offset = offsetSec;

					int progressId = -1;
					if (dr["ProgressID"] != DBNull.Value)
					{
						try
						{
							progressId = int.Parse(dr["ProgressID"].ToString());
						}
						catch
						{
						}
					}
					l_Plan.ProgressID = progressId;


					l_Plan.Structure = string.Empty;

					// Signals are read only for a plan whose id parsed, and each such plan costs
					// one more query.
					if (iPlanId != -1)
					{
						dbLink.CommandType = CommandType.Text;
						// The parameter is added to the same link on every loop pass.
						dbLink.AddParameter("@ControllerPlanID", iPlanId);

						string strExec2 = @"
                            SELECT D.SignalGroupID, D.StartSecond, C.Name from PL_ControllerPlanDescription D
                            LEFT JOIN SignalGroupColorList C ON C.SignalGroupColorID = D.SignalGroupColorID
                            WHERE D.ControllerPlanID = @ControllerPlanID";

						// A failed description query leaves the plan with no signals. The plan is
						// still added to the list.
						DataTable dtControllerPlanDescriptionList = dbLink.ExecuteQuery(strExec2);
						if (dtControllerPlanDescriptionList != null)
						{
							EnumerableRowCollection<DataRow> rows = dtControllerPlanDescriptionList.AsEnumerable();
							// This finds the distinct signal groups in the description rows. Only
							// the key is used afterwards, and the rows for each group are gathered
							// again below.
							var result = from r in rows
										 group r by r.Field<int>("SignalGroupID") into IdSignalGroup
										 let row = IdSignalGroup.First() // Only select one of the group row
										 select new
										 {
											 SignalGroupID = IdSignalGroup.Key,
											 StartSecond = row.Field<int>("StartSecond"),
											 Name = row.Field<string>("Name")
										 }
								  ;

							// Signal groups appear in the order their first description row
							// appears in the result.
							foreach (var it in result)
							{
								int sid = it.SignalGroupID;

								// This query runs again over all rows for each signal group. For
								// example, a plan with 8 groups scans the description rows 9 times
								// in total.
								var res = from v in rows
										  where v.Field<int>("SignalGroupID") == sid
										  select new
										  {
											  SignalGroupID = sid,
											  StartSecond = v.Field<int>("StartSecond"),
											  Name = v.Field<string>("Name")
										  };

								Signal signal = new Signal();
								int sgProgressId;
								// Example: SignalGroupID 57 with ProgressID 3 is reported as 3. An
								// id missing from the map is reported as its raw SignalGroupID.
								signal.ProgressID = sgProgressIds.TryGetValue(sid, out sgProgressId) ? sgProgressId : sid;

								foreach (var n in res)
								{
									// One Switch is made per description row, in the order the
									// query returns them. No sort by StartSecond is applied.
									Switch swh = new Switch();
                                    swh.Status = n.Name;
									swh.Time = n.StartSecond;
									signal.SwitchingList.Add(swh);
								}

								l_Plan.SignalList.Add(signal);
							}
						}
					}
					// Plans without a parsable id are still added, with their header fields and an
					// empty signal list.
					l_Plans.PlansList.Add(l_Plan);
				}
			}
			return l_Plans;
		}

		/// <summary>
		/// Creates a plan for a controller. All signals and colours are validated before anything
		/// is written, so a rejected request inserts nothing.
		/// </summary>
		[HttpPost]
        [ActionName("plans")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
		public HttpResponseMessage InsertPlan(string token, Guid id, Plan plan)
		{
			//Controller
			int controllerId = GetControllerId(id);
			// A hidden, deleted or unknown controller gives 400 before the body is inspected.
			if (controllerId == -1)
			{
                var error = new Error("Equipment GUID not found on System");
                HttpResponseMessage l_HttpResponse = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                throw new HttpResponseException(l_HttpResponse);
            }

            // ProgressId
            if (plan.ProgressID <= 0)
            {
                var error = new Error("Invalid Plan Progress ID, must be > 0");
                HttpResponseMessage l_HttpResponse = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                throw new HttpResponseException(l_HttpResponse);
            }

			// The plan id is derived from the controller id and the progress id. For example,
			// controller 12 with progress 3 gives 1203.
			int planId = (controllerId * 100) + plan.ProgressID;

			if (CheckControllerPlanId(planId))
			{
                var error = new Error("Plan ProgressID already exists");
                HttpResponseMessage l_HttpResponse = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                throw new HttpResponseException(l_HttpResponse);
            }

			// This maps each signal group ProgressID to its SignalGroupID. Incoming signals are
			// addressed by ProgressID.
			Dictionary<int, int> mDictionaryControllerSignalGroups = GetSignalGroupsForController(controllerId);


            // Validation walks every signal and switch before any insert, so the first invalid
            // entry ends the request with 400.
            foreach (Signal l_Signal in plan.SignalList)
			{
				// Every signal must refer to a signal group of this controller. Otherwise the
				// request fails with 400.
				if (mDictionaryControllerSignalGroups.ContainsKey(l_Signal.ProgressID))
				{
					foreach (Switch l_Switch in l_Signal.SwitchingList)
					{
						try
						{
							// This only checks that the colour name, compared without case, is a
							// SignalGroupStatusType member. A null Status throws outside the
							// catch.
							int statusColor = (int)Enum.Parse(typeof(SignalGroupStatusType), l_Switch.Status.ToUpperInvariant());
						}
						catch
						{
                            var error = new Error("Invalid signal group color: " + l_Switch.Status.ToUpperInvariant());
                            HttpResponseMessage l_HttpResponse = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
                            throw new HttpResponseException(l_HttpResponse);
                        }
					}
				}
				else
				{
					var error = new Error(string.Format("Invalid ProgressID {0} for Signal", l_Signal.ProgressID));
					HttpResponseMessage l_HttpResponse = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
					throw new HttpResponseException(l_HttpResponse);
				}
			}

			#region PL_ControllerPlans

			// The GUID is produced by the procedure and read back from outParams.
			string guid = null;

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.StoredProcedure;

			// The derived plan id is sent explicitly, so the procedure does not generate its own
			// id.
			dbLink.AddParameter("@ControllerPlanID", planId);

			if (!string.IsNullOrEmpty(plan.Name))
				dbLink.AddParameter("@Name", plan.Name, SqlDbType.VarChar, 50);
			else
				dbLink.AddParameter("@Name", System.Data.SqlTypes.SqlString.Null);

			dbLink.AddParameter("@ControllerID", controllerId, SqlDbType.Int);
			dbLink.AddParameter("@ProgressID", plan.ProgressID, SqlDbType.Int);

			dbLink.AddParameter("@CycleLength", plan.CycleDuration, SqlDbType.Int);
			if (!string.IsNullOrEmpty(plan.Description))
				dbLink.AddParameter("@Description", plan.Description, SqlDbType.VarChar, 255);
			else
				dbLink.AddParameter("@Description", System.Data.SqlTypes.SqlString.Null);

			// Plan type 1 is always used for plans created here.
			dbLink.AddParameter("@ControllerPlanTypeID", 1, SqlDbType.Int);

			dbLink.AddParameter("@Offset", plan.Offset, SqlDbType.Int);

			// The GUID is produced by the procedure and read back from outParams.
			dbLink.AddParameter("@GUID", guid, ParameterDirection.Output, SqlDbType.UniqueIdentifier, null);
			Dictionary<string, object> outParams = new Dictionary<string, object>();
			outParams.Add("@GUID", null);

			// If the plan row cannot be created, no description rows are attempted and the
			// response is 500.
			bool result = dbLink.ExecuteNonQueryWithPrepareAndOutputParameters("AddControllerPlan2", ref outParams);

			if (result)
			{
				// The output value is converted to text here and parsed back into a Guid before
				// the response is sent.
				guid = outParams["@GUID"].ToString();
				#endregion PL_ControllerPlans

				#region PL_ControllerPlanDescription

				// This flag collects failures across all description rows, so one failed insert
				// turns the final response into 500.
				bool insertError = false;

				foreach (Signal l_Signal in plan.SignalList)
				{
					foreach (Switch l_Switch in l_Signal.SwitchingList)
					{
						// Parsing is repeated here, relying on the earlier validation for success.
						int statusColor = (int)Enum.Parse(typeof(SignalGroupStatusType), l_Switch.Status.ToUpperInvariant());

						dbLink.CommandType = CommandType.Text;

						dbLink.AddParameter("@ControllerPlanID", planId);
						// ContainsKey was checked during validation, so this lookup cannot miss.
						// It turns the ProgressID into the stored SignalGroupID.
						dbLink.AddParameter("@SignalGroupID", mDictionaryControllerSignalGroups[l_Signal.ProgressID]);
						dbLink.AddParameter("@StartSecond", l_Switch.Time);
						// The enum member's numeric value is stored as the colour id. Plans later
						// reads the colour name back through SignalGroupColorList.
						dbLink.AddParameter("@SignalGroupColorID", statusColor);

						string insertStr = @"
                            INSERT INTO [PL_ControllerPlanDescription]
                            ([ControllerPlanID]
                            ,[SignalGroupID]
                            ,[StartSecond]
                            ,[SignalGroupColorID])
                            VALUES
                            (@ControllerPlanID
                            ,@SignalGroupID
                            ,@StartSecond
                            ,@SignalGroupColorID)
                        ";

						// Failed rows do not stop the loop. The remaining rows are still inserted,
						// and a 500 is returned afterwards with the plan row already in place.
						result = dbLink.ExecuteNonQuery(insertStr, true);

						if (!result)
						{
							insertError = true;
						}
					}
				}

				#endregion PL_ControllerPlanDescription
				// On 500 the plan row and any description rows that succeeded stay in the
				// database.
				if (insertError)
				{
					return new HttpResponseMessage(HttpStatusCode.InternalServerError);
				}

				// The response echoes the request plan with only its GUID filled in from the
				// procedure.
				plan.GUID = new Guid(guid);

				return Request.CreateResponse<Plan>(HttpStatusCode.Created, plan);
			}

			return new HttpResponseMessage(HttpStatusCode.InternalServerError);
		}

		/// <summary>
		/// Returns ProgressID→SignalGroupID for the controller. Rows where either value is
		/// unparsable are skipped, and a duplicate ProgressID makes Dictionary.Add throw.
		/// </summary>
		private Dictionary<int, int> GetSignalGroupsForController(int controllerId)
		{
			// The map is keyed by ProgressID. InsertPlan uses it as it is, and Plans inverts it to
			// map SignalGroupID back to ProgressID.
			Dictionary<int, int> mDictionaryControllerID = new Dictionary<int, int>();

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			dbLink.AddParameter("@ControllerID", controllerId);

			// Unlike GetSignalGroupsOfController, this query does not filter Visible or Deleted,
			// so hidden signal groups can still be used in plans.
			string strExec2 = @"SELECT SignalGroupID, ProgressID FROM SignalGroups WHERE ControllerID = @ControllerID";

			DataTable dtControllerSignalGroups = dbLink.ExecuteQuery(strExec2);
			if (dtControllerSignalGroups != null)
			{
				for (int i = 0; i < dtControllerSignalGroups.Rows.Count; i++)
				{
					DataRow dr = dtControllerSignalGroups.Rows[i];

					int sgId = -1;

					int progressId = -1;

					try
					{
						sgId = int.Parse(dr["SignalGroupID"].ToString());
						progressId = int.Parse(dr["ProgressID"].ToString());
					}
					catch
					{
					}
					// A row is used only when both ids parsed. An unparsable value leaves -1 and
					// skips the row without an error.
					if (sgId != -1 && progressId != -1)
					{
						// Add throws ArgumentException on a repeated ProgressID, and that fails
						// the calling action.
						mDictionaryControllerID.Add(progressId, sgId);
					}
				}
			}
			return mDictionaryControllerID;
		}

		/// <summary>
		/// Deletes a plan by its GUID. The controller GUID must exist, but the plan is not checked
		/// to belong to that controller.
		/// </summary>
		[HttpDelete]
        [ActionName("plans")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
		public HttpResponseMessage DeletePlan(string token, Guid id, Guid objectguid)
		{
			//Controller
			int controllerId = GetControllerId(id);
			// The controller check runs first. The plan GUID is looked up only after it succeeds,
			// and the two are not compared.
			if (controllerId != -1)
			{
				//Plan
				int planId = GetControllerPlanId(objectguid);
				// A hidden or deleted plan resolves to -1 and gets the not-found 400 below.
				if (planId != -1)
				{
					OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
					dbLink.CommandType = CommandType.StoredProcedure;

					dbLink.AddParameter("@id", planId);

					// The procedure receives the ControllerPlanID under the name @id, and its bool
					// result alone chooses 200 or 500.
					bool result = dbLink.ExecuteNonQuery("DeleteControllerPlan", true);

					if (result)
					{
						return new HttpResponseMessage(HttpStatusCode.OK);
					}
					return new HttpResponseMessage(HttpStatusCode.InternalServerError);
				}
				var error = new Error("Plan GUID not found on System");
				HttpResponseMessage l_HttpRequest = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
				throw new HttpResponseException(l_HttpRequest);
			}
			else
			{
				var error = new Error("Equipment GUID not found on System");
				HttpResponseMessage l_HttpRequest = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
				throw new HttpResponseException(l_HttpRequest);
			}
		}

		/// <summary>
		/// Returns the ControllerID for a visible, non-deleted controller GUID, or -1 when it is
		/// not found or not parsable. Every caller treats -1 as "not found".
		/// </summary>
		private int GetControllerId(Guid gui)
		{
			// Every GUID-based action in this controller that needs a controller goes through this
			// lookup, so all of them share its Visible and Deleted filters.
			int controllerId = -1;

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			// The GUID is written into the SQL text in its hyphenated form inside quotes.
			string cmd = "SELECT ControllerID FROM Controllers WHERE Visible = 1 AND Deleted = 0 AND GUID = '" + gui.ToString() + "'";

			DataTable dtControllerIds = dbLink.ExecuteQuery(cmd);
			// When more than one row matches, only the first is used.
			if (dtControllerIds != null && dtControllerIds.Rows.Count > 0)
			{
				DataRow dr = dtControllerIds.Rows[0];
				if (dr["ControllerID"] != DBNull.Value)
				{
					try
					{
						controllerId = int.Parse(dr["ControllerID"].ToString());
					}
					catch
					{
					}
				}
			}
			return controllerId;
		}

		/// <summary>
		/// Same lookup as GetControllerId, but for plans by GUID, with -1 meaning not found.
		/// </summary>
		private int GetControllerPlanId(Guid gui)
		{
			// This lookup is used by DeletePlan and filters Visible and Deleted, unlike the other
			// plan id lookup further down.
			int planId = -1;

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			string cmd = "SELECT ControllerPlanID FROM PL_ControllerPlans WHERE Visible = 1 AND Deleted = 0 AND GUID = '" + gui.ToString() + "'";

			DataTable dtPlanIds = dbLink.ExecuteQuery(cmd);
			if (dtPlanIds != null && dtPlanIds.Rows.Count > 0)
			{
				DataRow dr = dtPlanIds.Rows[0];
				if (dr["ControllerPlanID"] != DBNull.Value)
				{
					try
					{
						planId = int.Parse(dr["ControllerPlanID"].ToString());
					}
					catch
					{
					}
				}
			}
			return planId;
		}

		/// <summary>
		/// True when a plan row with this derived id exists. Visible and Deleted are not filtered
		/// here, so deleted plans still block reuse of the id.
		/// </summary>
		private bool CheckControllerPlanId(int planId)
		{
			// Only an existing, non-null ControllerPlanID counts as taken. A failed query reports
			// false, so InsertPlan would go on to the insert.
			bool planIdExists = false;

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			// The integer is written directly into the SQL text.
			string cmd = "SELECT ControllerPlanID FROM PL_ControllerPlans WHERE ControllerPlanID = " + planId.ToString();

			DataTable dtPlanIds = dbLink.ExecuteQuery(cmd);
			if (dtPlanIds != null && dtPlanIds.Rows.Count > 0)
			{
				DataRow dr = dtPlanIds.Rows[0];
				if (dr["ControllerPlanID"] != DBNull.Value)
				{
					planIdExists = true;
				}
			}
			return planIdExists;
		}


		#endregion Plans

		#region Schedule

		/// <summary>
		/// Builds a weekly schedule for a controller from the calendar patterns reachable through
		/// its plans. The result has at most one Day per weekday name.
		/// </summary>
		[HttpGet]
		[ActionName("schedule")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		public Schedule GetSchedule(string token, Guid id)
		{
			//Controller
			int controllerId = GetControllerId(id);
			// An unknown controller gives a bare 404 with no Error body here, while the other
			// controller actions answer 400.
			if (controllerId == -1)
			{
				throw new HttpResponseException(HttpStatusCode.NotFound);
			}

			Schedule l_Schedule = new Schedule();
			// The name and description are fixed values, not read from the database.
			l_Schedule.Name = "Calendar";
			l_Schedule.Description = "Calendar Description";

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			dbLink.AddParameter("@ControllerId", controllerId);

			// The nested IN chain goes from the controller's plans to their scene links, the
			// scenes, the slots that use those scenes, and finally the patterns of those slots.
			// Plans are not filtered by Visible or Deleted.
			string strExec = @"
                SELECT
                PatternID, Name, Weekdays, Weather, School, DayType, Activation, Expiration
                FROM
                PS_CalendarPattern WHERE PatternID IN
                (SELECT PatternID FROM
                PS_CalendarSlot WHERE SceneID IN (SELECT SceneID FROM
                PS_Scenes WHERE SceneID IN (SELECT SceneID FROM PS_SceneControllerPlans 
                WHERE ControllerPlanID IN (SELECT ControllerPlanID FROM PL_ControllerPlans WHERE ControllerID = @ControllerId))))
                ";

			DataTable dtPatternsList = dbLink.ExecuteQuery(strExec);
			// A failed pattern query returns the schedule with only its fixed name and description
			// and no days.
			if (dtPatternsList != null)
			{
				//Get calendar days from patterns
				foreach (DataRow dr in dtPatternsList.Rows)
				{
					//Weekdays
					string weekdays = string.Empty;
					// A null Weekdays value is treated as empty, and the pattern contributes no
					// days.
					if (dr["Weekdays"] != DBNull.Value)
					{
						weekdays = dr["Weekdays"].ToString();
					}

					//Check if the day already exists on Schedule
					if (!string.IsNullOrEmpty(weekdays))
					{
						// Each non-'-' character is a weekday digit 1–7 as used by GetWeekDays.
						// For example, "-2-4---" yields MONDAY and WEDNESDAY.
						char[] days = weekdays.ToArray();
						foreach (char c in days)
						{
							// Each character that is not '-' creates or reuses one weekday entry.
							// A pattern covering three days runs the slot query three times.
							if (c != '-')
							{
								Day day = new Day();
								// Any character other than '1' to '7' gives null, and that day is
								// then stored with a null name.
								string dName = GetDayFromPattern(c);
                                //Check for existing day
                                var dListCount = l_Schedule.DayList.Where(d => d.Name == dName)?.ToList()?.Count();
								int count = dListCount==null?0:(int)dListCount;
								// When the weekday already exists, its Day is reused, so slots
								// from several patterns pile up on the same weekday.
								if (count > 0)
								{
                                    var resultList = l_Schedule.DayList.Where(d => d.Name == dName)?.ToList();
									day = resultList[0];
								}
								day.Name = dName;                                    

                                //Time of day
                                int patternId = int.Parse(dr["PatternID"].ToString());

								dbLink.CommandType = CommandType.Text;

								// Both parameters are added again on each pass, to the same link
								// that ran the pattern query.
								dbLink.AddParameter("@PatternID", patternId);
								dbLink.AddParameter("@ControllerId", controllerId);

								// Slots are joined to plans of this controller only, and
								// PlanProgressId is the plan's ProgressID, the same id
								// InsertSchedule takes as input.
								string strExec2 = @"
                                        SELECT P.ProgressID, S.Start AS [From], S.[End] AS [To] FROM PS_CalendarSlot S
							            INNER JOIN PS_SceneControllerPlans SP ON SP.SceneID = S.SceneID
                                        INNER JOIN PL_ControllerPlans P ON P.ControllerPlanID = SP.ControllerPlanID and P.ControllerID = @ControllerId
                                        WHERE PatternID = @PatternID
                                    ";

								DataTable dtDataTable = dbLink.ExecuteQuery(strExec2);
								if (dtDataTable != null)
								{
									// Every slot of the pattern is appended to this day. A pattern
									// that lists the same weekday twice adds its slots twice.
									foreach (DataRow dr1 in dtDataTable.Rows)
									{
										TimeOfDay tod = new TimeOfDay();

										// Example: a stored start of 13.05 is formatted as "13.05"
										// and sent as "13:05". An unparsable value leaves From
										// unset.
										if (dr1["From"] != DBNull.Value)
										{
											try
											{
												// Change from XX,ZW to XX:ZW , for instance:7,50 to 7:50, using the convention float.ToString("0.00",CultureInfo.InvariantCulture)
												float fTimeFrom = float.Parse(dr1["From"].ToString());
												tod.From = fTimeFrom.ToString("0.00", CultureInfo.InvariantCulture).Replace('.', ':');
											}
											catch
											{
											}
										}

										if (dr1["To"] != DBNull.Value)
										{
											try
											{
												// Change from XX,ZW to XX:ZW , for instance:7,50 to 7:50, using the convention float.ToString("0.00",CultureInfo.InvariantCulture)
												float fTimeTo = float.Parse(dr1["To"].ToString());
												tod.To = fTimeTo.ToString("0.00", CultureInfo.InvariantCulture).Replace('.', ':');
											}
											catch
											{
											}
										}

										if (dr1["ProgressID"] != DBNull.Value)
										{
											// int.Parse throws on a non-numeric ProgressID and
											// fails the request.
											tod.PlanProgressId = int.Parse(dr1["ProgressID"].ToString());
										}

										day.TimeOfDayList.Add(tod);
									}
								}

                                //Check for existant day
                                var dayExists = l_Schedule.DayList.Where(d => d.Name == dName)?.ToList()?.Count();
                                // A Day is appended only on first sight. Later matches were
                                // already updated in place above.
                                if (dayExists != null)
								{
									if ((int)dayExists == 0)
									{
										l_Schedule.DayList.Add(day);
									}
								}
							}
						}
					}
				}
			}
			return l_Schedule;
		}

		/// <summary>
		/// Stores a weekly schedule. Every day and slot is validated before any insert, so a 400
		/// response leaves the database unchanged.
		/// </summary>
		[HttpPost]
		[ActionName("schedule")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		public HttpResponseMessage InsertSchedule(string token, Guid id, Schedule schedule)
		{
			//Controller
			int controllerId = GetControllerId(id);
			// The controller check runs before anything else, and a failure gives 400 with an
			// Error body.
			if (controllerId == -1)
			{
				var error = new Error("Equipment GUID not found on System");
				HttpResponseMessage l_HttpResponse = Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
				throw new HttpResponseException(l_HttpResponse);
			}

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			// Slot ids are allocated as the current maximum plus one. The value is then
			// incremented for each inserted slot.
			string strExec = @"SELECT isnull(max(SlotID),0)+1 AS [maxid] FROM PS_CalendarSlot";

			// The next slot id is read once, before the loop. Every slot inserted by this request
			// takes the next number after it.
			DataTable dtCS = dbLink.ExecuteQuery(strExec);
			int newPlanId = -1;
			if (dtCS != null && dtCS.Rows.Count > 0)
			{
				try
				{
					// An unparsable result leaves -1, and the request then ends with 500 without
					// inserting anything.
					newPlanId = int.Parse(dtCS.Rows[0]["maxid"].ToString());
				}
				catch
				{
				}

			}

			// An empty DayList skips both loops, and the request returns 201 having written
			// nothing.
			if (newPlanId != -1)
			{
				// This caches the ControllerPlanID per controller and plan progress id. Each plan
				// is looked up once, and the insert phase relies on every key being present.
				Dictionary<string, int> mDictionaryControllerReservedPlanId = new Dictionary<string, int>();

				// Each day needs a known day name, and each slot needs a plan of this controller
				// and From/To values that parse. The first failure returns 400 before any insert.
				foreach (Day day in schedule.DayList)
				{
					if (!string.IsNullOrEmpty(day.Name))
					{
						// The name is matched without regard to case. An unknown name gives null
						// and the "Unable to get the correct day name" 400.
						string weekDy = GetWeekDays(day.Name);

						if (!string.IsNullOrEmpty(weekDy))
						{
							foreach (TimeOfDay tod in day.TimeOfDayList)
							{
								// Example: controller 12 with plan progress 3 gives the key
								// "12-3".
								string mDictKey = controllerId + "-" + tod.PlanProgressId;

								if (!mDictionaryControllerReservedPlanId.ContainsKey(mDictKey))
								{
									// This lookup does not filter Visible or Deleted, so a hidden
									// plan still passes.
									int rTimePlanId = GetControllerPlanId(controllerId, tod.PlanProgressId);
									if (rTimePlanId != -1)
									{
										mDictionaryControllerReservedPlanId.Add(mDictKey, rTimePlanId);
									}
									else
									{
										var error = new Error(string.Format("Plan {0} doesn't belong to this Controller", tod.PlanProgressId));
										return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
									}
								}

								try
								{
									// This is validation only. "7:50" must parse as 7.50 in
									// invariant culture.
									float iTimeFrom = float.Parse(tod.From.Replace(':', '.'), CultureInfo.InvariantCulture);
									float iTimeto = float.Parse(tod.To.Replace(':', '.'), CultureInfo.InvariantCulture);
								}
								catch
								{
									var error = new Error("Wrong values on From/To data property");
									return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
								}
							}
						}
						else
						{
							var error = new Error("Unable to get the correct day name");
							return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
						}
					}
					else
					{
						var error = new Error("Missing day name");
						return Request.CreateResponse<Error>(HttpStatusCode.BadRequest, error);
					}
				}


				//PS_Pattern

				int indx = 1;
				// The second pass repeats the same walk over the days and can rely on every plan
				// key found during validation.
				foreach (Day day in schedule.DayList)
				{
					// The pattern id is derived from the controller id and the position of the day
					// in the list. For example, controller 12 gives patterns 121, 122 and so on.
					// DeleteSchedule removes positions 1–7 only.
					int patternId = (controllerId * 10) + indx;

					// The name was already checked, so this always gives a seven-character pattern
					// such as "--3----".
					string weekDy = GetWeekDays(day.Name);

					foreach (TimeOfDay tod in day.TimeOfDayList)
					{
						#region PS_Scenes

						string mDictKey = controllerId + "-" + tod.PlanProgressId;
						// The key is always present, because the validation loop added it or
						// returned 400.
						int rTimePlanId = mDictionaryControllerReservedPlanId[mDictKey];

						dbLink.CommandType = CommandType.Text;

						// The scene id is the ControllerPlanID, so each plan has one scene. The
						// scene insert is repeated for every slot that uses the plan, and its
						// result is not checked.
						dbLink.AddParameter("@sceneID", rTimePlanId);

						string insertStr = @"INSERT INTO [PS_Scenes]
                                ([SceneID],[ZoneID],[Name],[Description],[CreationTime],[LastUpdate],[Priority],[Active]
                                ,[Color],[Username],[Validity],[PermittedAlways],[ActivationThreashold])
                                VALUES (@sceneID,NULL,NULL,NULL,GETDATE(),NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL)";

						// The result of the scene insert is ignored. When a scene with this id
						// already exists, the request still goes on to the next inserts.
						dbLink.ExecuteNonQuery(insertStr, true);

						#endregion PS_Scenes

						#region PS_SceneControllerPlans

						dbLink.CommandType = CommandType.Text;

						dbLink.AddParameter("@sceneID", rTimePlanId);

						// The scene is linked to the plan with the same id.
						insertStr = @"INSERT INTO [PS_SceneControllerPlans]
                                ([SceneID],[ControllerPlanID])
                                VALUES(@sceneID,@sceneID)";

						// This link row is also inserted again for each slot that uses the same
						// plan, and its result is ignored.
						dbLink.ExecuteNonQuery(insertStr, true);

						#endregion PS_SceneControllerPlans

						#region PS_CalendarPattern

						float t1 = 1;
						float t2 = 2;
						try
						{
							t1 = float.Parse(tod.From.Replace(':', '.'), CultureInfo.InvariantCulture);
							t2 = float.Parse(tod.To.Replace(':', '.'), CultureInfo.InvariantCulture);
						}
						catch
						{
							return new HttpResponseMessage(HttpStatusCode.InternalServerError);
						}

						dbLink.CommandType = CommandType.Text;

						// Parameters are added again to the same link before each insert.
						dbLink.AddParameter("@patternID", patternId);
						dbLink.AddParameter("@Name", day.Name.ToUpperInvariant());
						dbLink.AddParameter("@Weekdays", weekDy);

						// One pattern row is written per time slot using the same pattern id.
						// Weather, school, priority and day type are always set to the same
						// values.
						insertStr = @"INSERT INTO [PS_CalendarPattern]
                            ([PatternID],[ZoneID],[Name],[Activation],[Expiration],[Weekdays],[Weather],[School],[Priority],[Daytype])
                            VALUES (@patternID,NULL,@Name,NULL,NULL,@Weekdays,'SRN','SN',1,1)";

						// One pattern row is written for each time slot, and each uses the same
						// pattern id for the day. A day with three slots writes that pattern id
						// three times.
						dbLink.ExecuteNonQuery(insertStr, true);

						#endregion PS_CalendarPattern

						#region PS_CalendarSlot

						dbLink.CommandType = CommandType.Text;

						// Example: with a current maximum SlotID of 40, the first slot of this
						// request gets 41.
						dbLink.AddParameter("@slotID", newPlanId);
						dbLink.AddParameter("@patternID", patternId);
						dbLink.AddParameter("@sceneID", rTimePlanId);
						// Times are stored with '.' in place of ':', which is the reverse of the
						// formatting in GetSchedule.
						dbLink.AddParameter("@from", tod.From.Replace(':', '.'));
						dbLink.AddParameter("@to", tod.To.Replace(':', '.'));

						insertStr = @"INSERT INTO [PS_CalendarSlot]
                            ([SlotID],[PatternID],[SceneID],[Start],[End])
                            VALUES (@slotID,@patternID,@sceneID,@from,@to)";

						// The slot links the pattern to the scene, which equals the plan id, and
						// stores the times as text with '.' in place of ':'.
						dbLink.ExecuteNonQuery(insertStr, true);

						#endregion PS_CalendarSlot

						// Slot ids run on across days. For example, two days of two slots each
						// take ids 41 to 44.
						newPlanId++;
					}
					// The position moves forward once per day, even when the day has no slots, so
					// the third day always gets pattern controllerId*10+3.
					indx++;
				}
				// The response echoes the request schedule. Failed individual inserts do not
				// change it.
				return Request.CreateResponse<Schedule>(HttpStatusCode.Created, schedule);
			}
			// Reached only when the next slot id could not be read or parsed.
			return new HttpResponseMessage(HttpStatusCode.InternalServerError);
		}

		/// <summary>
		/// Deletes the weekly schedule patterns of a controller through a procedure. The controller
		/// GUID must resolve, but no check is made that any pattern exists.
		/// </summary>
		[HttpDelete]
		[ActionName("schedule")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		public HttpResponseMessage DeleteSchedule(string token, Guid id)
		{
			//Controller
			int controllerId = GetControllerId(id);
			if (controllerId != -1)
			{
				OmniaDatabaseLink dbLink = new OmniaDatabaseLink();

				// Removes patterns controllerId*10+1 to +7, matching the ids InsertSchedule gives
				// the first seven days. Results are ignored, and the response is 200 whenever the
				// controller exists.
				for (int i = 1; i < 8; i++)
				{
					// Example: controller 12 deletes patterns 121 to 127.
					int patternId = (controllerId * 10) + i;

					dbLink.CommandType = CommandType.StoredProcedure;
					dbLink.AddParameter("@PatternID", patternId);

					bool result = dbLink.ExecuteNonQuery("DeleteCalendarPattern", true);                    
				}
				// 200 is returned even when every delete call failed.
				return new HttpResponseMessage(HttpStatusCode.OK);
			}
			// An unknown controller gets a bare 400 with no Error body.
			return new HttpResponseMessage(HttpStatusCode.BadRequest);
		}

		/// <summary>
		/// Maps a day name, compared without case, to a seven-character weekday pattern. The day's
		/// digit sits at its position, Sunday first. An unknown name returns null.
		/// </summary>
		private string GetWeekDays(string sday)
		{
			// A null name throws NullReferenceException. Callers check for empty names first, but
			// not for null, only through IsNullOrEmpty in InsertSchedule.
			switch (sday.ToUpperInvariant())
			{
				case "SUNDAY":
					return "1------";
				case "MONDAY":
					return "-2-----";
				case "TUESDAY":
					return "--3----";
				case "WEDNESDAY":
					return "---4---";
				case "THURSDAY":
					return "----5--";
				case "FRIDAY":
					return "-----6-";
				case "SATURDAY":
					return "------7";
				default:
					return null;
			}
		}

		/// <summary>
		/// This is the inverse of GetWeekDays for a single digit. Any other character returns null.
		/// </summary>
		private string GetDayFromPattern(char sday)
		{
			// The result is upper-case, matching the names GetWeekDays accepts, so a day read by
			// GetSchedule can be posted back to InsertSchedule.
			switch (sday)
			{
				case '1':
					return "SUNDAY";
				case '2':
					return "MONDAY";
				case '3':
					return "TUESDAY";
				case '4':
					return "WEDNESDAY";
				case '5':
					return "THURSDAY";
				case '6':
					return "FRIDAY";
				case '7':
					return "SATURDAY";
				default:
					return null;
			}
		}

		/// <summary>
		/// Returns the ControllerPlanID for a controller and plan progress id, or -1 when none
		/// exists. Visible and Deleted are not filtered.
		/// </summary>
		private int GetControllerPlanId(int controllerId, int planProgressId)
		{
			// Used by InsertSchedule to confirm that a plan progress id belongs to the controller,
			// returning -1 otherwise.
			int planId = -1;

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			dbLink.AddParameter("@ControllerId", controllerId);
			dbLink.AddParameter("@PlanProgressId", planProgressId);

			// Both values are parameters. If several plans share the progress id, the first row
			// returned is used.
			string cmd = "SELECT ControllerPlanID FROM PL_ControllerPlans WHERE ControllerID = @ControllerId AND ProgressID = @PlanProgressId";

			DataTable dtPlanIds = dbLink.ExecuteQuery(cmd);
			if (dtPlanIds != null && dtPlanIds.Rows.Count > 0)
			{
				try
				{
					planId = int.Parse(dtPlanIds.Rows[0]["ControllerPlanID"].ToString());
				}
				catch
				{
				}
			}
			return planId;
		}
		#endregion Schedule        

		/// <summary>
		/// Looks up a visible, non-deleted controller by external code within a sub-system. A null
		/// code is matched as an empty string, and any failure returns -1.
		/// </summary>
		private int GetControllerId(string controllerCode, int subSystemId)
		{
			// Used by PostEquipment for the duplicate-code check, where -1 means the code is free.
			int controllerId = -1;

			try
			{
				OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
				dbLink.CommandType = CommandType.Text;

				// When the connection check fails, no query runs and -1 is returned. PostEquipment
				// then treats the code as unused.
				if (dbLink.VerifyConnection())
				{
					DataTable data = null;

					// A null code is sent as an empty string, so it matches controllers whose
					// ExternalCode is empty.
					dbLink.AddParameter("@ExternalCode", controllerCode ?? string.Empty);

					// The sub-system id is an int written directly into the text, while the code
					// goes in as a parameter.
					string cmd = "SELECT ControllerID FROM Controllers WHERE Deleted = 0 AND Visible = 1 AND SubSystemID = " +
						subSystemId.ToString() + " AND ExternalCode = @ExternalCode";

					data = dbLink.ExecuteQuery(cmd);

					if (data != null && data.Rows.Count > 0)
					{
						DataRow dr = data.Rows[0];

						// With several matching controllers, the first row's id is returned.
						int iControllerId = int.Parse(dr["ControllerID"].ToString());
						controllerId = iControllerId;
					}
				}
			}

			catch (Exception ex)
			{
				// Only the message is logged. A query or parse failure then reads as "code not in
				// use".
				Logger.Instance.Error("Exception on GetControllerId: " + ex.Message);
				controllerId = -1;
			}
			return controllerId;
		}

		/// <summary>
		/// This is midnight of the local day when the type loaded. It does not move forward while
		/// the process runs.
		/// </summary>
		private static DateTime tTagBase = DateTime.Now.Date;

		/// <summary>
		/// MinValue forces the first IsEnabledLogRecv call to load the setting.
		/// </summary>
		private static DateTime tReload = DateTime.MinValue;
        /// <summary>
        /// This starts as "#blank#", the same value written for a missing key. If the first reload
        /// throws before assigning it, no code except a literal "#blank#" matches.
        /// </summary>
        private static string strLoggedCode = "#blank#";
	}
}
