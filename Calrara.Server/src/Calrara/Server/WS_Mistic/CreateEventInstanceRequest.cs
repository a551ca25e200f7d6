using System.Xml.Serialization;

namespace Calrara.Server.WS_Mistic {
    /// <summary>
    /// Cette classe sert à encapsuler les arguments de l'opération de service
    /// CreateEventInstance pour l'utiliser comme un message de WCF.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "CreateEventInstance", WrapperNamespace = "http://omnia.elvovia.it/", IsWrapped = true)]
    public class CreateEventInstanceRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 0)]
        public string eventCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 1)]
        public int situationId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 2)]
        public char status;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 3)]
        public int archived;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 4)]
        public int creatorUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 5)]
        public int valid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 6)]
        public int validatorUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 7)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> validFrom;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 8)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> validTo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 9)]
        public int eventTypeId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 10)]
        public int eventSubtypeId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 11)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> updateTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 12)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> startTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 13)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<System.DateTime> stopTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 14)]
        public int visible;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 15)]
        public int simulated;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 16)]
        public int predicted;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 17)]
        public int priority;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 18)]
        public int severity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 19)]
        public string supplierCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 20)]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 21)]
        public string streetName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 22)]
        public int locationType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 23)]
        public float x;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 24)]
        public float y;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 25)]
        public string srs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 26)]
        public string notes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 27)]
        public int arcId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 28)]
        public int onBothDir;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 29)]
        public int published;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 30)]
        public string details;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 31)]
        public string linkedeventcode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 32)]
        public string attributes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 33)]
        public string attachments;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 34)]
        public string AttachmentsTempDir;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 35)]
        public string eventTitle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 36)]
        public int eventThirdPartyAgencyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 37)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<int> eventAssigneeId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 38)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public System.Nullable<int> eventImpactId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace = "http://omnia.elvovia.it/", Order = 39)]
        public bool isUntrusted;

        public CreateEventInstanceRequest() {
        }

        public CreateEventInstanceRequest(string eventCode, int situationId, char status, int archived, int creatorUserId, int valid, int validatorUserId, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, int eventTypeId, int eventSubtypeId, System.Nullable<System.DateTime> updateTime, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> stopTime, int visible, int simulated, int predicted, int priority, int severity, string supplierCode, string source, string streetName, int locationType, float x, float y, string srs, string notes, int arcId, int onBothDir, int published, string details, string linkedeventcode, string attributes, string attachments, string AttachmentsTempDir, string eventTitle, int eventThirdPartyAgencyId, System.Nullable<int> eventAssigneeId, System.Nullable<int> eventImpactId, bool isUntrusted) {
            this.eventCode = eventCode;
            this.situationId = situationId;
            this.status = status;
            this.archived = archived;
            this.creatorUserId = creatorUserId;
            this.valid = valid;
            this.validatorUserId = validatorUserId;
            this.validFrom = validFrom;
            this.validTo = validTo;
            this.eventTypeId = eventTypeId;
            this.eventSubtypeId = eventSubtypeId;
            this.updateTime = updateTime;
            this.startTime = startTime;
            this.stopTime = stopTime;
            this.visible = visible;
            this.simulated = simulated;
            this.predicted = predicted;
            this.priority = priority;
            this.severity = severity;
            this.supplierCode = supplierCode;
            this.source = source;
            this.streetName = streetName;
            this.locationType = locationType;
            this.x = x;
            this.y = y;
            this.srs = srs;
            this.notes = notes;
            this.arcId = arcId;
            this.onBothDir = onBothDir;
            this.published = published;
            this.details = details;
            this.linkedeventcode = linkedeventcode;
            this.attributes = attributes;
            this.attachments = attachments;
            this.AttachmentsTempDir = AttachmentsTempDir;
            this.eventTitle = eventTitle;
            this.eventThirdPartyAgencyId = eventThirdPartyAgencyId;
            this.eventAssigneeId = eventAssigneeId;
            this.eventImpactId = eventImpactId;
            this.isUntrusted = isUntrusted;
        }
    }
}
