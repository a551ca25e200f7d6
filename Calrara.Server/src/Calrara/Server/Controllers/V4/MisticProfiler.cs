/*
 * Reads and records the current day type in the database reached through MisticDatabaseLink. Every
 * method opens its own link, so no state is shared between calls. The S_DAY_TYPE table holds the
 * known codes and their descriptions. D_DAY_TYPE holds dated entries, and the latest one not after
 * a given time is the current day type. UpdateDayType checks the code against S_DAY_TYPE first and
 * then calls CurrentDayType, so it only inserts an entry when the day type actually changes. Read
 * failures are logged, and the caller gets a fallback value instead of an exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft;
using Newtonsoft.Json;

using Calrara.Server.Services;
using Calrara.Server.Util;

namespace Calrara.Server.Controllers.V4
{
	public static class MisticProfiler
	{
        /// <summary>
        /// Returns "Active" only when VerifyConnection succeeds. A false result, or any exception
        /// from building or checking the link, gives "Not Active".
        /// </summary>
        public static string Status()
        {
            string status = "Not Active";
            try
            {
                var link = new MisticDatabaseLink();
                status = link.VerifyConnection() ? "Active" : "Not Active";
            }
            catch (Exception e)
            {
                Logger.Instance.Error(String.Format("Impossible to get MisticProfiler current profile from DB. Ex: {0}", e.Message));
            }

            return status;
        }

		/// <summary>
		/// Lists every code in S_DAY_TYPE. Date stays at its default here. A null table or any
		/// exception gives an empty list, never null, so an empty list can mean either no rows or a
		/// database failure.
		/// </summary>
		public static List<DayType> AvailableDayTypes()
		{
            var dayTypes = new List<DayType>();

            try
            {
                var link = new MisticDatabaseLink();
                link.CommandType = CommandType.Text;

                string query = $@"
				SELECT day_type, day_type_description
				FROM S_DAY_TYPE
			";

                using (var dataTable = link.ExecuteQuery(query))
                {
                    if (dataTable != null)
                    {
                        foreach (DataRow row in dataTable.Rows)
                        {
                            string code = row["day_type"].ToString();
                            string description = row["day_type_description"].ToString();
                            var dayType = new DayType
                            {
                                Code = code,
                                Description = description,
                            };

                            dayTypes.Add(dayType);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Error(String.Format("Impossible to get MisticProfiler available profiles from DB. Ex: {0}", e.Message));
            }

            return dayTypes;
        }

        /// <summary>
        /// Throws on an empty code, an unreachable database or an unknown code. Otherwise it
        /// inserts a new D_DAY_TYPE entry only when the code differs from the current one, so
        /// repeated calls with the same code add no rows.
        /// </summary>
        public static void UpdateDayType(DayType dayType)
        {
			if (string.IsNullOrEmpty(dayType.Code))
			{
                Logger.Instance.Debug($@"Profiler.CommandActivations(). DayType code empty");
                throw new Exception("DayType code empty");
            }

			var link = new MisticDatabaseLink();
            link.CommandType = CommandType.Text;

            // The value starts at -1, so any id that is not positive after the lookup is treated
            // as an unrecognized code.
            int dayTypeId = -1;
			string query2 = $@"
							SELECT TOP 1 id
							FROM S_DAY_TYPE
							WHERE day_type = '{dayType.Code.Replace("'", "''")}'
							";
            if (!link.ExecuteScalar(query2, ref dayTypeId))
            {
                Logger.Instance.Debug($@"Profiler.CommandActivations(). Impossible to reach DB");
                throw new Exception("DB not reachable");
            }

			if (dayTypeId <= 0)
            {
                Logger.Instance.Debug($@"Profiler.CommandActivations(). DayType '{dayType.Code}' not recognized");
                throw new Exception($"DayType '{dayType.Code}' not recognized");
            }

            var currentDayType = CurrentDayType();
            // A null current day type means no entry exists yet, or the read failed and was
            // logged, and both cases lead to an insert.
            if(currentDayType==null || currentDayType.Code != dayType.Code)
            {
                string query = $@"
							INSERT INTO D_DAY_TYPE (day_type, ownerid)
							VALUES ('{dayType.Code.Replace("'", "''")}', 1)
							";

                if(!link.ExecuteNonQuery(query))
				{
                    Logger.Instance.Debug($@"Profiler.CommandActivations(). Error on post dayType in DB");
                    throw new Exception("Error on post dayType in DB");
                }
            }
        }

        /// <summary>
        /// Returns an empty string for a null or empty code, for a code not flagged bUsedByOperator
        /// = 1, and for a null scalar result. The result of ExecuteScalarObj is not checked, so
        /// result stays null unless it is filled.
        /// </summary>
        public static string GetProfileDescription(string profileCode)
        {
            string profileDescription = string.Empty;
            if (string.IsNullOrEmpty(profileCode))
                return profileDescription;

            var link = new MisticDatabaseLink();
            link.CommandType = CommandType.Text;

            var query = $@"SELECT day_type_description
										FROM S_DAY_TYPE
										WHERE bUsedByOperator = 1
										AND day_type = '{profileCode.Replace("'", "''")}'
										ORDER BY day_type";

            object result = null;
            link.ExecuteScalarObj(query, ref result);

            profileDescription = result == null ? string.Empty : Convert.ToString(result);

            return profileDescription;
        }

        /// <summary>
        /// Without an argument this uses the local current time. It returns null when no entry
        /// exists at or before that time, or when the query fails.
        /// </summary>
        public static DayType CurrentDayType(DateTime? day = null)
        {
            DayType dayType = null;

            try
            {
                var link = new MisticDatabaseLink();
                link.CommandType = CommandType.Text;

                // The "s" format gives a sortable local value such as 2024-01-02T08:30:00, with no
                // time zone, so the comparison relies on the dates being stored in local time.
                var timestamp = day == null || !day.HasValue ? DateTime.Now : day.Value;

                string query = $@"
				SELECT TOP 1 D.day_type, D.date, S.day_type_description
				FROM D_DAY_TYPE D
				LEFT JOIN S_DAY_TYPE S ON D.day_type = S.day_type
				WHERE date <= '{timestamp.ToString("s")}'
				ORDER BY date desc
			";

                using (var dataTable = link.ExecuteQuery(query))
                {
                    if (dataTable != null)
                    {
                        // TOP 1 with ORDER BY date desc returns at most one row, the latest entry
                        // at or before the timestamp. The LEFT JOIN keeps that entry even when its
                        // code has no description.
                        foreach (DataRow row in dataTable.Rows)
                        {
                            string code = row["day_type"].ToString();
                            string description = row["day_type_description"].ToString();
                            var date = Convert.ToDateTime(row["date"]);
                            dayType = new DayType
                            {
                                Code = code,
                                Description = description,
                                Date = date
                            };
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Instance.Error(String.Format("Impossible to get MisticProfiler current profile from DB. Ex: {0}", e.Message));
            }

            return dayType;
        }
	}
}
