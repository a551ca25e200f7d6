/*
 * Serves traffic-manager requests by reading controllers, vehicles, areas and depots from the
 * database and by writing controller edits back. Each read handler builds a plain SQL query on a
 * fresh OmniaDatabaseLink and maps rows onto interop data objects. It then wraps the list in an
 * OmniaMsgTrafficOperationResult that copies the request's adapter and RequestId, so the reply can
 * be matched to its request. The handler sets ResultType, calls PrepareToSend last, and queues the
 * message on the communication task's inbox. Exceptions are logged and the list becomes null,
 * which read handlers report as INTERNAL_ERROR. The update path runs a stored procedure, then
 * moves the controller's and its matching intersection's map markers, and returns success only if
 * every step succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Calrara.Server.OmniaIP;

using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Communication.Interop.Data.Vehicle;
using Calrara.Communication.Interop.Data.Depot;
using Calrara.Communication.Interop.Data.Area;
using FeedbackResultType = Calrara.Communication.Interop.Data.Traffic.FeedbackResultType;

namespace Calrara.Server.Services
{
    /// <summary>
    /// Class TaskTrafficDirectory
    /// </summary>
    public partial class TaskTrafficDirectory : OmniaCoreTask
    {
        #region OMNIA Methods ==========================================================================

        /// <summary>
        /// Get Controller Id by GUID
        /// </summary>	
        /// <param name="guid">guid</param>
        /// <returns>controllerId</returns>
        private int GetControllerId(Guid guid)
        {
            // The result stays -1 unless a row is found, so -1 means any of four things: the
            // connection check failed, no non-deleted controller has this GUID, the value could
            // not be parsed, or an exception was thrown.
            int result = -1;

            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.Text;

                if (dbLink.VerifyConnection())
                {
                    DataTable dataSource = null;
                    string queryString = string.Empty;

                    // Guid.ToString() gives the hyphenated 32-hex-digit form, which is compared as
                    // text against the GUID column; only the first matching row is used.
                    queryString = $@"
						SELECT
						ControllerID
						FROM Controllers WHERE Deleted = 0 AND GUID = '{guid.ToString()}'";

                    dataSource = dbLink.ExecuteQuery(queryString);
                    if (dataSource != null && dataSource.Rows.Count > 0)
                    {
                        DataRow row = dataSource.Rows[0];
                        // The column is read through its text form and int.Parse; a parse failure
                        // is caught below and also yields -1.
                        result = int.Parse(row["ControllerID"].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                Error("Exception on GetControllerId: " + ex.Message);
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// TrafficManagerGetController
        /// </summary>
        /// <param name="msg">OmniaMsgTrafficOperation</param>
        private void TrafficManagerGetController(OmniaMsgTrafficOperation msg)
        {
            // This stays null unless a controller object is built, so a null list goes out with
            // every non-OK result.
            List<Controller> controller = null;

            OmniaMsgTrafficOperationResult result = new OmniaMsgTrafficOperationResult();
            result.adapter = msg.adapter;
            result.OperationType = msg.MsgType;
            result.RequestId = msg.RequestId;

            int controllerId = -1;
            // A -1 from this code lookup is treated as not found, and no controller fetch is
            // attempted.
            controllerId = GetControllerId(msg.ControllerCode, 0);

            if (controllerId != -1)
            {
                // The id exists here, so a null from GetController is reported as INTERNAL_ERROR
                // rather than NOT_FOUND.
                Controller controllerItem = GetController(controllerId);

                if (controllerItem != null)
                {
                    controller = new List<Controller>();
                    controller.Add(controllerItem);
                }

                if (controller != null)
                {
                    if (controller.Count > 0)
                    {
                        result.ResultType = FeedbackResultType.OK;
                    }
                    else
                    {
                        result.ResultType = FeedbackResultType.NOT_FOUND;
                    }
                }
                else
                {
                    result.ResultType = FeedbackResultType.INTERNAL_ERROR;
                }
            }
            else
            {
                result.ResultType = FeedbackResultType.NOT_FOUND;
            }

            // Assigned after all branches, so the reply carries either the single controller or
            // null.
            result.ControllersList = controller;
            // PrepareToSend is called only after every field is set, and before the message is
            // handed over.
            result.PrepareToSend();

            // The reply is not sent from here; it is queued into the communication service task's
            // inbox, which sends it on.
            AppendToInbox(father.taskCommunicationService, result);
        }

        /// <summary>
        /// TrafficManagerGetControllersList
        /// </summary>
        /// <param name="msg">OmniaMsgTrafficOperation</param>
        private void TrafficManagerGetControllersList(OmniaMsgTrafficOperation msg)
        {
            // The list starts empty, not null, so a query with no rows still ends as OK with an
            // empty list; only an exception makes it null.
            List<Controller> controllersList = new List<Controller>();

            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.Text;

                // The LEFT JOINs keep controllers that have no type, map position, base parameters
                // or communication type. For such controllers every joined column can be DBNull,
                // which is why those columns are checked one by one below.
                string queryString = @"
						SELECT
						C.ControllerID,
						C.Description,
						T.Name,
						C.RoadsideUnitID,
						C.ExternalCode,
						C.SubSystemID,
						C.ObjectPriorityID,
						C.Visible,
						C.Deleted,
						C.LastUpdate,
						C.GUID,
						U.WGS84Latitude,
						U.WGS84Longitude,
						CT.Name AS CTName,
						B.IP,
						B.Url,
						B.Contractor,
						B.Responsible,
						B.CommunicationsTimeout,
						B.SecurityLevel1,
						B.SecurityLevel2
						FROM Controllers C
						LEFT JOIN ControllerTypes T ON T.ControllerTypeID = C.ControllerTypeID
						LEFT JOIN UI_Controllers U ON U.ControllerID = C.ControllerID
						LEFT JOIN ControllerBaseParameters B ON B.ControllerID = C.ControllerID
						LEFT JOIN ControllerCommunicationTypes CT ON B.CommunicationTypeID = CT.CommunicationTypeID
						WHERE C.Deleted = 0";

                DataTable dataSource = dbLink.ExecuteQuery(queryString);
                if (dataSource != null)
                {
                    for (int i = 0; i < dataSource.Rows.Count; i++)
                    {
                        DataRow row = dataSource.Rows[i];
                        Controller controller = new Controller();
                        // These four reads have no DBNull check. The casts need an int
                        // ControllerID and an int-typed priority, and a DBNull GUID makes new
                        // Guid("") throw. Any of these failures aborts the whole list, not just
                        // this row.
                        int controllerId = (int)row["ControllerID"];
                        controller.ControllerCode = row["ExternalCode"].ToString();
                        controller.Priority = (ObjectPriorityTypes)row["ObjectPriorityID"];
                        controller.GuiID = new Guid(row["GUID"].ToString());
                        if (row["Description"] != DBNull.Value)
                        {
                            controller.Description = row["Description"].ToString();
                        }

                        if (row["Name"] != DBNull.Value)
                        {
                            controller.Type = row["Name"].ToString();
                        }

                        // A coordinate that does not parse is silently skipped, leaving the
                        // property at its default. Both the text and double.Parse use the current
                        // culture, so a float column round-trips.
                        if (row["WGS84Latitude"] != DBNull.Value)
                        {
                            try
                            {
                                controller.Latitude = double.Parse(row["WGS84Latitude"].ToString());
                            }
                            catch { }
                        }
                        if (row["WGS84Longitude"] != DBNull.Value)
                        {
                            try
                            {
                                controller.Longitude = double.Parse(row["WGS84Longitude"].ToString());
                            }
                            catch { }
                        }
                        if (row["CTName"] != DBNull.Value)
                        {
                            controller.CommunicationPlant = row["CTName"].ToString();
                        }
                        if (row["IP"] != DBNull.Value)
                        {
                            controller.IP_Address = row["IP"].ToString();
                        }
                        if (row["Url"] != DBNull.Value)
                        {
                            controller.Web_Url = row["Url"].ToString();
                        }
                        if (row["Contractor"] != DBNull.Value)
                        {
                            controller.OperatingContractor = row["Contractor"].ToString();
                        }
                        if (row["Responsible"] != DBNull.Value)
                        {
                            controller.OperationResponsible = row["Responsible"].ToString();
                        }
                        // The timeout is parsed like the coordinates; a bad value leaves
                        // CommunicationTimeout unset instead of failing the row.
                        if (row["CommunicationsTimeout"] != DBNull.Value)
                        {
                            try
                            {
                                controller.CommunicationTimeout = int.Parse(row["CommunicationsTimeout"].ToString());
                            }
                            catch { }
                        }
                        if (row["SecurityLevel1"] != DBNull.Value)
                        {
                            controller.SecurityLevel1 = row["SecurityLevel1"].ToString();
                        }
                        if (row["SecurityLevel2"] != DBNull.Value)
                        {
                            controller.SecurityLevel2 = row["SecurityLevel2"].ToString();
                        }
                        if (row["LastUpdate"] != DBNull.Value)
                        {
                            // This is a direct cast, so the column must hold a datetime value;
                            // anything else throws and empties the whole result.
                            controller.LastUpdate = (DateTime)row["LastUpdate"];
                        }

                        // Each controller triggers five further lookups keyed by its id and code,
                        // so N controllers cost 5N extra reads after the main query.
                        controller.ControllerParameters = GetControllerParametersList(controllerId, controller.ControllerCode);
                        controller.ControllerPlans = GetControllerPlansList(controllerId, controller.ControllerCode);
                        controller.Detectors = GetDetectorsList(controllerId, -1, -1);
                        controller.Intersections = GetIntersectionsList(controllerId, controller.ControllerCode);
                        controller.SignalGroups = GetSignalGroupsList(controllerId, controller.ControllerCode);

                        controllersList.Add(controller);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception discards the controllers already built; the null list maps to
                // INTERNAL_ERROR below.
                Error("Exception on TrafficManagerGetControllersList: " + ex.Message);
                controllersList = null;
            }

            OmniaMsgTrafficOperationResult result = new OmniaMsgTrafficOperationResult();
            result.adapter = msg.adapter;
            result.RequestId = msg.RequestId;
            result.ControllersList = controllersList;

            if (controllersList != null)
            {
                result.ResultType = FeedbackResultType.OK;
            }
            else
            {
                result.ResultType = FeedbackResultType.INTERNAL_ERROR;
            }

            result.PrepareToSend();

            AppendToInbox(father.taskCommunicationService, result);
        }

        /// <summary>
        /// TrafficManagerGetVehiclesList
        /// </summary>
        /// <param name="msg">OmniaMsgTrafficOperation</param>
        private void TrafficManagerGetVehiclesList(OmniaMsgTrafficOperation msg)
        {
            // The list starts empty, so no vehicles gives OK with an empty list; null only follows
            // an exception.
            List<Vehicle> vehiclesList = new List<Vehicle>();

            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.Text;

                // The LEFT JOINs keep vehicles with no type or map position, so Type and both
                // coordinates may be DBNull.
                string queryString = $@"
						SELECT 
							V.GUID, 
							V.VehicleID AS VehicleID, 
							V.ExternalCode AS Code, 
							V.Description, 
							V.ObjectPriorityID AS Priority, 
							VT.Name AS Type,
							UIV.WGS84Latitude AS WGS84Latitude,
							UIV.WGS84Longitude AS WGS84Longitude 
						FROM Vehicles V
						LEFT JOIN VehicleTypes VT ON V.VehicleTypeID = VT.VehicleTypeID
						LEFT JOIN UI_Vehicles UIV ON UIV.VehicleID = V.VehicleID
						WHERE V.Deleted = 0";

                DataTable dataSource = dbLink.ExecuteQuery(queryString);
                if (dataSource != null)
                {
                    for (int i = 0; i < dataSource.Rows.Count; i++)
                    {
                        DataRow row = dataSource.Rows[i];
                        Vehicle vehicle = new Vehicle();
                        int vehicleId = (int)row["VehicleID"];
                        // Code, Priority and GUID are read unchecked. A DBNull code becomes an
                        // empty string, while a bad priority cast or an empty GUID throws and
                        // voids the whole list.
                        vehicle.Code = row["Code"].ToString();
                        vehicle.Priority = (ObjectPriorityTypes)row["Priority"];
                        vehicle.GUID = new Guid(row["GUID"].ToString());
                        if (row["Description"] != DBNull.Value)
                        {
                            vehicle.Description = row["Description"].ToString();
                        }
                        if (row["Type"] != DBNull.Value)
                        {
                            vehicle.Type = row["Type"].ToString();
                        }
                        // As with controllers, coordinates that fail to parse are skipped, and the
                        // vehicle is still added.
                        if (row["WGS84Latitude"] != DBNull.Value)
                        {
                            try
                            {
                                vehicle.Latitude = double.Parse(row["WGS84Latitude"].ToString());
                            }
                            catch { }
                        }
                        if (row["WGS84Longitude"] != DBNull.Value)
                        {
                            try
                            {
                                vehicle.Longitude = double.Parse(row["WGS84Longitude"].ToString());
                            }
                            catch { }
                        }
                        vehiclesList.Add(vehicle);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure on any row drops every vehicle read so far, and the reply reports
                // INTERNAL_ERROR.
                Error("Exception on TrafficManagerGetVehiclesList: " + ex.Message);
                vehiclesList = null;
            }

            OmniaMsgTrafficOperationResult result = new OmniaMsgTrafficOperationResult();
            result.adapter = msg.adapter;
            result.RequestId = msg.RequestId;
            result.VehiclesList = vehiclesList;
            result.OperationType = TrafficOperationType.GET_VEHICLES_LIST;

            if (vehiclesList != null)
            {
                result.ResultType = FeedbackResultType.OK;
            }
            else
            {
                result.ResultType = FeedbackResultType.INTERNAL_ERROR;
            }
            result.PrepareToSend();

            AppendToInbox(father.taskCommunicationService, result);
        }

        /// <summary>
        /// TrafficManagerGetAreasDiagnostic
        /// </summary>
        /// <param name="msg">OmniaMsgTrafficOperation</param>
        private void TrafficManagerGetAreasDiagnostic(OmniaMsgTrafficOperation msg)
        {
            // An empty result, including one where no area matches the requested type, is sent as
            // OK with an empty list.
            List<Area> areaList = new List<Area>();

            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.Text;

                // The inner join with DISTINCT yields one row per area that has at least one map
                // point in UI_Areas. Areas without points never appear.
                string queryString = $@"
					SELECT DISTINCT 
					AN.AreaId AS Code,
					ASS.Description,
					ASS.GUID,
					ASS.AreaType
					FROM UI_Areas AN
					inner JOIN Areas ASS ON AN.AreaId = ASS.AreaID";

                DataTable dataSource = dbLink.ExecuteQuery(queryString);
                if (dataSource != null)
                {
                    // Rows are filtered in memory by comparing AreaType with the integer value of
                    // msg.Device. For example, a row with AreaType 2 is kept only when
                    // (int)msg.Device is 2. Field<int> throws if AreaType is DBNull, which fails
                    // the whole request.
                    var filter = DataTableExtensions.AsEnumerable(dataSource).Where(d => d.Field<int>("AreaType") == (int)msg.Device).ToList();
                    if (filter != null)
                    {
                        foreach (DataRow row in filter)
                        {
                            Area area = new Area();
                            area.GUID = new Guid(row["GUID"].ToString());
                            area.Code = row["Code"].ToString();
                            area.Description = row["Description"].ToString();
                            List<double> latitudeList = new List<double>();
                            List<double> longitudeList = new List<double>();

                            // The area code is bound as a parameter on the same link that is
                            // reused for the points and vehicles queries of this area.
                            dbLink.AddParameter("@AreaId", row["Code"].ToString());
                            // ORDER BY ProgressId returns the points in sequence, so the lists
                            // keep the outline's point order.
                            string queryPoints = $@"
										SELECT 
											WGS84Latitude, 
											WGS84Longitude 
										FROM UI_Areas
										WHERE AreaId = @AreaId
										ORDER BY ProgressId ASC";

                            DataTable dataSourcePoints = dbLink.ExecuteQuery(queryPoints);

                            // Latitude and longitude are collected into separate lists. A null or
                            // unparsable value drops only that coordinate, so the two lists can
                            // differ in length and lose pairing by index.
                            for (int k = 0; k < dataSourcePoints.Rows.Count; k++)
                            {
                                DataRow rowPoint = dataSourcePoints.Rows[k];

                                if (rowPoint["WGS84Latitude"] != DBNull.Value)
                                {
                                    try
                                    {
                                        latitudeList.Add(double.Parse(rowPoint["WGS84Latitude"].ToString()));
                                    }
                                    catch { }
                                }

                                if (rowPoint["WGS84Longitude"] != DBNull.Value)
                                {
                                    try
                                    {
                                        longitudeList.Add(double.Parse(rowPoint["WGS84Longitude"].ToString()));
                                    }
                                    catch { }
                                }
                            }
                            // Both lists are assigned even when empty, so an area with no usable
                            // points has empty rather than null coordinate lists.
                            area.Latitude = latitudeList;
                            area.Longitude = longitudeList;

                            List<string> vehicles = new List<string>();
                            dbLink.AddParameter("@AreaId", row["Code"].ToString());
                            // This query collects the external codes of vehicles whose AreaID
                            // equals this area's code; DBNull codes are skipped below.
                            string queryVehicles = $@"
								SELECT ExternalCode FROM Vehicles
								WHERE AreaID = @AreaId
							";
                            DataTable dataSourceVehicles = dbLink.ExecuteQuery(queryVehicles);
                            for (int k = 0; k < dataSourceVehicles.Rows.Count; k++)
                            {
                                DataRow rowVehicle = dataSourceVehicles.Rows[k];

                                if (rowVehicle["ExternalCode"] != DBNull.Value)
                                {
                                    try
                                    {
                                        vehicles.Add(rowVehicle["ExternalCode"].ToString());
                                    }
                                    catch { }
                                }
                            }
                            // Vehicles holds codes only, not Vehicle objects, so a client must
                            // look up details with the vehicle list request.
                            area.Vehicles = vehicles;

                            areaList.Add(area);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception in any area's sub-queries discards all areas, and the reply carries
                // INTERNAL_ERROR.
                Error("Exception on TrafficManagerGetAreasDiagnostic: " + ex.Message);
                areaList = null;
            }

            OmniaMsgTrafficOperationResult result = new OmniaMsgTrafficOperationResult();
            result.adapter = msg.adapter;
            result.RequestId = msg.RequestId;
            result.AreasDiagnostic = areaList;
            result.OperationType = TrafficOperationType.GET_AREA_DIAGNOSTIC;

            if (areaList != null)
            {
                result.ResultType = FeedbackResultType.OK;
            }
            else
            {
                result.ResultType = FeedbackResultType.INTERNAL_ERROR;
            }
            result.PrepareToSend();

            AppendToInbox(father.taskCommunicationService, result);
        }

        /// <summary>
        /// TrafficManagerGetDepotsList
        /// </summary>
        /// <param name="msg">OmniaMsgTrafficOperation</param>
        private void TrafficManagerGetDepotsList(OmniaMsgTrafficOperation msg)
        {
            // An empty UI_Depots table produces OK with an empty list; only an exception turns it
            // into null.
            List<Depot> depotsList = new List<Depot>();

            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.Text;

                string queryString = @"
						SELECT 
							DepotID, 
							WGS84Longitude, 
							WGS84Latitude 
						FROM UI_Depots ";

                // Depots are read only from the map table, so a depot appears here only if it has
                // a UI_Depots row.
                DataTable dataSource = dbLink.ExecuteQueryWithPrepare(queryString);
                if (dataSource != null)
                {
                    for (int i = 0; i < dataSource.Rows.Count; i++)
                    {
                        DataRow row = dataSource.Rows[i];
                        Depot depot = new Depot();
                        // The depot code is the numeric DepotID as text, for example 12 becomes
                        // "12".
                        depot.Code = row["DepotID"].ToString();

                        // A coordinate that does not parse is left unset, and the depot is still
                        // returned.
                        if (row["WGS84Latitude"] != DBNull.Value)
                        {
                            try
                            {
                                depot.Latitude = double.Parse(row["WGS84Latitude"].ToString());
                            }
                            catch { }
                        }
                        if (row["WGS84Longitude"] != DBNull.Value)
                        {
                            try
                            {
                                depot.Longitude = double.Parse(row["WGS84Longitude"].ToString());
                            }
                            catch { }
                        }
                        depotsList.Add(depot);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure drops all depots and the reply reports INTERNAL_ERROR.
                Error("Exception on TrafficManagerGetDepotsList: " + ex.Message);
                depotsList = null;
            }

            OmniaMsgTrafficOperationResult result = new OmniaMsgTrafficOperationResult();
            result.adapter = msg.adapter;
            result.RequestId = msg.RequestId;
            result.DepotsList = depotsList;
            result.OperationType = TrafficOperationType.GET_DEPOTS_LIST;

            if (depotsList != null)
            {
                result.ResultType = FeedbackResultType.OK;
            }
            else
            {
                result.ResultType = FeedbackResultType.INTERNAL_ERROR;
            }
            result.PrepareToSend();

            AppendToInbox(father.taskCommunicationService, result);
        }

        /// <summary>
        /// TrafficManagerUpdateController
        /// </summary>
        /// <param name="msg">OmniaMsgTrafficOperation</param>
        private void TrafficManagerUpdateController(OmniaMsgTrafficOperation msg)
        {
            // Everything, including sending the reply, is inside this try, so an exception
            // anywhere means no reply is queued for the request.
            try
            {
                OmniaMsgTrafficOperationResult result = new OmniaMsgTrafficOperationResult();
                result.adapter = msg.adapter;
                result.RequestId = msg.RequestId;
                // INTERNAL_ERROR is the default and is replaced only by OK after a successful
                // update or by NOT_FOUND. A failed update therefore keeps INTERNAL_ERROR.
                result.ResultType = FeedbackResultType.INTERNAL_ERROR;

                // msg.Device must hold a Controller; any other type throws InvalidCastException,
                // which is logged and ends the request.
                Controller controller = (Controller)msg.Device;
                // The controller is located by its external code; -1 means no match, and nothing
                // is written.
                int controllerId = GetControllerId(controller.ControllerCode, 0);

                if (controllerId != -1)
                {
                    if (UpdateController(controllerId, controller))
                    {
                        result.ResultType = FeedbackResultType.OK;
                    }
                }
                else
                {
                    result.ResultType = FeedbackResultType.NOT_FOUND;
                }

                // The reply echoes the controller as submitted, not as re-read from the database.
                List<Controller> controllerList = new List<Controller>();

                controllerList.Add(controller);
                result.ControllersList = controllerList;
                result.PrepareToSend();

                AppendToInbox(father.taskCommunicationService, result);
            }
            catch (Exception ex)
            {
                Error("Exception on TrafficManagerUpdateController: " + ex.Message);
            }
        }

        /// <summary>
        /// Update Controller
        /// </summary>	
        /// <param name="controllerId">Controller ID</param>
        /// <param name="data">Controller info</param>
        private bool UpdateController(int controllerId, Controller data)
        {
            // Stays false when the connection check fails, so a missing connection reads as a
            // failed update.
            bool control = false;

            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();

                if (dbLink.VerifyConnection())
                {
                    bool updateController = false;
                    // The two UI flags start true so that a request without coordinates does not
                    // fail the overall result; only updateController must be earned.
                    bool updateIntersectionUI = true;
                    bool updateControllerUI = true;

                    // -1 marks "no communication type", either because no name was given or
                    // because the name matched no ControllerCommunicationTypes row. It is then
                    // sent as SQL NULL.
                    int controllerCommunicationId = -1;
                    if (!string.IsNullOrEmpty(data.CommunicationPlant))
                    {
                        // A failure in this lookup is swallowed, leaving -1, so the update still
                        // runs with a NULL communication type.
                        try
                        {
                            dbLink.AddParameter("@Name", data.CommunicationPlant);
                            DataTable dataSource = dbLink.ExecuteQuery("SELECT CommunicationTypeID FROM ControllerCommunicationTypes WHERE Name = @Name");
                            if (dataSource != null && dataSource.Rows.Count > 0)
                            {
                                controllerCommunicationId = (int)dataSource.Rows[0]["CommunicationTypeID"];
                            }
                        }
                        catch { }
                    }
                    // The link switches from text to stored-procedure mode only after the name
                    // lookup, so the lookup above runs as plain SQL.
                    dbLink.CommandType = CommandType.StoredProcedure;
                    dbLink.AddParameter("@ControllerID", controllerId, System.Data.SqlDbType.Int, null);
                    dbLink.AddParameter("@Description", data.Description, System.Data.SqlDbType.VarChar, 255);
                    dbLink.AddParameter("@ControllerType", data.Type, System.Data.SqlDbType.VarChar, 50);
                    dbLink.AddParameter("@ExternalCode", data.ControllerCode, System.Data.SqlDbType.VarChar, 255);
                    // The priority enum is stored through its integer value, matching the cast
                    // used when controllers are read.
                    dbLink.AddParameter("@ObjectPriorityID", (int)data.Priority, System.Data.SqlDbType.Int, null);
                    if (controllerCommunicationId == -1)
                    {
                        dbLink.AddParameter("@CommunicationTypeID", System.Data.SqlTypes.SqlInt32.Null);
                    }
                    else
                    {
                        dbLink.AddParameter("@CommunicationTypeID", controllerCommunicationId, System.Data.SqlDbType.Int, null);
                    }
                    // CommunicationTimeout is nullable; a null value becomes SQL NULL instead of
                    // being skipped.
                    if (data.CommunicationTimeout != null)
                    {
                        dbLink.AddParameter("@CommunicationsTimeout", data.CommunicationTimeout.Value, System.Data.SqlDbType.Int, null);
                    }
                    else
                    {
                        dbLink.AddParameter("@CommunicationsTimeout", System.Data.SqlTypes.SqlInt32.Null);
                    }
                    updateController = dbLink.ExecuteNonQueryWithPrepare("UpdateController1");

                    // Both coordinates must be present; if either is null, no marker is moved and
                    // both UI flags stay true.
                    if (data.Latitude != null && data.Longitude != null)
                    {
                        // The intersection is updated first because UpdateIntersectionUI finds it
                        // by matching the controller's current UI_Controllers position. Moving the
                        // controller marker first would change that position and break the match.
                        updateIntersectionUI = UpdateIntersectionUI(controllerId, data.Latitude.Value, data.Longitude.Value);
                        updateControllerUI = UpdateControllerUI(controllerId, data.Latitude.Value, data.Longitude.Value);
                    }

                    // The update counts as successful only if the procedure and both marker
                    // updates succeed.
                    control = updateController && updateIntersectionUI && updateControllerUI;
                }
            }
            catch (Exception ex)
            {
                // Logged as a warning; the false result makes the caller reply INTERNAL_ERROR.
                Warning("Exception on UpdateController: " + ex.Message);
                control = false;
            }

            return control;
        }

        /// <summary>
        /// UpdateIntersectionUI
        /// </summary>
        /// <param name="controllerId">controllerId</param>
        /// <param name="latitude">latitude</param>
        /// <param name="longitude">longitude</param>
        private bool UpdateIntersectionUI(int controllerId, double latitude, double longitude)
        {
            // False only on a failed connection check or an exception; the paths that find no
            // intersection end as true.
            bool control = false;

            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                if (dbLink.VerifyConnection())
                {
                    dbLink.CommandType = CommandType.Text;
                    // Each row pairs one non-deleted intersection of the controller with its own
                    // map position and the controller's map position. Both joins are LEFT, so
                    // either position can be null.
                    string queryString = @"
						SELECT
						I.IntersectionID,
						U.WGS84Latitude,
						U.WGS84Longitude,
						C.WGS84Latitude AS CWGS84Latitude,
						C.WGS84Longitude AS CWGS84Longitude
						FROM
						Intersections I
						LEFT JOIN UI_Intersections U ON U.IntersectionID = I.IntersectionID 
						LEFT JOIN UI_Controllers C ON C.ControllerID = I.ControllerID
						WHERE I.Deleted=0 AND I.ControllerID = " + controllerId.ToString();

                    DataTable dataSource = dbLink.ExecuteQuery(queryString);
                    if (dataSource != null)
                    {
                        int intersectionId = -1;
                        for (int i = 0; i < dataSource.Rows.Count; i++)
                        {
                            DataRow row = dataSource.Rows[i];
                            // A DBNull in any of these four columns is read as null.
                            double? latitudeI = row.Field<double?>("WGS84Latitude");
                            double? longitudeI = row.Field<double?>("WGS84Longitude");
                            double? latitudeC = row.Field<double?>("CWGS84Latitude");
                            double? longitudeC = row.Field<double?>("CWGS84Longitude");
                            // An intersection matches when its position equals the controller's.
                            // For example, an intersection at (45.1, 9.2) matches a controller at
                            // (45.1, 9.2). Nullable equality also treats null == null as a match,
                            // so both unplaced counts. Only the first match is used.
                            if (latitudeI == latitudeC && longitudeI == longitudeC)
                            {
                                intersectionId = (int)row["IntersectionID"];
                                break;
                            }
                        }

                        // Without a matching intersection nothing is written, and the method still
                        // reports success.
                        if (intersectionId > -1)
                        {
                            dbLink.CommandType = CommandType.StoredProcedure;
                            dbLink.AddParameter("@IntersectionID", intersectionId, System.Data.SqlDbType.Int, null);
                            dbLink.AddParameter("@Latitude", latitude, System.Data.SqlDbType.Float, null);
                            dbLink.AddParameter("@Longitude", longitude, System.Data.SqlDbType.Float, null);
                            // The procedure's result is returned directly, bypassing control.
                            return dbLink.ExecuteNonQuery("UpdateIntersectionUI", true);
                        }
                    }

                    // Reached when the query returns no table, no rows or no match, all treated as
                    // nothing to move.
                    control = true;
                }
            }
            catch (Exception ex)
            {
                Warning("Exception on UpdateIntersectionUI: " + ex.Message);
                // Any exception reports the marker move as failed.
                control = false;
            }

            return control;
        }

        /// <summary>
        /// UpdateIntersection
        /// </summary>
        /// <param name="intersectionId">intersectionId</param>		
        /// <param name="description">description</param>	
        /// <param name="controllerId">controllerId</param>	
        /// <param name="areaId">areaId</param>	
        /// <param name="maintenanceAreaId">maintenanceAreaId</param>	
        /// <param name="subSystemId">subSystemId</param>	
        /// <param name="externalCode">externalCode</param>	
        private bool UpdateIntersection(int intersectionId, string description,
                                int controllerId, int areaId, int maintenanceAreaId,
                                int subSystemId, string externalCode)
        {
            // Returns the stored procedure's result, or false when the connection check fails or
            // an exception is thrown.
            bool control = false;

            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                if (dbLink.VerifyConnection())
                {
                    // All seven values are passed as typed parameters to the UpdateIntersection
                    // procedure; the two strings are declared VarChar(255).
                    dbLink.CommandType = CommandType.StoredProcedure;
                    dbLink.AddParameter("@IntersectionID", intersectionId, System.Data.SqlDbType.Int, null);
                    dbLink.AddParameter("@Description", description, System.Data.SqlDbType.VarChar, 255);
                    dbLink.AddParameter("@ControllerID", controllerId, System.Data.SqlDbType.Int, null);
                    dbLink.AddParameter("@AreaID", areaId, System.Data.SqlDbType.Int, null);
                    dbLink.AddParameter("@MaintenanceAreaID", maintenanceAreaId, System.Data.SqlDbType.Int, null);
                    dbLink.AddParameter("@SubSystemID", subSystemId, System.Data.SqlDbType.Int, null);
                    dbLink.AddParameter("@ExternalCode", externalCode, System.Data.SqlDbType.VarChar, 255);
                    return dbLink.ExecuteNonQueryWithPrepare("UpdateIntersection");
                }
            }
            catch (Exception ex)
            {
                Warning("Exception on UpdateIntersection: " + ex.Message);
                control = false;
            }

            return control;
        }

        /// <summary>
        /// Get List of Controllers with complete information
        /// </summary>
        /// <param name="controllerIdList">controllerId list</param>
        /// <returns>list</returns>
        private List<Controller> GetControllersList(int[] controllerIdList)
        {
            // Ids for which GetController returns null are skipped, so the result keeps input
            // order but may be shorter. For example, [3, 7, 9] with 7 unresolved gives controllers
            // 3 and 9. A null array throws, since nothing here catches it.
            List<Controller> dataList = new List<Controller>();
            for (int i = 0; i < controllerIdList.Length; i++)
            {
                Controller item = GetController(controllerIdList[i]);
                if (item != null)
                {
                    dataList.Add(item);
                }
            }
            return dataList;
        }



        #endregion
    }
}
