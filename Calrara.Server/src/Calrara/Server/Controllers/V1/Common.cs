/*
 * Builds the current status of one monitored object by reading its newest status row from the
 * database and turning it into named status parameters, a last-update time and a list of active
 * alarms. The object type picks the query: a generic per-type status table, a controller query
 * that also joins plan data, or a sign query that finds the object by external code. Numeric IDs
 * from the row are turned into text through the shared Cache instance, keyed by the object type
 * where needed. When no row is found, or the type contains other characters, the result carries a
 * single NO_INFO status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace Calrara.Server.Controllers.V1
{
    public static partial class Common
    {
        /// <summary>
        /// objectType must not be null, since its Equals is called directly below; oid is an
        /// internal ID except for variable message signs, where it is matched against ExternalCode.
        /// </summary>
        public static Status GetStatus(int oid, string objectType)
        {
            // The alias means "trafficlightcontroller" takes the controller query and controller
            // parameters, and the cache lookup below receives "controller".
            if("trafficlightcontroller".Equals(objectType))
                objectType = "controller";
            
            Status status = new Status();
            status.StatusParameters = new List<StatusParameter>();
            // Sign alarms are loaded only later, once the row has turned the external code into
            // the internal sign ID.
            if (!objectType.Equals("variablemessagesign"))
            {
                status.Alarms = GetCurrentActiveAlarms(oid, objectType);
            }
            Services.OmniaDatabaseLink databaseLink = new Services.OmniaDatabaseLink();
            databaseLink.CommandType = CommandType.Text;
            // The query runs only when every character is a letter, digit or underscore, because
            // objectType is pasted into table and column names.
            bool isValidObjectType = objectType.All(ch => char.IsLetterOrDigit(ch) || ch == '_');
            // For example, objectType "pump" and oid 7 give FROM D_pumpStatus WHERE pumpID = 7.
            string sqlCommand = string.Format("SELECT TOP 1 StatusTime, {0}StatusID AS StatusID FROM D_{0}Status WHERE {0}ID = {1} ORDER BY StatusTime DESC", objectType, oid);
            if (objectType.Equals("variablemessagesign"))
            {
                sqlCommand = string.Format(@"
                        SELECT TOP 1 StatusTime, variablemessagesignStatusID AS StatusID, v.VariableMessageSignID 
                        FROM D_variablemessagesignStatus d
                            join VariableMessageSigns v on v.VariableMessageSignID = d.VariableMessageSignID
                        WHERE v.ExternalCode = {0} --ExeternalCode
                        ORDER BY StatusTime DESC", oid);
            }
            if("controller".Equals(objectType))
            {
                // The LEFT JOIN keeps the status row when no plan matches, leaving the plan type
                // and name columns as DBNull.
                sqlCommand = string.Format(@"SELECT TOP 1 
				D.StatusTime, 
				D.ControllerStatusID AS StatusID, 
				D.ControllerOpModeID, 
				D.CustomModeID,
				P.ControllerPlanTypeID,
				D.PlanID as ControllerPlanProgressID,
				P.Name as ControllerPlanName
				FROM D_ControllerStatus D
				LEFT JOIN PL_ControllerPlans P ON P.ControllerID = D.ControllerID AND P.ProgressID = D.PlanID
				WHERE D.ControllerID = {0} ORDER BY StatusTime DESC", oid);
            }
            // A rejected type leaves dataTable null, which falls through to the NO_INFO branch.
            DataTable dataTable = isValidObjectType ? databaseLink.ExecuteQuery(sqlCommand) : null;
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // Any exception stops the remaining steps, so the status keeps only the parameters
                // added before it.
                try
                {
                    DataRow dtRow = dataTable.Rows[0];
                    if (System.DBNull.Value != dtRow["StatusID"])
                    {
                        // An empty or null cache string adds no STATUS parameter at all.
                        string statusString = Cache.Instance.GetStatusString(int.Parse(dtRow["StatusID"].ToString()), objectType);
                        if (!string.IsNullOrEmpty(statusString))
                        {
                            status.StatusParameters.Add(new StatusParameter { Parameter = "STATUS", Value = statusString });
                        }
                    }
                    if (System.DBNull.Value != dtRow["StatusTime"])
                    {
                        status.LastUpdateTimeUTC = ConvertDateTimeToUTCString((DateTime)dtRow["StatusTime"]);
                    }
                    if ("controller".Equals(objectType))
                    {
                        string sParameterValue = null;
                        if (System.DBNull.Value != dtRow["ControllerOpModeID"])
                        {
                            sParameterValue = Cache.Instance.GetControllerOpModeString(int.Parse(dtRow["ControllerOpModeID"].ToString()));
                            if (!string.IsNullOrEmpty(sParameterValue))
                            {
                                status.StatusParameters.Add(new StatusParameter { Parameter = "OPERATING_MODE", Value = sParameterValue });
                            }
                        }
                        if (System.DBNull.Value != dtRow["CustomModeID"])
                        {
                            sParameterValue = dtRow["CustomModeID"].ToString();
                            if (!string.IsNullOrEmpty(sParameterValue))
                            {
                                status.StatusParameters.Add(new StatusParameter { Parameter = "CUSTOM_MODE", Value = sParameterValue });
                            }
                        }
                        if (System.DBNull.Value != dtRow["ControllerPlanTypeID"])
                        {
                            sParameterValue = Cache.Instance.GetControllerPlanTypeString(int.Parse(dtRow["ControllerPlanTypeID"].ToString()));
                            if (!string.IsNullOrEmpty(sParameterValue))
                            {
                                status.StatusParameters.Add(new StatusParameter { Parameter = "PLAN_TYPE", Value = sParameterValue });
                            }
                        }
                        if (System.DBNull.Value != dtRow["ControllerPlanName"])
                        {
                            sParameterValue = dtRow["ControllerPlanName"].ToString();
                            if (!string.IsNullOrEmpty(sParameterValue))
                            {
                                status.StatusParameters.Add(new StatusParameter { Parameter = "PLAN", Value = sParameterValue });
                            }
                        }
                        if (System.DBNull.Value != dtRow["ControllerPlanProgressID"])
                        {
                            // Parsing and reprinting keeps only values that read as integers;
                            // anything else throws and ends the try block.
                            sParameterValue = int.Parse(dtRow["ControllerPlanProgressID"].ToString()).ToString();
                            if (!string.IsNullOrEmpty(sParameterValue))
                            {
                                status.StatusParameters.Add(new StatusParameter { Parameter = "PLAN_PROGRESSID", Value = sParameterValue });
                            }
                        }
                    }
                    if (objectType.Equals("variablemessagesign"))
                    {
                        if (System.DBNull.Value != dtRow["VariableMessageSignID"])
                        {
                            oid = (int)dtRow["VariableMessageSignID"];
                            // Alarms are fetched by the internal sign ID read from the joined row,
                            // not by the external code.
                            status.Alarms = GetCurrentActiveAlarms((int)dtRow["VariableMessageSignID"], objectType);
                        }
                        else
                        {
                            status.Alarms = new List<Alarm>();
                        }
                    }
                }
                catch { }
            }
            else
            {
                //No statusinfo
                status.StatusParameters.Add(new StatusParameter { Parameter = "STATUS", Value = "NO_INFO" });
                // With no stored row, the last-update time is the server's current local time,
                // converted like a stored time.
                status.LastUpdateTimeUTC = ConvertDateTimeToUTCString(DateTime.Now);
            }
            return status;
        }
        
    }
}
