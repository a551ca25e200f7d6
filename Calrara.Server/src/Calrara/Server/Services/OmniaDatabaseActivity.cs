/*
 * Holds one scheduled database job: a SQL command, its title and description, a five-field
 * schedule kept as strings, and the state of its runs. ScheduleAt stores the schedule and marks
 * the job SCHEDULED. Start runs the command on the calling thread, holding Started true for the
 * run and recording LastRun and the final Status. The scheduler reads the schedule fields, Started
 * and LastRun to decide whether to launch Start again. Only the SQLStatement type executes
 * anything; for other types Start records the run time but leaves Status as it was.
 */
using System;
using System.Net.Sockets;
using System.ServiceProcess;
using System.ComponentModel;
using System.Timers;
using System.Data;

using Calrara.Server.Util;

namespace Calrara.Server.Services
{
	//====================================================================

	/// <summary>
	/// Summary description for OmniaDatabaseActivity.
	/// </summary>
	internal class OmniaDatabaseActivity
	{
			
		public enum ActivityStatus { RUNNING =3, FINISHED=1, ERROR=4, SCHEDULED=5 }		
		public enum ActivityType {SQLProcedure = 1, SQLStatement = 3, Other = 2}
		public string ScheduleMinute;
		public string ScheduleHour;
		public string ScheduleDay;
		public string ScheduleMonth;
		public string ScheduleWeekday;
		/// <summary>
		/// True while Start is executing; the scheduler checks it and does not launch another run
		/// of this job while one is in progress.
		/// </summary>
		public bool Started;
		
		//****************************************************************

		private ActivityStatus _status;
		private DateTime? _lastrun;
		/// <summary>
		/// This default of 180 is handed to the database link when the command runs; jobs built
		/// from the registry or the maintenance list overwrite it, often with 0.
		/// </summary>
		private int _commandTimeout = 180;
		private ActivityType _type;
		private string _command;
		private string _title;
		private string _description;


		//****************************************************************

		public ActivityStatus Status
		{
			get { return _status; }
			set	{ _status = value; }
		}
       
		//----------------------------------------------------------------

		public int CommandTimeout
		{
			get { return _commandTimeout; }
			set { _commandTimeout = value; }
		}

		//----------------------------------------------------------------

		public DateTime? LastRun
		{
			get { return _lastrun; }
			set	{ _lastrun = value; }
		}
	
		//----------------------------------------------------------------

		public ActivityType ActivityTypeProperty
		{
			get { return _type; }
			set	{ _type = value; }
		}

		//----------------------------------------------------------------

		public string Command
		{
			get { return _command; }
			set	{ _command = value; }
		}

	
	
		//----------------------------------------------------------------

		public string Title
		{
			get { return _title; }
			set	{ _title = value; }
		}	
		//----------------------------------------------------------------

		public string Description
		{
			get { return _description; }
			set	{ _description = value; }
		}	
	
		//****************************************************************

		public void ScheduleAt(string minute, string hour, string day, string month, string weekday)
		{
			this.ScheduleMinute = minute;
			this.ScheduleHour = hour;
			this.ScheduleDay = day;
			this.ScheduleMonth = month;
			this.ScheduleWeekday = weekday;
			this.Status = ActivityStatus.SCHEDULED;
		}

		//****************************************************************

		public void Start()
		{			
			// LastRun is stamped before the command runs, so the scheduler's one-minute gap counts
			// from the start of the run, not its end.
			this.LastRun = DateTime.Now;
			this.Started = true;		
                        
            try
            {
                OmniaDatabaseLink link = new OmniaDatabaseLink();
                if (ActivityTypeProperty == ActivityType.SQLStatement)
                {
                    // Status is RUNNING only while ExecuteNonQuery runs; a false return sets ERROR
                    // and a true return sets FINISHED.
                    Status = ActivityStatus.RUNNING;
                    link.CommandTimeout = CommandTimeout;
                    link.CommandType = CommandType.Text;
                    if (!link.ExecuteNonQuery(Command, true))
                    {
                        this.Status = ActivityStatus.ERROR; 
                    }
                    else
                    {
                        this.Status = ActivityStatus.FINISHED;  
                    }
                }

               
            }
            catch(Exception exc)
            {
                // An exception marks the job as failed.
                this.Status = ActivityStatus.ERROR;
                // ToString puts the full exception text, stack trace included, into the log.
                Util.Logger.Instance.Error(exc.ToString(),null);
            }
						
			// Exceptions are caught above, so this line clears the flag after both success and
			// failure, and the job can run again at its next matching time.
			this.Started = false;
						
		}

		//****************************************************************

		public void Stop()
		{
		}

        //****************************************************************


	}//class
}//Namespace
