/*
 * Reads and changes the day types held in the database behind MisticDatabaseLink. It reports
 * whether that database answers, lists the day types in S_DAY_TYPE, finds the one in force, and
 * switches to another. Each method opens its own link and builds plain-text SQL. The read methods
 * log their exceptions and return a default. UpdateDayType throws on every failure, and it reads
 * CurrentDayType first so that a D_DAY_TYPE row is added only when the code changes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calrara.Server.Services;
using Calrara.Server.Util;


namespace Calrara.Server.Controllers.V3
{
    public static class MisticProfiler
    {
        #region static public

        /// <summary>
        /// Returns "Active" only when VerifyConnection returns true. A false result, or any
        /// exception (which is logged), gives "Not Active", so callers always get one of these two
        /// strings.
        /// </summary>
        static public string Status()
        {
            string status = "Not Active";

            try
            {
                MisticDatabaseLink dbLink = new MisticDatabaseLink();

                status = dbLink.VerifyConnection() ? "Active" : "Not Active";
            }
            catch (Exception exc)
            {
                Logger.Instance.Error(string.Format("Impossible to get MisticProfiler current profile from DB. Ex: {0}", exc.Message));
            }

            return status;
        }

        /// <summary>
        /// Returns one DayType per S_DAY_TYPE row, with no filter or ordering. A null table gives
        /// an empty list. On an exception the error is logged and the rows added so far are still
        /// returned, so the list can be partial.
        /// </summary>
        static public List<DayType> AvailableDayTypes()
        {
            List<DayType> dayTypesList = new List<DayType>();

            try
            {
                MisticDatabaseLink dbLink = new MisticDatabaseLink
                {
                    CommandType = System.Data.CommandType.Text
                };

                string query = $@"
				SELECT day_type, day_type_description
				FROM S_DAY_TYPE
			";

                using (DataTable dtOTE = dbLink.ExecuteQuery(query))
                {
                    if (dtOTE != null)
                    {
                        foreach (DataRow drOTE in dtOTE.Rows)
                        {
                            string code = drOTE["day_type"].ToString();
                            string description = drOTE["day_type_description"].ToString();

                            var dayType = new DayType
                            {
                                Code = code,
                                Description = description
                            };

                            dayTypesList.Add(dayType);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Instance.Error(string.Format("Impossible to get MisticProfiler available profiles from DB. Ex: {0}", exc.Message));
            }

            return dayTypesList;
        }

        /// <summary>
        /// Update DayType
        /// </summary>
        /// <param name="dayType">DayType to be set up </param>
        static public void UpdateDayType(DayType dayType)
        {
            // A null or empty code is rejected before any database access. Every failure in this
            // method is thrown to the caller instead of being logged and swallowed.
            if (string.IsNullOrEmpty(dayType.Code))
            {
                Logger.Instance.Debug($"Profiler.CommandActivations(). DayType code empty");
                throw new Exception($"DayType code empty");
            }

            MisticDatabaseLink dbLink = new MisticDatabaseLink
            {
                CommandType = System.Data.CommandType.Text
            };
            // Starts at -1, so the check below treats the code as not recognized unless the scalar
            // query writes a positive id.
            int dayTypeId = -1;

            // Doubling each single quote keeps a code such as A'B inside the SQL string literal as
            // 'A''B'.
            string query = $@"
							SELECT TOP 1 id
							FROM S_DAY_TYPE
							WHERE day_type = '{dayType.Code.Replace("'", "''")}'
							";
            if (!dbLink.ExecuteScalar(query, ref dayTypeId))
            {
                Logger.Instance.Debug($"Profiler.CommandActivations(). Impossible to reach DB");
                throw new Exception($"DB not reachable");
            }

            if (dayTypeId <= 0)
            {
                Logger.Instance.Debug($"Profiler.CommandActivations(). DayType '{dayType.Code}' not recognized");
                throw new Exception($"DayType '{dayType.Code}' not recognized");
            }

            // If CurrentDayType failed or found no row it returns null, and the insert goes ahead.
            // For example, with current code "W", a request for "W" inserts nothing, while a
            // request for "H" inserts one row.
            var currentDayType = CurrentDayType();
            if(currentDayType == null || currentDayType.Code != dayType.Code)
            {
                // we need to insert a new row in the table
                query = $@"
							INSERT INTO D_DAY_TYPE (day_type, ownerid)
							VALUES ('{dayType.Code.Replace("'", "''")}', 1)
							";

                if (!dbLink.ExecuteNonQuery(query))
                {
                    Logger.Instance.Debug($"Profiler.CommandActivations(). Error on post dayType in DB");
                    throw new Exception($"Error on post dayType in DB");
                }
            }
        }


        /// <summary>
        /// Looks up a description only among S_DAY_TYPE rows with bUsedByOperator = 1. A null or
        /// empty code returns "" without touching the database. A code with no matching row also
        /// gives "", because result stays null.
        /// </summary>
        static public string GetProfileDescription(string profileCode)
        {
            string profileDescription = string.Empty;

            if (string.IsNullOrEmpty(profileCode))
            {
                return profileDescription;
            }

            MisticDatabaseLink dbLink = new MisticDatabaseLink
            {
                CommandType = System.Data.CommandType.Text
            };

            string query = $@"SELECT day_type_description
									FROM S_DAY_TYPE
									WHERE bUsedByOperator = 1
									AND day_type = '{profileCode.Replace("'", "''")}'
									ORDER BY day_type";

            object result = null;
            dbLink.ExecuteScalarObj(query, ref result);
            profileDescription = (result == null) ? string.Empty : Convert.ToString(result);

            return profileDescription;
        }

        /// <summary>
        /// Finds the latest D_DAY_TYPE row dated no later than the given moment, or no later than
        /// now when no moment is given, and joins its description from S_DAY_TYPE. Returns null
        /// when no row qualifies, and also when any exception occurs, which is logged.
        /// </summary>
        static public DayType CurrentDayType(DateTime? day = null)
        {
            DayType dayType = null;
            try
            {
                MisticDatabaseLink dbLink = new MisticDatabaseLink
                {
                    CommandType = System.Data.CommandType.Text
                };

                var dayChecked = day == null || day.HasValue == false ? DateTime.Now : day.Value;
                // The "s" format writes the moment as sortable ISO 8601 text with no time zone.
                // The LEFT JOIN keeps a D_DAY_TYPE row whose code has no S_DAY_TYPE entry; its
                // description then reads as an empty string.
                string query = $@"
				SELECT TOP 1 D.day_type, D.date, S.day_type_description
				FROM D_DAY_TYPE D
				LEFT JOIN S_DAY_TYPE S ON D.day_type = S.day_type
				WHERE date <= '{dayChecked.ToString("s")}'
				ORDER BY date desc
			";


                using (DataTable dtOTE = dbLink.ExecuteQuery(query))
                {
                    if (dtOTE != null)
                    {
                        // TOP 1 limits the result to one row, so the loop sets dayType at most
                        // once.
                        foreach (DataRow drOTE in dtOTE.Rows)
                        {
                            string code = drOTE["day_type"].ToString();
                            string description = drOTE["day_type_description"].ToString();
                            DateTime date = Convert.ToDateTime(drOTE["date"]);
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
            catch (Exception exc)
            {
                Logger.Instance.Error(string.Format("Impossible to get MisticProfiler current profile from DB. Ex: {0}", exc.Message));
            }

            return dayType;
        }

        #endregion
    }
}
