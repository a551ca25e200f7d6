/*
 * Runs as a service that refreshes status summaries in the Omnia database every 30 seconds. It
 * executes a stored procedure for controllers and works out a condition for each variable message
 * sign panel. StartService starts the UpdateDiagnostics loop. StopService clears _isAlive and
 * increments _runId, so the running loop ends after its current delay. For panels, it reads the
 * displayed messages and the open queue messages from the Mistic database, rates each panel as
 * normal, warning or error, and writes the result into Omnia, matched by panel GUID.
 */
using Calrara.Server.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.ServiceProcess;
using System.Threading.Tasks;

namespace Calrara.Server.Services
{
	class OmniaDiagnosticService : OmniaService
	{
		#region Properties

		public bool IsAlive
		{ get { return _isAlive; } }
		bool _isAlive = true;
		/// <summary>
		/// Generation counter for the polling loop; each stop increments it, so a loop started
		/// earlier sees a mismatch and exits even if the service is restarted within the 30-second
		/// delay.
		/// </summary>
		int _runId = 0;
		private System.ComponentModel.IContainer components = null;
		#endregion


		public OmniaDiagnosticService()
		{
			InitializeComponent();
		}


		protected override void StartService()
		{
			_isAlive = true;
			UpdateDiagnostics();
		}

		protected override void StopService()
		{
			_isAlive = false;
			_runId++;
		}

		/// <summary>
		/// Being async void, the first call runs synchronously up to the first await, so
		/// StartService returns only after the first refresh; later rounds run as continuations.
		/// Both update methods catch their own exceptions, so a failed round does not end the loop.
		/// </summary>
		public async void  UpdateDiagnostics()
		{
			// Captures the generation at start: after a Stop and a new Start, _runId differs from
			// this copy, so only the newest loop keeps running.
			int runId = _runId;
			while (_isAlive && runId == _runId)
			{
				Logger.Instance.Debug(this.ToString()+". UpdateDiagnostics() Start ...");

				UpdateCurrenStatusVMS();
				UpdateCurrenStatusController();

				await Task.Delay(30000);
			}
		}

		public void UpdateCurrenStatusController()
		{
			try
			{
				OmniaDatabaseLink OmniaDB = new OmniaDatabaseLink();
				OmniaDB.CommandType = CommandType.StoredProcedure;
				OmniaDB.ExecuteNonQuery("SOCurrentStatusController", true);
			}
			catch(Exception ex)
			{
				Logger.Instance.Warning(this.ToString()+". Exception on UpdateCurrenStatusComntroller, ex:"+ex.Message);
			}
		}

		public void UpdateCurrenStatusVMS()
		{
			try
			{
				MisticDatabaseLink MisticDB = new MisticDatabaseLink();
				MisticDB.CommandType = CommandType.Text;
                // Yields one row per enabled, non-deleted panel and displayed page with statusType
                // 2; a panel with no such status still yields one row with null pageIndex and
                // message, hence the nullable read below.
                string _cmd = @"
					SELECT P.panelId, P.GUID, ST.pageIndex, ST.message
					FROM S_VMS_PANELS P
					LEFT JOIN (
						SELECT S.panelId, SD.pageIndex, SD.message
						FROM D_VMS_STATUS S
						INNER JOIN
						D_VMS_STATUS_DETAILS SD ON S.statusId = SD.statusId
						WHERE S.statusType = 2
						) ST ON		P.panelId = ST.panelId
					WHERE P.disabled = 0 AND P.isDeleted = 0
					ORDER BY P.panelId, ST.pageIndex, ST.message
					";
				DataTable dtStatus = MisticDB.ExecuteQuery(_cmd);
                var status = dtStatus.AsEnumerable().Select(s => new {
					panelId = s.Field<int>("panelId"),
					guid = s.Field<Guid>("GUID"),
					pageIndex = s.Field<int?>("pageIndex"),
					message = s.Field<string>("message")
				});
					
				// Open queue entries with insertType 1 or 7, one row per page; panels without a
				// queue appear once with a null queueId. Only panels found by the status query are
				// visited below.
				_cmd = @"
						SELECT P.panelId, Q.queueId, Q.pageIndex, Q.message
						FROM S_VMS_PANELS P
						LEFT JOIN (
							SELECT OQ.panelId, OQ.queueId, QD.pageIndex, QD.message
							FROM VW_VMS_OPENQUEUE OQ 
							INNER JOIN D_VMS_QUEUE_DETAILS QD ON OQ.queueId=QD.queueId AND OQ.moduleId=QD.moduleId
							WHERE OQ.insertType IN (1, 7)
						) Q ON P.panelId = Q.panelId
						ORDER by P.panelId, Q.queueId, Q.pageIndex, Q.message
					";
				DataTable dtQueue = MisticDB.ExecuteQuery(_cmd);
				var queues = dtQueue.AsEnumerable().Select(q => new {
					panelId = q.Field<int>("panelId"),
					queueId = q.Field<long?>("queueId"),
					pageIndex = q.Field<int?>("pageIndex"),
					message = q.Field<string>("message")
				});
				// 0=normal, 1=warning, 2=error
				string[] conditions = new string[3];
				var st = status.ElementAt(0);
				// Walks panels in ascending panelId order: each pass handles all rows of one
				// panel, then jumps to the first row with a larger panelId; FirstOrDefault returns
				// null after the last panel, which ends the loop.
				while (st != null)
				{
					int panelId = st.panelId;
					var plStatus = status.Where(f=>f.panelId == panelId).ToList();

					var plQueue = queues.Where(f=>f.panelId == panelId).ToList();
				
					// Stays 0 (normal) when the panel's only queue row has a null queueId, meaning
					// it has no open queue.
					int state = 0;
					if (plQueue != null && plQueue.Count > 0)
					{
						if (plQueue[0].queueId != null)
						{
							// Joins the displayed messages with a leading separator: "A" then "B"
							// gives ", A, B". Both queries order by pageIndex then message, so
							// equal sets of pages give equal strings.
							string first = plStatus.Select(f=>f.message).ToList().Aggregate("", (current, next) => current + ", " + next);
							var queue = plQueue.GroupBy(f => f.queueId, grQueue=>new
							{
								grQueue
							}).ToList();
							if (queue.Count > 0)
							{
								if (queue.ElementAt(0).Key != null)
								{
									// Any open queue marks the panel as error (2), unless one
									// queue's joined messages equal the displayed ones; that sets
									// warning (1) and stops the search.
									foreach (var grp in queue)
									{
										state=2;
										long queueId = (long)grp.Key;
										string second = plQueue.Where(g => g.queueId == queueId).Select(f=>f.message).ToList().Aggregate("", (current, next) => current + ", " + next);
										if (second == first)
										{
											state = 1;
											break;
										}
									}
								}
							}
						}
					}
					
					// Slots start as null, and null plus a string yields the string, so the first
					// append gives ",'guid'".
					conditions[state] += ",'"+st.guid.ToString()+"'";

					st = status.Where(f=>f.panelId > panelId).FirstOrDefault();
				}

				OmniaDatabaseLink OmniaDB = new OmniaDatabaseLink();
				OmniaDB.CommandType = CommandType.Text;
				// per ogni stringa lanciare update
				
				_cmd = @"
					INSERT INTO D_VariableMessageSignCurrentStatus (
						VariableMessageSignID,
						StrategyCondition,
						LastUpdateTime
						)
					SELECT
						VMS.VariableMessageSignID,
						0,
						GETDATE()
					FROM VariableMessageSigns VMS
					LEFT JOIN
					D_VariableMessageSignCurrentStatus D ON VMS.VariableMessageSignID = D.VariableMessageSignID
					WHERE VMS.Deleted = 0 AND D.VariableMessageSignID IS NULL
					";
	
				for (int condition=0;condition<conditions.Length;condition++)
				{
					if (conditions[condition] != null && conditions[condition].Length >0)
					{
					  // Drops the leading comma: ",'g1','g2'" becomes "'g1','g2'" for the IN list.
					  string added = conditions[condition].Remove(0,1);
					  if (added != "")
					  {
					      _cmd+= @"
						        UPDATE D_VariableMessageSignCurrentStatus
						        SET StrategyCondition = "+condition.ToString().Trim()+@",
							        LastUpdateTime = GETDATE()
						        FROM D_VariableMessageSignCurrentStatus D
						        INNER JOIN
						        VariableMessageSigns VMS ON D.VariableMessageSignID = VMS.VariableMessageSignID
						        WHERE VMS.GUID IN ("+added+@")
						        ";
					  }
					}
				}
				
				OmniaDB.ExecuteNonQuery(_cmd, true);
			}
			catch(Exception ex)
			{
				Logger.Instance.Warning(this.ToString()+". Exception on UpdateCurrenStatusVMS, ex:"+ex.Message);
			}
		}
		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			base.ServiceName = "Omnia Diagnostic Service";
		}

		#endregion
	}
}
