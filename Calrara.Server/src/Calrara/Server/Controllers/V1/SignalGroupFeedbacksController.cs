using System.Collections.Generic;
using System.Web;
using System.Web.Http;
using Calrara.Server.Services;

namespace Calrara.Server.Controllers.V1
{
	/// <summary>
	/// Container for a collection of SignalGroupFeedback elements.
	/// </summary>
	public class SignalGroupFeedbacks
	{
		/// <summary>
		/// The feedbacks to be sent
		/// </summary>
		[System.Xml.Serialization.XmlElement(ElementName = "SignalGroupFeedback")]
		[Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "SignalGroupFeedbacks")]
		public List<SignalGroupFeedback> Feedbacks { get; set; }
	}

	/// <summary>
	/// Contains all the data that correspond to a single feedback.
	/// </summary>
	public class SignalGroupFeedback
	{
		/// <summary>
		/// The time when the feedback was measured in UCT.
		/// </summary>
		public string FeedbackTimeUTC { get; set; }
		/// <summary>
		/// The hic base cycle counter, used to track the cycle at the time when the feedback was generated.
		/// </summary>
		public string BaseCycleCounter { get; set; }
		/// <summary>
		/// The hic working cycle counter, used to track offsets in the cycle.
		/// </summary>
		public string WorkingCycleCounter { get; set; }
		/// <summary>
		/// The stage of the intersection at the time of the feedback.
		/// </summary>
		public string Stage { get; set; }
		/// <summary>
		/// Contains infomation about the current state of the signal groups of the intersection (red, green, etc).
		/// </summary>
		public List<SignalGroupDatum> SignalGroupData { get; set; }
		/// <summary>
		/// Contains infomation about the current state of the detectors of the intersection.
		/// </summary>
		public List<DetectorDatum> DetectorData { get; set; }
		/// <summary>
		/// Contains information about the current state of the inputs of the intersection.
		/// </summary>
		public List<IODatum> InputData { get; set; }
		/// <summary>
		/// Contains inforation about the current state of the outputs of the intersection.
		/// </summary>
		public List<IODatum> OutputData { get; set; }
	}

	/// <summary>
	/// Holds the signal group state data.
	/// </summary>
	public class SignalGroupDatum : BaseDatum
	{
		
	}
	/// <summary>
	/// Holds the detector state data.
	/// </summary>
	public class DetectorDatum : BaseDatum
	{
		
	}
	/// <summary>
	/// Holds the input/output state data.
	/// </summary>
	public class IODatum : BaseDatum
	{
		
	}

	/// <summary>
	/// Basically have the ProgressId and the status as its contained information.
	/// </summary>
	public class BaseDatum
	{
		/// <summary>
		/// Identifies the datum.
		/// </summary>
		public string ProgressID { get; set; }
		/// <summary>
		/// The state of the Datum (red, green, etc).
		/// </summary>
		public string Status { get; set; }
	}
}
