/*
 * Static helpers that run raw SQL text through a new OmniaDatabaseLink on each call, returning a
 * DataTable for queries and a bool for commands; the analyzer treats a null DataTable as a missing
 * table.
 */
using Calrara.Server.Services;
using System.Data;

namespace SGPredictionAnalyzer
{
    public class OmniaDB
    {
        public static DataTable ExecuteQuery(string strSql, bool showError = true)
        {
            OmniaDatabaseLink odb = new OmniaDatabaseLink();
            odb.CommandType = CommandType.Text;
            return odb.ExecuteQuery(strSql);
        }
        public static bool ExecuteNonQuery(string strQuery)
        {
            OmniaDatabaseLink odb = new OmniaDatabaseLink();
            odb.CommandType = CommandType.Text;
            return odb.ExecuteNonQuery(strQuery, true);
        }
    }
}
