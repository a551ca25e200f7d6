/*
 * Opens and closes SQL Server connections for the Datex translator, rebuilding the connection
 * string from registry settings each time a connection is opened.
 */
using System;
using System.Data.SqlClient;
using System.Threading;
using Calrara.Server.Util;

namespace Calrara.Server.Controllers.V3.Datex
{
    internal class Utility
    {
        /// <summary>
        /// Reads four Global Settings keys on every call and decrypts the password with
        /// Security.Decrypt. The result uses SQL authentication with an explicit user and password.
        /// </summary>
        public static String ReloadConnectionString()
        {
            string server = (string)OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_SERVER");
            string dbName = (string)OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_NAME");
            string userName = (string)OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_USERNAME");
            string passwd = Security.Decrypt((string)OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_DATABASE_PASSWORD"));
            return "Data Source=" + server + ";Initial Catalog=" + dbName + ";Integrated Security=False;User ID=" + userName + ";Password=" + passwd + ";";
        }

        /// <summary>
        /// Closes only a connection that is open, returning true in that case. A closed connection,
        /// or an exception (which is logged), gives false.
        /// </summary>
        public static bool CloseDB(SqlConnection conn)
        {
            try
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                    return true;
                }
            }
            catch (SqlException e)
            {
                Logger.Instance.Debug("SqlException in [Utility][CloseDB]: " + e.Message);
            }
            catch (Exception e)
            {
                Logger.Instance.Debug("Exception in [Utility][CloseDB]: " + e.Message);
            }
            return false;
        }

        /// <summary>
        /// Makes up to three attempts and sleeps 5 seconds after each failure, including the last,
        /// so a lasting outage blocks for about 15 seconds. After three failures it returns the
        /// last connection constructed, unopened, or null if none was constructed. The callers
        /// shown dispose the connection with using.
        /// </summary>
        public static SqlConnection OpenDB()
        {
            SqlConnection sqlConnection = null;
            for (int attempt = 0; attempt < 3; attempt++)
            {
                try
                {
                    sqlConnection = new SqlConnection(ReloadConnectionString());
                    sqlConnection.Open();
                    return sqlConnection;
                }
                catch (SqlException e)
                {
                    Logger.Instance.Debug("SqlException in [Utility][OpenDB]: " + e.Message);
                    Thread.Sleep(5000);
                    continue;
                }
                catch (Exception e)
                {
                    Logger.Instance.Debug("Exception in [Utility][OpenDB]: " + e.Message);
                    Thread.Sleep(5000);
                    continue;
                }
            }
            return sqlConnection;
        }
    }
}
