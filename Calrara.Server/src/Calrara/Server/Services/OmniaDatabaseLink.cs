/*
 * Runs SQL against one of the DataBase targets, building the connection string from registry
 * settings and opening a fresh SqlConnection for every call. Callers queue parameters with
 * AddParameter and then run one execute method. That method attaches the queued parameters, runs
 * the command and clears the queue in its finally block, whether or not the command succeeded. The
 * execute methods catch exceptions from the command and report failure as a false or null return.
 * Each call updates a static connected flag per database, shared by all instances, and query
 * errors are logged only while the database still answers a probe. CastSQL adds helpers that
 * format dates as SQL literals and read column values with zero or MinValue fallbacks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Calrara.Server.Util;
using System.Collections.Generic;

namespace Calrara.Server.Services
{
	/// <summary>
	/// OmniaDatabaseLink class provides methods for executing SQL commands
	/// </summary>
	public class OmniaDatabaseLink
	{

		#region Fields
		/// <summary>
		/// Filled by ReloadConnectionString from the settings of the selected database and joined
		/// into ConnectionString. The password field holds the value returned by Security.Decrypt.
		/// </summary>
		private string server;
		private string name;
		private string username;
		private string password;
		/// <summary>
		/// Chooses which registry keys ReloadConnectionString reads, and which slot of the static
		/// isConnected and lockerIsConnected arrays this instance updates.
		/// </summary>
		private DataBase database;

		/// <summary>
		/// Holds one reachability flag per DataBase value, indexed by (int)database and shared by
		/// every instance of the class. Indexing this way requires the enum values to run from 0
		/// without gaps.
		/// </summary>
		private static bool[] isConnected;
		/// <summary>
		/// Holds one lock object per database. Flag changes for one database therefore do not block
		/// threads working on another database.
		/// </summary>
		private static readonly object[] lockerIsConnected;
		#endregion

		// creates the lock object
		private readonly Object _locker = new Object();

		/// <summary>
		/// Sizes both static arrays to the number of DataBase values before any instance exists, so
		/// every index that (int)database can produce is allocated.
		/// </summary>
		static OmniaDatabaseLink()
		{
			Array dbsValues = Enum.GetValues(typeof(DataBase));

			isConnected = new bool[dbsValues.Length];
			lockerIsConnected = new Object[dbsValues.Length];

			for (int i = 0; i < dbsValues.Length; i++)
			{
				// Each flag starts as true. The first failure against an unreachable database then
				// flips the flag once and logs the single "lost" warning.
				isConnected[i] = true;
				lockerIsConnected[i] = new Object();
			}
		}

		#region Properties
		/// <summary>
		/// Connection string used to connect to the server
		/// </summary>
		public string ConnectionString { get; set; }

		/// <summary>
		/// CommandType
		/// </summary>
		public CommandType CommandType { get; set; }

		/// <summary>
		/// Parameters in query
		/// </summary>
		private ArrayList Parameters { get; set; }

		/// <summary>
		/// Timeout in seconds
		/// </summary>
		public int CommandTimeout { get; set; }

		/// <summary>
		/// Servername
		/// </summary>
		public string ServerName
		{
			// Returns the catalog name read for the selected database (the name field), not the
			// server field.
			get
			{
				return name;
			}
		}

		#endregion
		/// <summary>
		/// Add the last execution time
		/// </summary>
		DateTime lastRead = new DateTime(1970, 1, 1);

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public OmniaDatabaseLink()
		{
			InstanceOmniaDatabaseLink(DataBase.Omnia);
		}
		/// <summary>
		/// Constructor
		/// </summary>
		public OmniaDatabaseLink(DataBase db)
		{
			InstanceOmniaDatabaseLink(db);
		}
		
		#endregion

		/// <summary>
		/// Initialize instance
		/// </summary>
		/// <param name="db">DB name</param>
		private void InstanceOmniaDatabaseLink(DataBase db)
		{
			// Sets the defaults: a 30 s timeout and plain text commands. Both are properties that
			// callers may change before running a command.
			CommandTimeout = 30;
			CommandType = CommandType.Text;

			database = db;
			// The connection string must be built before any execute call. It is built here so
			// that every constructed instance is usable at once.
			ReloadConnectionString();

			lastRead = DateTime.Now;
			Parameters = new ArrayList();
		}

		/// <summary>
		/// ReloadConnectionString
		/// </summary>
		public void ReloadConnectionString()
		{															
			// A DataBase value with no case here leaves the four fields unchanged. On a new
			// instance they stay null, and the resulting connection string names no server.
			switch (database)
			{
				case DataBase.Omnia:
					server = (string)OmniaRegistry.Instance.GetKey("Global Settings", "DATABASE_SERVER");
					name = (string)OmniaRegistry.Instance.GetKey("Global Settings", "DATABASE_NAME");
					username = (string)OmniaRegistry.Instance.GetKey("Global Settings", "DATABASE_USERNAME");
					password = Security.Decrypt((string)OmniaRegistry.Instance.GetKey("Global Settings", "DATABASE_PASSWORD"));
					break;
				case DataBase.Mistic:
					server = (string)OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_SERVER");
					name = (string)OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_NAME");
					username = (string)OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_USERNAME");
					password = Security.Decrypt((string)OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_PASSWORD"));
					break;
			}
						
			// Uses SQL Server authentication with the username and password read above. Calling
			// this method again picks up changed registry settings without creating a new
			// instance.
			ConnectionString = "Data Source=" + server + ";Initial Catalog=" + name + ";Integrated Security=False;User ID=" + username + ";Password=" + password + ";";
		}

		/// <summary>
		/// Probes the database with "select 1" on its own connection. Any exception, whether from
		/// opening the connection or from the query, is turned into false, so the probe never
		/// throws.
		/// </summary>
		public bool VerifyConnection()
		{
			bool success = true;

			try
			{
				string strQuery = "select 1 as Result";

				using (SqlConnection serverCnx = new SqlConnection(ConnectionString))
				{
					serverCnx.Open();
					using (SqlCommand myCommand = new SqlCommand(strQuery, serverCnx))
					{
						// This 5 s limit applies only to the probe command. Opening the connection
						// still uses the timeout set by the connection string.
						myCommand.CommandTimeout = 5; // at least 5 s
						myCommand.CommandType = CommandType.Text;
						myCommand.ExecuteScalar();
					}
					serverCnx.Close();
				}
			}
			catch
			{
				success = false;
			}
			return success;
		}

		public bool IsConnected()
		{
			// Reads the shared flag without probing. The result reflects the last state recorded
			// by any instance for this database.
			int n = (int)database;
			return isConnected[n];
		}

		/// <summary>
		/// Called only after a command has failed. It returns false right away when the database is
		/// already marked lost, so an outage does not repeat the probe on every query. Otherwise it
		/// probes, and marks the database lost only if the probe fails. For example, while the
		/// database is down, the first failing query flips the flag, logs one warning and returns
		/// false. Later failures return false without probing. Callers log the query error only
		/// when this returns true.
		/// </summary>
		public bool CheckConnectionDBLost()
		{
			int n = (int)database;

			if (!isConnected[n])
				return isConnected[n];

			if (!VerifyConnection())
			{
				lock (lockerIsConnected[n])
				{
					// The flag is checked again inside the lock. When several threads fail at the
					// same moment, only the first one flips it and logs the warning.
					if (isConnected[n])
					{
						isConnected[n] = false;
						Logger.Instance.Warning(string.Format("Connection to '{0}' DB lost",database));
					}
				}
			}

			return isConnected[n];
		}

		/// <summary>
		/// Called after each successful command. It returns at once when the flag is already true,
		/// so the common case costs no probe. The extra VerifyConnection runs only on the first
		/// success after an outage.
		/// </summary>
		public void ConnectionDBRestabilished()
		{
			int n = (int)database;

			if (isConnected[n])
				return;

			if (VerifyConnection())
			{
				lock (lockerIsConnected[n])
				{
					// This second check under the lock means that only one thread logs the
					// "restabilished" message when several succeed together.
					if (!isConnected[n])
					{
						isConnected[n] = true;
						Logger.Instance.Info(string.Format("Connection to '{0}' DB restabilished", database));
					}
				}
			}
		}

		#region ExecuteScalar, ExecuteString, ExecuteQuery, ExecuteQueryForDataset, ExecuteNonQuery

		/// <summary>
		/// ExecuteScalar
		/// </summary>
		/// <param name="strQuery">SQL</param>
		/// <param name="iRet">Integer</param>
		/// <param name="defaultValue">Default value in case return is null</param>
		/// <returns><b>true</b> if success</returns>
		public bool ExecuteScalar(string strQuery, ref int iRet, int defaultValue = 0)
		{
			// The per-instance lock serializes the execute and AddParameter calls on one object.
			// Each call holds the lock only for its own duration, so a caller should add
			// parameters and execute from one thread.
			lock (_locker)
			{ 
				bool bRet = true;
				try
				{
					using (SqlConnection serverCnx = new SqlConnection(ConnectionString))
					{
						serverCnx.Open();
						using (SqlCommand myCommand = new SqlCommand(strQuery, serverCnx))
						{
							myCommand.CommandTimeout = CommandTimeout;
							myCommand.CommandType = CommandType;
							// Copies the queued parameters onto this command. The cast to
							// SqlParameter[] needs every queued item to be a SqlParameter, which
							// all the AddParameter overloads ensure.
							if (Parameters.Count > 0)
							{
								myCommand.Parameters.AddRange((SqlParameter[])Parameters.ToArray(typeof(SqlParameter)));
							}

							Object ret = myCommand.ExecuteScalar();
							// A null result, for example when no row is returned, yields
							// defaultValue. A DBNull value instead throws inside Convert.ToInt32
							// and is reported as failure. A bigint result of 42 becomes iRet = 42.
							if (ret != null)
							{
								iRet = Convert.ToInt32(ret);
							}
							else
							{
								iRet = defaultValue;
							}
						}
					}
					// Runs only after the command succeeded, so a database marked lost can be
					// marked reachable again.
					ConnectionDBRestabilished();
				}
				catch (Exception ex)
				{
					// Errors are logged only when the database still answers the probe. In that
					// case the query itself failed, rather than the connection.
					if (CheckConnectionDBLost())
					{
						Logger.Instance.Error("error executing the query " + strQuery.ToUpper());
						Logger.Instance.Error(ex.Message + "\n" + ex.StackTrace);
					}

					bRet = false;
				}
				finally
				{
					// Clearing in finally means that each set of queued parameters is used by one
					// execution only, whether it succeeded or failed.
					Parameters.Clear();
				}

				return bRet;
			}
		}

		/// <summary>
		/// Execute Scalar
		/// </summary>
		/// <param name="strQuery">SQL</param>
		/// <param name="iRet">String</param>
		/// <returns><b>true</b> if success</returns>
		public bool ExecuteString(string strQuery, ref string iRet)
		{
			lock (_locker)
			{
				bool success = true;
				try
				{
					using (SqlConnection serverCnx = new SqlConnection(ConnectionString))
					{
						serverCnx.Open();
						using (SqlCommand myCommand = new SqlCommand(strQuery, serverCnx))
						{
							myCommand.CommandTimeout = CommandTimeout;
							myCommand.CommandType = CommandType;
							if (Parameters.Count > 0)
							{
								myCommand.Parameters.AddRange((SqlParameter[])Parameters.ToArray(typeof(SqlParameter)));
							}
							Object ret = myCommand.ExecuteScalar();
							// When the result is null, iRet keeps the value the caller passed in.
							// A DBNull column value becomes an empty string through ToString.
							if (ret != null)
							{
								iRet = ret.ToString();
							}
						}
					}
					ConnectionDBRestabilished();
				}
				catch (Exception ex)
				{
					if (CheckConnectionDBLost())
					{
						Logger.Instance.Error("error executing the query " + strQuery.ToUpper());
						Logger.Instance.Error(ex.Message + "\n" + ex.StackTrace);
					}
					
					success = false;
				}
				finally
				{
					Parameters.Clear();
				}

				return success;
			}
		}

		#region AddParameter

		/// <summary>
		/// Add a parameter with direction, type and optional size
		/// </summary>
		/// <param name="paramName">Parameter name</param>
		/// <param name="paramValue">Parameter value</param>
		/// <param name="parameterDirection">Direction</param>
		/// <param name="type">SQL type</param>
		/// <param name="size">Size, if any</param>
		public void AddParameter(string paramName, object paramValue, ParameterDirection parameterDirection, SqlDbType type, int? size)
		{
			// Builds a parameter with an explicit direction and type. The size is set only when
			// given, so omitting it leaves the default size in place.
			lock (_locker)
			{
				SqlParameter param = new SqlParameter(paramName, paramValue);
				param.Direction = parameterDirection;
				if (size.HasValue)
				{
					param.Size = size.Value;
				}
				param.SqlDbType = type;
				Parameters.Add(param);
			}
		}

		/// <summary>
		/// Add a parameter with direction
		/// </summary>
		/// <param name="paramName">Parameter name</param>
		/// <param name="paramValue">Parameter value</param>
		/// <param name="parameterDirection">Direction</param>
		public void AddParameter(string paramName, object paramValue, ParameterDirection parameterDirection)
		{
			lock (_locker)
			{
				SqlParameter param = new SqlParameter(paramName, paramValue);
				param.Direction = parameterDirection;
				Parameters.Add(param);
			}
		}

		/// <summary>
		/// Add an input parameter
		/// </summary>
		/// <param name="paramName">Parameter name</param>
		/// <param name="paramValue">Parameter value</param>
		public void AddParameter(string paramName, object paramValue)
		{
			lock (_locker)
			{
				// Entering _locker again from the same thread is allowed by Monitor, so this
				// nested call does not block.
				AddParameter(paramName, paramValue, ParameterDirection.Input);
			}
		}

		/// <summary>
		/// Add a parameter with type and optional size; a null value is sent as DBNull
		/// </summary>
		/// <param name="paramName">Parameter name</param>
		/// <param name="paramValue">Parameter value</param>
		/// <param name="type">SQL type</param>
		/// <param name="size">Size, if any</param>
		public void AddParameter(string paramName, object paramValue, SqlDbType type, int? size = null)
		{
			lock (_locker)
			{
				SqlParameter param = null;
				if (size.HasValue)
				{
					param = new SqlParameter(paramName, type, size.Value);
				}
				else
				{
					param = new SqlParameter(paramName, type);
				}

				// A null value is replaced by DBNull.Value, so the parameter is sent as SQL NULL
				// rather than being left without a value.
				if (paramValue == null)
				{
					param.Value = DBNull.Value;
				}
				else
				{
					param.Value = paramValue;
				}

				try
				{
					Parameters.Add(param);
				}
				catch (Exception ex)
				{
					Logger.Instance.Error(ex.Message + "\n" + ex.StackTrace);
				}
			}
		}

		#endregion

		/// <summary>
		/// ExecuteQuery
		/// </summary>
		/// <param name="strQuery">SQL</param>
		/// <returns>DataTable</returns>
		public DataTable ExecuteQuery(string strQuery)
		{
			// Fills a DataSet and returns its first table. The result is null when any step fails,
			// including a statement that returns no result set, where Tables[0] throws.
			lock (_locker)
			{
				DataTable dt = null;

				bool success = true;
				try
				{
					using (SqlConnection serverCnx = new SqlConnection(ConnectionString))
					{
						serverCnx.Open();
						using (SqlCommand myCommand = new SqlCommand(strQuery, serverCnx))
						{
							myCommand.CommandTimeout = CommandTimeout;
							myCommand.CommandType = CommandType;
							if (Parameters.Count > 0)
							{
								myCommand.Parameters.AddRange((SqlParameter[])Parameters.ToArray(typeof(SqlParameter)));
							}


							using (SqlDataAdapter adapter = new SqlDataAdapter(myCommand))
							{
								using (DataSet DS = new DataSet())
								{
									adapter.Fill(DS);

									if (success)
									{
										dt = DS.Tables[0];
									}
								}
							}
						}
					}
					ConnectionDBRestabilished();
				}
				catch (Exception ex)
				{
					if (CheckConnectionDBLost())
					{
						Logger.Instance.Error("error executing the query " + strQuery.ToUpper());
						Logger.Instance.Error(ex.Message + "\n" + ex.StackTrace);
					}
					
					success = false;
				}
				finally
				{
					Parameters.Clear();
				}

				return dt;
			}
		}

		/// <summary>
		/// ExecuteQueryForDataset
		/// </summary>
		/// <param name="strQuery">SQL</param>
		/// <returns>DataSet</returns>
		public DataSet ExecuteQueryForDataset(string strQuery)
		{
			// Returns every result set the command produced as separate tables, or null on any
			// failure.
			lock (_locker)
			{
				DataSet ds = null;

				bool success = true;
				try
				{
					using (SqlConnection serverCnx = new SqlConnection(ConnectionString))
					{
						serverCnx.Open();
						using (SqlCommand myCommand = new SqlCommand(strQuery, serverCnx))
						{
							myCommand.CommandTimeout = CommandTimeout;
							myCommand.CommandType = CommandType;
							if (Parameters.Count > 0)
							{
								myCommand.Parameters.AddRange((SqlParameter[])Parameters.ToArray(typeof(SqlParameter)));
							}


							using (SqlDataAdapter adapter = new SqlDataAdapter(myCommand))
							{
								using (DataSet DS = new DataSet())
								{
									adapter.Fill(DS);

									if (success)
									{
										ds = DS;
									}
								}
							}
						}
					}
					ConnectionDBRestabilished();
				}
				catch (Exception ex)
				{
					if (CheckConnectionDBLost())
					{
						Logger.Instance.Error("error executing the query " + strQuery.ToUpper());
						Logger.Instance.Error(ex.Message + "\n" + ex.StackTrace);
					}

					success = false;
				}
				finally
				{
					Parameters.Clear();
				}

				return ds;
			}
		}

		/// <summary>
		/// ExecuteNonQuery
		/// </summary>
		/// <param name="strQuery">SQL</param>
		/// <param name="logerror">Log error if not successful; default true</param>
		/// <param name="useTransaction">Run the command inside a transaction; default false</param>
		/// <returns><b>true</b> if success</returns>
		public bool ExecuteNonQuery(string strQuery, bool logerror = true, bool useTransaction = false)
		{
			lock (_locker)
			{
				var bRet = true;
				try
				{
					using (var serverCnx = new SqlConnection(ConnectionString))
					{
						serverCnx.Open();
						// When useTransaction is false, the transaction variable is null. The
						// using statement and the SqlCommand constructor both accept null, so the
						// command runs without a transaction.
						using (var transaction = useTransaction ? serverCnx.BeginTransaction() : null)
						using (var myCommand = new SqlCommand(strQuery, serverCnx, transaction))
						{
							myCommand.CommandTimeout = CommandTimeout;
							myCommand.CommandType = CommandType;
							if (Parameters.Count > 0)
							{
								myCommand.Parameters.AddRange((SqlParameter[])Parameters.ToArray(typeof(SqlParameter)));
							}

							myCommand.ExecuteNonQuery();
							// The commit runs only after ExecuteNonQuery returns. If the command
							// throws, the transaction is disposed uncommitted and its work is
							// rolled back.
							transaction?.Commit();
						}
					}
					ConnectionDBRestabilished();
				}
				catch (Exception ex)
				{
					if (CheckConnectionDBLost())
					{
						Logger.Instance.Error("error executing the query " + strQuery.ToUpper());
						Logger.Instance.Error(ex.Message + "\n" + ex.StackTrace);
					}

					bRet = false;
				}
				finally
				{
					Parameters.Clear();
				}

				return bRet;
			}
		}

		/// <summary>
		/// Fast bulk insert the specified datatable in the corresponding table in the database. 
		/// </summary>
		/// <param name="dt">The datatable with records to insert</param>
		/// <returns>True if insertion successfull, false otherwise</returns>
		public bool BulkCopy(DataTable dt)
		{
			lock (_locker)
			{
				bool bRet = false;
				// Copies every row of dt into the server table whose name matches dt.TableName,
				// using CommandTimeout as the bulk copy timeout. It returns false when opening the
				// connection or writing fails.
				using (SqlConnection serverCnx = new SqlConnection(ConnectionString))
				{
					try
					{
						serverCnx.Open();
						using (SqlBulkCopy copy = new SqlBulkCopy(serverCnx))
						{
							copy.BulkCopyTimeout = CommandTimeout;
							copy.DestinationTableName = dt.TableName;
							copy.WriteToServer(dt);
							bRet = true;

						}
						ConnectionDBRestabilished();
					}
					catch (Exception ex)
					{
						if (CheckConnectionDBLost())
						{
							Logger.Instance.Error("Bulk insert failed on table [" + dt.TableName + "] : " + ex.Message);
						}
						
						bRet = false;
					}
					finally
					{
						// No parameters are used here. Clearing the queue still discards any
						// parameters added before this call, so they are not sent with the next
						// command.
						Parameters.Clear();
					}
				}

				return bRet;
			}
		}

		/// <summary>
		/// Create a datatable from a description in the form of "TableName(DATATYPE FieldName1, DATATYPE FieldName2, ...)"
		/// </summary>
		/// <param name="strTableDescr">table descriptor</param>
		/// <returns>Datatable or null if descriptor is not well formed</returns>
		public static DataTable MakeDataTable(string strTableDescr)
		{

			// Splits the descriptor on parentheses, commas and spaces, dropping empty pieces, and
			// reads the pieces as the table name followed by type and name pairs. For example,
			// "Counts(int Id, datetime Ts)" gives ["Counts","int","Id","datetime","Ts"]. That
			// produces table Counts with an Int32 column Id and a DateTime column Ts.
			char[] delims = { '(', ')', ',',' ' };
			string[] parts = strTableDescr.Split(delims, StringSplitOptions.RemoveEmptyEntries);

			// At least a table name plus one type and name pair is needed. Anything shorter
			// returns null instead of a table with no columns.
			if (parts.Length < 3)
				return null;

			DataTable dt = new DataTable(parts[0]);
			
			// The loop steps two pieces at a time and stops when no name follows a type. A
			// trailing type word with no column name is ignored.
			for (int i = 1; i + 1 <parts.Length; i+=2)
			{
				DataColumn dc = new DataColumn();
				// Type words are compared in lower case, so "INT" and "Int" both match.
				switch (parts[i].ToLower())
				{
					case "long":
					case "int64":
					case "bigint":
						dc.DataType = Type.GetType("System.Int64");
						break;
					case "int":
					case "int32":
						dc.DataType = Type.GetType("System.Int32");
						break;
					case "int16":
					case "short":
					case "smallint":
						dc.DataType = Type.GetType("System.Int16");
						break;
					case "byte":
					case "tinyint":
						dc.DataType = Type.GetType("System.Byte");
						break;
					case "bool":
					case "boolean":
					case "bit":
						dc.DataType = Type.GetType("System.Boolean");
						break;
					case "real":
					case "single":
						dc.DataType = Type.GetType("System.Single");
						break;
					case "double":
						dc.DataType = Type.GetType("System.Double");
						break;
					case "string":
					case "varchar":
					case "nvarchar":
						dc.DataType = Type.GetType("System.String");
						break;
					case "datetime":
						dc.DataType = Type.GetType("System.DateTime");
						break;
					default:
						// An unknown type word aborts the whole table and throws. The offending
						// word is passed as the exception's parameter name.
						throw new ArgumentException("column type not supported", parts[i]);
				}
				dc.ColumnName = parts[i+1];
				dt.Columns.Add(dc);
			}

			return dt;
		}

		#endregion

		#region Execute many instructions

		/// <summary>
		/// ExecuteQueryWithPrepare
		/// </summary>
		/// <param name="strQuery">SQL</param>
		/// <returns>DataTable</returns>
		public DataTable ExecuteQueryWithPrepare(string strQuery)
		{
			lock (_locker)
			{
				DataTable dt = null;

				bool success = true;
				try
				{
					using (SqlConnection serverCnx = new SqlConnection(ConnectionString))
					{
						serverCnx.Open();
						using (SqlCommand myCommand = new SqlCommand(strQuery, serverCnx))
						{
							myCommand.CommandTimeout = CommandTimeout;
							myCommand.CommandType = CommandType;
							if (Parameters.Count > 0)
							{
								myCommand.Parameters.AddRange((SqlParameter[])Parameters.ToArray(typeof(SqlParameter)));
							}

							// Prepare sends the statement to the server before it runs. SqlCommand
							// requires variable-length parameters to have an explicit Size for
							// this, so use an AddParameter overload that sets one.
							myCommand.Prepare();

							using (SqlDataAdapter adapter = new SqlDataAdapter(myCommand))
							{
								using (DataSet DS = new DataSet())
								{
									adapter.Fill(DS);

									if (success)
									{
										dt = DS.Tables[0];
									}
								}
							}
						}
					}
					ConnectionDBRestabilished();
				}
				catch (Exception ex)
				{
					if (CheckConnectionDBLost())
					{
						Logger.Instance.Error("error executing the query " + strQuery.ToUpper());
						Logger.Instance.Error(ex.Message + "\n" + ex.StackTrace);
					}

					success = false;
				}
				finally
				{
					Parameters.Clear();
				}

				return dt;
			}
		}

		/// <summary>
		/// ExecuteNonQuery
		/// </summary>
		/// <param name="strQuery">SQL</param>
		/// <returns><b>true</b> if success</returns>
		public bool ExecuteNonQueryWithPrepare(string strQuery)
		{
			lock (_locker)
			{
				bool bRet = true;
				try
				{
					using (SqlConnection serverCnx = new SqlConnection(ConnectionString))
					{
						serverCnx.Open();
						using (SqlCommand myCommand = new SqlCommand(strQuery, serverCnx))
						{
							myCommand.CommandTimeout = CommandTimeout;
							myCommand.CommandType = CommandType;
							if (Parameters.Count > 0)
							{
								myCommand.Parameters.AddRange((SqlParameter[])Parameters.ToArray(typeof(SqlParameter)));
							}

							myCommand.Prepare();

							myCommand.ExecuteNonQuery();
						}
					}
					ConnectionDBRestabilished();
				}
				catch (Exception ex)
				{
					if (CheckConnectionDBLost())
					{
						Logger.Instance.Error("error executing the query " + strQuery.ToUpper());
						Logger.Instance.Error(ex.Message + "\n" + ex.StackTrace);
					}
					
					bRet = false;
				}
				finally
				{
					Parameters.Clear();
				}

				return bRet;
			}
		}

		#endregion

		#region Get Data

		/// <summary>
		/// Get the code of the controller
		/// </summary>
		/// <param name="controllerId"></param>
		/// <returns>string with current code</returns>
		public string GetControllerExternalCodeFromControllerId(int controllerId)
		{
			string code = null;
			try
			{
				// This value stays set on the instance after the method returns, so later calls
				// also run as text unless changed.
				CommandType = CommandType.Text;

				AddParameter("@ControllerID", controllerId);
				var stQuery = "SELECT ExternalCode FROM Controllers WHERE ControllerID = @ControllerID";

				// Returns the first row's ExternalCode. The result is null when no row matches,
				// the value is DBNull or the query fails.
				using (DataTable dt = ExecuteQuery(stQuery))
				{
					if ((dt != null) && (dt.Rows.Count > 0))
					{
						var row = dt.Rows[0];
						if (row["ExternalCode"] != DBNull.Value)
						{
							code = row["ExternalCode"].ToString();
						}
					}
				}
			}
			catch{ }
			return code;
		}
		#endregion

		#region Prepare and output parameters

		public bool ExecuteNonQueryWithPrepareAndOutputParameters(string strQuery, ref Dictionary<string, object> vParameters)
		{
			lock (_locker)
			{
				var bRet = true;
				try
				{
					using (var serverCnx = new SqlConnection(ConnectionString))
					{
						serverCnx.Open();
						using (SqlCommand myCommand = new SqlCommand(strQuery, serverCnx))
						{
							myCommand.CommandTimeout = CommandTimeout;
							myCommand.CommandType = CommandType;
							if (Parameters.Count > 0)
							{
								myCommand.Parameters.AddRange((SqlParameter[])Parameters.ToArray(typeof(SqlParameter)));
							}

							// Parameters whose values are to be read back must already be queued
							// through AddParameter, with an Output or InputOutput direction.
							myCommand.Prepare();

							myCommand.ExecuteNonQuery();

							// Each key in vParameters names a parameter to read after execution.
							// The dictionary is replaced by a new one holding the values the
							// server returned. For example, after queuing "@NewId" as Output and
							// passing {"@NewId": null}, the caller gets back {"@NewId": <value set
							// by the statement>}. A key that matches no queued parameter throws,
							// and the call returns false with vParameters unchanged.
							if (vParameters != null)
							{
								Dictionary<string, object> v = new Dictionary<string, object>();
								foreach (var p in vParameters)
								{
									var key = p.Key;
									object value = myCommand.Parameters[key].Value;
									v.Add(key, value);
								}
								vParameters = v;
							}
						}
					}
					ConnectionDBRestabilished();
				}
				catch (Exception ex)
				{
					if (CheckConnectionDBLost())
					{
						Logger.Instance.Error("error executing the query " + strQuery.ToUpper());
						Logger.Instance.Error(ex.Message + "\n" + ex.StackTrace);
					}
					
					bRet = false;
				}
				finally
				{
					Parameters.Clear();
				}

				return bRet;
			}
		}

		#endregion

		#region ExecuteScalar, ExecuteString, ExecuteQuery, ExecuteQueryForDataset, ExecuteNonQuery
		/// <summary>
		/// ExecuteScalar
		/// </summary>
		/// <param name="strQuery">SQL</param>
		/// <param name="result">object</param>
		/// <returns><b>true</b> if success</returns>
		public bool ExecuteScalarObj(string strQuery, ref object result)
		{
			lock (_locker)
			{
				bool bRet = true;
				try
				{
					using (SqlConnection serverCnx = new SqlConnection(ConnectionString))
					{
						serverCnx.Open();
						using (SqlCommand myCommand = new SqlCommand(strQuery, serverCnx))
						{
							myCommand.CommandTimeout = CommandTimeout;
							myCommand.CommandType = CommandType;
							if (Parameters.Count > 0)
							{
								myCommand.Parameters.AddRange((SqlParameter[])Parameters.ToArray(typeof(SqlParameter)));
							}

							// Returns the raw scalar: null when there are no rows, DBNull for a
							// NULL value, or otherwise the column value in its own type.
							result = myCommand.ExecuteScalar();
						}
					}
					ConnectionDBRestabilished();
				}
				catch (Exception ex)
				{
					if (CheckConnectionDBLost())
					{
						Logger.Instance.Error("error executing the query " + strQuery.ToUpper());
						Logger.Instance.Error(ex.Message + "\n" + ex.StackTrace);
					}
					

					// Result is forced to null on failure, so the caller never sees a value left
					// over from the previous call.
					result = null;
					bRet = false;
				}
				finally
				{
					Parameters.Clear();
				}

				return bRet;
			}
		}
		#endregion


		#region Get controller Id from controller code

		public int GetControllerId(string controllerCode)
		{
			int Id = -1;
			try
			{
				CommandType = CommandType.Text;

				DataTable dtControler = null;
				// A null code is sent as DBNull through the cast to object, so no null value
				// reaches SqlParameter.
				AddParameter("@ExternalCode", (object)controllerCode ?? DBNull.Value);
				string strQuery = @"
					SELECT
					ControllerID
					FROM Controllers WHERE ExternalCode = @ExternalCode";
				dtControler = ExecuteQuery(strQuery);

				if (dtControler != null && dtControler.Rows.Count > 0)
				{
					// Parses the first matching ID through its string form. When there is no
					// match, an unparsable value or any exception, the method returns -1.
					Id = int.Parse(dtControler.Rows[0]["ControllerID"].ToString());
				}
			}
			catch
			{
				Id = -1;
			}
			return Id;
		}

		#endregion

	} // class

	public static class CastSQL
	{
		public static string ToSQL(this DateTime t)
		{
			// DateTime.MinValue is treated as "no value" and becomes the bare word NULL. Other
			// dates become a quoted literal with milliseconds, formatted with the invariant
			// culture so that local settings cannot change it.
			if (t == DateTime.MinValue)
				return "NULL";
			return "'" + t.ToString("yyyy-MM-ddTHH:mm:ss.fff", System.Globalization.CultureInfo.InvariantCulture) + "'";
		}
		
		/// <summary>
        /// Cast SQL int to int
        /// </summary>
        /// <param name="sqlobject">SQL int value</param>
        /// <returns>int value</returns>
        public static int SqlToInt(this object sqlobject)
        {
            int val = 0;

            try
            {
                // Convert.ToInt32 rounds numbers half to even, so 12.5 gives 12 and 13.5 gives 14.
                // Null gives 0, and DBNull or an unparsable string throws and falls back to 0.
                val = Convert.ToInt32(sqlobject);
            }
            catch { }

            return val;
        }

        public static float SqlToFloat(this object sqlobject)
        {
            float val = 0;

            try
            {
                // Null gives 0, and DBNull or any value that cannot be converted also yields 0. A
                // stored 0 therefore cannot be told apart from a missing one.
                val = Convert.ToSingle(sqlobject);
            }
            catch { }

            return val;
        }

        public static DateTime SqlToDateTime(this object sqlobject)
        {
            DateTime val = DateTime.MinValue;

            try
            {
                // Only a boxed DateTime succeeds. Null or DBNull fails the unboxing and returns
                // MinValue, which ToSQL turns back into NULL.
                val = (DateTime)sqlobject;
            }
            catch { }

            return val;
        }
	}
}
