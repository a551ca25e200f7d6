namespace Calrara.Server.WS_Mistic {
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="Update", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class UpdateRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        public string eventCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=1)]
        public int situationId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=2)]
        public char status;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=3)]
        public int archived;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=4)]
        public int creatorUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=5)]
        public int valid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=6)]
        public int validatorUserId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=7)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> validFrom;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=8)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> validTo;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=9)]
        public int eventTypeId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=10)]
        public int eventSubtypeId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=11)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> updateTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=12)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> startTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=13)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> stopTime;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=14)]
        public int visible;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=15)]
        public int simulated;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=16)]
        public int predicted;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=17)]
        public int priority;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=18)]
        public int severity;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=19)]
        public string supplierCode;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=20)]
        public string source;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=21)]
        public string streetName;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=22)]
        public int locationType;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=23)]
        public float x;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=24)]
        public float y;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=25)]
        public string srs;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=26)]
        public string notes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=27)]
        public int arcId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=28)]
        public int onBothDir;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=29)]
        public int published;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=30)]
        public string details;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=31)]
        public string attributes;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=32)]
        public string attachments;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=33)]
        public string AttachmentsTempDir;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=34)]
        public string eventTitle;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=35)]
        public int eventThirdPartyAgencyId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=36)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> eventAssigneeId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=37)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> eventImpactId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=38)]
        public bool isUntrusted;
        
        public UpdateRequest() {
        }
        
        public UpdateRequest(string eventCode, int situationId, char status, int archived, int creatorUserId, int valid, int validatorUserId, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, int eventTypeId, int eventSubtypeId, System.Nullable<System.DateTime> updateTime, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> stopTime, int visible, int simulated, int predicted, int priority, int severity, string supplierCode, string source, string streetName, int locationType, float x, float y, string srs, string notes, int arcId, int onBothDir, int published, string details, string attributes, string attachments, string AttachmentsTempDir, string eventTitle, int eventThirdPartyAgencyId, System.Nullable<int> eventAssigneeId, System.Nullable<int> eventImpactId, bool isUntrusted) {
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVariableMessageSignInfo", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class GetVariableMessageSignInfoRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        public int panelId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=1)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.DateTime> selDate;
        
        public GetVariableMessageSignInfoRequest() {
        }
        
        public GetVariableMessageSignInfoRequest(int panelId, System.Nullable<System.DateTime> selDate) {
            this.panelId = panelId;
            this.selDate = selDate;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertIntoVMSDynamicContent", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class InsertIntoVMSDynamicContentRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        public string description;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=1)]
        public int libraryCategoryId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=2)]
        public string content;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> dynamicContentId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<System.Guid> GUID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=5)]
        public string contetentUI;
        
        public InsertIntoVMSDynamicContentRequest() {
        }
        
        public InsertIntoVMSDynamicContentRequest(string description, int libraryCategoryId, string content, System.Nullable<int> dynamicContentId, System.Nullable<System.Guid> GUID, string contetentUI) {
            this.description = description;
            this.libraryCategoryId = libraryCategoryId;
            this.content = content;
            this.dynamicContentId = dynamicContentId;
            this.GUID = GUID;
            this.contetentUI = contetentUI;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://omnia.elvovia.it/")]
    public partial class Centroid : object, System.ComponentModel.INotifyPropertyChanged {
        private int zoneidField;

        private int scidField;

        private int flowvarField;

        private int umField;

        private int originField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int zoneid {
            get {
                return this.zoneidField;
            }
            set {
                this.zoneidField = value;
                this.RaisePropertyChanged("zoneid");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int scid {
            get {
                return this.scidField;
            }
            set {
                this.scidField = value;
                this.RaisePropertyChanged("scid");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int flowvar {
            get {
                return this.flowvarField;
            }
            set {
                this.flowvarField = value;
                this.RaisePropertyChanged("flowvar");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int um {
            get {
                return this.umField;
            }
            set {
                this.umField = value;
                this.RaisePropertyChanged("um");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int origin {
            get {
                return this.originField;
            }
            set {
                this.originField = value;
                this.RaisePropertyChanged("origin");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://omnia.elvovia.it/")]
    public partial class POC : object, System.ComponentModel.INotifyPropertyChanged {
        private int pocidField;

        private int arcidField;

        private int valueField;

        private float pvalueField;

        private int realValueField;

        private int measureTypeField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int pocid {
            get {
                return this.pocidField;
            }
            set {
                this.pocidField = value;
                this.RaisePropertyChanged("pocid");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int arcid {
            get {
                return this.arcidField;
            }
            set {
                this.arcidField = value;
                this.RaisePropertyChanged("arcid");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
                this.RaisePropertyChanged("value");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public float pvalue {
            get {
                return this.pvalueField;
            }
            set {
                this.pvalueField = value;
                this.RaisePropertyChanged("pvalue");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int realValue {
            get {
                return this.realValueField;
            }
            set {
                this.realValueField = value;
                this.RaisePropertyChanged("realValue");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int measureType {
            get {
                return this.measureTypeField;
            }
            set {
                this.measureTypeField = value;
                this.RaisePropertyChanged("measureType");
            }
        }
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddSubSystem", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class AddSubSystemRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        public int ssid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=1)]
        public string ssdescr;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=2)]
        public string sstable;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=3)]
        public string ssname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=4)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ssform;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=5)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ssaid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=6)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ssetype;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=7)]
        public string ssiname;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=8)]
        public string ssmain_type;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=9)]
        public string ssgateway;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=10)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ssidsysagreem;
        
        public AddSubSystemRequest() {
        }
        
        public AddSubSystemRequest(int ssid, string ssdescr, string sstable, string ssname, System.Nullable<int> ssform, System.Nullable<int> ssaid, System.Nullable<int> ssetype, string ssiname, string ssmain_type, string ssgateway, System.Nullable<int> ssidsysagreem) {
            this.ssid = ssid;
            this.ssdescr = ssdescr;
            this.sstable = sstable;
            this.ssname = ssname;
            this.ssform = ssform;
            this.ssaid = ssaid;
            this.ssetype = ssetype;
            this.ssiname = ssiname;
            this.ssmain_type = ssmain_type;
            this.ssgateway = ssgateway;
            this.ssidsysagreem = ssidsysagreem;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EditSubSystem", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class EditSubSystemRequest {
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        public int ssid;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=1)]
        public string ssdescr;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=2)]
        public string ssgateway;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=3)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> ssidsysagreem;
        
        public EditSubSystemRequest() {
        }
        
        public EditSubSystemRequest(int ssid, string ssdescr, string ssgateway, System.Nullable<int> ssidsysagreem) {
            this.ssid = ssid;
            this.ssdescr = ssdescr;
            this.ssgateway = ssgateway;
            this.ssidsysagreem = ssidsysagreem;
        }
    }
}
