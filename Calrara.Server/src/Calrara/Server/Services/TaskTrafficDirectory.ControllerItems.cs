/*
 * Loads one traffic controller and its child records from the database into
 * Calrara.Communication.Interop.Data.Traffic objects. GetController reads the controller row, then
 * fills its parameter, plan, detector, intersection and signal-group lists by calling loaders with
 * the same controller id. The plan, detector, intersection and signal-group loaders each create
 * their own OmniaDatabaseLink, check the connection and run a text query restricted to Deleted =
 * 0. When one of these methods catches an exception at method level, it reports it through Warning
 * and returns null instead of rethrowing. A failed connection check yields null for the controller
 * but an empty list from the list loaders. Most optional columns are copied only when not DBNull,
 * so absent values leave the object's defaults in place.
 */
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.Traffic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Calrara.Server.Services
{
	public partial class TaskTrafficDirectory : OmniaCoreTask
	{
		/// <summary>
		/// Returns null when the connection check fails, when no non-deleted controller has this
		/// id, or when reading the row throws.
		/// </summary>
		private Calrara.Communication.Interop.Data.Traffic.Controller GetController(int controllerId)
		{
			//Get controller from database
			Calrara.Communication.Interop.Data.Traffic.Controller controller = null;
			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			// If the check fails, no query runs and null is returned without any warning.
			if (dbLink.VerifyConnection())
			{
				try
				{
					DataTable dataTable = null;
					// The left joins keep the controller row even when it has no type, UI
					// location, base parameters or communication type; those columns then come
					// back as DBNull and are skipped below. The id is an int, so only digits and a
					// possible minus sign reach the text.
					string sqlCommand = "\r\n" +
										"						SELECT\r\n" +
										"						C.Description,\r\n" +
										"						T.Name,\r\n" +
										"						C.RoadsideUnitID,\r\n" +
										"						C.ExternalCode,\r\n" +
										"						C.SubSystemID,\r\n" +
										"						C.ObjectPriorityID,\r\n" +
										"						C.Visible,\r\n" +
										"						C.Deleted,\r\n" +
										"						C.LastUpdate,\r\n" +
										"						C.GUID,\r\n" +
										"						U.WGS84Latitude,\r\n" +
										"						U.WGS84Longitude,\r\n" +
										"						CT.Name AS CTName,\r\n" +
										"						B.IP,\r\n" +
										"						B.Url,\r\n" +
										"						B.Contractor,\r\n" +
										"						B.Responsible,\r\n" +
										"						B.CommunicationsTimeout,\r\n" +
										"						B.SecurityLevel1,\r\n" +
										"						B.SecurityLevel2\r\n" +
										"						FROM Controllers C\r\n" +
										"						LEFT JOIN ControllerTypes T ON T.ControllerTypeID = C.ControllerTypeID\r\n" +
										"						LEFT JOIN UI_Controllers U ON U.ControllerID = C.ControllerID\r\n" +
										"						LEFT JOIN ControllerBaseParameters B ON B.ControllerID = C.ControllerID\r\n" +
										"						LEFT JOIN ControllerCommunicationTypes CT ON B.CommunicationTypeID = CT.CommunicationTypeID\r\n" +
										"						WHERE C.Deleted = 0 AND C.ControllerID = " + controllerId.ToString();
					dataTable = dbLink.ExecuteQuery(sqlCommand);
					// An empty table means there is no live controller with this id, so controller
					// stays null.
					if (dataTable != null && dataTable.Rows.Count > 0)
					{
						// Only the first row is read and any further rows are ignored.
						// ExternalCode, ObjectPriorityID and GUID are read without a DBNull check.
						// A null priority, a priority whose boxed type does not match the enum's
						// underlying type, or a GUID that is missing or not in GUID format throws,
						// and the catch then turns the whole result into null.
						DataRow row = dataTable.Rows[0];

						//Get controller from row
						controller = new Calrara.Communication.Interop.Data.Traffic.Controller();

						//"ExternalCode"
						controller.ControllerCode = row["ExternalCode"].ToString();

						//"ObjectPriorityID"
						controller.Priority = (ObjectPriorityTypes)row["ObjectPriorityID"];

						//GUID
						controller.GuiID = new Guid(row["GUID"].ToString());

						//"Description"
						if (row["Description"] != DBNull.Value)
						{
							controller.Description = row["Description"].ToString();
						}

						//"Name"
						if (row["Name"] != DBNull.Value)
						{
							controller.Type = row["Name"].ToString();
						}

						//LocationLatitude
						if (row["WGS84Latitude"] != DBNull.Value)
						{
							try
							{
								// A parse failure is swallowed, so a bad coordinate leaves
								// Latitude at its default instead of dropping the controller. The
								// value round-trips through ToString and double.Parse, which both
								// use the current culture.
								controller.Latitude = double.Parse(row["WGS84Latitude"].ToString());
							}
							catch
							{

							}
						}

						//LocationLongitude
						if (row["WGS84Longitude"] != DBNull.Value)
						{
							try
							{
								// Same rule as latitude: an unparsable value is ignored.
								controller.Longitude = double.Parse(row["WGS84Longitude"].ToString());
							}
							catch
							{

							}
						}

						//CommunicationPlant
						if (row["CTName"] != DBNull.Value)
						{
							controller.CommunicationPlant = row["CTName"].ToString();
						}

						//IP_Address
						if (row["IP"] != DBNull.Value)
						{
							controller.IP_Address = row["IP"].ToString();
						}

						//Web_Url
						if (row["Url"] != DBNull.Value)
						{
							controller.Web_Url = row["Url"].ToString();
						}

						//OperatingContractor
						if (row["Contractor"] != DBNull.Value)
						{
							controller.OperatingContractor = row["Contractor"].ToString();
						}

						//OperationResponsible
						if (row["Responsible"] != DBNull.Value)
						{
							controller.OperationResponsible = row["Responsible"].ToString();
						}

						//CommunicationTimeout
						if (row["CommunicationsTimeout"] != DBNull.Value)
						{
							try
							{
								// A timeout that is not an integer or lies outside int range is
								// ignored, and the default is kept.
								controller.CommunicationTimeout = int.Parse(row["CommunicationsTimeout"].ToString());
							}
							catch
							{

							}
						}

						//SecurityLevel1
						if (row["SecurityLevel1"] != DBNull.Value)
						{
							controller.SecurityLevel1 = row["SecurityLevel1"].ToString();
						}

						//SecurityLevel2
						if (row["SecurityLevel2"] != DBNull.Value)
						{
							controller.SecurityLevel2 = row["SecurityLevel2"].ToString();
						}

						//LastUpdate
						if (row["LastUpdate"] != DBNull.Value)
						{
							// This is a direct unboxing cast, so the column must hold a DateTime
							// or the whole controller load fails. The plan, detector, intersection
							// and signal-group loaders that follow catch their own exceptions and
							// return null, so a failed list leaves that property null while the
							// controller is still returned. Detectors are requested with -1 for
							// the other two ids, so they are filtered by ControllerID.
							controller.LastUpdate = (DateTime)row["LastUpdate"];
						}

						//Controller Parameters
						controller.ControllerParameters = GetControllerParametersList(controllerId, controller.ControllerCode);

						//Controller Plans
						controller.ControllerPlans = GetControllerPlansList(controllerId, controller.ControllerCode);

						//Detectors
						controller.Detectors = GetDetectorsList(controllerId, -1, -1);

						//Intersections
						controller.Intersections = GetIntersectionsList(controllerId, controller.ControllerCode);

						//SignalGroups
						controller.SignalGroups = GetSignalGroupsList(controllerId, controller.ControllerCode);
					}
				}
				catch (Exception ex)
				{
					Warning("Exception on GetController: " + ex.Message);
					// Discards the partly built controller so the caller never receives one from a
					// failed row read.
					controller = null;
				}
			}
			return controller;
		}

		/// <summary>
		/// Filters by the first id that is not -1, checked in the order controller, detection unit,
		/// measurement station. For example, (-1, 7, 3) queries DetectionUnitID = 7 and ignores 3.
		/// Returns an empty list if the connection check fails and null if anything throws, so one
		/// bad row discards all detectors.
		/// </summary>
		private List<Calrara.Communication.Interop.Data.Traffic.Detector> GetDetectorsList(int controllerId, int detectionUnitId, int measurementStationId)
		{
			//Get detector list from database
			List<Calrara.Communication.Interop.Data.Traffic.Detector> detectorsList = new List<Calrara.Communication.Interop.Data.Traffic.Detector>();
			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			if (dbLink.VerifyConnection())
			{
				try
				{
					DataTable dataTable = null;
					string sqlCommand = "";
					string filter = "";
					int filterId = -1;
					if (controllerId != -1)
					{
						filterId = controllerId;
						filter = "ControllerID";
					}
					else if (detectionUnitId != -1)
					{
						filterId = detectionUnitId;
						filter = "DetectionUnitID";
					}
					else if (measurementStationId != -1)
					{
						filterId = measurementStationId;
						filter = "MeasurementStationID";
					}

					// The column name comes only from the three literals above, and filterId is an
					// int.
					sqlCommand = "\r\n" +
								"						SELECT\r\n" +
								"						[DetectorTypeID]\r\n" +
								"						,[ControllerID]\r\n" +
								"						,[ProgressID]\r\n" +
								"						,[MaintenanceCode]\r\n" +
								"						,[MeasurementStationID]\r\n" +
								"						,[ExternalCode]\r\n" +
								"						,[DetectionUnitID]\r\n" +
								"						,[GUID]\r\n" +
								"						FROM Detectors WHERE Deleted = 0 AND " + filter + " = " + filterId.ToString();
					dataTable = dbLink.ExecuteQuery(sqlCommand);
					if (dataTable != null)
					{
						for (int rowIdx = 0; rowIdx < dataTable.Rows.Count; rowIdx++)
						{
							// GUID is copied as text without a DBNull check, and DBNull.ToString
							// gives an empty string. ControllerCode is left null here, unlike
							// intersections, plans and signal groups, which receive the caller's
							// code.
							DataRow row = dataTable.Rows[rowIdx];

							//Get detector from row
							Calrara.Communication.Interop.Data.Traffic.Detector detector = new Calrara.Communication.Interop.Data.Traffic.Detector();

							//GUID
							detector.GuiID = row["GUID"].ToString();

							//ControllerCode
							detector.ControllerCode = null;

							//ExternalCode
							if (row["ExternalCode"] != DBNull.Value)
							{
								detector.DetectorCode = row["ExternalCode"].ToString();
							}

							//ProgressID
							if (row["ProgressID"] != DBNull.Value)
							{
								// Going through ToString and int.Parse accepts any numeric column
								// type that prints as an integer. Text that does not parse aborts
								// the whole list.
								detector.ProgressId = int.Parse(row["ProgressID"].ToString());
							}

							//MaintenanceCode
							if (row["MaintenanceCode"] != DBNull.Value)
							{
								// The MaintenanceCode column fills both Description and
								// MaintenanceCode.
								detector.Description = row["MaintenanceCode"].ToString();
								detector.MaintenanceCode = row["MaintenanceCode"].ToString();
							}

							//DetectorTypeID
							if (row["DetectorTypeID"] != DBNull.Value)
							{
								// The numeric id is cast to DetectorType without a range check, so
								// an id with no matching member still yields that number.
								detector.Type = (DetectorType)int.Parse(row["DetectorTypeID"].ToString());
							}

							detectorsList.Add(detector);
						}
					}
				}
				catch (Exception ex)
				{
					Warning("Exception on GetDetectorsList: " + ex.Message);
					// Null, rather than a partial list, is what GetController receives on failure.
					detectorsList = null;
				}
			}
			return detectorsList;
		}

		/// <summary>
		/// Unlike the other loaders, link creation and the connection check both sit inside the
		/// try. A failed check still returns an empty list, while any exception returns null.
		/// </summary>
		private List<Calrara.Communication.Interop.Data.Traffic.Intersection> GetIntersectionsList(int controllerId, string controllerCode)
		{
			List<Calrara.Communication.Interop.Data.Traffic.Intersection> intersectionList = new List<Calrara.Communication.Interop.Data.Traffic.Intersection>();
			try
			{
				OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
				dbLink.CommandType = CommandType.Text;
				DataTable dataTable = null;
				// INNER JOIN on Controllers drops intersections whose ControllerID has no
				// controller row. The LEFT JOIN keeps intersections without parameters, whose type
				// and streets then stay at their defaults. Only I.Deleted is filtered, so
				// intersections of a controller row marked deleted are still returned.
				string sqlCommand = "\r\n" +
						"					SELECT\r\n" +
						"					I.Description,\r\n" +
						"					I.GUID,\r\n" +
						"					P.IntersectionTypeID,\r\n" +
						"					P.Street1,\r\n" +
						"					P.Street2\r\n" +
						"					FROM Intersections I\r\n" +
						"					INNER JOIN Controllers C\r\n" +
						"					ON C.ControllerID = I.ControllerID\r\n" +
						"					LEFT JOIN IntersectionParameters P\r\n" +
						"					ON P.IntersectionID = I.IntersectionID\r\n" +
						"					WHERE I.Deleted = 0 AND I.ControllerID = " + controllerId.ToString();
				if (dbLink.VerifyConnection())
				{
					dataTable = dbLink.ExecuteQuery(sqlCommand);
					if (dataTable != null)
					{
						for (int rowIdx = 0; rowIdx < dataTable.Rows.Count; rowIdx++)
						{
							DataRow row = dataTable.Rows[rowIdx];
							//Get intersection from row
							Calrara.Communication.Interop.Data.Traffic.Intersection intersection = new Calrara.Communication.Interop.Data.Traffic.Intersection();

							//GUID
							intersection.GuiID = row["GUID"].ToString();

							//ControllerCode
							intersection.ControllerCode = controllerCode;

							//Description
							if (row["Description"] != DBNull.Value)
							{
								intersection.Description = row["Description"].ToString();
							}

							//IntersectionType
							if (row["IntersectionTypeID"] != DBNull.Value)
							{
								// The id is parsed and cast to IntersectionType without a range
								// check. Text that does not parse discards the whole list.
								intersection.IntersectionType = (IntersectionType)int.Parse(row["IntersectionTypeID"].ToString());
							}

							//Road1
							if (row["Street1"] != DBNull.Value)
							{
								intersection.Road1 = row["Street1"].ToString();
							}

							//Road2
							if (row["Street2"] != DBNull.Value)
							{
								intersection.Road2 = row["Street2"].ToString();
							}

							intersectionList.Add(intersection);
						}
					}
				}
			}
			catch (Exception ex)
			{
				Warning("Exception on GetIntersectionsList: " + ex.Message);
				intersectionList = null;
			}
			return intersectionList;
		}

		/// <summary>
		/// Unlike the other loaders, each row is read in its own try. A bad row is logged and still
		/// added with whatever fields were set before the failure; only a query-level failure
		/// returns null.
		/// </summary>
		private List<Calrara.Communication.Interop.Data.Traffic.SignalGroup> GetSignalGroupsList(int controllerId, string controllerCode)
		{
			//Get signal group list from database
			List<Calrara.Communication.Interop.Data.Traffic.SignalGroup> signalGroupsList = new List<Calrara.Communication.Interop.Data.Traffic.SignalGroup>();
			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			if (dbLink.VerifyConnection())
			{
				try
				{
					DataTable dataTable = null;
					string sqlCommand = "\r\n" +
					 "						SELECT\r\n" +
					 "						[ProgressID]\r\n" +
					 "						,[MaintenanceCode]\r\n" +
					 "						,[Description]\r\n" +
					 "						,[ExternalCode],\r\n" +
					 "						[GUID]\r\n" +
					 "						FROM SignalGroups WHERE Deleted = 0 AND ControllerID = " + controllerId.ToString();
					dataTable = dbLink.ExecuteQuery(sqlCommand);
					if (dataTable != null)
					{
						for (int rowIdx = 0; rowIdx < dataTable.Rows.Count; rowIdx++)
						{
							// The object is created outside the row try so the catch can log its
							// ControllerCode and ProgressId.
							Calrara.Communication.Interop.Data.Traffic.SignalGroup signalGroup = new Calrara.Communication.Interop.Data.Traffic.SignalGroup();

							//Get signal group from row
							DataRow row = dataTable.Rows[rowIdx];

							// ControllerCode is set first so the warning below can name it.
							// Description takes the MaintenanceCode column, not Description.
							// ProgressID is unboxed directly, so a DBNull or non-int value throws,
							// and ProgressId keeps its default, which the warning then prints.
							// Every group is typed VEHICLE.
							try
							{
								//ControllerCode
								signalGroup.ControllerCode = controllerCode;

								//GUID
								signalGroup.GuiID = row["GUID"].ToString();

								//Description (MaintenanceCode)
								if (row["MaintenanceCode"] != DBNull.Value)
								{
									signalGroup.Description = row["MaintenanceCode"].ToString();
								}

								//ExternalCode
								if (row["ExternalCode"] != DBNull.Value)
								{
									signalGroup.SignalGroupCode = row["ExternalCode"].ToString();
								}

								//ProgressID
								signalGroup.ProgressId = (int)row["ProgressID"];

								//type - default - 0 \ anything
								signalGroup.Type = SignalGroupType.VEHICLE;
							}
							catch (Exception ex)
							{
								// The indexer returns DBNull rather than null for an empty cell,
								// and DBNull prints as an empty string.
								Warning("GetSignalGroupsList error:" + ex.Message + ", error was for ControllerCode:" + signalGroup.ControllerCode + ",MaintenanceCode:" + row["MaintenanceCode"]?.ToString() + ",ProgressId:" + signalGroup.ProgressId.ToString());
							}

							// The group is added even after a row error, so a successful call
							// returns one entry per row.
							signalGroupsList.Add(signalGroup);
						}
					}
				}
				catch (Exception ex)
				{
					Warning("Exception on GetSignalGroupsList: " + ex.Message);
					signalGroupsList = null;
				}
			}
			return signalGroupsList;
		}

		/// <summary>
		/// Returns an empty list on a failed connection check and null if any row throws.
		/// ProgressID is later unboxed with (int) and no DBNull check, so a null or non-int
		/// ProgressID discards every plan.
		/// </summary>
		private List<Calrara.Communication.Interop.Data.Traffic.ControllerPlan> GetControllerPlansList(int controllerId, string controllerCode)
		{
			//Get controller plans list from database
			List<Calrara.Communication.Interop.Data.Traffic.ControllerPlan> controllerPlanList = new List<Calrara.Communication.Interop.Data.Traffic.ControllerPlan>();
			OmniaDatabaseLink dbLink = new OmniaDatabaseLink();
			dbLink.CommandType = CommandType.Text;
			if (dbLink.VerifyConnection())
			{
				try
				{
					DataTable dataTable = null;
					string sqlCommand = "\r\n" +
					 "						SELECT\r\n" +
					 "						[Name]\r\n" +
					 "						,[ProgressID]\r\n" +
					 "						,[CycleLength]\r\n" +
					 "						,[ControllerPlanTypeID]\r\n" +
					 "						,[Description],\r\n" +
					 "						[GUID]\r\n" +
					 "						FROM PL_ControllerPlans WHERE Deleted = 0 AND ControllerID = " + controllerId.ToString();
					dataTable = dbLink.ExecuteQuery(sqlCommand);
					if (dataTable != null)
					{
						for (int rowIdx = 0; rowIdx < dataTable.Rows.Count; rowIdx++)
						{
							DataRow row = dataTable.Rows[rowIdx];

							//Get controller plan from row
							Calrara.Communication.Interop.Data.Traffic.ControllerPlan controllerPlan = new Calrara.Communication.Interop.Data.Traffic.ControllerPlan();

							//GUID
							controllerPlan.GuiID = row["GUID"].ToString();

							//ControllerCode
							controllerPlan.ControllerCode = controllerCode;

							//Name
							if (row["Name"] != DBNull.Value)
							{
								controllerPlan.Name = row["Name"].ToString();
							}

							//Cycle Length
							if (row["CycleLength"] != DBNull.Value)
							{
								// CycleLength is parsed from text; a value outside int range
								// throws, and the list becomes null.
								controllerPlan.CycleLength = int.Parse(row["CycleLength"].ToString());
							}

							//Description
							if (row["Description"] != DBNull.Value)
							{
								controllerPlan.Description = row["Description"].ToString();
							}

							//ProgressID
							controllerPlan.ProgressId = (int)row["ProgressID"];

							//ControllerPlanTypeID
							if (row["ControllerPlanTypeID"] != DBNull.Value)
							{
								// The id is cast to ControllerPlanType without a range check, as
								// with detector and intersection types.
								controllerPlan.Type = (ControllerPlanType)int.Parse(row["ControllerPlanTypeID"].ToString());
							}

							controllerPlanList.Add(controllerPlan);
						}
					}
				}
				catch (Exception ex)
				{
					Warning("Exception on GetControllerPlansList: " + ex.Message);
					controllerPlanList = null;
				}
			}
			return controllerPlanList;
		}
	}
}
