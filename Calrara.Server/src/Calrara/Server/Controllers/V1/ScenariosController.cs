/*
 * Serves scenario data from the Mistic database through three Web API actions: a list of all
 * scenarios, one scenario by GUID, and the check-point hot spots of one scenario within a daily
 * time window. Each action opens its own MisticDatabaseLink and runs one joined query. The rows
 * are ordered so that rows for one scenario or arc arrive together, and the code folds them into
 * objects: the first row fills the header fields and each row adds one time window. Step codes
 * become From/To strings through NewProfiler.GetTimeSpan and Common.ConvertTimeSpanToUTCString.
 * GetEquipment answers 404 for an empty GUID or no rows; HotSpots answers 404 only for an empty
 * GUID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Description;
using System.Xml.Serialization;

using Calrara.Server.Services;

namespace Calrara.Server.Controllers.V1
{
	#region Scenario
	/// <summary>
	/// XmlRoot makes the XML output wrap the listed scenarios in a Scenarios element.
	/// </summary>
	[XmlRoot("Scenarios")]
	public class ScenarioContainer : List<Scenario>
	{
		#region Constructor
		public ScenarioContainer()
			: base()
		{ }
		#endregion
	}

	public class Scenario : SCSObject, IParameters
	{
		#region Constructor
		/// <summary>
		/// Both lists are created here so the controller can add validities without null checks;
		/// none of the actions below fill Parameters.
		/// </summary>
		public Scenario()
		{
			Parameters = new List<EquipmentParameter>();
			Validities = new List<Validity>();
		}
		#endregion

		#region Properties
		public String LastUpdateTimeUTC { get; set; }
		public String GUID { get; set; }
		public String Code { get; set; }
		public String Description { get; set; }
		public String DayType { get; set; }

		/// <summary>
		/// Each element of Parameters is written as ScenarioParameter in XML.
		/// </summary>
		[XmlArrayItem("ScenarioParameter", typeof(EquipmentParameter))]
		public List<EquipmentParameter> Parameters { get; set; }

		public List<Validity> Validities { get; set; }
		#endregion
	}

	/// <summary>
	/// One time window of a scenario or hot spot, held as From and To strings built from a step
	/// code.
	/// </summary>
	public class Validity
	{
		#region Constructor
		public Validity()
		{ }
		#endregion

		#region Properties
		public String From { get; set; }
		public String To { get; set; }
		#endregion
	}
	#endregion

	public class ScenariosController : ApiController
    {
		#region members
		private OmniaWebAPIService m_service;
		#endregion

		#region Constructor
		public ScenariosController(OmniaWebAPIService service)
		{
			m_service = service;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets a list of Scenarios
		/// </summary>
		/// <param name="token">Access Token</param>
		/// <returns>The Scenarios List</returns>
		[ActionName("index")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		[HttpGet]
		public ScenarioContainer GetData(String token)
		{
			ScenarioContainer scenarios = new ScenarioContainer();

			// Each request builds a new link; CommandType.Text because the SQL is written inline.
			MisticDatabaseLink dbLink = new MisticDatabaseLink();
			dbLink.CommandType = CommandType.Text;

			const Int32 stepDurationInMinutes = 60; //In Mistic the Step is 1 hour

			// The inner joins drop a scenario that has no step-code rows or no matching S_DAY_TYPE
			// row; each remaining scenario yields one row per step code, ordered by id and then
			// step code.
			String q = @"SELECT S.id, S.name, S.description, S.GUID, S.date, D.day_type, SC.STEP_CODE
											FROM S_TrfS_Scenarios S
											INNER JOIN S_TrfS_Scenario_Step_Code SC ON S.id = SC.idScenario
											INNER JOIN S_DAY_TYPE D ON D.id = S.id
											ORDER BY S.id, SC.STEP_CODE";


			// Groups the flat join rows by scenario id: the first row for an id creates the
			// Scenario, and later rows only add validities.
			Dictionary<Int32, Scenario> scenariosById = new Dictionary<int, Scenario>();

			using (DataTable dtScenarios = dbLink.ExecuteQuery(q))
			{
				// A null table leaves the dictionary empty, so the response is an empty list
				// rather than an error.
				if (dtScenarios != null)
				{
					foreach (DataRow row in dtScenarios.Rows)
					{
						Int32 id = Convert.ToInt32(row["id"]);

						if (!scenariosById.ContainsKey(id))
						{
							var scenario = new Scenario();
							scenario.Code = Convert.ToString(row["name"]);
							scenario.Description = (row["description"] == DBNull.Value) ? String.Empty : Convert.ToString(row["description"]);
							scenario.GUID = Convert.ToString(row["GUID"]);
							scenario.DayType = Convert.ToString(row["day_type"]);
							// The date column is read with Convert.ToDateTime and then formatted
							// by Common.ConvertDateTimeToUTCString, so it must hold a date and not
							// DBNull.
							scenario.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(Convert.ToDateTime(row["date"]));

							scenariosById.Add(id, scenario);
						}

						Scenario currentScenario = scenariosById[id];
						Int32 stepCode = Convert.ToInt32(row["STEP_CODE"]);

						// Each row is one step: step code s gives a window from GetTimeSpan(s) to
						// GetTimeSpan(s + 60).
						Validity validity = new Validity();
						validity.From = Common.ConvertTimeSpanToUTCString(Calrara.Server.Services.Performance.NewProfiler.GetTimeSpan(stepCode), DateTimeKind.Local);
						validity.To = Common.ConvertTimeSpanToUTCString(Calrara.Server.Services.Performance.NewProfiler.GetTimeSpan(stepCode + stepDurationInMinutes), DateTimeKind.Local);

						currentScenario.Validities.Add(validity);
					}
				}
			}

			// Copies the grouped scenarios into the container that is serialized as the response.
			foreach(Int32 id in scenariosById.Keys)
			{
				Scenario scenario = scenariosById[id];
				scenarios.Add(scenario);
			}

			return scenarios;
		}

		/// <summary>
		/// Find Scenario
		/// </summary>
		/// <param name="guid">guid of the Scenario to return</param>
		/// <returns>The Scenario</returns>
		[ActionName("index")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		[HttpGet]
		public Scenario GetEquipment(Guid guid, String token)
		{
			// An empty GUID skips the query and falls through to the 404 below.
			if (Guid.Empty != guid)
			{
				Scenario scenario = null;

				MisticDatabaseLink dbLink = new MisticDatabaseLink();
				dbLink.CommandType = CommandType.Text;

				const Int32 stepDurationInMinutes = 60; //In Mistic the Step is 1 hour
				// Same join as GetData, filtered to one GUID; Guid.ToString always yields the
				// hyphenated hex form that is placed in the SQL.
				String q = String.Format(@"SELECT S.id, S.name, S.description, S.GUID, S.date, D.day_type, SC.STEP_CODE
												FROM S_TrfS_Scenarios S
												INNER JOIN S_TrfS_Scenario_Step_Code SC ON S.id = SC.idScenario
												INNER JOIN S_DAY_TYPE D ON D.id = S.id
												WHERE S.GUID = '{0}'
												ORDER BY S.id, SC.STEP_CODE", guid.ToString());

				using (DataTable dtScenario = dbLink.ExecuteQuery(q))
				{
					if (dtScenario != null)
					{
						foreach (DataRow row in dtScenario.Rows)
						{
							// Only the first row fills the header fields; every row adds one
							// Validity.
							if (scenario == null)
							{
								scenario = new Scenario();
								scenario.Code = Convert.ToString(row["name"]);
								scenario.Description = (row["description"] == DBNull.Value) ? String.Empty : Convert.ToString(row["description"]);
								scenario.GUID = Convert.ToString(row["GUID"]);
								scenario.DayType = Convert.ToString(row["day_type"]);
								scenario.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(Convert.ToDateTime(row["date"]));
							}

							Int32 stepCode = Convert.ToInt32(row["STEP_CODE"]);

							Validity validity = new Validity();
							validity.From = Common.ConvertTimeSpanToUTCString(Calrara.Server.Services.Performance.NewProfiler.GetTimeSpan(stepCode), DateTimeKind.Local);
							validity.To = Common.ConvertTimeSpanToUTCString(Calrara.Server.Services.Performance.NewProfiler.GetTimeSpan(stepCode + stepDurationInMinutes), DateTimeKind.Local);

							scenario.Validities.Add(validity);
						}
					}
				}

				// No rows, from an unknown GUID or a scenario without step codes, leave scenario
				// null and lead to 404.
				if (scenario != null)
				{
					return scenario;
				}
			}

			HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.NotFound);
			throw new HttpResponseException(response);
		}

		/// <summary>
		/// Gets a list of Hot Spots for the Scenario with the given Guid
		/// </summary>
		/// <param name="guid">guid of the Scenario</param>
		/// <param name="fromTime">Timespan (daily) for Validity From</param>
		/// <param name="toTime">Timespan (daily) for Validity To</param>
		/// <returns>The HotSpot List</returns>
		[ActionName("hotSpots")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		[HttpGet]
		public HotSpotContainer HotSpots(Guid guid, TimeSpan fromTime, TimeSpan toTime, String token)
		{
			if (Guid.Empty != guid)
			{
				HotSpotContainer hotSpots = new HotSpotContainer();

				MisticDatabaseLink dbLink = new MisticDatabaseLink();
				dbLink.CommandType = CommandType.Text;

				// Keyed by the arc GUID so that all step rows of one arc merge into one HotSpot.
				Dictionary<String, HotSpot> hotSpotsByGuid = new Dictionary<String, HotSpot>();

				const Int32 stepDurationInMinutes = 60; //In Mistic the Step is 1 hour
				// Converts the daily from and to times into step codes using the 60-minute step;
				// the query keeps both ends inclusive.
				Int32 fromStepTime = Calrara.Server.Services.Performance.NewProfiler.GetStepCode(fromTime, stepDurationInMinutes);
				Int32 toStepTime = Calrara.Server.Services.Performance.NewProfiler.GetStepCode(toTime, stepDurationInMinutes);

				// Every row is labelled NETWORK_ARC, and an arc without a row in the arc-name
				// table is dropped by the inner join.
				String hotspotsQuery = String.Format(@"SELECT CP.id, CP.STEP_CODE, CP.RealMean, CP.SimulatedMean, CP.PValue, CP.MeasureType, 'NETWORK_ARC' as Type, A.GUID,  AN.road_name, A.ID_ARC
														FROM S_TrfS_CheckPoints_PointControl_Selected CP
														INNER JOIN S_TrfS_Scenarios S ON S.id = CP.IdScenario
														INNER JOIN S_ARC A ON A.ID_ARC = CP.IdArc
														INNER JOIN S_TOPONOM_AUX_ARC_NAMES AN ON AN.id_arc = CP.IdArc
														WHERE STEP_CODE >= {0} AND STEP_CODE <= {1} AND S.GUID = '{2}'
														ORDER BY CP.id, CP.STEP_CODE", fromStepTime, toStepTime, guid.ToString());

				using (DataTable dtHotSpots = dbLink.ExecuteQuery(hotspotsQuery))
				{
					if (dtHotSpots != null)
					{
						foreach (DataRow row in dtHotSpots.Rows)
						{
							String hotSpotGuid = Convert.ToString(row["GUID"]);

							if (!hotSpotsByGuid.ContainsKey(hotSpotGuid))
							{
								var hotSpot = new HotSpot();
								// Code is the arc id as text; the description falls back to empty
								// when the road name is null.
								hotSpot.Code = Convert.ToString(row["ID_ARC"]);
								hotSpot.Description = (row["road_name"] == DBNull.Value) ? String.Empty : Convert.ToString(row["road_name"]);
								hotSpot.GUID = hotSpotGuid;
								hotSpot.Type = Convert.ToString(row["Type"]);

								hotSpotsByGuid.Add(hotSpotGuid, hotSpot);
							}

							HotSpot currentHotSpot = hotSpotsByGuid[hotSpotGuid];

							var hotSpotParameters = new HotSpotParameters();
							Int32 stepCode = Convert.ToInt32(row["STEP_CODE"]);
							hotSpotParameters.From = Common.ConvertTimeSpanToUTCString(Calrara.Server.Services.Performance.NewProfiler.GetTimeSpan(stepCode), DateTimeKind.Local);
							hotSpotParameters.To = Common.ConvertTimeSpanToUTCString(Calrara.Server.Services.Performance.NewProfiler.GetTimeSpan(stepCode  + stepDurationInMinutes), DateTimeKind.Local);

							// Priority is PValue divided by 10 and rounded by Convert.ToInt32,
							// which rounds .5 to even: PValue 37 gives 3.7 and priority 4, PValue
							// 25 gives 2.5 and priority 2, PValue 3 gives 0.3 and priority 0, and
							// zero or negative gives 1.
							Double priority = Convert.ToDouble(row["PValue"]) / 10;
							hotSpotParameters.Priority = priority > 0 ? Convert.ToInt32(priority) : 1;
							
							// Only Flow and Time produce a validity; any other measure type skips
							// the rest of the row through continue. The HotSpot for that arc has
							// already been added, so it can end up with no validities.
							HotSpotParameters.MeasureTypes measureType = (HotSpotParameters.MeasureTypes)Convert.ToInt32(row["MeasureType"]);

							switch (measureType)
							{
								case HotSpotParameters.MeasureTypes.Flow:
									hotSpotParameters.MeasureType = "FLOW";
									break;

								case HotSpotParameters.MeasureTypes.Time:
									hotSpotParameters.MeasureType = "TRAVEL_TIME";
									break;

								default:
									continue;
							}

							// The Gaussian uses the simulated mean as its average and 5% of the
							// gap between the real and simulated means as its deviation, with a
							// floor of 1. For example, real 200 and simulated 140 give 60 × 0.05 =
							// 3, while any gap under 20 gives 1.
							Double simulatedMean = Convert.ToDouble(row["SimulatedMean"]);
							Double realMean = Convert.ToDouble(row["RealMean"]);
							Double st = Math.Abs(realMean - simulatedMean)*0.05;

							Int32 avg = Convert.ToInt32(simulatedMean);
							Int32 stdDev = (st < 1.0) ? 1 : Convert.ToInt32(st);

							hotSpotParameters.FunctionType = "GAUSSIAN";

							// AVERAGE and STD_DEVIATION are stored as integer strings in that
							// order.
							hotSpotParameters.FunctionParameters.Add(new EquipmentParameter()
							{
								Parameter = "AVERAGE",
								Value = avg.ToString()
							});
							hotSpotParameters.FunctionParameters.Add(new EquipmentParameter()
							{
								Parameter = "STD_DEVIATION",
								Value = stdDev.ToString()
							});

							currentHotSpot.Validities.Add(hotSpotParameters);
						}
					}
				}

				// No matching rows still return an empty container; only an empty GUID produces
				// the 404 below.
				foreach (String hotSpotGuid in hotSpotsByGuid.Keys)
				{
					HotSpot hotSpot = hotSpotsByGuid[hotSpotGuid];
					hotSpots.Add(hotSpot);
				}

				return hotSpots;
			}
			
			HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.NotFound);
			throw new HttpResponseException(response);
		}
		#endregion
	}
}
