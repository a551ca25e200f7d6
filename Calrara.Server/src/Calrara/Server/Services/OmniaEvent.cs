/*
 * Immutable record of one logged event: when it happened, its type, and only the first line of its
 * text. The two-argument constructor stamps the current time and passes everything to the
 * three-argument one, which splits the text on line feeds.
 */
using System;
using System.Net.Sockets;
using Calrara.Server.Util;

namespace Calrara.Server.Services
{
	/// <summary>
	/// Represents a logged event: its time, type and first description line. 
	/// </summary>
	public class OmniaEvent
	{
		private DateTime _when;
		private Logger.EventType _type;
		private string _description;
	
		//****************************************************************

		public DateTime When
		{
			get { return _when; }
		}
	
		//----------------------------------------------------------------

		public Logger.EventType Type
		{
			get { return _type; }
		}

		//----------------------------------------------------------------

		public string Description
		{
			get { return _description; }
		}
		

		//****************************************************************

		public OmniaEvent(DateTime when, Logger.EventType type, string description)
		{
			this._when = when;
			this._type = type;
			char[] delimiterchars = {'\n'};
			// Split on a non-null string returns at least one element, so the first line is kept;
			// e.g. "Timeout\nat Query()" keeps "Timeout". A null description throws here.
			string[] _descriptionItems = description.Split(delimiterchars);
			if(_descriptionItems.Length>0) 
				this._description = _descriptionItems[0]	;		

		}
		//----------------------------------------------------------------

		public OmniaEvent(Logger.EventType type, string description):this(DateTime.Now, type, description)
		{			
		}	
		//****************************************************************

	}//class

	//====================================================================
}//Namespace
