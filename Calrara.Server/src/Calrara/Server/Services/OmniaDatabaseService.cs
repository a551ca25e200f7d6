/*
 * Runs a minute-level scheduler for SQL jobs and periodically reports database availability.
 * StartService makes sure the registry sections exist, reads the events timeout, builds the job
 * list through InitService and AddActivities, then starts a thread-pool timer that calls
 * DoActivity at once and every ten seconds. Each tick first posts an Available or Unavailable
 * status message to the core service's task communication service, if that service is running. It
 * then launches, each on its own thread, every job whose schedule matches the current time, that
 * is not running and that last started over a minute ago. StopService stops the jobs, empties the
 * list and disposes the timer.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;
using System.ServiceProcess;
using System.ComponentModel;
using System.Collections;
using System.Timers;
using Microsoft.Win32;

using Calrara.Server.Util;

namespace Calrara.Server.Services
{
	//====================================================================

	/// <summary>
	/// Summary description for OmniaDatabaseService
	/// </summary>
	internal class OmniaDatabaseService : OmniaWatchableService
	{
        // A timer checks the activities every ten seconds
        private System.Threading.Timer GlobalTimer;
        /// <summary>
        /// Minutes after which an event still in status 1 is forced to expired: 180 unless the
        /// registry holds a positive integer. AddActivities writes this value into the events job's
        /// SQL text when it builds that job.
        /// </summary>
        private int m_TimeoutEvents = 180;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;		
		private ArrayList _activities = new ArrayList();
		/// <summary>
		/// Registry path of the per-job subkeys. StartService sets it to the service name plus
		/// "\Jobs", e.g. "Omnia Database Service\Jobs", and AddActivities needs it set first.
		/// </summary>
		private string jobSection = "";
		
		//****************************************************************

		public OmniaDatabaseService():base()
		{			
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();			

		}//CTR

		//****************************************************************

		protected override void StartService()
		{
			jobSection = ServiceName + "\\Jobs";
			// Both the service section and its Jobs section are created only when the service
			// section is missing, so AddActivities can open the Jobs section on the first start.
			if(OmniaRegistry.Instance.GetSection(ServiceName) == null) 
			{
				OmniaRegistry.Instance.WriteSection(ServiceName);
				OmniaRegistry.Instance.WriteSection(jobSection);
			}
          
            object valTimeout = OmniaRegistry.Instance.GetKey("Global Settings", "MISTIC_EVENTS_TIMEOUT");
            if (valTimeout != null)
            {
                try
                {
                    // A non-numeric value throws and the empty catch ignores it; zero and negative
                    // values are ignored as well, so 180 stays in effect.
                    int timeout = int.Parse(valTimeout.ToString());
                    if (timeout > 0)
                    {
                        m_TimeoutEvents = timeout;
                    }
                }
                catch { }
            }

			// Must come after the timeout read above, because the events job puts m_TimeoutEvents
			// into its SQL when the job is built.
			InitService();
			
			// Creates the global timer (wait 0, and signal every x miliseconds)
			GlobalTimer = new System.Threading.Timer(new TimerCallback(DoActivity), null, 0, 10000); 
		
		}//StartService

		//****************************************************************

		protected override void StopService()
		{
			foreach(OmniaDatabaseActivity j in Activities)
			{
				j.Stop();
			}	
			// Stop on each job does nothing itself. Because the list is replaced, a later
			// StartService rebuilds it from the registry.
			Activities = new ArrayList();
			GlobalTimer.Dispose();
		}
		
		//****************************************************************

		public ArrayList Activities
		{
			get { return _activities; }
			set {_activities = value;	}
		}
		
		//****************************************************************

		protected void InitService()
		{
			AddActivities();			
		}

		//****************************************************************

		protected void AddActivities()
		{

			// Starts from an empty list on every call, so registry jobs and built-in jobs are not
			// added twice across restarts.
			Activities = new ArrayList();
			RegistryKey key = (RegistryKey)OmniaRegistry.Instance.GetSection(jobSection);
			// Each subkey name under the Jobs section is one configured job; its values are read
			// from the path built below.
			string[] jobs = key.GetSubKeyNames();
			string path;
								

			for (int i=0; i<jobs.Length;i++)				
			{
				path = jobSection + "\\" + jobs[i];
				OmniaRegistry.Instance.WriteSection(ServiceName);
				OmniaDatabaseActivity job = new OmniaDatabaseActivity();
				job.ActivityTypeProperty = OmniaDatabaseActivity.ActivityType.SQLStatement;
				job.Title = (string)OmniaRegistry.Instance.GetKey(path,"Title","No Title");
				job.Description = (string)OmniaRegistry.Instance.GetKey(path,"Description","No Description");
				job.Command = (string)OmniaRegistry.Instance.GetKey(path,"Command","EXEC sp_help");
				// The stored value must be an integer registry value, because the unboxing cast
				// throws for any other type.
				job.CommandTimeout = (int)OmniaRegistry.Instance.GetKey(path,"CommandTimeout",0);
				string minute = (string)OmniaRegistry.Instance.GetKey(path,"Minute","");
				string hour = (string)OmniaRegistry.Instance.GetKey(path,"Hour","");
				string day = (string)OmniaRegistry.Instance.GetKey(path,"Day","");
				string month = (string)OmniaRegistry.Instance.GetKey(path,"Month","");
				string weekday = (string)OmniaRegistry.Instance.GetKey(path,"Weekday","");
				job.ScheduleAt(minute, hour, day, month, weekday);
				// A registry job whose five schedule fields are all empty is built but not added,
				// so it never runs.
				if (minute != "" || hour != "" || day != "" || month != "" || weekday != "" )
				{
					Activities.Add(job);
				}
				
			}
            // The maintenance procedures are added only when this value equals 1; a missing value
            // defaults to 0.
            bool isMaintenanceProcActive = (int)OmniaRegistry.Instance.GetKey(ServiceName,"ENABLE_MAINTENANCE_PROCEDURES",0) == 1 ? true : false;
            if (isMaintenanceProcActive)
            {
               String[] StoreProcedures = { "MP_CleanTempTables",                                               
                                             "MP_CleanTrafficMeasureData",
                                             "MP_MoveLiveData",
                                             "MP_CleanLogbookData"
                                            };
                for (int i = 0; i < StoreProcedures.Length; i++)
                {
                    OmniaDatabaseActivity rerunSPs_Job = new OmniaDatabaseActivity();
                    rerunSPs_Job.ActivityTypeProperty = OmniaDatabaseActivity.ActivityType.SQLStatement;
                    rerunSPs_Job.Title = StoreProcedures[i];
                    rerunSPs_Job.Description = "Maintenance Procedure - " + StoreProcedures[i];
                    rerunSPs_Job.Command = "EXEC " + StoreProcedures[i];
                    rerunSPs_Job.CommandTimeout = 0;
                    // Every maintenance procedure gets the same schedule (minute 0, hour 0,
                    // weekdays 1 to 7), so all four are launched on the same timer tick.
                    rerunSPs_Job.ScheduleAt("0", "0", "", "", "1,2,3,4,5,6,7");
                    Activities.Add(rerunSPs_Job);
                }    
              
            }
			
			OmniaDatabaseActivity statisticsJob = new OmniaDatabaseActivity();
			statisticsJob.Title = "Database statistics collector";
			statisticsJob.ActivityTypeProperty = OmniaDatabaseActivity.ActivityType.SQLStatement;
			statisticsJob.Command = "EXEC AddStatsOnDBStatistics";
			statisticsJob.Description = "Save database statistics";
			// This job keeps the class default CommandTimeout of 180, unlike the other built-in
			// jobs, which set 0.
			statisticsJob.ScheduleAt("0", "4", "", "", "1");
			Activities.Add(statisticsJob);
			
            OmniaDatabaseActivity optimizerJob = new OmniaDatabaseActivity();
			optimizerJob.ActivityTypeProperty = OmniaDatabaseActivity.ActivityType.SQLStatement;
			optimizerJob.Title = "Database performance optimizer";
			optimizerJob.Description = "Optimize indexes";
			optimizerJob.Command = "EXEC IndexesOptimize";
			optimizerJob.CommandTimeout = 0;
			optimizerJob.ScheduleAt("0", "3", "", "", "0");
			Activities.Add(optimizerJob);			
			
            OmniaDatabaseActivity event_Job = new OmniaDatabaseActivity();
			event_Job.ActivityTypeProperty = OmniaDatabaseActivity.ActivityType.SQLStatement;
			event_Job.Title = "Events Management";
			event_Job.Description = "Force the change status to expired for events that are still new after " + m_TimeoutEvents.ToString() + " minutes";
			// Sets status 3 on events still in status 1 that either have no ExpirationTime and a
			// StatusTime older than the timeout, or have an ExpirationTime that has passed. With
			// the default 180, an event new since 10:00 with no expiration time is expired by the
			// first run at or after 13:00.
			event_Job.Command = "UPDATE D_EventStatus "+ // 3 = Expired
                                "SET EventStatusID = 3, ExpirationTime = getdate() " +                        
                                "WHERE (ExpirationTime is NULL and EventStatusID = 1 AND StatusTime <= DATEADD(minute, -"+m_TimeoutEvents.ToString()+", GETDATE())) OR "+
                                 "(EventStatusID = 1 and ExpirationTime < GETDATE())";
			event_Job.CommandTimeout = 0;
            // The schedule is every fifth minute, and the other fields are left empty; the empty
            // strings are handed to Cron as they are.
            event_Job.ScheduleAt("0,5,10,15,20,25,30,35,40,45,50,55", "", "", "", "");
			Activities.Add(event_Job);
			
			foreach(OmniaDatabaseActivity job in Activities)
			{
				Logger.Instance.Info(ServiceName + " - Log activity name " + job.Description + " added");
			}

		}//AddActivities

		//****************************************************************

		protected void DoActivity(object data)
		{
            #region Medias check

            // If this lookup returns null, or the core service is not running, the availability
            // report is skipped for this tick.
            OmniaCoreService omniaCoreSrv = (OmniaCoreService)FindKnownService(typeof(OmniaCoreService));
            
            if (omniaCoreSrv != null && omniaCoreSrv.Status == ServiceControllerStatus.Running)
            {
                bool TaskCommunicationSrvIsRunning = false;
                try
                {
                    if (omniaCoreSrv.taskCommunicationService != null)
                    {
                        if (omniaCoreSrv.taskCommunicationService.IsRunning)
                        {
                            TaskCommunicationSrvIsRunning = true;
                        }
                    }
                }
                catch
                {
                    // Any exception while reading the communication service is logged as a warning
                    // and treated as not running.
                    Logger.Instance.Warning(ServiceName + " Unable to reach taskCommunicationService");
                }
                if (TaskCommunicationSrvIsRunning)
                {
                    try
                    {
                        OmniaDatabaseLink databaseLnk = new OmniaDatabaseLink();

                        OmniaIP.OmniaMsgSystemStatusChange dbMessage = new OmniaIP.OmniaMsgSystemStatusChange();
                        dbMessage.PrepareToSend();
                        dbMessage.ModuleName = "Omnia System";
                        // The status reflects VerifyConnection at this tick only, so a report goes
                        // out every ten seconds while the communication service runs.
                        if (!databaseLnk.VerifyConnection())
                        {
                            dbMessage.Status = "Unavailable";
                        }
                        else
                        {
                            dbMessage.Status = "Available";
                        }

                        dbMessage.timestamp = DateTime.Now;
                        // The catch below swallows any failure in building or posting the message,
                        // so the scheduling loop still runs.
                        omniaCoreSrv.taskCommunicationService.AppendToInbox(dbMessage);

                    }
                    catch
                    {

                    }
                }
            }
            
            #endregion Medias check

            
			SendToTerminal(DateTime.Now.ToLongTimeString() + " DoActivity");			

			// Captured once, so every job in this tick is tested against the same instant.
			DateTime time = DateTime.Now;
			foreach(OmniaDatabaseActivity job in Activities)
			{		

				// A new Cron is built for each job on each tick from that job's five schedule
				// strings.
				Cron cron = new Cron();			
				cron.SetFields(job.ScheduleMinute, job.ScheduleHour, job.ScheduleDay, job.ScheduleMonth, job.ScheduleWeekday);
				if(cron.HasDate(time) && job.Started==false) 
				{
					bool condition = true;
					if(job.LastRun != null) 
					{
						TimeSpan tsElapsed = DateTime.Now.Subtract(job.LastRun.GetValueOrDefault());           
						// The timer fires every ten seconds, so a job scheduled for minute 0
						// matches on about six ticks; requiring more than one minute since LastRun
						// lets only the first of them launch it. A job that has never run has a
						// null LastRun and is launched at once.
						condition = (tsElapsed.TotalMinutes > 1);
					}
					
					if(condition) 
					{
						try 
						{
							Logger.Instance.Debug(ServiceName + " - Log activity " + job.Description +" started...");
							// Each job runs on its own new thread, so a long command does not hold
							// up the timer or the other jobs; its Started flag keeps the following
							// ticks from launching it again.
							new Thread(new ThreadStart(job.Start)).Start();			
						}  
						catch(Exception) 
						{
							// Only failures in creating or starting the thread land here; the
							// job's Start catches and logs errors raised inside the job.
							Logger.Instance.Error(ServiceName + "An error has occurred  executing Log activity " + job.Description +" started...",null);
						}
					}
				}
			}	
		}//DoActivity

		//****************************************************************

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is released only on explicit disposal; the base class is
			// disposed in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//****************************************************************

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ServiceName = "Omnia Database Service";

		}
		#endregion

	}
	
}
