using System.Collections.Generic;
using System.Runtime.Serialization;
using OmniaServer.DataLayer.Events;

namespace OmniaServer.DataLayer.V4.Events
{
    /// <summary>
    /// Event request report rappresenta l'esito della richiesta fatta al fornitore dall'utente
    /// </summary>
    [DataContract]
    public class EvtRequestReport : IEventCode
    {
        /// <summary>
        /// Titulo dell'evento 
        /// </summary>
        [DataMember]
        public string EvtTitle { get; set; }

        /// <summary>
        /// Codice list texto 25000 dolo, codice evento 
        /// </summary>
        [DataMember]
        public string EvtCode { get; set; }

        /// <summary>
        /// <description> HttpCode inviato al client (0=RequestException 200 =Ok )</description>
        /// </summary>
        [DataMember]
        public string HttpStatus { get; set; }

        /// <summary>
        /// Code reads and writes EvtCode, so both names hold one value, and only EvtCode is
        /// serialized.
        /// </summary>
        string IEventCode.Code { get => this.EvtCode; set => this.EvtCode = value; }

        /// <summary>
        /// Lista di errori
        /// <example>["-459: Evento gia presente","-453: EvtTitle errato"]</example>
        /// </summary>
        [DataMember]
        public List<string> Errors { get; set; } = new List<string>();
    }

    /// <summary>
    /// Wraps the request reports returned in one response.
    /// </summary>
    [DataContract]
    public class EvtRequestReportsContainer
    {
        /// <summary>
        /// Eventi presentiin errore
        /// </summary>
        [DataMember]
        public List<EvtRequestReport> EvtRequestReports { get; set; } = new List<EvtRequestReport>();

        public EvtRequestReportsContainer()
        { }

        /// <exception cref="System.ArgumentNullException"/>
        public EvtRequestReportsContainer(List<EvtRequestReport> evtRequestReports)
        {
            // Keeps the caller's list itself rather than a copy, so later changes to it show here.
            // Null is rejected.
            this.EvtRequestReports = evtRequestReports ?? throw new System.ArgumentNullException(nameof(evtRequestReports));
        }
    }
}
