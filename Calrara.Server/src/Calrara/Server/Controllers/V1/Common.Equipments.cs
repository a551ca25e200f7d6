/*
 * Loads equipment of one kind from the database and turns each row into an object for the API.
 * GetEquipments assembles a SELECT column list and a FROM/WHERE clause chosen by objectType and
 * mode, then joins them. Panels of the variablemessagesign kind are queried through
 * MisticDatabaseLink; every other kind goes through OmniaDatabaseLink. Both paths map rows the
 * same way, attaching self and status links built on the "SCS" route. In container mode the rows
 * are added to a fresh T. Otherwise the object from the last row replaces that T.
 */
using System.Linq;
using System.Data;
using System.Collections.Generic;
using System.Web.Http.Description;
using Calrara.Server.Services;
using System.Web.Http;
using System.Transactions;
using System;
using System.Net.Http;
using OmniaServer.DataLayer;
using System.Web.Http.Routing;
using System.Net.Http.Headers;
using Calrara.Server.Models;
using System.Text.RegularExpressions;

namespace Calrara.Server.Controllers.V1
{
    public static partial class Common
    {

        /// <summary>
        /// This function gets parameters and return equipment objects
        /// </summary>
        /// <typeparam name="T">Type of equipment to create</typeparam>
        /// <param name="objectType">Type of equipment to create as a string</param> 
        /// <param name="token">Token url to use in job</param> 
        /// <param name="uh">UrlHelper to create URIs</param> 
        /// <param name="isContainer">Determine whether equipment list is container or not</param> 
        /// <param name="oid">Object ID: id of specified object</param>
        /// <param name="parentOid">Parent Object ID: Id of parent object</param>
        /// <returns>list of objects</returns>
        public static dynamic GetEquipments<T>(
            string objectType, string token = "", UrlHelper uh = null, bool isContainer = true, int oid=-1, int parentOid = -1
        ) where T : class {
            // True only in container mode when T is exactly EquipmentContainer; its items are then
            // created as plain Equipment objects.
            bool isEquipmentContainer = false;
            Type type = typeof(T);
            // A fresh T built with its parameterless constructor. In container mode it receives
            // each row through a dynamic Add. In single mode it is returned unchanged when no row
            // comes back.
            dynamic result = Activator.CreateInstance(type) as T;

            //Get original type for construct Uri
            //We will replace object type to controller in SQL
            string originalObjectType = objectType;

            // Traffic light controllers live in the controller tables. originalObjectType keeps
            // the requested name, which is used for the link controller and the Type value.
            if ("trafficlightcontroller".Equals(objectType))
            {
                objectType = "controller";
            }

            // objectType is spliced into table and column names, so any name with characters other
            // than letters, digits and underscores returns the empty result before any database
            // access.
            if (objectType != null && !Regex.IsMatch(objectType, "^[A-Za-z0-9_]+$"))
                return result;

            if (isContainer && typeof(EquipmentContainer).Equals(type))
                isEquipmentContainer = true;

            string query = string.Empty;
            string queryColumns = string.Empty;

            // Both links are created, but each call queries only one of them, chosen by objectType
            // further down.
            var db = new OmniaDatabaseLink();
            var mdb = new MisticDatabaseLink();

            db.CommandType = CommandType.Text;

            // Every branch selects the same aliases (GUID, ExternalCode, Description, LastUpdate,
            // WGS84Latitude, WGS84Longitude, Model), because the row mapping below reads them by
            // name whatever the kind.
            if (objectType.Equals("detector"))
            {
                queryColumns = string.Format("SELECT O.GUID, ExternalCode, Description, LastUpdate, NULL AS WGS84Latitude, NULL AS WGS84Longitude, T.Name AS Model");
            }
            else if (objectType.Equals("movement"))
            {
                // Movements have no description column: Description is the road name followed by
                // the ProgressID, and LastUpdate is the current database time.
                queryColumns = string.Format("SELECT O.GUID,O.ExternalCode,R.Name + ' ' + CAST(O.ProgressID AS nvarchar(MAX)) AS Description,GETDATE() AS LastUpdate,NULL AS WGS84Latitude,NULL AS WGS84Longitude,'' AS Model");
            }
            else if (objectType.Equals("measurementstation"))
            {
                queryColumns = string.Format("SELECT O.GUID, ExternalCode, NULL as Description, LastUpdate, NULL AS WGS84Latitude, NULL AS WGS84Longitude, NULL AS Model");
            }
            else if (objectType.Equals("controller"))
            {
                queryColumns = string.Format("SELECT O.GUID, O.ExternalCode, O.Description, O.LastUpdate, U.WGS84Latitude, U.WGS84Longitude, T.Name AS Model ");
            }
            else if (objectType.Equals("variablemessagesign"))
            {
                // ParameterKey and ParameterValue are selected as null for panels, so the columns
                // exist in the result even though panels have no parameter tables.
                queryColumns = string.Format("SELECT P.GUID, P.panelId AS ExternalCode, P.Description, LastUpdate = null, P.latitude AS WGS84Latitude, P.longitude AS WGS84Longitude, Model = S.description, ParameterKey = null, ParameterValue = null");
            }
            else if (objectType.Equals("kpi"))
            {
                queryColumns = string.Format("SELECT O.GUID, ExternalCode, O.Description, O.LastUpdate, T.Name AS Model, NULL AS WGS84Latitude,  NULL AS  WGS84Longitude");
            }
            else
            {
                queryColumns = string.Format("SELECT O.GUID, ExternalCode, Description, LastUpdate, U.WGS84Latitude, U.WGS84Longitude, T.Name AS Model");
            }

            if (isContainer)
            {
                // Tables follow a naming convention driven by the name. For example, "detector"
                // reads detectors O, joined to UI_detectors on detectorID and to detectorTypes on
                // detectorTypeID. Only rows not flagged Deleted are kept.
                query = string.Format(@"FROM {0}s O 
					LEFT JOIN UI_{0}s U ON U.{0}ID = O.{0}ID
					LEFT JOIN {0}Types T ON T.{0}TypeID = O.{0}TypeID
					WHERE O.Deleted = 0", objectType);

                if ("variablemessagesign".Equals(objectType))
                {
                    query = string.Format(@"FROM S_VMS_PANELS P INNER JOIN S_VMS_STYLES S ON P.styleId = S.styleId ");
                }
                else if (m_objectWithParameterList.Contains(objectType))
                {
                    queryColumns += ", P.ParameterKey, V.ParameterValue";
                    query = string.Format(@"FROM {0}s O 
					LEFT JOIN UI_{0}s U ON U.{0}ID = O.{0}ID
					LEFT JOIN {0}Types T ON T.{0}TypeID = O.{0}TypeID
					LEFT JOIN {0}ParameterValues V ON V.{0}ID = O.{0}ID
					LEFT JOIN {0}Parameters P ON P.{0}ParameterID = V.{0}ParameterID 
					WHERE O.Deleted = 0", objectType);
                }

                // These kind-specific checks run after the parameter branch, so each one replaces
                // the clause chosen above. Movements are limited to the controller whose
                // ControllerID is parentOid, reached through road and intersection.
                if ("movement".Equals(objectType))
                {
                    query = string.Format(@"FROM {0}s O 
                    INNER JOIN Roads R
                    ON O.RoadID = R.RoadID
                    INNER JOIN Intersections I
                    on R.DestinationID = I.IntersectionID
                    INNER JOIN Controllers C
                    ON I.ControllerID = C.ControllerID
					WHERE O.Deleted = 0 AND C.ControllerID = {1}", objectType, parentOid);
                }

                if ("measurementstation".Equals(objectType))
                {
                    query = string.Format(@"FROM MeasurementStations O 
					LEFT JOIN UI_MeasurementStations U ON U.MeasurementStationID = O.MeasurementStationID
					WHERE O.Deleted = 0");
                }

                // Controller coordinates come from the controller's intersection with ProgressID
                // 1; a controller without one keeps null coordinates through the left joins.
                if ("controller".Equals(objectType))
                {
                    query = string.Format(@"FROM controllers O
					LEFT JOIN Intersections I on I.ControllerID = O.ControllerID and I.ProgressID = 1
					LEFT JOIN UI_Intersections U on U.IntersectionID = I.IntersectionID
					LEFT JOIN controllerTypes T ON T.controllerTypeID = O.controllerTypeID
					WHERE O.Deleted = 0");
                }

                if ("kpi".Equals(objectType))
                {
                    query = string.Format(@"FROM Kpis O LEFT JOIN KpiTypes T ON T.KpiTypeID = O.KpiTypeID WHERE Deleted=0");
                }
                
            }
            else
            {
                // Single mode uses the same table convention but filters on the object's own ID
                // column with oid.
                query = string.Format(@"FROM {0}s O 
					LEFT JOIN UI_{0}s U ON U.{0}ID = O.{0}ID
					LEFT JOIN {0}Types T ON T.{0}TypeID = O.{0}TypeID
					WHERE O.Deleted = 0 AND O.{0}ID = {1}", objectType, oid);

                // In single mode, only these two kinds are joined to their parameter tables.
                if ("detectionunit".Equals(objectType) || "lprunit".Equals(objectType))
                {
                    queryColumns += ", P.ParameterKey, V.ParameterValue";
                    query = string.Format(@"FROM {0}s O 
					LEFT JOIN UI_{0}s U ON U.{0}ID = O.{0}ID
					LEFT JOIN {0}Types T ON T.{0}TypeID = O.{0}TypeID
					LEFT JOIN {0}ParameterValues V ON V.{0}ID = O.{0}ID
					LEFT JOIN {0}Parameters P ON P.{0}ParameterID = V.{0}ParameterID 
					WHERE O.Deleted = 0 AND O.{0}ID = {1}", objectType, oid);
                }

                if ("movement".Equals(objectType))
                {
                    query = string.Format(@"FROM {0}s O 
                    INNER JOIN Roads R
                    ON O.RoadID = R.RoadID
                    INNER JOIN Intersections I
                    on R.DestinationID = I.IntersectionID
                    INNER JOIN Controllers C
                    ON I.ControllerID = C.ControllerID
					WHERE O.Deleted = 0 AND O.{0}ID = {1}", objectType, oid);
                }

                if ("measurementstation".Equals(objectType))
                {
                    query = string.Format(@"FROM MeasurementStations O 
					LEFT JOIN UI_MeasurementStations U ON U.MeasurementStationID = O.MeasurementStationID
					WHERE O.Deleted = 0 AND O.MeasurementStationID = {0}", oid);
                }

                if ("controller".Equals(objectType))
                {
                    query = string.Format(
                        @"FROM controllers O
					LEFT JOIN Intersections I on I.ControllerID = O.ControllerID and I.ProgressID = 1
					LEFT JOIN UI_Intersections U on U.IntersectionID = I.IntersectionID
					LEFT JOIN controllerTypes T ON T.controllerTypeID = O.controllerTypeID
					WHERE O.Deleted = 0 AND O.ControllerID = {0}", oid
                    );
                }

                if ("variablemessagesign".Equals(objectType))
                {
                    // A panel is selected by panelId, so for panels oid is a panel id and not an
                    // object ID from the Omnia tables.
                    query = string.Format(@"FROM S_VMS_PANELS P INNER JOIN S_VMS_STYLES S ON P.styleId = S.styleId WHERE P.panelId={0}", oid);
                }

                if ("kpi".Equals(objectType))
                {
                    query = string.Format(@"FROM Kpis O LEFT JOIN KpiTypes T ON T.KpiTypeID = O.KpiTypeID WHERE Deleted=0 AND O.KpiID={0}", oid);
                }
            }

            // The column list is chosen before the clause, so any extra parameter columns added
            // while choosing the clause are already in it.
            query = queryColumns + " " + query;
            DataTable rows = null;
            if (!"variablemessagesign".Equals(objectType))
            {
                // The using disposes the table when mapping ends, so the parameter queries below
                // must finish inside this block. rows and dt refer to the same table.
                using (var dt = rows = db.ExecuteQuery(query))
                {
                    if (rows != null)
                    {
                        foreach (DataRow row in rows.Rows)
                        {
                            dynamic e = null;

                            // Container mode creates either an Equipment or an item from
                            // GetObjectByContainerType; single mode uses GetObjectByType. All
                            // later property writes are dynamic and resolve at run time.
                            if (isContainer)
                            {
                                if (isEquipmentContainer)
                                {
                                    e = new Equipment();
                                }
                                else
                                {
                                    e = GetObjectByContainerType(type);
                                }
                            }
                            else
                            {
                                e = GetObjectByType(type);
                            }

                            // Null columns leave the matching property unset, so a detector's or
                            // movement's null coordinates simply skip GeoInfo.
                            if (DBNull.Value != row["ExternalCode"])
                                e.Code = row["ExternalCode"].ToString();

                            if (DBNull.Value != row["Description"])
                                e.Description = row["Description"].ToString();

                            if (DBNull.Value != row["Model"])
                                e.Model = row["Model"].ToString();

                            // The value is treated as local time when converted. A 10:05 value at
                            // offset +02 yields a string ending in T08:05:00Z.
                            if (DBNull.Value != row["LastUpdate"])
                                e.LastUpdateTimeUTC = ((DateTime)row["LastUpdate"]).ToUniversalTime().ToString("s") + "Z";

                            if (DBNull.Value != row["GUID"])
                            {
                                // Links, status and location are set only for rows with a GUID.
                                // The GUID column must hold a Guid value, because the cast used
                                // for the link identifier depends on it.
                                e.GUID = row["GUID"].ToString();

                                if (uh == null)
                                    e.Uri = "";
                                else
                                {
                                    // The link controller is the requested kind plus "s", such as
                                    // trafficlightcontrollers, and the caller's token is appended
                                    // as a query string.
                                    e.Uri = uh.Link("SCS", new
                                    {
                                        controller = originalObjectType + "s",
                                        action = "index",
                                        identifier = (Guid)row["GUID"]
                                    }) + "?token=" + token;
                                    // Removing "/index" turns the index action link into the
                                    // resource's base address. Every occurrence of that text is
                                    // removed.
                                    e.Uri = e.Uri.Replace("/index", "");
                                }

                                // Movements get no status link.
                                if (!objectType.Equals("movement"))
                                {
                                    if (uh == null)
                                        e.Status = "";
                                    else
                                        e.Status = uh.Link("SCS", new
                                        {
                                            controller = originalObjectType + "s",
                                            action = "status",
                                            identifier = (Guid)row["GUID"]
                                        }) + "?token=" + token;
                                }
                                
                                // Location needs both coordinates. The double casts need the
                                // columns to hold double values.
                                e.GeoInfo = row["WGS84Latitude"] == DBNull.Value || row["WGS84Longitude"] == DBNull.Value ? null : new GeoInfo()
                                {
                                    Latitude = (double)row["WGS84Latitude"],
                                    Longitude = (double)row["WGS84Longitude"],
                                    Projection = PROJECTION_WGS84
                                };
                            }

                            e.Type = GetObjectTypeByName(originalObjectType);
                            if (isContainer)
                            {
                                if (m_objectWithParameterList.Contains(objectType))
                                {
                                    // Parameter joins return one row per parameter, so only the
                                    // first row of each GUID creates an item. The rows after it
                                    // are skipped here because their parameters are already
                                    // gathered.
                                    if (!((IEnumerable<dynamic>)result).Any(x => x.GUID.Equals(e.GUID)))
                                    {

                                        // Gathers every row of the table with this GUID and keeps
                                        // those whose ParameterKey is not null. Each kept row
                                        // yields one parameter from its key and value. A
                                        // controller with three parameter rows becomes one item
                                        // with three parameters.
                                        var parameters = rows.AsEnumerable()
                                                .Where(z => z.Field<Guid>("GUID").ToString().Equals(e.GUID))
                                                .GroupBy(z => new EquipmentParameter()
                                                {
                                                    Parameter = z.Field<string>("ParameterKey"),
                                                    Value = z.Field<string>("ParameterValue")
                                                })
                                                .SelectMany(g => g, (g, a) => new { g, a })
                                                .Where(a => a.a.Field<string>("ParameterKey") != null)
                                                .Select(a => new EquipmentParameter() { Parameter = a.g.Key.Parameter, Value = a.g.Key.Value });

                                        // An object whose only row has a null key gets no
                                        // Parameters value.
                                        if (parameters != null && parameters.Count() > 0)
                                            e.Parameters = parameters.ToList();

                                        result.Add(e);
                                    }
                                }
                                else
                                {
                                    // Kinds without parameters add one item per row, with no
                                    // merging by GUID.
                                    result.Add(e);
                                }
                            }
                            else
                            {
                                if ("detectionunit".Equals(objectType) || "lprunit".Equals(objectType))
                                {
                                    // The single-mode query is already limited to one object, so
                                    // every row with a key becomes a parameter of it.
                                    var parameters = rows.AsEnumerable()
                                            .Where(z => z.Field<string>("ParameterKey") != null)
                                            .Select(z => new EquipmentParameter() { Parameter = z.Field<string>("ParameterKey"), Value = z.Field<string>("ParameterValue") })
                                            .ToList();

                                    if (parameters.Count > 0)
                                        e.Parameters = parameters;
                                }
                                // Every row overwrites result, so when several rows match, the
                                // object built from the last one is returned.
                                result = e;
                            }
                        }
                    }
                }
            }
            else
            {

                // Panel rows are mapped the same way, with coordinates taken from the panel's
                // latitude and longitude. Unlike the branch above, single mode here attaches no
                // parameters.
                using (var dt = rows = mdb.ExecuteQuery(query))
                {
                    if (rows != null)
                    {
                        foreach (DataRow row in rows.Rows)
                        {
                            dynamic e = null;

                            if (isContainer)
                            {
                                if (isEquipmentContainer)
                                {
                                    e = new Equipment();
                                }
                                else
                                {
                                    e = GetObjectByContainerType(type);
                                }
                            }
                            else
                            {
                                e = GetObjectByType(type);
                            }

                            if (DBNull.Value != row["ExternalCode"])
                                e.Code = row["ExternalCode"].ToString();

                            if (DBNull.Value != row["Description"])
                                e.Description = row["Description"].ToString();

                            if (DBNull.Value != row["Model"])
                                e.Model = row["Model"].ToString();

                            if (DBNull.Value != row["LastUpdate"])
                                e.LastUpdateTimeUTC = ((DateTime)row["LastUpdate"]).ToUniversalTime().ToString("s") + "Z";

                            if (DBNull.Value != row["GUID"])
                            {
                                e.GUID = row["GUID"].ToString();

                                if (uh == null)
                                    e.Uri = "";
                                else
                                {
                                    e.Uri = uh.Link("SCS", new
                                    {
                                        controller = originalObjectType + "s",
                                        action = "index",
                                        identifier = (Guid)row["GUID"]
                                    }) + "?token=" + token;
                                    e.Uri = e.Uri.Replace("/index", "");
                                }

                                if (!objectType.Equals("movement"))
                                {
                                    if (uh == null)
                                        e.Status = "";
                                    else
                                        e.Status = uh.Link("SCS", new
                                        {
                                            controller = originalObjectType + "s",
                                            action = "status",
                                            identifier = (Guid)row["GUID"]
                                        }) + "?token=" + token;
                                }

                                e.GeoInfo = row["WGS84Latitude"] == DBNull.Value || row["WGS84Longitude"] == DBNull.Value ? null : new GeoInfo()
                                {
                                    Latitude = (double)row["WGS84Latitude"],
                                    Longitude = (double)row["WGS84Longitude"],
                                    Projection = PROJECTION_WGS84
                                };
                            }

                            e.Type = GetObjectTypeByName(originalObjectType);
                            if (isContainer)
                            {
                                if (m_objectWithParameterList.Contains(objectType))
                                {
                                    if (!((IEnumerable<dynamic>)result).Any(x => x.GUID.Equals(e.GUID)))
                                    {

                                        var parameters = rows.AsEnumerable()
                                                .Where(z => z.Field<Guid>("GUID").ToString().Equals(e.GUID))
                                                .GroupBy(z => new EquipmentParameter()
                                                {
                                                    Parameter = z.Field<string>("ParameterKey"),
                                                    Value = z.Field<string>("ParameterValue")
                                                })
                                                .SelectMany(g => g, (g, a) => new { g, a })
                                                .Where(a => a.a.Field<string>("ParameterKey") != null)
                                                .Select(a => new EquipmentParameter() { Parameter = a.g.Key.Parameter, Value = a.g.Key.Value });

                                        if (parameters != null && parameters.Count() > 0)
                                            e.Parameters = parameters.ToList();

                                        result.Add(e);
                                    }
                                }
                                else
                                {
                                    result.Add(e);
                                }
                            }
                            else
                            {
                                // As above, the last panel row read becomes the result.
                                result = e;
                            }
                        }
                    }
                }
            }

            // Returns the container of T, a single object, or the untouched T when the kind was
            // rejected or no row matched.
            return result;
        }
    }
}
