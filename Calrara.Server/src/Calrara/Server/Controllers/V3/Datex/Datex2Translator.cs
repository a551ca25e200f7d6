/*
 * Reads event data for the Datex translation from SQL Server through connections from
 * Utility.OpenDB. CountEventInstances returns how many event instances carry a given event code.
 * GetEventAttributes reads an instance's attribute rows and, on a second connection, looks up each
 * attribute's Datex name to build EventAttribute objects. Both methods print exceptions to the
 * console instead of throwing them.
 */
namespace Calrara.Server.Controllers.V3.Datex
{
	internal partial class Datex2Translator
	{
		// Counts the event instances
		public int CountEventInstances(string eventCode)
		{
			int counter = 0;

			try
			{
				// Count the event instances with the given event code
				System.Data.SqlClient.SqlConnection dbConnection = Utility.OpenDB();
				System.Data.SqlClient.SqlCommand sqlCommand = dbConnection.CreateCommand();
				sqlCommand.CommandText = "SELECT COUNT(eventInstanceId) AS Counter FROM D_EVT_EVENTINSTANCE WHERE eventCode= @eventCode";
				// A null event code is sent as DBNull, and with default ANSI_NULLS "eventCode =
				// NULL" matches no row, so the count is 0.
				sqlCommand.Parameters.AddWithValue("@eventCode", (object)eventCode ?? System.DBNull.Value);
				System.Data.SqlClient.SqlDataReader dataReader = sqlCommand.ExecuteReader();

				System.Data.SqlClient.SqlConnection dbConnection2 = Utility.OpenDB();

				// COUNT returns exactly one row, so this loop reads it once.
				while (dataReader.Read())
				{
					counter = System.Convert.ToInt32(dataReader["Counter"]);
				}
				dataReader.Close();
				Utility.CloseDB(dbConnection);
				Utility.CloseDB(dbConnection2);
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("Exception in [Datex2Translator][CountEventInstances]: " + e.Message);
			}

			// After an exception the caller still gets 0 unless the count had already been read.
			return counter;
		}

		// Get the eventInstance attribute list
		public System.Collections.ArrayList GetEventAttributes(string eventInstanceId)
		{
			System.Collections.ArrayList eventAttributeList = null;

			try
			{
				eventAttributeList = new System.Collections.ArrayList();

				// Get the attributes of the event instance
				System.Data.SqlClient.SqlConnection dbConnection = Utility.OpenDB();
				System.Data.SqlClient.SqlCommand sqlCommand = dbConnection.CreateCommand();
				sqlCommand.CommandText = "SELECT attributeId, unitId, value FROM D_EVT_ATTRIBUTE WHERE eventInstanceId=@eventInstanceId";
				sqlCommand.Parameters.AddWithValue("@eventInstanceId", (object)eventInstanceId ?? System.DBNull.Value);
				System.Data.SqlClient.SqlDataReader dataReader = sqlCommand.ExecuteReader();

				// A second connection is needed because the first stays busy while its reader is
				// open, and the name lookups must run during that loop.
				System.Data.SqlClient.SqlConnection dbConnection2 = Utility.OpenDB();
				System.Data.SqlClient.SqlCommand sqlCommand2 = dbConnection2.CreateCommand();

				try
				{
					while (dataReader.Read())
					{
						// Get the datex name
						sqlCommand2.CommandText = "SELECT datexAtt FROM S_EVTDD_ATTRIBUTES WHERE attributeId=" + System.Convert.ToInt32(dataReader["attributeId"]).ToString();
						System.Data.SqlClient.SqlDataReader dbReader2;
						dbReader2 = sqlCommand2.ExecuteReader();
						// An attribute with no matching name row is skipped.
						if (!dbReader2.Read())
						{
							dbReader2.Close();
							continue;
						}

						// Create new event attribute
						eventAttributeList.Add(new EventAttribute(System.Convert.ToInt32(dataReader["attributeId"]), 
							dbReader2["datexAtt"].ToString(), 
							dataReader["value"].ToString(), 
							dataReader["unitId"].ToString()));
						// This reader must be closed before the next ExecuteReader on the same
						// connection.
						dbReader2.Close();
					}
				}
				finally
				{
					// This runs even when a name lookup throws, so the reader and both connections
					// are released first.
					dataReader.Close();
					Utility.CloseDB(dbConnection);
					Utility.CloseDB(dbConnection2);
				}
			}
			catch (System.Exception e)
			{
				System.Console.WriteLine("Exception in [Datex2Translator][GetEventAttributes]: " + e.Message);
			}

			// After an exception this returns the attributes gathered up to that point, or an
			// empty list.
			return eventAttributeList;
		}
	}
}
