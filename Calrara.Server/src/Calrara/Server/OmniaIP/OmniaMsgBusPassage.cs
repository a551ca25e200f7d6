/*
 * Holds one bus priority request record and turns it into the text of a SQL INSERT for the
 * D_PriorityRequests table. The constructor stamps the message as BusPriority / PRIORITY_REQUEST
 * with zeroed sender and addressee. The properties simply read and write their backing fields.
 * ToSqlQuery combines those fields with the inherited timestamp to build the statement. Nullable
 * fields go through printSQLNULL, so an unset value becomes the SQL literal NULL instead of
 * leaving an empty slot between commas.
 */
using Calrara.Server.Database;

namespace Calrara.Server.OmniaIP
{
	public class OmniaMsgBusPassage : OmniaMsg
	{
		private int _controller_id;
		private int? _movement_id;
		private short? _signal_group_progress_id;
		private int _route_id;
		private ushort _trip;
		private ushort _vehicle;
		private ushort _weight;
		/// <summary>
		/// The nullable timing fields below may be left unset and are then written as NULL; the
		/// non-nullable numeric fields above always produce a number in the query.
		/// </summary>
		private short? _FirstArrivalPrediction;
		private short? _FirstPredictionAt;
		private short? _FirstGreenStart;
		private short? _FirstGreenEnd;
		private short? _CrossingGreenStart;
		private short? _CrossingGreenEnd;
		private short? _CrossingTime;
		private short? _CrossingConfirmation;
		private ushort? _waiting_time;
		private ushort _PredictionsNumber;
		private short? _ArrivalTimeAdjustment;
		private ushort? _PollingPeriod;
		private byte? _JumpAhead;
		private byte? _JumpBack;
		private bool _skip;
		/// <summary>
		/// Sender and addressee type and id are all zero, so only the class and subtype identify
		/// this message.
		/// </summary>
		public OmniaMsgBusPassage()
			: base()
		{
			bClass = eOmniaServerMsgType.BusPriority;
			bType = (byte)eOmniaServerMsgSubType.PRIORITY_REQUEST;
			bAddresseeType = 0;
			bSenderType = 0;
			idAddressee = 0;
			idSender = 0;
		}
		public bool Skip
		{
			get
			{
				return _skip;
			}
			set
			{
				_skip = value;
			}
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
		public int? MovementId
		{
			get
			{
				return _movement_id;
			}
			set
			{
				_movement_id = value;
			}
		}
		/// <summary>
		/// Backed by _signal_group_progress_id, which fills the SignalGroupProgressID column of the
		/// insert.
		/// </summary>
		public short? SignalGroupId
		{
			get
			{
				return _signal_group_progress_id;
			}
			set
			{
				_signal_group_progress_id = value;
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
		public ushort Trip
		{
			get
			{
				return _trip;
			}
			set
			{
				_trip = value;
			}
		}
		public ushort Vehicle
		{
			get
			{
				return _vehicle;
			}
			set
			{
				_vehicle = value;
			}
		}
		public ushort Weight
		{
			get
			{
				return _weight;
			}
			set
			{
				_weight = value;
			}
		}
		public short? FirstArrivalPrediction
		{
			get
			{
				return _FirstArrivalPrediction;
			}
			set
			{
				_FirstArrivalPrediction = value;
			}
		}
		public short? FirstPredictionAt
		{
			get
			{
				return _FirstPredictionAt;
			}
			set
			{
				_FirstPredictionAt = value;
			}
		}
		public short? FirstGreenStart
		{
			get
			{
				return _FirstGreenStart;
			}
			set
			{
				_FirstGreenStart = value;
			}
		}
		public short? FirstGreenEnd
		{
			get
			{
				return _FirstGreenEnd;
			}
			set
			{
				_FirstGreenEnd = value;
			}
		}
		public short? CrossingGreenStart
		{
			get
			{
				return _CrossingGreenStart;
			}
			set
			{
				_CrossingGreenStart = value;
			}
		}
		public short? CrossingGreenEnd
		{
			get
			{
				return _CrossingGreenEnd;
			}
			set
			{
				_CrossingGreenEnd = value;
			}
		}
		public short? CrossingTime
		{
			get
			{
				return _CrossingTime;
			}
			set
			{
				_CrossingTime = value;
			}
		}
		public short? CrossingConfirmation
		{
			get
			{
				return _CrossingConfirmation;
			}
			set
			{
				_CrossingConfirmation = value;
			}
		}
		public ushort? WaitingTime
		{
			get
			{
				return _waiting_time;
			}
			set
			{
				_waiting_time = value;
			}
		}
		public ushort PredictionsNumber
		{
			get
			{
				return _PredictionsNumber;
			}
			set
			{
				_PredictionsNumber = value;
			}
		}
		public short? ArrivalTimeAdjustment
		{
			get
			{
				return _ArrivalTimeAdjustment;
			}
			set
			{
				_ArrivalTimeAdjustment = value;
			}
		}
		public ushort? PollingPeriod
		{
			get
			{
				return _PollingPeriod;
			}
			set
			{
				_PollingPeriod = value;
			}
		}
		public byte? JumpAhead
		{
			get
			{
				return _JumpAhead;
			}
			set
			{
				_JumpAhead = value;
			}
		}
		public byte? JumpBack
		{
			get
			{
				return _JumpBack;
			}
			set
			{
				_JumpBack = value;
			}
		}
		/// <summary>
		/// The values are concatenated in the same order as the 23 listed columns, so adding or
		/// moving a column means editing both lists in step.
		/// </summary>
		public string ToSqlQuery()
		{
			// RouteId is written twice, into RouteID and RouteExternalCode. It is quoted as text,
			// as are Trip and Vehicle, while the other numbers are not. ArrivalTime is the
			// inherited timestamp passed through OmniaDatabase.TimeToSQL, not a field of this
			// class.
			string query = @"
				INSERT INTO [D_PriorityRequests]
					([ControllerID]
					,[MovementID]
					,[SignalGroupProgressID]
					,[RouteID]
					,[RouteExternalCode]
					,[Trip]
					,[Vehicle]
					,[Weight]
					,[ArrivalTime]
					,[FirstArrivalPrediction]
					,[FirstPredictionAt]
					,[FirstGreenStart]
					,[FirstGreenEnd]
					,[CrossingGreenStart]
					,[CrossingGreenEnd]
					,[CrossingTime]
					,[CrossingConfirmation]
					,[WaitingTime]
					,[PredictionsNumber]
					,[ArrivalTimeAdjustment]
					,[PollingPeriod]
					,[JumpAhead]
					,[JumpBack])
				VALUES
					(" + _controller_id.ToString() + "," + printSQLNULL(_movement_id) + "," + printSQLNULL(_signal_group_progress_id) + ",'" + _route_id.ToString() + "', '" + _route_id.ToString() + "','" + _trip.ToString() + "','" + _vehicle.ToString() + "'," + _weight.ToString() + ", " +
					OmniaDatabase.TimeToSQL(timestamp) + "," + printSQLNULL(_FirstArrivalPrediction) + "," +
				printSQLNULL(_FirstPredictionAt) + "," + printSQLNULL(_FirstGreenStart) + "," + printSQLNULL(_FirstGreenEnd) + "," + printSQLNULL(_CrossingGreenStart) + "," + printSQLNULL(_CrossingGreenEnd) + "," + printSQLNULL(_CrossingTime) + "," + printSQLNULL(_CrossingConfirmation) + "," + printSQLNULL(_waiting_time) + "," + _PredictionsNumber.ToString() + "," + printSQLNULL(_ArrivalTimeAdjustment) + "," + printSQLNULL(_PollingPeriod) + "," + printSQLNULL(_JumpAhead) + "," + printSQLNULL(_JumpBack) + ")";
			return query;
		}
		/// <summary>
		/// A nullable argument with no value arrives boxed as null and yields the text NULL; a set
		/// value uses its ToString. For example, a MovementId of 12 gives 12 and an unset one gives
		/// NULL.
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
