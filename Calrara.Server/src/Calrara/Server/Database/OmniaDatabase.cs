using System;
using System.Data;
using System.Globalization;
using Calrara.Server.Services;
using Calrara.Server.Util;

namespace Calrara.Server.Database
{
	/// <summary>
	/// The server's shared link to the Omnia database (Global Settings DATABASE_* keys): SQL
	/// execution for the tasks, the feedback write settings and the measure inserts.
	/// The settings are read from SystemVariables ([KEY], [VALUE]) when the database answers,
	/// otherwise they keep their defaults.
	/// </summary>
	public partial class OmniaDatabase
	{
		private static readonly object instanceLock = new object();
		private static OmniaDatabase instance;

		private readonly OmniaDatabaseLink link = new OmniaDatabaseLink();

		public static OmniaDatabase Instance
		{
			get
			{
				lock (instanceLock)
				{
					if (instance == null)
					{
						instance = new OmniaDatabase();
					}
					return instance;
				}
			}
		}

		private OmniaDatabase()
		{
			// One query for all settings, so a lost database costs a single connection timeout.
			DataTable dt = link.ExecuteQuery("select [KEY], [VALUE] from SystemVariables where [KEY] in ('BulkInsertPeriod', 'SignalDiagramWritePeriod', 'SignalDiagramMaxWait', 'SignalWritePeriodPerController', 'MisticUrl', 'EmpathMessageManagerUrl')");
			BulkInsertPeriod = ReadSetting(dt, "BulkInsertPeriod", 0);
			SignalDiagramWritePeriod = ReadSetting(dt, "SignalDiagramWritePeriod", 60);
			SignalDiagramMaxWait = ReadSetting(dt, "SignalDiagramMaxWait", 5);
			SignalWritePeriodPerController = ReadSetting(dt, "SignalWritePeriodPerController", 60);
			string mistic = (string)OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_SERVER") ?? "http://localhost/mistic/misticserver";
			MisticUrl = ReadSetting(dt, "MisticUrl", mistic.TrimEnd('/') + "/");
			EmpathMessageManagerUrl = ReadSetting(dt, "EmpathMessageManagerUrl", "http://localhost/");
		}

		/// <summary>Seconds between bulk copies of feedback rows; 0 writes each row at once</summary>
		public int BulkInsertPeriod { get; set; }

		/// <summary>Seconds after which an unchanged signal/detector state is written again</summary>
		public int SignalDiagramWritePeriod { get; set; }

		/// <summary>Seconds a late signal diagram message is waited for</summary>
		public int SignalDiagramMaxWait { get; set; }

		/// <summary>Seconds after which a controller's whole signal picture is written again</summary>
		public int SignalWritePeriodPerController { get; set; }

		public string MisticUrl { get; set; }

		public string EmpathMessageManagerUrl { get; set; }

		private static string ReadSetting(DataTable dt, string key, string defaultValue)
		{
			if (dt != null)
				foreach (DataRow row in dt.Rows)
					if (key.Equals(row[0] as string, StringComparison.OrdinalIgnoreCase) && row[1] != DBNull.Value)
						return row[1].ToString();
			return defaultValue;
		}

		private static int ReadSetting(DataTable dt, string key, int defaultValue)
		{
			int value;
			return int.TryParse(ReadSetting(dt, key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		/// <summary>
		/// Executes a statement; the link logs the failure unless the database is lost
		/// </summary>
		public bool ExecSQL(string strQuery, bool logError)
		{
			return link.ExecuteNonQuery(strQuery, logError);
		}

		/// <summary>
		/// Runs a query, null on failure
		/// </summary>
		public DataTable Select(string strQuery)
		{
			return link.ExecuteQuery(strQuery);
		}

		public bool IsConnected()
		{
			return link.IsConnected();
		}

		public bool BulkCopy(DataTable dt)
		{
			return link.BulkCopy(dt);
		}

		public static DataTable MakeDataTable(string strTableDescr)
		{
			return OmniaDatabaseLink.MakeDataTable(strTableDescr);
		}

		/// <summary>SQL literal of a time to the second, e.g. '2000-01-02T03:04:05'</summary>
		public static string TimeToSQL(DateTime t)
		{
			return "'" + t.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) + "'";
		}

		/// <summary>SQL literal of a time to the millisecond, e.g. '2000-01-02T03:04:05.006'</summary>
		public static string TimeToSQL_ms(DateTime t)
		{
			return t.ToSQL();
		}

		/// <summary>
		/// Vehicle class of a detector's class parameter set and progress, 0 if none
		/// </summary>
		public int GetClassID(int parameterID, int progressID)
		{
			int classID = 0;
			OmniaDatabaseLink link = new OmniaDatabaseLink();
			link.AddParameter("@ParameterID", parameterID, SqlDbType.Int);
			link.AddParameter("@ProgressID", progressID, SqlDbType.Int);
			link.ExecuteScalar("select ClassID from CD_Classes where ParameterID=@ParameterID and ProgressID=@ProgressID", ref classID);
			return classID;
		}

		/// <summary>
		/// Stores one detector measure (and its vehicle length when given)
		/// </summary>
		public bool SaveMeasure(int detectorID, DateTime timestamp, short vehicles, float occupancy, float speed, float accuracy, float gap, float headway, float length)
		{
			OmniaDatabaseLink link = new OmniaDatabaseLink();
			link.AddParameter("@DetectorID", detectorID, SqlDbType.Int);
			link.AddParameter("@Timestamp", timestamp, SqlDbType.DateTime);
			link.AddParameter("@Vehicles", vehicles, SqlDbType.SmallInt);
			link.AddParameter("@Speed", speed, SqlDbType.Real);
			link.AddParameter("@Occupancy", occupancy, SqlDbType.Real);
			link.AddParameter("@Accuracy", accuracy, SqlDbType.Real);
			link.AddParameter("@Gap", gap, SqlDbType.Real);
			link.AddParameter("@Headway", headway, SqlDbType.Real);
			bool ok = link.ExecuteNonQuery("insert into TM_DetectorMeasures (DetectorID, Timestamp, Vehicles, Speed, Occupancy, Accuracy, Gap, Headway) values (@DetectorID, @Timestamp, @Vehicles, @Speed, @Occupancy, @Accuracy, @Gap, @Headway)");
			if (ok && length > 0)
			{
				link.AddParameter("@DetectorID", detectorID, SqlDbType.Int);
				link.AddParameter("@Timestamp", timestamp, SqlDbType.DateTime);
				link.AddParameter("@Length", length, SqlDbType.Real);
				ok = link.ExecuteNonQuery("insert into TM_DetectorAVCMeasures (DetectorID, Timestamp, Length) values (@DetectorID, @Timestamp, @Length)");
			}
			return ok;
		}

		/// <summary>
		/// Stores the count and speed of one vehicle class
		/// </summary>
		public bool SaveClassMeasure(int detectorID, DateTime timestamp, int classID, short counts, int speed)
		{
			OmniaDatabaseLink link = new OmniaDatabaseLink();
			link.AddParameter("@DetectorID", detectorID, SqlDbType.Int);
			link.AddParameter("@Timestamp", timestamp, SqlDbType.DateTime);
			link.AddParameter("@ClassID", classID, SqlDbType.Int);
			link.AddParameter("@Counts", counts, SqlDbType.SmallInt);
			link.AddParameter("@Speed", speed, SqlDbType.Int);
			return link.ExecuteNonQuery("insert into CD_DetectorMeasures (DetectorID, Timestamp, ClassID, Counts, Speed) values (@DetectorID, @Timestamp, @ClassID, @Counts, @Speed)");
		}
	}
}
