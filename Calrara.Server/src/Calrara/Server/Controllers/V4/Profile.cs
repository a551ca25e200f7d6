/*
 * Profile code and description with a measures list that is never null.
 */
using System.Collections.Generic;

namespace Calrara.Server.Controllers.V4
{
	public class Profile
	{
		public string ProfileCode { get; set; }

		public string ProfileDescription { get; set; }

		/// <summary>
		/// The private setter keeps the list created by the constructor, so callers add to it
		/// rather than replace it.
		/// </summary>
		public List<Measure> Measures { get; private set; }

		public Profile()
		{
			Measures = new List<Measure>();
		}
	}
}
