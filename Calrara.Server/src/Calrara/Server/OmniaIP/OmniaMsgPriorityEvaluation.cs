/*
 * Holds one bus priority performance record for a controller and route and renders it as the text
 * of an INSERT into D_PriorityPerformances. The constructor stamps the message BusPriority /
 * PRIORITY_EVALUATION with zeroed routing, and the properties store the values. ToSqlQuery
 * combines those values with the inherited timestamp and writes NULL for any nullable field left
 * unset.
 */
using Calrara.Server.Database;

namespace Calrara.Server.OmniaIP
{
	public class OmniaMsgPriorityEvaluation : OmniaMsg
	{
		private int _controller_id;
		private int _route_id;
		private ushort _runs;
		private ushort? _average_waiting_time;
		private byte? _no_wait;
		private byte? _short_wait;
		private byte? _green_split;
		private byte? _average_random_waiting_time;
		private ushort? _arrival_time_adjustment;
		private ushort? _polling;
		public OmniaMsgPriorityEvaluation()
			: base()
		{
			bClass = eOmniaServerMsgType.BusPriority;
			bType = (byte)eOmniaServerMsgSubType.PRIORITY_EVALUATION;
			bAddresseeType = 0;
			bSenderType = 0;
			idAddressee = 0;
			idSender = 0;
		}
		public int ControllerId
		{
			get
			{
				return _controller_id;
			}
			set
			{
				_controller_id = value;
			}
		}
		public int RouteId
		{
			get
			{
				return _route_id;
			}
			set
			{
				_route_id = value;
			}
		}
		public ushort Runs
		{
			get
			{
				return _runs;
			}
			set
			{
				_runs = value;
			}
		}
		public ushort? AverageWaitingTime
		{
			get
			{
				return _average_waiting_time;
			}
			set
			{
				_average_waiting_time = value;
			}
		}
		public byte? NoWait
		{
			get
			{
				return _no_wait;
			}
			set
			{
				_no_wait = value;
			}
		}
		public byte? ShortWait
		{
			get
			{
				return _short_wait;
			}
			set
			{
				_short_wait = value;
			}
		}
		public byte? GreenSplit
		{
			get
			{
				return _green_split;
			}
			set
			{
				_green_split = value;
			}
		}
		public byte? AverageRandomWaitingTime
		{
			get
			{
				return _average_random_waiting_time;
			}
			set
			{
				_average_random_waiting_time = value;
			}
		}
		public ushort? ArrivalTimeAdjustment
		{
			get
			{
				return _arrival_time_adjustment;
			}
			set
			{
				_arrival_time_adjustment = value;
			}
		}
		public ushort? Polling
		{
			get
			{
				return _polling;
			}
			set
			{
				_polling = value;
			}
		}
		/// <summary>
		/// The values follow the column order, not the property order. AverageWaitingTime fills
		/// Waiting, AverageRandomWaitingTime fills Delay, ArrivalTimeAdjustment fills Correction
		/// and Polling fills Polling. RouteId is quoted and written into both RouteID and
		/// RouteExternalCode, and ArrivalTime is the inherited timestamp passed through
		/// OmniaDatabase.TimeToSQL.
		/// </summary>
		public string ToSqlQuery()
		{
			string query = @"
				INSERT INTO [D_PriorityPerformances]
					([ControllerID]
					,[RouteID]
					,[RouteExternalCode]
					,[ArrivalTime]
					,[Runs]
					,[Waiting]
					,[Delay]
					,[NoWait]
					,[ShortWait]
					,[GreenSplit]
					,[Correction]
					,[Polling])
				VALUES
					(" + _controller_id.ToString() + ",'" + _route_id.ToString() + "', '" + _route_id.ToString() + "', " + OmniaDatabase.TimeToSQL(timestamp) + "," + _runs.ToString() + "," + printSQLNULL(_average_waiting_time) + "," + printSQLNULL(_average_random_waiting_time) + "," +
				printSQLNULL(_no_wait) + "," + printSQLNULL(_short_wait) + "," + printSQLNULL(_green_split) + "," + printSQLNULL(_arrival_time_adjustment) + "," + printSQLNULL(_polling) + ")";
			return query;
		}
		/// <summary>
		/// Unset nullables arrive boxed as null and give NULL, while a set value uses its ToString,
		/// so a NoWait of 4 gives 4.
		/// </summary>
		private string printSQLNULL(object val)
		{
			string ret = "";
			if (val!=null)
			{
				ret = val.ToString();
			}
			else
			{
				ret = "NULL";
			}
			return ret;
		}
	}
}
