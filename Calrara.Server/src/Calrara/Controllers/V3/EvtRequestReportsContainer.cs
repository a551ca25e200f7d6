/*
 * Defines serializable data contracts: a container holding a list of reports, each with error
 * messages, a title, a code and an HTTP status stored as text.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Calrara.Controllers.V3
{
    [DataContract]
    public class EvtRequestReportsContainer
    {
        [DataMember]
        public List<EvtRequestReport> EvtRequestReports { get; set; } = new List<EvtRequestReport>();
    }

    [DataContract]
    public class EvtRequestReport
    {
        [DataMember]
        public List<string> Errors { get; set; } = new List<string>();

        [DataMember]
        public string EvtTitle { get; set; }

        [DataMember]
        public string EvtCode { get; set; }

        [DataMember]
        public string HttpStatus { get; set; }
    }
}
