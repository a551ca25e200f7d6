// System
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
// Omnia
using Calrara.Server.Services;
using Calrara.Server.Services.Performance;
using Calrara.Server.Services.Profiler.Devices;
using Calrara.Server.Database;

namespace Calrara.Server.Services.Performance
{
    /// <summary>
    /// Holds one profiling window (TimeLower to TimeUpper, with an Interval) and one device
    /// collection per requested type. Callers fill DevicesToProfile and then call Initialize,
    /// because Initialize fills Devices and DayTypeId. The import, filter, profile and export
    /// methods only loop over Devices, so before Initialize they do nothing. ImportOldProfiles and
    /// CreateFilters would also get a DayTypeId of 0.
    /// </summary>
    class NewProfiler
    {
        public enum Types
        {
            Unknown,
            Detectors,
            MeasurementStations
        }

        /// <summary>
        /// Shared by all instances and keyed by parameter type. The static constructor fills it
        /// once from the ProfilerParameters table.
        /// </summary>
        public static Dictionary<ProfilerParameters.ParameterTypes, ProfilerParameters> Parameters { get; private set; }

        /// <summary>
        /// Runs once, on first use of the class. The dictionary must exist before ImportParameters
        /// runs, because that method adds into it.
        /// </summary>
        static NewProfiler()
        {
            Parameters = new Dictionary<ProfilerParameters.ParameterTypes, ProfilerParameters>();
            ImportParameters();
        }

        /// <summary>
        /// Loads every parameter row. If the query returns null, nothing is loaded. Calling this
        /// again adds only ids that are still missing; entries already in Parameters are never
        /// refreshed.
        /// </summary>
        public static void ImportParameters()
        {
            string query = " SELECT ProfileId, Description, a, b, devAlpha, devBeta, devMeas FROM ProfilerParameters ";
            var db = new OmniaDatabaseLink();
            db.CommandType = CommandType.Text;

            using (DataTable res = db.ExecuteQuery(query))
            {
                if (res != null)
                {
                    foreach (DataRow row in res.Rows)
                    {
                        // Column 0 is cast straight to the enum, so an integer outside the defined
                        // members is still stored as its own key.
                        var id = (ProfilerParameters.ParameterTypes)Convert.ToInt32(row[0]);
                        string name = row[1].ToString();
                        // The index walks columns 2 to 6 in the order of the SELECT list, so any
                        // change to that column order must be made here as well.
                        int i = 2;
                        float a = Convert.ToSingle(row[i++]);
                        float b = Convert.ToSingle(row[i++]);
                        float devAlpha = Convert.ToSingle(row[i++]);
                        float devBeta = Convert.ToSingle(row[i++]);
                        float devMeas = Convert.ToSingle(row[i++]);

                        // When ids are duplicated, the first row read wins and later rows with the
                        // same id are ignored.
                        if (! Parameters.ContainsKey(id) )
                        {
                            // The constructor allocates the five-slot array that the property
                            // setters below write into.
                            var prop = new ProfilerParameters(id, name);
                            prop.A = a;
                            prop.B = b;
                            prop.DeviationAlpha = devAlpha;
                            prop.DeviationBeta = devBeta;
                            prop.DeviationMeasure = devMeas;

                            Parameters.Add(id, prop);
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// The window bounds. Imports use both bounds, while profile and prevision exports are
        /// keyed on TimeUpper alone.
        /// </summary>
        public DateTime TimeLower { get; private set; }
        public DateTime TimeUpper { get; private set; }
        /// <summary>
        /// Wherever it is passed on, it is divided by 60 with integer division.
        /// </summary>
        public int Interval { get; private set; }

        public int DayTypeId { get; private set; }
        public string DayTypeTag { get; private set; }

        /// <summary>
        /// Filled by the caller before Initialize. Only the types listed here get a device
        /// collection.
        /// </summary>
        public HashSet<GenericDevice.Types> DevicesToProfile { get; private set; }
        /// <summary>
        /// At most one collection per type. AddDevices creates the entries lazily.
        /// </summary>
        public Dictionary<GenericDevice.Types, GenericDevices> Devices { get; private set; }

        public NewProfiler( DateTime timeLower, DateTime timeUpper, int interval)
        {
            TimeLower = timeLower;
            TimeUpper = timeUpper;
            Interval = interval;

            DevicesToProfile = new HashSet<GenericDevice.Types>();
            Devices = new Dictionary<GenericDevice.Types, GenericDevices>();
        }

        /// <summary>
        /// Initializes the profiler:
        /// - gets the daytype of the time period
        /// - initializes all devices of the selected device types
        /// </summary>
        public int Initialize()
        {
            // The result is the sum of the counts returned by each collection's Initialize. Types
            // that AddDevices cannot create add nothing.
            int res = 0;

            int dayTypeId = 0;
            string dayTypeTag = string.Empty;

            // The day type comes from TimeLower only, so a window that crosses midnight is
            // classified by its start day.
            ComputeDayTypeId(TimeLower, out dayTypeId, out dayTypeTag);

            this.DayTypeId = dayTypeId;
            this.DayTypeTag = dayTypeTag;

            int count = 0;

            foreach (GenericDevice.Types type in DevicesToProfile)
            {
                GenericDevices curDevices = AddDevices(type);
                if (curDevices != null)
                {
                    // Integer division truncates, for example 900 becomes 15 and 90 becomes 1.
                    count = curDevices.Initialize(Interval / 60);
                    res += count;
                }
            }
            
            return res;
        }

        public void ImportMeasures()
        {
            // For each collection, measures are read over the whole window first, then profile
            // measures ending at TimeUpper are built from them.
            foreach (GenericDevices curDevice in Devices.Values)
            {
                curDevice.ImportMeasures(TimeLower, TimeUpper);
                curDevice.CreateProfileMeasures(TimeUpper, Interval / 60 );
            }
        }

        public void ImportPrevisions()
        {
            // Convert.ToInt32 rounds the fractional minutes, so a start such as 00:00:20 (0.33
            // minutes) also counts as midnight and skips previsions.
            int startMinute = Convert.ToInt32(TimeLower.TimeOfDay.TotalMinutes);
            if (startMinute == 0)
            {
                // no previsions at 00:00
                return;
            }

            foreach (GenericDevices curDevice in Devices.Values)
            {
                curDevice.ImportPrevisions( TimeLower, TimeUpper);
            }
        }

        public void ImportOldProfiles()
        {
            // Old profiles are matched on the day type computed in Initialize, then turned into
            // the collection's old profiles.
            foreach (GenericDevices curDevice in Devices.Values)
            {
                curDevice.ImportOldProfiles( TimeUpper, DayTypeId);
                curDevice.CreateOldProfiles();
            }
        }

        public int CreateFilters()
        {
            int res = 0;

            // The return value sums only the filter counts. The future prevision import for each
            // collection is keyed on TimeLower and the day type.
            foreach (GenericDevices curDevice in Devices.Values)
            {
                res += curDevice.CreateFilters();
                curDevice.ImportFuturePrevisionOldProfiles( TimeLower, DayTypeId);
            }

            return res;
        }

        public void ProfileData()
        {
            foreach (GenericDevices curDevice in Devices.Values)
            {
                curDevice.ProfileData();
            }
        }

        public int ExportData()
        {
            int res = 0;
            foreach (GenericDevices curDevice in Devices.Values)
            {
                // Profiles are always exported, and only these counts make up the return value.
                res += curDevice.ExportProfile(TimeUpper, DayTypeId);
            }            

            // no previsions if the day has started from midnight
            int startMinute = Convert.ToInt32(TimeLower.TimeOfDay.TotalMinutes);
            // Uses the same midnight rule as ImportPrevisions, so previsions are exported only
            // when they could have been imported.
            if (startMinute == 0)
            {
                return res;
            }

            foreach (GenericDevices curDevice in Devices.Values)
            {
                curDevice.ExportPrevisions(TimeUpper);
            }

            return res;
        }

        /// <summary>
        /// Gets the GenericDevices corresponding to a certain type. If it did not exist, insert it
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public GenericDevices AddDevices(GenericDevice.Types type)
        {
            // An existing entry is returned as is, so repeated calls for one type share one
            // collection.
            if (Devices.ContainsKey(type))
            {
                return Devices[type];
            }

            // A type with no case here leaves Devices unchanged, and the check below then returns
            // null.
            switch (type)
            {
                case GenericDevice.Types.Detector:
                    Devices.Add(type, new Detectors());
                    break;
                case GenericDevice.Types.MeasurementStation:
                    Devices.Add(type, new MeasurementStations());
                    break;
            }

            if (!Devices.ContainsKey(type))
            {
                return null;
            }

            return Devices[type];
        }

        /// <summary>
        /// Returns the minute of the day rounded down to a multiple of resolution/60, and seconds
        /// are ignored. For example, 08:47 with resolution 900 gives step 527 and 527 % 15 = 2, so
        /// the result is 525.
        /// </summary>
        public static int GetStepCode(TimeSpan time, int resolution)
        {
            int step = 0;
            step = time.Minutes + time.Hours * 60;
            int r = step % (resolution / 60);
            step = step - r;
            return step;
        }

        /// <summary>
        /// Turns a minute-of-day code back into a time, for example 525 gives 8 hours and 45
        /// minutes. A code of 1500 gives hour 25, which TimeSpan holds as 1 day and 1 hour.
        /// </summary>
        public static TimeSpan GetTimeSpan(int stepCode)
        {
            int hour = stepCode / 60;
            int min = stepCode - hour * 60;
            return new TimeSpan(hour, min, 0);
        }

        /// <summary>
        /// Computes the day type id of the passed timestamp. It takes care of holidays and schools's holidays
        /// 0 = unknown day type
        /// 1 = sunday
        /// 2 - 6 = monday - friday
        /// 7 = saturday
        /// 8 = holidays
        /// +10 if school is holiday
        /// </summary>
        /// <param name="timestamp"></param>
        /// <param name="dayTypeId"></param>
        /// <param name="dayTypeTag"></param>
        public static void ComputeDayTypeId(DateTime timestamp, out int dayTypeId, out string dayTypeTag)
        {
            // Both outputs are set first, so every early return leaves id 0 and an empty tag.
            dayTypeId = 0;
            dayTypeTag = string.Empty;

            DayOfWeek dayOfWeek = timestamp.DayOfWeek;

            // One link serves all four statements below.
            var db = new OmniaDatabaseLink();
            db.CommandType = CommandType.Text;
            // Verify if it is an holiday
            string query = " SELECT Day, Every_Year, Name FROM PS_CalendarHolidays WHERE (Day = "
                + OmniaDatabase.TimeToSQL(timestamp.Date) + " ) OR ( Every_Year = 1 AND  DATEPART(dy,Day) = DATEPART(dy,"
                + OmniaDatabase.TimeToSQL(timestamp.Date) + "))";

            using (DataTable res = db.ExecuteQuery(query))
            {
                if (res != null)
                {
                    // Any matching row makes the day a holiday. A row matches either on the exact
                    // date or, when it recurs every year, on the same day of the year.
                    if (res.Rows.Count > 0)
                    {
                        dayTypeId = (int)CalendarServices.DaysOfWeek.HOLIDAY;
                    }
                    else
                    {
                        // DayOfWeek counts Sunday as 0, so adding 1 gives Sunday 1 through
                        // Saturday 7, as in the numbering above.
                        dayTypeId = (int)dayOfWeek + 1;
                    }

                    // This switch sets the first letter of the tag.
                    switch ((CalendarServices.DaysOfWeek)dayTypeId)
                    {
                        case CalendarServices.DaysOfWeek.SUNDAY:
                            dayTypeTag += "U"; // U for sunday
                            break;

                        case CalendarServices.DaysOfWeek.MONDAY:
                            dayTypeTag += "M"; // M for Monday
                            break;

                        case CalendarServices.DaysOfWeek.TUESDAY:
                            dayTypeTag += "T"; // T for Tuesday
                            break;

                        case CalendarServices.DaysOfWeek.WEDNESDAY:
                            dayTypeTag += "W"; // W for Wednesday
                            break;

                        case CalendarServices.DaysOfWeek.THURSDAY:
                            dayTypeTag += "H"; // H for tHursday
                            break;

                        case CalendarServices.DaysOfWeek.FRIDAY:
                            dayTypeTag += "F"; // F for Friday
                            break;

                        case CalendarServices.DaysOfWeek.SATURDAY:
                            dayTypeTag += "S"; // S for Saturday
                            break;

                        case CalendarServices.DaysOfWeek.HOLIDAY:
                            dayTypeTag += "F";
                            break;
                    }

                }
                else
                {
                    return;
                }
            }

            // Replaces the calendar index with the TypeCode stored for it. The final id therefore
            // depends on this table, before the school offset is added.
            query = "SELECT TypeCode FROM PS_CalendarDayOfWeek WHERE DayID = " + dayTypeId.ToString();
            using (DataTable res = db.ExecuteQuery(query))
            {
                if (res != null)
                {
                    // Only the first column of the first row is read.
                    dayTypeId = Convert.ToInt32(res.Rows[0][0]);
                }
                else
                {
                    return;
                }
            }

            bool isHoliday = false;
            query = "SELECT Holiday_Start, Holiday_End, Every_Year, Name  FROM PS_CalendarSchools WHERE (Holiday_Start <= "
                + OmniaDatabase.TimeToSQL(timestamp.Date) + " AND Holiday_End >= " + OmniaDatabase.TimeToSQL(timestamp.Date) + ") OR ( Every_Year = 1 AND "
                + "DATEPART(dy,Holiday_Start) <= DATEPART(dy," + OmniaDatabase.TimeToSQL(timestamp.Date) + ") AND DATEPART(dy,Holiday_End) >= DATEPART(dy,"
                + OmniaDatabase.TimeToSQL(timestamp.Date) + ") )";

            // A school holiday matches either by its date range or, when it recurs every year, by
            // its day-of-year range.
            using (DataTable res = db.ExecuteQuery(query))
            {
                if (res != null)
                {
                    if (res.Rows.Count > 0)
                    {
                        // The +10 offset and the 'H' letter are applied together, which gives the
                        // id and the tag their school-holiday form.
                        dayTypeId += 10;
                        dayTypeTag += "H"; // H for School Holiday
                        isHoliday = true;
                    }
                }
                else
                {
                    return;
                }
            }

            // The second letter is 'N' when no school holiday was found.
            if (!isHoliday)
            {
                dayTypeTag += "N"; // N for Non-holiday
            }

            // The third and fourth letters are fixed, so every tag has four letters. For example,
            // a Monday outside school holidays gives "MNSN", the form that GetProfileDescription
            // reads.
            dayTypeTag += "SN"; // S for Sun, N for Normal

            // Inserts the row only when the id is absent. An existing row keeps its stored tag
            // even if the tag computed here differs.
            query = "IF NOT EXISTS (SELECT DayTypeID, DayTag FROM TM_DayTypes WHERE DayTypeID =" + dayTypeId.ToString()
                + ") " +
                "BEGIN " +
                " INSERT INTO TM_DayTypes (DayTypeID, DayTag) VALUES (" + dayTypeId.ToString() + ", '" + dayTypeTag + "') " +
                "END";
            db.ExecuteNonQuery(query, useTransaction: true);
        }

        /// <summary>
        /// Turns a four-letter day tag back into words. Any other length returns an empty string.
        /// </summary>
        public static string GetProfileDescription(string profileCode)
        {
            string res = "";

            var arr_char = profileCode.ToCharArray();
            // The en-US culture fixes the day-name order, so index 0 is Sunday.
            var ci = new System.Globalization.CultureInfo("en-US");

            if (arr_char.Length == 4)
            {
                string dayTypeDescr = "";
                switch (arr_char[0])
                {
                    case 'U':
                        dayTypeDescr = ci.DateTimeFormat.DayNames[0];
                        break;

                    case 'M':
                        dayTypeDescr = ci.DateTimeFormat.DayNames[1];
                        break;

                    case 'T':
                        dayTypeDescr = ci.DateTimeFormat.DayNames[2];
                        break;

                    case 'W':
                        dayTypeDescr = ci.DateTimeFormat.DayNames[3];
                        break;

                    case 'H':
                        dayTypeDescr = ci.DateTimeFormat.DayNames[4];
                        break;

                    case 'F':
                        dayTypeDescr = ci.DateTimeFormat.DayNames[5];
                        break;

                    case 'S':
                        dayTypeDescr = ci.DateTimeFormat.DayNames[6];
                        break;
                }

                string schoolDescr = "";
                // An unrecognised letter in any position leaves its part empty, but the separating
                // spaces are still added.
                switch (arr_char[1])
                {
                    case 'H':
                        schoolDescr = "Holiday";
                        break;

                    case 'N':
                        schoolDescr = "Scolastic";
                        break;
                }

                string sunDescr = "";
                switch (arr_char[2])
                {
                    case 'S':
                        sunDescr = "Sun";
                        break;
                }

                string offsetDescr = "";
                switch (arr_char[3])
                {
                    case 'N':
                        offsetDescr = "Normal";
                        break;
                }

                // For example, "MNSN" becomes "Monday Scolastic Sun Normal".
                res = dayTypeDescr + " " + schoolDescr + " " + sunDescr + " " + offsetDescr;
            }

            return res;
        }
    }

    /// <summary>
    /// Holds one set of filter parameters. The five named properties map to indices 0 to 4 of
    /// KalmanParameters.
    /// </summary>
    class ProfilerParameters
    {
        public enum ParameterTypes
        {
            Unknown,
            Vehicles,
            Speed,
            Occupancy
        }

        public ParameterTypes Id { get; private set; }
        public string Description { get; set; }
        /// <summary>
        /// The constructor allocates it with five slots. The getters return NaN if it is null.
        /// </summary>
        public float[] KalmanParameters { get; private set; }

        public float A
        {
            get
            {
                if (KalmanParameters != null)
                {
                    return this.KalmanParameters[0];
                }

                return float.NaN;
            }
            set
            {
                this.KalmanParameters[0] = value;
            }
        }

        public float B
        {
            get
            {
                if (KalmanParameters != null)
                {
                    return this.KalmanParameters[1];
                }

                return float.NaN;
            }
            set
            {
                this.KalmanParameters[1] = value;
            }
        }

        public float DeviationAlpha
        {
            get
            {
                if (KalmanParameters != null)
                {
                    return this.KalmanParameters[2];
                }

                return float.NaN;
            }
            set
            {
                this.KalmanParameters[2] = value;
            }
        }

        public float DeviationBeta
        {
            get
            {
                if (KalmanParameters != null)
                {
                    return this.KalmanParameters[3];
                }

                return float.NaN;
            }
            set
            {
                this.KalmanParameters[3] = value;
            }
        }

        public float DeviationMeasure
        {
            get
            {
                if (KalmanParameters != null)
                {
                    return this.KalmanParameters[4];
                }

                return float.NaN;
            }
            set
            {
                this.KalmanParameters[4] = value;
            }
        }

        /// <summary>
        /// The description is optional and defaults to null.
        /// </summary>
        public ProfilerParameters(ParameterTypes id, string description = null)
        {
            this.Id = id;
            this.Description = description;
            KalmanParameters = new float[5];
        }
    }
}
