/*
 * Serves the traffic operation requests that arrive in this task's inbox. Work drains the inbox
 * and routes each OmniaMsgTrafficOperation by MsgType to a handler. Each handler queries the
 * database and appends an OmniaMsgTrafficOperationResult to the communication service task's
 * inbox, carrying the request's adapter and RequestId. Handlers that address one controller first
 * resolve its external code with GetControllerId. When that lookup gives -1, they answer
 * NOT_FOUND.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Calrara.Server.OmniaIP;
using Calrara.Communication.Interop.Data.Traffic;

namespace Calrara.Server.Services
{
    /// <summary>
    /// The traffic directory's core: it answers the adapters' traffic operations (class
    /// TrafficOperation) that the communication task posts, and gives each answer back to the
    /// communication task as an OmniaMsgTrafficOperationResult with the request's id and adapter.
    /// </summary>
    public partial class TaskTrafficDirectory
    {
        public TaskTrafficDirectory(OmniaCoreService ocs) : base(ocs, 0, 0, 0)
        {
        }

        public override string TaskName { get { return "Traffic Directory"; } }

        /// <summary>
        /// Drains the inbox in one call, because ReadInbox returns null once no message is left.
        /// Each message is handled on its own, so a failure is logged and the loop moves on. A
        /// handler that throws before appending its reply leaves that request unanswered.
        /// </summary>
        public override void Work()
        {
            OmniaMsgHeader header;
            while ((header = ReadInbox()) != null)
            {
                OmniaMsgTrafficOperation msg = header as OmniaMsgTrafficOperation;
                // Only traffic operation messages are served. Anything else is logged by its
                // bClass and bType and dropped without a reply.
                if (msg == null)
                {
                    Warning("Unexpected msg type " + header.bClass + "." + header.bType);
                    continue;
                }
                try
                {
                    switch (msg.MsgType)
                    {
                        case TrafficOperationType.GET_CONTROLLER: TrafficManagerGetController(msg); break;
                        case TrafficOperationType.GET_CONTROLLERS_LIST: TrafficManagerGetControllersList(msg); break;
                        case TrafficOperationType.UPDATE_CONTROLLER: TrafficManagerUpdateController(msg); break;
                        case TrafficOperationType.GET_VEHICLES_LIST: TrafficManagerGetVehiclesList(msg); break;
                        case TrafficOperationType.GET_AREA_DIAGNOSTIC: TrafficManagerGetAreasDiagnostic(msg); break;
                        case TrafficOperationType.GET_DEPOTS_LIST: TrafficManagerGetDepotsList(msg); break;
                        // Every other operation type goes to TrafficManagerGetControllerItems,
                        // including types that no handler serves. That method answers unserved
                        // types NOT_FOUND.
                        default: TrafficManagerGetControllerItems(msg); break;
                    }
                }
                catch (Exception ex)
                {
                    Error("traffic operation " + msg.MsgType + " failed", ex);
                }
            }
        }

        /// <summary>
        /// The lists of one controller (detectors, signal groups, plans, intersections, parameters) and
        /// single items of them by code; an unknown controller and the operations that change them
        /// (not served here) are answered NOT_FOUND, a list the database does not give INTERNAL_ERROR.
        /// </summary>
        private void TrafficManagerGetControllerItems(OmniaMsgTrafficOperation msg)
        {
            OmniaMsgTrafficOperationResult result = new OmniaMsgTrafficOperationResult();
            result.adapter = msg.adapter;
            result.OperationType = msg.MsgType;
            result.RequestId = msg.RequestId;
            // NOT_FOUND stays for an unknown code or an unserved type. Only a served type on a
            // known controller overwrites it.
            result.ResultType = FeedbackResultType.NOT_FOUND;

            // Subsystem 0 lets the code match a controller in any subsystem.
            int controllerId = GetControllerId(msg.ControllerCode, 0);
            bool found = true;
            if (controllerId != -1)
            {
                switch (msg.MsgType)
                {
                    case TrafficOperationType.GET_DETECTORS_LIST:
                        result.DetectorsList = GetDetectorsList(controllerId, -1, -1); break;
                    case TrafficOperationType.GET_DETECTOR:
                        // The ?. keeps a null list null, which ends as INTERNAL_ERROR. A list with
                        // no detector of that code becomes empty and is still answered OK.
                        result.DetectorsList = GetDetectorsList(controllerId, -1, -1)?.Where(d => d.DetectorCode == msg.DetectorCode).ToList(); break;
                    case TrafficOperationType.GET_SIGNAL_GROUPS_LIST:
                        result.SignalGroupsList = GetSignalGroupsList(controllerId, msg.ControllerCode); break;
                    case TrafficOperationType.GET_SIGNAL_GROUP:
                        result.SignalGroupsList = GetSignalGroupsList(controllerId, msg.ControllerCode)?.Where(s => s.SignalGroupCode == msg.SignalGroupCode).ToList(); break;
                    case TrafficOperationType.GET_CONTROLLER_PLANS_LIST:
                        result.ControllerPlansList = GetControllerPlansList(controllerId, msg.ControllerCode); break;
                    case TrafficOperationType.GET_INTERSECTIONS_LIST:
                        result.IntersectionsList = GetIntersectionsList(controllerId, msg.ControllerCode); break;
                    case TrafficOperationType.GET_CONTROLLER_PARAMETERS_LIST:
                        result.ControllerParametersList = GetControllerParametersList(controllerId, msg.ControllerCode); break;
                    default:
                        found = false;
                        Warning("traffic operation " + msg.MsgType + " not served");
                        break;
                }
                if (found)
                {
                    // The switch sets just one list, so this chain is non-null exactly when that
                    // fetch returned a list. The object casts give the ?? operands a common type.
                    // For example, a null DetectorsList with an empty SignalGroupsList gives OK.
                    bool any = (result.DetectorsList ?? (object)result.SignalGroupsList ?? (object)result.ControllerPlansList
                        ?? (object)result.IntersectionsList ?? result.ControllerParametersList) != null;
                    result.ResultType = any ? FeedbackResultType.OK : FeedbackResultType.INTERNAL_ERROR;
                }
            }
            // PrepareToSend runs after every field is set and before the reply is appended, as in
            // the other handlers.
            result.PrepareToSend();
            AppendToInbox(father.taskCommunicationService, result);
        }

        /// <summary>
        /// Id of the not deleted controller with this external code (within the subsystem, 0 = any), -1
        /// if none or on a database error.
        /// </summary>
        private int GetControllerId(string controllerCode, int subSystemId)
        {
            int result = -1;
            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.Text;
                // A null code is bound as DBNull.Value rather than a null reference.
                dbLink.AddParameter("@ExternalCode", (object)controllerCode ?? DBNull.Value);
                dbLink.AddParameter("@SubSystemID", subSystemId);
                // With subsystem 0 the OR clause holds for every row, so any subsystem matches.
                // With 3, only controllers of subsystem 3 match. Deleted controllers never match.
                DataTable dataSource = dbLink.ExecuteQuery(@"
						SELECT ControllerID FROM Controllers
						WHERE Deleted = 0 AND ExternalCode = @ExternalCode AND (@SubSystemID = 0 OR SubSystemID = @SubSystemID)");
                // If several controllers share the code, the first returned row wins.
                if (dataSource != null && dataSource.Rows.Count > 0)
                    result = Convert.ToInt32(dataSource.Rows[0]["ControllerID"]);
            }
            catch (Exception ex)
            {
                // A database error is only logged and returns -1, the same value as no match, so
                // callers answer it NOT_FOUND.
                Error("Exception on GetControllerId: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// The controller's base parameters (ControllerBaseParameters), one per column; an empty list
        /// if it has none, null on a database error.
        /// </summary>
        private List<ControllerParameter> GetControllerParametersList(int controllerId, string controllerCode)
        {
            try
            {
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.Text;
                dbLink.AddParameter("@ControllerID", controllerId);
                DataTable dataSource = dbLink.ExecuteQuery("SELECT * FROM ControllerBaseParameters WHERE ControllerID = @ControllerID");
                // A null table is passed on as null, which TrafficManagerGetControllerItems turns
                // into INTERNAL_ERROR. An empty table gives an empty list.
                if (dataSource == null)
                    return null;
                // Values are formatted with the invariant culture, so 1.5 reads 1.5 whatever the
                // server locale. DBNull becomes a null Value.
                List<ControllerParameter> list = new List<ControllerParameter>();
                // Every column except ControllerID becomes one parameter named after that column.
                // For code C7, a row with ControllerID, IP and Url gives C7/IP and C7/Url. More
                // than one row would repeat the same GuiIDs.
                foreach (DataRow row in dataSource.Rows)
                    foreach (DataColumn col in dataSource.Columns)
                        if (col.ColumnName != "ControllerID")
                            list.Add(new ControllerParameter
                            {
                                GuiID = controllerCode + "/" + col.ColumnName,
                                ControllerCode = controllerCode,
                                Name = col.ColumnName,
                                Value = row[col] == DBNull.Value ? null : Convert.ToString(row[col], System.Globalization.CultureInfo.InvariantCulture)
                            });
                return list;
            }
            catch (Exception ex)
            {
                Error("Exception on GetControllerParametersList: " + ex.Message);
                return null;
            }
        }

        /// <summary>Moves the controller's map marker (UI_Controllers), as UpdateIntersectionUI does for its intersection.</summary>
        private bool UpdateControllerUI(int controllerId, double latitude, double longitude)
        {
            try
            {
                // UpdateController calls this only after UpdateIntersectionUI. That method matches
                // intersections against the UI_Controllers coordinates this overwrites, so
                // reversing the two calls would stop the intersection from being found.
                OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
                dbLink.CommandType = CommandType.StoredProcedure;
                dbLink.AddParameter("@ControllerID", controllerId, SqlDbType.Int, null);
                dbLink.AddParameter("@Latitude", latitude, SqlDbType.Float, null);
                dbLink.AddParameter("@Longitude", longitude, SqlDbType.Float, null);
                return dbLink.ExecuteNonQuery("UpdateControllerUI", true);
            }
            catch (Exception ex)
            {
                // Failure is logged as a warning and returns false. UpdateController then reports
                // the whole update as failed, even though its stored procedure has already run.
                Warning("Exception on UpdateControllerUI: " + ex.Message);
                return false;
            }
        }
    }
}
