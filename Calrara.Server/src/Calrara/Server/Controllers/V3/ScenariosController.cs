/*
 * Web API v3 endpoints that read traffic scenarios and their hot spots from the database through
 * MisticDatabaseLink and shape them into response containers. Each query returns one row per
 * scenario (or arc) and step code. Rows are grouped by key, the first row of a group supplies the
 * descriptive fields, and every row then adds one time window built from its step code and a fixed
 * step width. An empty GUID, or no matching scenario, produces an HTTP 404 through
 * HttpResponseException.
 */
using Newtonsoft.Json;
using Calrara.Server.Services;
using Calrara.Server.Services.Performance;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Results;
using Calrara.Server.Controllers.V1;

namespace Calrara.Server.Controllers.V3
{
	public class ScenariosController : ApiController
	{
        /// <summary>
        /// The service is injected by the constructor and stored here, but none of this
        /// controller's actions reads it.
        /// </summary>
        private OmniaWebAPIService m_service = null;

        public ScenariosController( OmniaWebAPIService service )
        {
            m_service = service;
        }
        #region Scenarios

        ///api/v3/scenarios
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Scenarios" })]
        [HttpGet, ActionName( "index" ), HttpHeader("Access-Control-Allow-Origin", "*")]//WM_ALLOW_WEB
        public ScenarioContainer GetData( string token )
        {
            // This is returned empty when the query yields no rows or a null table.
            ScenarioContainer scl = new ScenarioContainer();

            MisticDatabaseLink databaseLK   = new MisticDatabaseLink();
            databaseLK.CommandType          = CommandType.Text;

            // This is the step width added to a row's STEP_CODE to get the end of its validity
            // window. A row with step code s spans GetTimeSpan(s) to GetTimeSpan(s + 60).
            int timeStep                    = 60;

            // The inner joins drop any scenario that has no step codes or no S_DAY_TYPE row.
            // Ordering by id and step puts each scenario's rows together and its windows in step
            // order.
            string str = @"SELECT S.id, S.name, S.description, S.GUID, S.date, D.day_type, SC.STEP_CODE
									FROM S_TrfS_Scenarios S
									INNER JOIN S_TrfS_Scenario_Step_Code SC ON S.id = SC.idScenario
									INNER JOIN S_DAY_TYPE D ON D.id = S.id
									ORDER BY S.id, SC.STEP_CODE";

            // This collapses the many rows per scenario into one Scenario object, keyed by the
            // database id.
            Dictionary<int, Scenario> dScenarios = new Dictionary<int, Scenario>();
            using (DataTable dt = databaseLK.ExecuteQuery( str ))
            {
                // A null table is treated the same as no rows, and the empty container is
                // returned.
                if (dt != null)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        int scenarioId = Convert.ToInt32( dr["id"] );

                        // Only the first row seen for an id fills the header fields. Later rows
                        // for the same id only add validities.
                        if (!dScenarios.ContainsKey( scenarioId ))
                        {
                            Scenario s      = new Scenario();
                            s.Code          = Convert.ToString( dr["name"] );
                            // A NULL description becomes an empty string, whereas name, GUID and
                            // day_type go through Convert.ToString.
                            s.Description   = dr["description"] == DBNull.Value ? string.Empty : Convert.ToString( dr["description"] );
                            s.GUID          = Convert.ToString( dr["GUID"] );
                            s.DayType       = Convert.ToString( dr["day_type"] );
                            // The stored date is converted to a UTC string and becomes the
                            // scenario's last update time.
                            s.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString( Convert.ToDateTime( dr["date"] ) );
                            dScenarios.Add( scenarioId, s );
                        }

                        Scenario scenario   = dScenarios[scenarioId];

                        int stepCode        = Convert.ToInt32( dr["STEP_CODE"] );

                        Validity v  = new Validity();
                        // Both ends are built from the step code as local time and converted to
                        // UTC strings.
                        v.From      = Common.ConvertTimeSpanToUTCString( NewProfiler.GetTimeSpan( stepCode ), DateTimeKind.Local );
                        v.To        = Common.ConvertTimeSpanToUTCString( NewProfiler.GetTimeSpan( stepCode + timeStep ), DateTimeKind.Local );

                        // Each joined row adds exactly one window, so a scenario with five step
                        // codes gets five validities.
                        scenario.Validities.Add( v );
                    }
                }
            }

            foreach (int scenarioId in dScenarios.Keys)
            {
                Scenario scenario = dScenarios[scenarioId];
                scl.Add( scenario );
            }

            return scl;
        }

        //api/v3/scenarios/{guid}
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Scenarios" })]
        [HttpGet, ActionName( "index" ), HttpHeader( "Access-Control-Allow-Origin", "*" )]//WM_ALLOW_WEB
        public Scenario GetEquipment( Guid guid, string token )
        {
            // An empty GUID skips the query and falls through to the 404.
            if (Guid.Empty != guid)
            {
                Scenario sc = null;

                MisticDatabaseLink databaseLK   = new MisticDatabaseLink();
                databaseLK.CommandType          = CommandType.Text;

                int timeStep                    = 60;

                // The GUID is placed in the SQL text in its standard hyphenated form and compared
                // with the GUID column.
                string str = string.Format( @"SELECT S.id, S.name, S.description, S.GUID, S.date, D.day_type, SC.STEP_CODE
									FROM S_TrfS_Scenarios S
									INNER JOIN S_TrfS_Scenario_Step_Code SC ON S.id = SC.idScenario
									INNER JOIN S_DAY_TYPE D ON D.id = S.id
									WHERE S.GUID = '{0}'
									ORDER BY S.id, SC.STEP_CODE", guid.ToString() );

                using (DataTable dt = databaseLK.ExecuteQuery( str ))
                {
                    if (dt != null)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // The first row creates the scenario and sets its header fields. All
                            // rows, that first one included, add a validity.
                            if (sc == null)
                            {
                                sc              = new Scenario();
                                sc.Code         = Convert.ToString( dr["name"] );
                                sc.Description  = dr["description"] == DBNull.Value ? string.Empty : Convert.ToString( dr["description"] );
                                sc.GUID         = Convert.ToString( dr["GUID"] );
                                sc.DayType      = Convert.ToString( dr["day_type"] );
                                sc.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString( Convert.ToDateTime( dr["date"] ) );
                            }

                            int stepCode    = Convert.ToInt32( dr["STEP_CODE"] );

                            Validity v      = new Validity();
                            v.From          = Common.ConvertTimeSpanToUTCString( NewProfiler.GetTimeSpan( stepCode ), DateTimeKind.Local );
                            v.To            = Common.ConvertTimeSpanToUTCString( NewProfiler.GetTimeSpan( stepCode + timeStep ), DateTimeKind.Local );

                            sc.Validities.Add( v );
                        }
                    }
                }

                // When no rows match, sc stays null and the request ends in the 404 below.
                if (sc != null)
                {
                    return sc;
                }
            }

            HttpResponseMessage message = new HttpResponseMessage( HttpStatusCode.NotFound );
            throw new HttpResponseException( message );
        }
        #endregion

        #region HotSpots

        //api/v3/scenarios/{guid}/hotspots
        [Swashbuckle.Swagger.Annotations.SwaggerOperation(null, Tags = new[] { "Scenarios" })]
        [HttpGet, ActionName( "hotSpots" ), HttpHeader( "Access-Control-Allow-Origin", "*" )]//WM_ALLOW_WEB
        public HotSpotContainer HotSpots( Guid guid, TimeSpan fromTime, TimeSpan toTime, string token )
        {
            if (Guid.Empty != guid)
            {
                HotSpotContainer hsc            = new HotSpotContainer();

                MisticDatabaseLink databaseLK   = new MisticDatabaseLink();
                databaseLK.CommandType          = CommandType.Text;

                Dictionary<string, HotSpot> d   = new Dictionary<string, HotSpot>();

                // Used both to map the requested times to step codes and as the width of each
                // window.
                int timeRange                   = 60;

                // The requested time range becomes an inclusive step-code range, which the WHERE
                // clause uses with >= and <=.
                int fromStepCode                = NewProfiler.GetStepCode( fromTime, timeRange );
                int toStepCode                  = NewProfiler.GetStepCode( toTime, timeRange );

                // Only check points of the scenario with this GUID, inside the step range, are
                // returned. Each one is tagged with the fixed type NETWORK_ARC and carries its
                // arc's GUID, id and road name.
                string str = string.Format( @"SELECT CP.id, CP.STEP_CODE, CP.RealMean, CP.SimulatedMean, CP.PValue, CP.MeasureType, 'NETWORK_ARC' as Type, A.GUID,  AN.road_name, A.ID_ARC
																FROM S_TrfS_CheckPoints_PointControl_Selected CP
																INNER JOIN S_TrfS_Scenarios S ON S.id = CP.IdScenario
																INNER JOIN S_ARC A ON A.ID_ARC = CP.IdArc
																INNER JOIN S_TOPONOM_AUX_ARC_NAMES AN ON AN.id_arc = CP.IdArc
																WHERE STEP_CODE >= {0} AND STEP_CODE <= {1} AND S.GUID = '{2}'
																ORDER BY CP.id, CP.STEP_CODE", fromStepCode, toStepCode, guid.ToString() );

                using (DataTable dt = databaseLK.ExecuteQuery( str ))
                {
                    if (dt != null)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            string hsGuid = Convert.ToString( dr["GUID"] );

                            // Hot spots are keyed by the arc GUID, so several check-point rows on
                            // one arc become validities of a single hot spot.
                            if (!d.ContainsKey( hsGuid ))
                            {
                                HotSpot hs      = new HotSpot();
                                // The code is the numeric arc id, turned into a string.
                                hs.Code = Convert.ToString( dr["ID_ARC"] );
                                hs.Description  = dr["road_name"] == DBNull.Value ? string.Empty : Convert.ToString( dr["road_name"] );
                                hs.GUID         = hsGuid;
                                hs.Type         = Convert.ToString( dr["Type"] );
                                d.Add( hsGuid, hs );
                            }

                            HotSpot hotSpot                 = d[hsGuid];

                            HotSpotParameters hotSpotParams = new HotSpotParameters();

                            int cpStepCode  = Convert.ToInt32( dr["STEP_CODE"] );
                            hotSpotParams.From  = Common.ConvertTimeSpanToUTCString( NewProfiler.GetTimeSpan( cpStepCode ), DateTimeKind.Local );
                            hotSpotParams.To    = Common.ConvertTimeSpanToUTCString( NewProfiler.GetTimeSpan( cpStepCode + timeRange ), DateTimeKind.Local );

                            // Priority is PValue divided by 10, then rounded with Convert.ToInt32
                            // (ties go to even). PValue 25 gives 2.5 and priority 2, PValue 35
                            // gives 3.5 and priority 4, PValue 3 gives 0.3 and priority 0, and
                            // PValue 0 or below gives priority 1.
                            double v        = Convert.ToDouble( dr["PValue"] ) / 10.0;
                            hotSpotParams.Priority      = (v > 0.0) ? Convert.ToInt32( v ) : 1;

                            HotSpotParameters.MeasureTypes measureType  = (HotSpotParameters.MeasureTypes)Convert.ToInt32( dr["MeasureType"] );

                            // Only flow and travel-time rows are kept. Any other type skips the
                            // row with continue, but its hot spot was already added to d above, so
                            // an arc whose rows are all of other types is returned with no
                            // validities.
                            switch (measureType)
                            {
                                case HotSpotParameters.MeasureTypes.Flow:
                                    hotSpotParams.MeasureType = "FLOW";
                                    break;
                                case HotSpotParameters.MeasureTypes.Time:
                                    hotSpotParams.MeasureType = "TRAVEL_TIME";
                                    break;
                                default:
                                    continue;
                            }

                            double sm       = Convert.ToDouble( dr["SimulatedMean"] );
                            double rm       = Convert.ToDouble( dr["RealMean"] );
                            // The spread is 5% of the gap between real and simulated means. For
                            // example, RealMean 300 and SimulatedMean 100 give 10, while a gap of
                            // 20 or less gives 1 or below and is clamped to 1.
                            double stdDev   = Math.Abs(rm - sm) * 0.05;

                            // The average is the simulated mean rounded to an integer.
                            int iAvg        = Convert.ToInt32( sm );
                            int iStdDev     = (stdDev < 1.0) ? 1 : Convert.ToInt32( stdDev );

                            // Each window is described as a Gaussian whose AVERAGE and
                            // STD_DEVIATION are sent as string parameters.
                            hotSpotParams.FunctionType = "GAUSSIAN";
                            hotSpotParams.FunctionParameters.Add( new EquipmentParameter()
                            {
                                Parameter = "AVERAGE",
                                Value = iAvg.ToString()
                            } );
                            hotSpotParams.FunctionParameters.Add( new EquipmentParameter()
                            {
                                Parameter = "STD_DEVIATION",
                                Value = iStdDev.ToString()
                            } );

                            // Each kept row adds one window, with its own measure type and
                            // parameters, to the arc's hot spot.
                            hotSpot.Validities.Add( hotSpotParams );
                        }
                    }
                }

                foreach (string hsGuid in d.Keys)
                {
                    HotSpot hs = d[hsGuid];
                    hsc.Add( hs );
                }

                return hsc;
            }
            else
            {
                // An empty GUID gives 404. A valid GUID with no matching rows instead returns an
                // empty container.
                HttpResponseMessage message = new HttpResponseMessage( HttpStatusCode.NotFound );
                throw new HttpResponseException( message );
            }
        }

        #endregion
    }
}
