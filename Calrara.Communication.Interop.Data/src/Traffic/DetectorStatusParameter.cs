/*
 * Pairs a detector code with an integer time period; the unit of the period is not set by this
 * class.
 */
namespace Calrara.Communication.Interop.Data.Traffic
{
	using System.Runtime.Serialization;

	[DataContract()]
	public class DetectorStatusParameter
	{
		#region PROPERTIES and CONSTRUCTOR

        private string _detectorCode;
		[DataMember()]
		public string DetectorCode
		{
			get { return _detectorCode; }
			set { _detectorCode = value; }
		}
		
		private int _timePeriod;
		[DataMember()]
		public int TimePeriod
		{
			get { return _timePeriod; }
			set { _timePeriod = value; }
		}
		#endregion
	}
}
