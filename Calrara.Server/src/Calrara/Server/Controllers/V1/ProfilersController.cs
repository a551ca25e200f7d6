/*
 * Serves profiler records over HTTP: it lists them, fetches one by GUID, reports supported
 * commands, applies day-type commands and reads the current day type. Each action first reads the
 * Profilers table through a new OmniaDatabaseLink using text SQL. It then uses the ExternalCode
 * column to choose behaviour: the code MISTIC is routed to MisticProfiler, and any other code gets
 * a fixed fallback. When a GUID is unknown, the actions answer differently: the GET lookups throw
 * a 404 HttpResponseException, SupportedCommands returns an empty list, and the POST throws a
 * plain exception.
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
using Calrara.Server.Services.Performance;
using Calrara.Server.Util;

namespace Calrara.Server.Controllers.V1
{
	public class ProfilersController : ApiController
    {
		#region members
		private OmniaWebAPIService m_service;
		#endregion

		#region Constructor
		public ProfilersController(OmniaWebAPIService service)
		{
			m_service = service;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Gets a list of available profilers
		/// </summary>
		/// <param name="token">Access Token</param>
		/// <returns>The Profilers</returns>
		[ActionName("index")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		[HttpGet]
		public ProfilerContainer GetData(String token)
		{
			ProfilerContainer profilers = new ProfilerContainer();

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			String q = String.Format(@"
				SELECT ProfilerId, Description, ExternalCode, LastUpdate, GUID
				FROM Profilers
				");

			// A null table is handled like an empty one, so the caller gets an empty container
			// rather than an exception.
			using (DataTable dtProfilers = dbLink.ExecuteQuery(q))
			{
				if (dtProfilers != null)
				{
					foreach (DataRow row in dtProfilers.Rows)
					{
						var profiler = new Profiler();

						profiler.Code = row["ExternalCode"].ToString();
						profiler.GUID = row["GUID"].ToString();
						// Only Description is checked for DBNull; the other columns are read
						// directly.
						profiler.Description = row.IsNull("Description") ? String.Empty : row["Description"].ToString();
						profiler.Type = "PROFILER";
						// Convert.ToDateTime throws on a DBNull LastUpdate, so one such row fails
						// the whole listing.
						profiler.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(Convert.ToDateTime(row["LastUpdate"]));

						// Only MISTIC has a live status source; any other code, including an empty
						// one, is reported as Not Active.
						switch (profiler.Code)
						{
							case "MISTIC":
								profiler.Status = MisticProfiler.Status();
								break;

							default:
								profiler.Status = "Not Active";
								break;
						}

						profilers.Add(profiler);
					}
				}
			}

			return profilers;
		}

		/// <summary>
		/// Find Profiler
		/// </summary>
		/// <param name="guid">guid of the Profiler to return</param>
		/// <returns>The Profiler</returns>
		[ActionName("index")]
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		[HttpGet]
		public Profiler GetEquipment(Guid guid, String token)
		{
			// An empty GUID skips the query and falls through to the 404 below, as does a GUID
			// with no matching row.
			if (Guid.Empty != guid)
			{
				OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
				dbLink.CommandType = CommandType.Text;
				String q = String.Format(@"
				SELECT ProfilerId, Description, ExternalCode, LastUpdate, GUID
				FROM Profilers
				WHERE GUID = '{0}'
				", guid.ToString());

				using (DataTable dtProfiler = dbLink.ExecuteQuery(q))
				{
					// If several rows share the GUID, only the first one is used.
					if (dtProfiler != null && dtProfiler.Rows.Count >0)
					{
						DataRow row = dtProfiler.Rows[0];

						var profiler = new Profiler();
						profiler.Code = row["ExternalCode"].ToString();
						profiler.GUID = row["GUID"].ToString();
						profiler.Description = row.IsNull("Description") ? String.Empty : row["Description"].ToString();
						profiler.Type = "PROFILER";
						profiler.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(Convert.ToDateTime(row["LastUpdate"]));

						switch (profiler.Code)
						{
							case "MISTIC":
								profiler.Status = MisticProfiler.Status();
								break;

							default:
								profiler.Status = "Not Active";
								break;
						}

						return profiler;
					}
				}
			}

			// Reached for an empty GUID or when there is no match; throwing HttpResponseException
			// makes Web API answer 404 instead of sending a serialized body.
			HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.NotFound);
			throw new HttpResponseException(response);
		}

		/// <summary>
		/// Gets a list of Supported Commands for the Profiler with the given Guid
		/// </summary>
		/// <param name="guid">Guid of the Profiler</param>
		/// <returns>The Supported Command List</returns>
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		[HttpGet]
		public SupportedCommandsContainer SupportedCommands(Guid guid)
		{
			SupportedCommandsContainer supportedCommands = new SupportedCommandsContainer();

			String profilerCode = String.Empty;

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			String q = String.Format(@"
				SELECT ExternalCode
				FROM Profilers
				WHERE GUID = '{0}'
				", guid.ToString());

			using (DataTable dtProfiler = dbLink.ExecuteQuery(q))
			{
				if (dtProfiler != null && dtProfiler.Rows.Count > 0)
				{
					DataRow row = dtProfiler.Rows[0];
					profilerCode = row["ExternalCode"].ToString();
				}
				else
				{
					Logger.Instance.Debug(String.Format("Profiler.CommandActivations(). Guid '{0}' not recognized", guid.ToString()));
					// For an unknown GUID the caller gets an empty list, not an error.
					return supportedCommands;
				}
			}

			// A known profiler always gets exactly one command, SET_DAYTYPE, with a single STRING
			// parameter named DAYTYPE; only its allowed values depend on the profiler.
			SupportedCommand supportedCommand = new SupportedCommand();
			supportedCommand.CommandType = "SET_DAYTYPE";
			supportedCommand.SupportedCommandParameters = new List<SupportedCommandParameter>();
			SupportedCommandParameter supportedCommandParameter = new SupportedCommandParameter();
			supportedCommandParameter.Parameter = "DAYTYPE";
			supportedCommandParameter.ParameterType = "STRING";

			List<DayType> dayTypes = null;

			switch(profilerCode)
			{
				case "MISTIC":
					dayTypes = MisticProfiler.AvailableDayTypes();
					break;

				// Non-MISTIC profilers still advertise SET_DAYTYPE, but with no allowed day-type
				// values.
				default:
					dayTypes = new List<DayType>();
					break;
			};

			foreach (DayType dayType in dayTypes)
			{
				var supportedValue = new SupportedValue();
				supportedValue.Value = dayType.Code;
				supportedValue.Detail = dayType.Description;

				// Each day type becomes one allowed value, with Code as Value and Description as
				// Detail; for example, three day types give three SupportedValues entries.
				supportedCommandParameter.SupportedValues.Add(supportedValue);
			}

			supportedCommand.SupportedCommandParameters.Add(supportedCommandParameter);

			supportedCommands.Add(supportedCommand);
			return supportedCommands;
		}

		/// <summary>
		/// Set the Profiler's Command Activations
		/// </summary>
		/// <param name="commandActivationsContainer">The list of Activations to add</param>
		/// <param name="guid">Guid of the Profiler</param>
		/// <returns>The Command Activation List</returns>
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		[HttpPost]
		public CommandActivationsContainer CommandActivations(CommandActivationsContainer commandActivationsContainer, Guid guid)
		{
			// A null body means the payload could not be bound. The plain Exception thrown here is
			// not an HttpResponseException, so Web API reports it as a server error.
			if (commandActivationsContainer == null)
			{
				Logger.Instance.Debug(String.Format("Profiler.CommandActivations(). Command cannot be deserialized"));
				throw new Exception(String.Format("Unable to deserialize CommandActivations"));
			}

			String profilerCode = String.Empty;

			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			String q = String.Format(@"
				SELECT ExternalCode
				FROM Profilers
				WHERE GUID = '{0}'
				", guid.ToString());

			using (DataTable dtProfiler = dbLink.ExecuteQuery(q))
			{
				if (dtProfiler != null && dtProfiler.Rows.Count > 0)
				{
					DataRow row = dtProfiler.Rows[0];
					profilerCode = row["ExternalCode"].ToString();
				}
				else
				{
					Logger.Instance.Debug(String.Format("Profiler.CommandActivations(). Guid '{0}' not recognized", guid.ToString()));
					// Unlike the GET actions, an unknown GUID here throws a plain exception
					// instead of returning 404.
					throw new Exception(String.Format("Guid not recognized"));
				}
			}

			// Activations are applied in list order and nothing here undoes them. If the
			// activation at index 2 throws, the updates from indexes 0 and 1 have already been
			// applied.
			for(int i = 0; i < commandActivationsContainer.CommandActivations.Count; i++)
			{
				CommandActivation commandActivation = commandActivationsContainer.CommandActivations[i];

				switch (commandActivation.CommandType)
				{
					case "SET_DAYTYPE":
						foreach (CommandParameter commandParameter in commandActivation.CommandParameters)
						{
							switch (commandParameter.Parameter)
							{
								// DAYTYPE is the only parameter accepted; any other parameter
								// aborts the rest of the request with an exception.
								case "DAYTYPE":
									String dayType = commandParameter.Value;
									DateTime date = commandActivation.StartTime;

									// This switch has no default branch, so non-MISTIC profilers
									// accept the command and nothing happens.
									switch (profilerCode)
									{
										case "MISTIC":
											// Only the day-type code taken from the parameter
											// value is passed to the profiler.
											MisticProfiler.UpdateDayType(new DayType() { Code = dayType });
											break;
									}

									break;

								default:
									Logger.Instance.Debug(String.Format("Profiler.CommandActivations(). CommandParameter '{0}' not supported", commandParameter.Parameter));
									throw new Exception(String.Format("CommandParameter '{0}' not supported", commandParameter.Parameter));
							}
						}

						break;

					default:
						Logger.Instance.Debug(String.Format("Profiler.CommandActivations(). CommandType '{0}' not supported", commandActivation.CommandType));
						throw new Exception(String.Format("CommandType '{0}' not supported", commandActivation.CommandType));
				}
			}

			// The posted container is returned as it was received; the activations are not
			// modified.
			return commandActivationsContainer;
		}

		/// <summary>
		/// Find Profiler Status
		/// </summary>
		/// <param name="guid">guid of the Profiler to return</param>
		/// <returns>The Profiler Status</returns>
		[HttpHeader("Access-Control-Allow-Origin", "*")]
		[HttpGet]
		public Status Status(Guid guid, String token)
		{
			// An empty GUID goes straight to the 404 at the end of the method.
			if (Guid.Empty != guid)
			{
				String profilerCode = String.Empty;

				OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
				dbLink.CommandType = CommandType.Text;
				String q = String.Format(@"
				SELECT ExternalCode
				FROM Profilers
				WHERE GUID = '{0}'
				", guid.ToString());

				using (DataTable dtProfiler = dbLink.ExecuteQuery(q))
				{
					if (dtProfiler != null && dtProfiler.Rows.Count > 0)
					{
						DataRow row = dtProfiler.Rows[0];
						profilerCode = row["ExternalCode"].ToString();
					}
					else
					{
						HttpResponseMessage response = new HttpResponseMessage(HttpStatusCode.NotFound);
						throw new HttpResponseException(response);
					}
				}

				Status status = new Status();
				status.StatusParameters = new List<StatusParameter>();

				DayType currentDayType = null;

				// Only MISTIC supplies a current day type; for any other code it stays null and
				// the request ends in 404.
				switch(profilerCode)
				{
					case "MISTIC":
						currentDayType = MisticProfiler.CurrentDayType();
						break;
				}

				// A null day type returned by MisticProfiler.CurrentDayType also leads to the 404
				// below.
				if (currentDayType != null)
				{
					status.StatusParameters.Add(new StatusParameter()
					{
						Parameter = "CURRENT_DAYTYPE",
						Value = currentDayType.Code
					});

					// The status timestamp is the day type's own Date, not the time of the
					// request.
					status.LastUpdateTimeUTC = Common.ConvertDateTimeToUTCString(currentDayType.Date);
					return status;
				}
			}

			// Named response1 because a local called response is already declared in a nested
			// block above, and C# rejects that name clash.
			HttpResponseMessage response1 = new HttpResponseMessage(HttpStatusCode.NotFound);
			throw new HttpResponseException(response1);
		}
		#endregion
	}
}
