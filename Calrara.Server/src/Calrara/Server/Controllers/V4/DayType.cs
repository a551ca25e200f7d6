/*
 * Data holder for one day type, combining a code, its description and the date it took effect.
 */
using System;
using System.Data.SqlClient;
using Newtonsoft;
using Newtonsoft.Json;

using Calrara.Server.Services;
using Calrara.Server.Util;

namespace Calrara.Server.Controllers.V4
{
	public class DayType
	{        
        public string Code { get; set; }

        public string Description { get; set; }

		public DateTime Date { get; set; }
	}
}
