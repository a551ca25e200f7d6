/*
 * Serves Web API endpoints for paths: listing them, filtered and paged listing, single lookup,
 * recent observed measures, writing an observation, profiles, static properties and multi-day
 * measured history. Each action creates its own MisticDatabaseLink, builds SQL text or adds
 * parameters, and maps DataTable rows onto the V1 measure and V4 path models. The fixed catalog
 * from GetSupportedMeasurements is returned by both SupportedMeasures actions and also chooses
 * which columns GetMeasured reads. An empty guid or a missing row ends in a 404
 * HttpResponseException, and invalid date ranges end in a 400 carrying a Models.Error body.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Net.Http;
using System.Web.Http;
using System.Xml.Serialization;
using Calrara.Server.Models;
using Calrara.Server.Services.Performance;
using Calrara.Server.Services;
using Calrara.Server.Controllers.V1;
using Measure = Calrara.Server.Controllers.V1.Measure;
using Measurement = Calrara.Server.Controllers.V1.Measurement;
using Datum = Calrara.Server.Controllers.V1.Datum;
using Path = Calrara.Server.Controllers.V4.Path;
using PathContainer = Calrara.Server.Controllers.V4.PathContainer;
using PathContainerAndCount = Calrara.Server.Controllers.V4.PathContainerAndCount;
namespace Calrara.Server.Controllers.V3
{
  public class PathsController : ApiController
  {
    private readonly OmniaWebAPIService m_service;

    public PathsController(OmniaWebAPIService service)
    {
      m_service = service;
    }

    /// <summary>
    /// Runs GetNetworkPathData with guid, page and limit written straight into the EXEC text, and
    /// turns each returned row into a Path of type PATH; a null table yields an empty container.
    /// </summary>
    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.ActionName("index")]
    [HttpHeader("Access-Control-Allow-Origin", "*")]
    [System.Web.Http.HttpGet]
    public PathContainer GetData( string token, Guid? guid=null, int? page=null, int? limit = null)
    {

      PathContainer pathContainer = new PathContainer();

      MisticDatabaseLink dbContext = new MisticDatabaseLink();
      dbContext.CommandType = System.Data.CommandType.Text;

      System.Globalization.CultureInfo customCulture = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
      customCulture.NumberFormat.NumberDecimalSeparator = ".";

      // A missing argument becomes the SQL keyword NULL and a guid is wrapped in quotes, so page 2
      // with no guid or limit gives "EXEC GetNetworkPathData NULL,2,NULL".
      var _guid = guid == null ? "NULL" : "'" + guid.ToString() + "'";
      var _page = page == null ? "NULL" : page.ToString();
      var _limit = limit == null ? "NULL" : limit.ToString();


      string query = @"EXEC GetNetworkPathData " + _guid + "," + _page + "," + _limit;
      using (DataTable table = dbContext.ExecuteQuery(query))
      {
        if (table != null)
        {

          foreach (DataRow dr in table.Rows)
          {
            Path path = new Path();
            path.Code = dr["Code"].ToString().Trim();
            path.Description = dr["Description"].ToString().Trim();
            path.GUID = dr["GUID"].ToString().Trim();
            path.Type = "PATH";

            // The timestamp is the time of this request, not a value read from the row.
            path.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(DateTime.UtcNow);
            pathContainer.Add(path);
          }
        }
      }

      return pathContainer;
    }

    /// <summary>
    /// Fetches every path for the guid, then filters, sorts, counts and pages in memory, so Count
    /// reports all matches while PathList holds only the requested page.
    /// </summary>
    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.ActionName("datafilterordercount")]
    [HttpHeader("Access-Control-Allow-Origin", "*")]
    [System.Web.Http.HttpGet]
    public PathContainerAndCount GetDataFilterOrederCount(string token, Guid? guid = null, int? page = null, int? limit = null, string filter = null, string sorter = null)
    {

      MisticDatabaseLink dbContext = new MisticDatabaseLink();
      PathContainerAndCount pathContainerAndCount = new PathContainerAndCount();
  
      // Page and limit are deliberately dropped here; paging in the procedure would make the
      // in-memory filter and Count see only one page.
      pathContainerAndCount.PathList = GetData(token: token, guid: guid, page: null, limit: null);
      IQueryable<Path> queryableList=null;

      if (filter != null)
      {
        IQueryable<Path> queryablePathList = pathContainerAndCount.PathList.AsQueryable<Path>();
        // The filter is a System.Linq.Dynamic.Core expression string over Path properties, such as
        // Code.StartsWith("A"); a malformed expression throws from the dynamic parser.
        queryableList = queryablePathList.Where(filter);
        pathContainerAndCount.PathList = queryableList.ToList<Path>();
      }
      if (sorter != null)
      {
        IQueryable<Path> queryablePathList = pathContainerAndCount.PathList.AsQueryable<Path>();
        // The sorter uses the same dynamic syntax, for example "Description desc", and is applied
        // after filtering.
        pathContainerAndCount.PathList = queryablePathList.OrderBy(sorter).ToList<Path>();
      }

      // A missing limit means one page holding everything: 23 matches with no limit and no page
      // give Skip(0).Take(23), while page 2 then returns nothing.
      int _page = page ?? 1;
      int _limit = limit ?? pathContainerAndCount.PathList.Count;
      // Count is taken before Skip/Take so it is the total after filtering; with 23 matches, page
      // 3 and limit 10, Count is 23 and the page holds the last 3.
      pathContainerAndCount.Count = pathContainerAndCount.PathList.Count;
      pathContainerAndCount.PathList = pathContainerAndCount.PathList.Skip((_page -1) * _limit).Take(_limit).ToList();

      return pathContainerAndCount;
    }

    /// <summary>
    /// Returns one path by guid from D_PATH and shares the action name index with GetData; an empty
    /// guid, a null table or no matching row all fall through to the 404 below.
    /// </summary>
    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.ActionName("index")]
    [HttpHeader("Access-Control-Allow-Origin", "*")]
    [System.Web.Http.HttpGet]
    public Path GetEquipment(System.Guid guid, string token)
    {
      if (System.Guid.Empty != guid)
      {
        Path path = new Path();
        MisticDatabaseLink dbContext = new MisticDatabaseLink();
        dbContext.CommandType = System.Data.CommandType.Text;

        string query = string.Format(@"SELECT 
									P.GUID,
									P.ID_PATH AS Code,				
									P.name AS Description
									FROM D_PATH P
									WHERE P.GUID = '{0}'", guid.ToString());
        using (DataTable table = dbContext.ExecuteQuery(query))
        {
          if (table != null && table.Rows.Count > 0)
          {
            // If several rows share the guid, each overwrites the same Path, so the last row wins.
            foreach (DataRow dr in table.Rows)
            {
              path.Code = dr["Code"].ToString().Trim();
              path.Description = dr["Description"].ToString().Trim();
              path.GUID = dr["GUID"].ToString().Trim();
              path.Type = "PATH";
              path.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(DateTime.UtcNow);
            }
            return path;
          }
        }
      }

      HttpResponseMessage msg = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
      throw new HttpResponseException(msg);
    }

    /// <summary>
    /// Returns the same fixed catalog as the token-only overload below, whatever guid is passed.
    /// </summary>
    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.HttpGet]
    public SupportedMeasuresContainer   SupportedMeasures(System.Guid guid, string token)
    {
        return GetSupportedMeasurements();
    }
    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.ActionName("SupportedMeasures")]
    [System.Web.Http.HttpGet]
    [HttpHeader("Access-Control-Allow-Origin", "*")]
    public SupportedMeasuresContainer SupportedMeasures(string token)
    {
      return GetSupportedMeasurements();
    }

    /// <summary>
    /// Returns the observed travel time and speed of one path per step for a window that must start
    /// within the last 24 hours, checked against local server time.
    /// </summary>
    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.ActionName("measures")]
    [System.Web.Http.HttpGet]
    [HttpHeader("Access-Control-Allow-Origin", "*")]
    public Measurement GetMeasurement(Guid guid , string token, DateTime fromDate, DateTime toDate)
    {
      // The date check runs before the guid check, so bad dates with an empty guid give 400, not
      // 404; toDate itself has no upper bound.
      if(fromDate<DateTime.Now.AddHours(-24) || fromDate>toDate)
      {
        Models.Error error = new Models.Error("Error in input date parameters. Supported only last 24 h");
        var eResponse = this.Request.CreateResponse(System.Net.HttpStatusCode.BadRequest, error);
        throw new System.Web.Http.HttpResponseException(eResponse);
      }
      if (System.Guid.Empty != guid)
      {
        Measurement measurement = new Measurement();
        MisticDatabaseLink dbContext = new MisticDatabaseLink();
        dbContext.CommandType = System.Data.CommandType.Text;
        int IdPath = -1;
        // The path guid is sent as a parameter to find the numeric ID_PATH that the stored
        // procedure expects in @pathList.
        dbContext.AddParameter("pathGuid", guid);
        dbContext.ExecuteScalar("SELECT ID_PATH FROM D_PATH WHERE GUID = @pathGuid", ref IdPath);
        
        // The ":s" format writes the dates in the sortable yyyy-MM-ddTHH:mm:ss pattern,
        // independent of the current culture.
        string query = $@"
					EXEC [dbo].[GetPathObservedMeasures]
					@pathList = N'{IdPath}',
					@startDate = N'{ fromDate: s}',
					@endDate = N'{toDate: s}',
					@interval = 5
				";

        using (DataTable table = dbContext.ExecuteQuery(query))
        {
          if (table != null)
          {
            // The two arrays are paired by index: source column Travel_Time is reported as
            // TRAVEL_TIME and Speed as SPEED.
            var MisticDateColumns = new string[] { "Travel_Time", "Speed" };
              string[] names = { "TRAVEL_TIME", "SPEED" };

            // Only the first two thresholds are read: a travel time below 0 or a speed below 1 is
            // reported as "-1", so a speed of 0.5 becomes "-1" while a travel time of 0 stays "0".
            var firstValidValues = new double[] { 0, 1, 0, 0 };
            measurement.Measures = new List<Measure>();
            foreach (DataRow dr in table.Rows)
            {
              Measure measure = new Measure();
              DateTime obsTime = DateTime.MinValue;

              //calcola date e time
              var _step_code = (dr["STEP_CODE"] != DBNull.Value) ? Convert.ToInt32(dr["STEP_CODE"]) : -1;
              if (_step_code >= 0)
              {
                var ts = NewProfiler.GetTimeSpan(_step_code);
                var _data = (dr["date"] != DBNull.Value) ? Convert.ToDateTime(dr["date"]) : DateTime.MinValue;
                if (_data > DateTime.MinValue)
                {
                  obsTime = new DateTime(_data.Year, _data.Month, _data.Day, ts.Hours, ts.Minutes, ts.Seconds);
                }
              }
                // Rows with a missing or negative step code or a missing date leave obsTime at
                // MinValue and are left out of the result.
                if (obsTime != DateTime.MinValue )
                {
                measure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(obsTime);
                measure.Data = new List<Datum>();
                for (int i = 0; i < MisticDateColumns.Length; i++)
                {
                  Datum datum = new Datum();
                        datum.Key = names[i];

                    // A database null becomes -1, which is below both thresholds, so null values
                    // are also reported as "-1".
                    double value = (dr[MisticDateColumns[i]] == DBNull.Value) ? -1 : Convert.ToDouble(dr[MisticDateColumns[i]].ToString());

                        datum.Value = value < firstValidValues[i] ? "-1" : value.ToString();

                        measure.Data.Add(datum);
                }
                measurement.Measures.Add(measure);
              }
            }
          }
              // With a null table the measurement is returned without Measures being assigned by
              // this method.
              return measurement;
        }
      }

      HttpResponseMessage msg = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
      throw new HttpResponseException(msg);
    }

    /// <summary>
    /// Writes a travel time and speed for the path into the current local day's history table, at
    /// the current 5-minute step, inserting the row or updating it if that step already exists.
    /// </summary>
    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.ActionName("measures")]
    [System.Web.Http.HttpPost]
    public void SetMeasurement(System.Guid guid, string token, Int32 travelTime, Double speed=-5)
    {
      PathContainer pathContainer = new PathContainer();
      MisticDatabaseLink dbContext = new MisticDatabaseLink();
      dbContext.CommandType = System.Data.CommandType.Text;

      // The history database name is the link's server name with "_HIS" appended.
      string misticHisDb = $"{dbContext.ServerName}_HIS";

      // The culture copy with a "." decimal separator is passed to string.Format so a speed such
      // as 42.5 reaches the SQL text as 42.5 under cultures that use a comma.
      System.Globalization.CultureInfo customCulture = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
      customCulture.NumberFormat.NumberDecimalSeparator = ".";

     
      string query = string.Format(@"SELECT ID_PATH FROM D_PATH WHERE GUID = '{0}'", guid.ToString());
      DataTable tableQ = dbContext.ExecuteQuery(query);
      // An unknown guid raises a plain Exception, which Web API turns into a 500 response rather
      // than a 404.
      if(tableQ == null || tableQ.Rows.Count==0)
      {
        throw new Exception("Path not exists");
      }
      DataRow dr = tableQ.Rows[0];
      
      var idPath = dr["ID_PATH"].ToString();
      var now = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");


      // The step is the number of minutes since local midnight, rounded down to a multiple of 5:
      // at 14:37:50 that is 877 minutes, 877 / 5 = 175 in integer division, then 175 * 5 = 875.
      var today = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
      var midsemanaStep = DateTime.Now - today;
      int minSteps = midsemanaStep.Hours * 60 + midsemanaStep.Minutes;
      int stepCode = Convert.ToInt32(minSteps / 5) * 5;//arrotondamento a multiplo di 5

      var yyyyMMdd = DateTime.Now.ToString("yyyyMMdd");
      // Each local day has its own table, named from the history database and the date in yyyyMMdd
      // form with the DAY_ prefix and _D_OBS_PATH_5 suffix.
      string tableName = misticHisDb + ".dbo.DAY_" + yyyyMMdd + "_D_OBS_PATH_5";

      string query2 = string.Format(@"SELECT STEP_CODE FROM {0} WHERE STEP_CODE = {1} AND ID_PATH = {2}", tableName, stepCode, idPath);
      DataTable DT = dbContext.ExecuteQuery(query2);
      string insertQuery = string.Empty;
      // The two branches are exclusive: no existing row for this step and path gives an INSERT
      // that stamps the local time, otherwise an UPDATE overwrites both values.
      if(DT == null || DT.Rows.Count == 0)
      {
        insertQuery = string.Format(customCulture, @"INSERT INTO {0} (date,STEP_CODE,ID_PATH,obs_t_time, obs_speed) VALUES ('{1}', {2},{3},{4},{5})", 
          tableName,now, stepCode,idPath,travelTime, speed);
       
      }
      if(DT != null && DT.Rows.Count > 0)
      {
        insertQuery = string.Format(customCulture, @"UPDATE {0} SET  obs_t_time= {1}, obs_speed = {2} WHERE STEP_CODE = {3} AND ID_PATH = {4}",
           tableName, travelTime, speed,stepCode, idPath);
      }
      // A false result from ExecuteNonQuery is turned into an exception so the caller does not
      // receive a silent success.
      var ret= dbContext.ExecuteNonQuery(insertQuery, true);
      if (!ret)
      {
        throw new Exception("Something went wrong inserting into database history");
      }
      
        
    }

    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.HttpGet]
    public AvailableProfilesContainer AvailableProfiles(System.Guid guid)
    {
      return new AvailableProfilesContainer();
    }
    /// <summary>
    /// Resolves a profile code, then returns exactly one Profile whose measures come from
    /// GetPathMeasuresProfiler for the path and time window.
    /// </summary>
    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.ActionName("profiles")]
    [System.Web.Http.HttpGet]
    public ProfilesContainer GetProfiles(System.Guid guid, System.DateTime fromTime, System.DateTime toTime,
                                            string profileCode=null)
    {
      ProfilesContainer profilesContainer = new ProfilesContainer();

            MisticDatabaseLink dbContext = new MisticDatabaseLink();
            dbContext.CommandType = System.Data.CommandType.Text;

            // A caller-supplied code is kept; otherwise the code is taken from
            // MisticProfiler.CurrentDayType for fromTime, and failing that from the first row of
            // ProfilerDayTypeSelect.
            if (string.IsNullOrEmpty(profileCode))
            {
                // ottiene dal DayType il congi profilo solo se solo se null
                var misticDayType = MisticProfiler.CurrentDayType(fromTime);

                profileCode = misticDayType?.Code;
            }

            if (string.IsNullOrEmpty(profileCode))
            {
                // per fare la stored ProfilerDayTypeSelect bisogna utilizzare solo da data se no torna exception
                // non prevede intervalli
                using (DataTable table = dbContext.ExecuteQuery(@"EXEC ProfilerDayTypeSelect @startDate = N'" + fromTime.ToString("yyyy-MM-dd") +
                    "', @endDate = N'" + fromTime.ToString("yyyy-MM-dd") + "'"))
                {
                    if ((table != null) && (table.Rows.Count > 0))
                    {
                       profileCode = table.Rows[0].Field<string>("DayType");
                    }
                }

            }

            //IMPOSTA ERRORE SE PROFILECODE RIMANE VUOTO
            if (string.IsNullOrEmpty(profileCode))
            {
              
                // Reached only when neither the caller, the profiler nor the day-type procedure
                // produced a code.
                HttpResponseMessage msgError = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
                throw new HttpResponseException(msgError);
            }
            // Preparazione profiler
            Profile profile = new Profile();
            profile.ProfileCode = profileCode;
            profile.ProfileDescription = MisticProfiler.GetProfileDescription(profileCode);

            //tenta di retrievare dalla stored

            // ottiene il dayType che vale come uno solo per fasce 
            string dayType = null;
            // per fare la stored ProfilerDayTypeSelect bisogna utilizzare solo da data se no torna exception
            // non prevede intervalli
            using (DataTable table = dbContext.ExecuteQuery(@"EXEC ProfilerDayTypeSelect @startDate = N'" + fromTime.ToString("yyyy-MM-dd") +
                "', @endDate = N'" + fromTime.ToString("yyyy-MM-dd") + "'"))
            {
                if ((table != null) && (table.Rows.Count > 0))
                {
                    dayType = table.Rows[0].Field<string>("DayType");
                }
            }

           
            int IdPath = -1;
            dbContext.AddParameter("pathGuid", guid);
            dbContext.ExecuteScalar("SELECT ID_PATH FROM D_PATH WHERE GUID = @pathGuid", ref IdPath);

            // An empty day type is sent as SQL null, otherwise as a quoted N'' string.
            string query = $@"
					EXEC [dbo].[GetPathMeasuresProfiler]
					@pathList = N'{IdPath}',
					@startDate = N'{ fromTime: s}',
					@endDate = N'{toTime: s}',
					@interval = 5,
					@daytype = {(string.IsNullOrEmpty(dayType) ? "null" : "N'" + dayType + "'")}
				";
            using (DataTable table = dbContext.ExecuteQuery(query))
            {
                if (table != null)
                {
                    foreach (DataRow dr in table.Rows)
                    {
                        Measure measure = new Measure();
                        DateTime obsTime = DateTime.MinValue;

                        //calcola date e time
                        var _step_code = (dr["STEP_CODE"] != DBNull.Value) ? Convert.ToInt32(dr["STEP_CODE"]) : -1;
                        if (_step_code >= 0)
                        {
                            var ts = NewProfiler.GetTimeSpan(_step_code);
                            var _data = (dr["date"] != DBNull.Value) ? Convert.ToDateTime(dr["date"]) : DateTime.MinValue;
                            if (_data > DateTime.MinValue)
                            {
                                obsTime = new DateTime(_data.Year, _data.Month, _data.Day, ts.Hours, ts.Minutes, ts.Seconds);
                            }
                        }

                       //aggiunge data UTC alla measure
                        if (obsTime != DateTime.MinValue)
                        {
                            measure.MeasureTimeUTC = Common.ConvertDateTimeToUTCString(obsTime);

                            // aggiunge i dati relativi alla data della misura

                            measure.Data = new List<Datum>();

                            // Unlike GetMeasurement, values below the thresholds are omitted
                            // rather than reported as "-1": travel time must be at least 1 and
                            // speed at least 0.
                            AddProfileValue(dr, "t_time", "TRAVEL_TIME", 1, ref measure);
                            AddProfileValue(dr, "speed", "SPEED", 0, ref measure);

                            // dall'elenco dei dati della misura li riaggiunge alla measure solo se ce ne sono

                            if (measure.Data.Count > 0)
                            {
                                // Steps where both values were missing, invalid or below threshold
                                // produce no Measure.
                                profile.Measures.Add(measure);
                            }
                        }
                    }
                }
            }

            // The container always holds this single profile, even when it has no measures.
            profilesContainer.Add(profile);
      return profilesContainer;
    }

    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.ActionName("forecasts")]
    [System.Web.Http.HttpGet]
    public ProfilesContainer GetForecasts(System.Guid guid, Int32 numForecasts)
    {
      return new ProfilesContainer();
    }

    /// <summary>
    /// Returns the static properties of a path: its length, free-flow speed and a free-flow travel
    /// time derived in SQL.
    /// </summary>
    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.ActionName("properties")]
    [System.Web.Http.HttpGet]
    [HttpHeader("Access-Control-Allow-Origin", "*")]
    public Measurement GetProperties(System.Guid guid, string token)
    {
      // These keys must match the column aliases in the query below exactly, including the LENGHT
      // spelling, and are handed to PropertiesHelper.MapPropertiesToMeasures.
      var p_list = new List<string> { "LENGHT", "FREE_FLOW_SPEED", "FREE_FLOW_TRAVEL_TIME" };

      if (System.Guid.Empty == guid)
      {
        HttpResponseMessage msg2 = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
        throw new HttpResponseException(msg2);
      }

      var measurement = new Measurement();

      var dbContext = new MisticDatabaseLink() { CommandType = CommandType.Text };

      //Retrieve statics
      var queryurl = @"
                SELECT
                    P.[length] as [LENGHT],
                    PTT.[speedMax] as [FREE_FLOW_SPEED],
                    PTT.[length] * 3.6 / PTT.[speedMax] as [FREE_FLOW_TRAVEL_TIME]
                FROM [dbo].[D_PATH] P
                INNER JOIN [dbo].[S_PATH_TT] PTT ON P.[ID_PATH] = PTT.[ID_PATH]
                WHERE guid = @pathGuid";

      dbContext.AddParameter("pathGuid", guid);
      var staticData = dbContext.ExecuteQuery(queryurl);

      return PropertiesHelper.MapPropertiesToMeasures(staticData, p_list);
    }

    /// <summary>
    /// Returns measured travel time and reference travel time for a path across one or more days,
    /// reading one history table per day.
    /// </summary>
    [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Paths" })]
    [System.Web.Http.ActionName("measured")]
    [System.Web.Http.HttpGet]
    [HttpHeader("Access-Control-Allow-Origin", "*")]
    public Measurement GetMeasured(System.Guid guid, System.DateTime fromDate, System.DateTime? toDate, string token)
    {
      // With no end date the range ends at local midnight of today.
      toDate = toDate ?? System.DateTime.Today;
      if (toDate < fromDate)
      {
        var eError = new Models.Error("Error in input date parameters. The end date cannot be before the start date.");
        var eResponse = this.Request.CreateResponse(System.Net.HttpStatusCode.BadRequest, eError);
        throw new HttpResponseException(eResponse);
      }
      if (System.Guid.Empty == guid)
      {
        HttpResponseMessage msg2 = new HttpResponseMessage(System.Net.HttpStatusCode.NotFound);
        throw new HttpResponseException(msg2);
      }
      // Keeps the catalog entries ending in "_measured" and strips the suffix, giving TRAVEL_TIME
      // and REFERENCE_T_TIME, which must match the SELECT aliases below.
      var supportedMeasures = GetSupportedMeasurements().Where(x => x.MeasureType.EndsWith("_measured"))
                                                        .Select(x => x.MeasureType.Replace("_measured", "")).ToList();
      var dbContext = new MisticDatabaseLink { CommandType = System.Data.CommandType.Text };

      var misticHisDb = $"{dbContext.ServerName}_HIS";

      var dayQueries = new List<string>();
      // Builds one SELECT per calendar day, end day included: from 15:00 on one day to 00:00 two
      // days later covers three daily tables.
      for (var day = fromDate.Date; day <= toDate.Value; day = day.AddDays(1))
      {
        var query = $@"
                    SELECT IMP.Date as Date, t_time AS TRAVEL_TIME, reference_t_time AS REFERENCE_T_TIME
                    FROM dbo.D_PATH P
                    INNER JOIN [{misticHisDb}].[dbo].[DAY_{day:yyyyMMdd}_I_MEAS_PATH] IMP
                        ON IMP.ID_PATH = P.ID_PATH
                    WHERE P.GUID = @pathGuid AND IMP.Date BETWEEN @fromDate AND @toDate";
        dayQueries.Add(query);
      }
     
      // The day queries are joined with UNION, which also drops duplicate rows; with no ORDER BY
      // the row order is left to the server.
      var queryurl = string.Join(" UNION ", dayQueries);
      dbContext.AddParameter("pathGuid", guid);
      // Both bounds are converted to UTC before being compared with IMP.Date.
      dbContext.AddParameter("fromDate", fromDate.ToUniversalTime());
      dbContext.AddParameter("toDate", toDate.Value.ToUniversalTime());

      var measureTable = dbContext.ExecuteQuery(queryurl);

      // Each row becomes one Measure keyed by its parsed Date, and a null column is reported as
      // "-1".
      var measurement = new Measurement
      {
        Measures = measureTable.AsEnumerable().Select(row => new Measure
        {
          MeasureTimeUTC = Common.ConvertDateTimeToUTCString(DateTime.Parse(row["Date"].ToString())),
          Data = supportedMeasures.Select(name => new Datum
          {
            Key = name,
            Value = (row.IsNull(name) ? "-1" : row[name].ToString()),
          }).ToList(),
        }).ToList(),
      };
      return measurement;
    }

    /// <summary>
    /// Builds the fixed catalog of eight measures, each with the given aggregation period, 300 by
    /// default; the suffix of a MeasureType decides whether GetMeasured reads it.
    /// </summary>
    private SupportedMeasuresContainer GetSupportedMeasurements(int supportedResolution = 300)
    {
      var supportedMeasures = new SupportedMeasuresContainer {
          new SupportedMeasure { AggregationPeriod = supportedResolution, MeasureType = "TRAVEL_TIME"                 ,  UnitOfMeasure="Seconds" },
          new SupportedMeasure { AggregationPeriod = supportedResolution, MeasureType = "SPEED"                       ,  UnitOfMeasure="Km/h" },
          new SupportedMeasure { AggregationPeriod = supportedResolution, MeasureType = "FREE_FLOW_TRAVEL_TIME"       ,  UnitOfMeasure="Seconds" },
          new SupportedMeasure { AggregationPeriod = supportedResolution, MeasureType = "REFERENCE_T_TIME_measured"   ,  UnitOfMeasure="Seconds" },
          new SupportedMeasure { AggregationPeriod = supportedResolution, MeasureType = "TRAVEL_TIME_measured"         ,  UnitOfMeasure="Seconds" },
          new SupportedMeasure { AggregationPeriod = supportedResolution, MeasureType = "FREE_FLOW_TRAVEL_TIME_properties", UnitOfMeasure="s" },
          new SupportedMeasure { AggregationPeriod = supportedResolution, MeasureType = "LENGTH_properties"           ,  UnitOfMeasure="m" },
          new SupportedMeasure { AggregationPeriod = supportedResolution, MeasureType = "FREE_FLOW_SPEED_properties"  , UnitOfMeasure="km/h" }
      };

      

      return supportedMeasures;
    }

    /// <summary>
    /// Adds one Datum to measure.Data when the column is not null, converts to a double and is at
    /// least firstValidvalue; measure.Data must already exist, and any exception, such as a missing
    /// column or an unparsable value, is swallowed so nothing is added.
    /// </summary>
    private void AddProfileValue(DataRow row, string ColumnName, string key, double firstValidvalue, ref Measure measure)
    {
      try
      {
        if (row[ColumnName] != DBNull.Value)
        {
          var value = Convert.ToDouble(row[ColumnName].ToString());
          if (value >= firstValidvalue)
          {
            var datum = new Datum();
            datum.Key = key;
            datum.Value = value.ToString();
            measure.Data.Add(datum);
          }
        }
      }
      catch { }
    }

  }
}
