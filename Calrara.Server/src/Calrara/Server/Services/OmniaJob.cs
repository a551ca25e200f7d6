/*
 * Base class for jobs: it holds a status, name, description, message and timeout, plus the list of
 * events logged while the job runs. Start and Stop do nothing here and are meant for subclasses to
 * override. AddEvent filters and cleans each entry before storing it as an OmniaEvent, which in
 * turn keeps only the first line.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using System.Diagnostics;

using Calrara.Server.Util;

namespace Calrara.Server.Services
{
	/// <summary>
	/// Base class for a job with a status and its logged events. 
	/// </summary>
	public class OmniaJob
	{

		public enum JobStatus { RUNNING =3, FINISHED=1, ERROR=4, SCHEDULED=5 }
		//****************************************************************

		private JobStatus _status;
		private string _name;
		private string _description;
		private string _message;
        private int _timeout;

	
		//****************************************************************

        public void AddEvent(Logger.EventType type, string strErr)
        {
            //Don't add debug entries
            if (type == Logger.EventType.Debug)
                return;
            //Replaced single quotes
            strErr = strErr.Replace('\'',' ');
            // For example, an Error whose text is "can't open\nstack" is stored as "can t open":
            // the quote becomes a space, and OmniaEvent drops the trace.
            Events.Add(new OmniaEvent(DateTime.Now, type, strErr));            
        }

		//****************************************************************

		public JobStatus Status
		{
			get { return _status; }
			set	{ _status = value; }
		}
       
	
		//----------------------------------------------------------------

        public string Name
        {
            get { if (_name != null)
                        return this._name;
                // An unset or null name reads back as "no name", so readers of Name get a non-null
                // string.
                return "no name";
            }
            set { this._name = value; }
        }

		//----------------------------------------------------------------

		public string Description
		{
			get { return _description; }
			set	{ _description = value; }
		}
	
		//----------------------------------------------------------------

		public string Message
		{
			get { return _message; }
			set	{ _message = value; }
		}
        //----------------------------------------------------------------

        public int Timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }


        public virtual void Start(object stateInfo)
        { }
        //****************************************************************

        public virtual void Stop()
        { }


        //****************************************************************

        public System.Collections.Generic.List<OmniaEvent> Events = new System.Collections.Generic.List<OmniaEvent>();
	
	}//class
}//Namespace
