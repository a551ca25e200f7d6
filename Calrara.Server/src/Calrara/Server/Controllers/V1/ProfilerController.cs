/*
 * Holds the profiler data shapes (Profiler, DayType, Profile and their XML containers) and
 * MisticProfiler, a static helper that reads and writes day types through MisticDatabaseLink.
 * Status reports whether the database connection can be verified, and AvailableDayTypes lists the
 * S_DAY_TYPE catalog. CurrentDayType returns the latest D_DAY_TYPE entry dated at or before a
 * given time, and UpdateDayType checks a code against the catalog and inserts a new D_DAY_TYPE row
 * only when it differs from the current one. The read methods log errors and return a default,
 * while UpdateDayType throws.
 */
using Calrara.Server.Models;
using Calrara.Server.Services;
using Calrara.Server.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.Http;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Contains a list of Profilers
    /// </summary>
    [XmlRoot("Profilers")]
    public class ProfilerContainer : List<Profiler>
    {
        public ProfilerContainer() : base() { }
    }

    /// <summary>
    /// Data struct representing a Profiler
    /// </summary>
    public class Profiler : Equipment, IParameters
    {
        public Profiler()
        {
            // The list starts empty rather than null, so parameters can be appended straight after
            // construction.
            Parameters = new List<EquipmentParameter>();            
        }

        /// <summary>
        /// Profiler Parameters
        /// </summary>
        [XmlArray("Parameters"), XmlArrayItem("ProfilerParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }

    /// <summary>
    /// Day Type
    /// </summary>
    public class DayType
    {
        /// <summary>
        /// Day Type Code
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Day Type Description
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Day Type Date
        /// </summary>
        public DateTime Date { get; set; }
    }

    /// <summary>
    /// Contains a list of Profiles
    /// </summary>
    [XmlRoot("Profiles")]
    public class ProfilesContainer : List<Profile>
    {
        public ProfilesContainer() : base() { }
    }

    /// <summary>
    /// Profile: Timed activation for a cabinet
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// Profile Code
        /// </summary>
        public string ProfileCode { get; set; }
        /// <summary>
        /// Profile Description
        /// </summary>
        public string ProfileDescription { get; set; }
        /// <summary>
        /// Profile Measures
        /// </summary>
        public List<Measure> Measures { get; private set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public Profile()
        {
            // Measures has a private setter, so this is the only place the list is assigned;
            // callers fill it through Add.
            Measures = new List<Measure>();
        }
    }

    public static class MisticProfiler
    {
        /// <summary>
        /// Query MisticProfiler DB
        /// </summary>
        public static string Status()
        {
            // The status stays "Not Active" when creating or verifying the link throws, as well as
            // when verification returns false.
            string status = "Not Active";
            try
            {
                MisticDatabaseLink misticDB = new MisticDatabaseLink();
                status = misticDB.VerifyConnection() ? "Active" : "Not Active";
            }
            catch (Exception ex)
            {
                Logger.Instance.Error($"Impossible to get MisticProfiler current profile from DB. Ex: {ex.Message}");
            }
            return status;
        }

        /// <summary>
        /// Errors are logged rather than thrown, so a failure returns whatever rows were read
        /// before it, possibly none.
        /// </summary>
        public static List<DayType> AvailableDayTypes()
        {
            List<DayType> dayTypes = new List<DayType>();

            try
            {
                MisticDatabaseLink misticDB = new MisticDatabaseLink();
                misticDB.CommandType = CommandType.Text;

                // Query DB
                string query = $@"
				SELECT day_type, day_type_description
				FROM S_DAY_TYPE
			";
                using (DataTable dt = misticDB.ExecuteQuery(query))
                {
                    if (dt != null)
                    {
                        foreach (DataRow row in dt.Rows)
                        {
                            string code = row["day_type"].ToString();
                            string description = row["day_type_description"].ToString();

                            // Date is left at its default, because this catalog query selects no
                            // date column.
                            DayType profile = new DayType() { Code = code, Description = description };
                            dayTypes.Add(profile);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.Error($"Impossible to get MisticProfiler available profiles from DB. Ex: {ex.Message}");
            }

            return dayTypes;
        }

        /// <summary>
        /// Unlike the read helpers, every failure here is logged at debug level and thrown to the
        /// caller.
        /// </summary>
        public static void UpdateDayType(DayType dayType)
        {
            // An empty or null code is rejected before any database access; dayType itself must
            // not be null.
            if (string.IsNullOrEmpty(dayType.Code))
            {
                Logger.Instance.Debug($"Profiler.CommandActivations(). DayType code empty");
                throw new Exception("DayType code empty");
            }

            MisticDatabaseLink misticDB = new MisticDatabaseLink();
            misticDB.CommandType = CommandType.Text;

            // Single quotes are doubled so the code stays inside the quoted SQL literals below.
            // For example, O'X becomes O''X.
            string safeCode = dayType.Code.Replace("'", "''");

            // Verify if profile exist
            int nId = -1;
            string query1 = $@"
							SELECT TOP 1 id
							FROM S_DAY_TYPE
							WHERE day_type = '{safeCode}'
							";
            // A false return means the query could not run; a true return with nId still at or
            // below 0 means no catalog row matched.
            if (!misticDB.ExecuteScalar(query1, ref nId))
            {
                Logger.Instance.Debug($"Profiler.CommandActivations(). Impossible to reach DB");
                throw new Exception("DB not reachable");
            }
            if (nId <= 0)
            {
                Logger.Instance.Debug($"Profiler.CommandActivations(). DayType '{dayType.Code}' not recognized");
                throw new Exception($"DayType '{dayType.Code}' not recognized");
            }

            // Verify current day type
            DayType currentDayType = CurrentDayType();
            // A null current day type, whether from no entries or a logged read error, leads to an
            // insert. A matching code skips it, so repeating the same update adds no duplicate
            // rows; the comparison is ordinal and case-sensitive.
            if (currentDayType == null || currentDayType.Code != dayType.Code)
            {
                // Create new day type
                string query2 = $@"
							INSERT INTO D_DAY_TYPE (day_type, ownerid)
							VALUES ('{safeCode}', 1)
							";
                // The row is written with a fixed ownerid of 1 and carries the escaped code.
                if (!misticDB.ExecuteNonQuery(query2))
                {
                    Logger.Instance.Debug($"Profiler.CommandActivations(). Error on post dayType in DB");
                    throw new Exception("Error on post dayType in DB");
                }
            }
        }

        public static string GetProfileDescription(string profileCode)
        {
            string profileDescription = string.Empty;

            // A null or empty code returns an empty string without touching the database.
            if (!string.IsNullOrEmpty(profileCode))
            {
                MisticDatabaseLink misticDB = new MisticDatabaseLink();
                misticDB.CommandType = CommandType.Text;

                // Query DB
                string query = $@"SELECT day_type_description
										FROM S_DAY_TYPE
										WHERE bUsedByOperator = 1
										AND day_type = '{profileCode.Replace("'", "''")}'
										ORDER BY day_type";
                object result = null;
                // The return value is ignored; if nothing is found, result stays null and the
                // description becomes an empty string.
                misticDB.ExecuteScalarObj(query, ref result);
                profileDescription = result == null ? string.Empty : Convert.ToString(result);
            }
            return profileDescription;
        }

        public static DayType CurrentDayType(DateTime? day = null)
        {
            DayType dayType = null;

            try
            {
                MisticDatabaseLink misticDB = new MisticDatabaseLink();
                misticDB.CommandType = CommandType.Text;
                // With no day given, the lookup uses the server's current local time.
                DateTime queryDate = (day == null || !day.HasValue) ? DateTime.Now : day.Value;

                // Query DB
                string query = $@"
				SELECT TOP 1 D.day_type, D.date, S.day_type_description
				FROM D_DAY_TYPE D
				LEFT JOIN S_DAY_TYPE S ON D.day_type = S.day_type
				WHERE date <= '{queryDate.ToString("s")}'
				ORDER BY date desc
			";
                using (DataTable dt = misticDB.ExecuteQuery(query))
                {
                    if (dt != null)
                    {
                        // TOP 1 yields at most one row. Through the left join, a code missing from
                        // S_DAY_TYPE gives an empty description, because DBNull converts to an
                        // empty string.
                        foreach (DataRow row in dt.Rows)
                        {
                            string code = row["day_type"].ToString();
                            string description = row["day_type_description"].ToString();
                            DateTime date = Convert.ToDateTime(row["date"]);

                            dayType = new DayType() { Code = code, Description = description, Date = date };
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On error the method returns null, which callers cannot tell apart from there
                // being no entry at all.
                Logger.Instance.Error($"Impossible to get MisticProfiler current profile from DB. Ex: {ex.Message}");
            }

            return dayType;
        }
    }
}
