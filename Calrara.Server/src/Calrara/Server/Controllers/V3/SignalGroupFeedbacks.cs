/*
 * Data shapes for signal group feedback that serialize to both XML and JSON. SignalGroupFeedbacks
 * wraps a list of SignalGroupFeedback entries. Each entry holds its time, cycle counters and stage
 * as strings. It also holds lists of signal group, detector, input and output data, each item
 * carrying BaseDatum's ProgressID and Status.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Calrara.Server.Controllers.V3
{
    public class SignalGroupFeedbacks
    {
        /// <summary>
        /// In XML each list item becomes a SignalGroupFeedback element, while the JSON name stays
        /// plural. The list is never initialized, so it is null until assigned or deserialized.
        /// </summary>
        [XmlElement(ElementName = "SignalGroupFeedback")]
        [JsonProperty(PropertyName = "SignalGroupFeedbacks")]
        public List<SignalGroupFeedback> Feedbacks { get; set; }

        public SignalGroupFeedbacks()
        {

        }
    }


    public class SignalGroupFeedback
    {
        public string FeedbackTimeUTC { get; set; }

        public string BaseCycleCounter { get; set; }

        public string WorkingCycleCounter { get; set; }

        public string Stage { get; set; }

        public List<SignalGroupDatum> SignalGroupData { get; set; }

        public List<DetectorDatum> DetectorData { get; set; }

        public List<IODatum> InputData { get; set; }

        public List<IODatum> OutputData { get; set; }

        public SignalGroupFeedback()
        {

        }
    }


    public class SignalGroupDatum : BaseDatum
    {

        public SignalGroupDatum()
        {

        }
    }

    public class DetectorDatum : BaseDatum
    {
        public DetectorDatum()
        {

        }
    }

    public class IODatum : BaseDatum
    {

        public IODatum()
        {

        }
    }

    public class BaseDatum
    {
        public string ProgressID { get; set; }

        public string Status { get; set; }

        public BaseDatum()
        {

        }
    }
}
