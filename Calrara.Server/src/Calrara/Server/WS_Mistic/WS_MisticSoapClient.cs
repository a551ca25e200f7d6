namespace Calrara.Server.WS_Mistic {
    using System.Diagnostics;
    using System.ComponentModel;
    using System.Data;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class WS_MisticSoapClient : System.ServiceModel.ClientBase<WS_MisticSoap>, WS_MisticSoap {
        
        public WS_MisticSoapClient() {
        }
        
        public WS_MisticSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public WS_MisticSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WS_MisticSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public WS_MisticSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string DeleteEquipment(string eqId, string eqTable) {
            return base.Channel.DeleteEquipment(eqId, eqTable);
        }

        public System.Threading.Tasks.Task<string> DeleteEquipmentAsync(string eqId, string eqTable) {
            return base.Channel.DeleteEquipmentAsync(eqId, eqTable);
        }
        
        public bool AlignMisticEquipment(string eqcode, string eqType, string lat, string lon) {
            return base.Channel.AlignMisticEquipment(eqcode, eqType, lat, lon);
        }

        public System.Threading.Tasks.Task<bool> AlignMisticEquipmentAsync(string eqcode, string eqType, string lat, string lon) {
            return base.Channel.AlignMisticEquipmentAsync(eqcode, eqType, lat, lon);
        }
        
        public DataTable GetEventThirdPartyAgencies(string language) {
            return base.Channel.GetEventThirdPartyAgencies(language);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventThirdPartyAgenciesAsync(string language) {
            return base.Channel.GetEventThirdPartyAgenciesAsync(language);
        }

        public DataTable GetEventTypes(string language) {
            return base.Channel.GetEventTypes(language);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventTypesAsync(string language) {
            return base.Channel.GetEventTypesAsync(language);
        }

        public DataTable GetEventSubTypes(string language, int eventmacrotypeid) {
            return base.Channel.GetEventSubTypes(language, eventmacrotypeid);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventSubTypesAsync(string language, int eventmacrotypeid) {
            return base.Channel.GetEventSubTypesAsync(language, eventmacrotypeid);
        }
        
        // CODEGEN: Parameter 'CreateEventInstanceResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateEventInstanceResponse WS_MisticSoap.CreateEventInstance(CreateEventInstanceRequest request) {
            return base.Channel.CreateEventInstance(request);
        }
        
        public bool CreateEventInstance(string eventCode, int situationId, char status, int archived, int creatorUserId, int valid, int validatorUserId, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, int eventTypeId, int eventSubtypeId, System.Nullable<System.DateTime> updateTime, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> stopTime, int visible, int simulated, int predicted, int priority, int severity, string supplierCode, string source, string streetName, int locationType, float x, float y, string srs, string notes, int arcId, int onBothDir, int published, string details, string linkedeventcode, string attributes, string attachments, string AttachmentsTempDir, string eventTitle, int eventThirdPartyAgencyId, System.Nullable<int> eventAssigneeId, System.Nullable<int> eventImpactId, bool isUntrusted) {
            CreateEventInstanceRequest inValue = new CreateEventInstanceRequest();
            inValue.eventCode = eventCode;
            inValue.situationId = situationId;
            inValue.status = status;
            inValue.archived = archived;
            inValue.creatorUserId = creatorUserId;
            inValue.valid = valid;
            inValue.validatorUserId = validatorUserId;
            inValue.validFrom = validFrom;
            inValue.validTo = validTo;
            inValue.eventTypeId = eventTypeId;
            inValue.eventSubtypeId = eventSubtypeId;
            inValue.updateTime = updateTime;
            inValue.startTime = startTime;
            inValue.stopTime = stopTime;
            inValue.visible = visible;
            inValue.simulated = simulated;
            inValue.predicted = predicted;
            inValue.priority = priority;
            inValue.severity = severity;
            inValue.supplierCode = supplierCode;
            inValue.source = source;
            inValue.streetName = streetName;
            inValue.locationType = locationType;
            inValue.x = x;
            inValue.y = y;
            inValue.srs = srs;
            inValue.notes = notes;
            inValue.arcId = arcId;
            inValue.onBothDir = onBothDir;
            inValue.published = published;
            inValue.details = details;
            inValue.linkedeventcode = linkedeventcode;
            inValue.attributes = attributes;
            inValue.attachments = attachments;
            inValue.AttachmentsTempDir = AttachmentsTempDir;
            inValue.eventTitle = eventTitle;
            inValue.eventThirdPartyAgencyId = eventThirdPartyAgencyId;
            inValue.eventAssigneeId = eventAssigneeId;
            inValue.eventImpactId = eventImpactId;
            inValue.isUntrusted = isUntrusted;
            CreateEventInstanceResponse retVal = ((WS_MisticSoap)(this)).CreateEventInstance(inValue);
            return retVal.CreateEventInstanceResult;
        }
        
        // CODEGEN: Parameter 'CreateEventInstanceResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateEventInstanceResponse> WS_MisticSoap.CreateEventInstanceAsync(CreateEventInstanceRequest request) {
            return base.Channel.CreateEventInstanceAsync(request);
        }
        
        public System.Threading.Tasks.Task<CreateEventInstanceResponse> CreateEventInstanceAsync(string eventCode, int situationId, char status, int archived, int creatorUserId, int valid, int validatorUserId, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, int eventTypeId, int eventSubtypeId, System.Nullable<System.DateTime> updateTime, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> stopTime, int visible, int simulated, int predicted, int priority, int severity, string supplierCode, string source, string streetName, int locationType, float x, float y, string srs, string notes, int arcId, int onBothDir, int published, string details, string linkedeventcode, string attributes, string attachments, string AttachmentsTempDir, string eventTitle, int eventThirdPartyAgencyId, System.Nullable<int> eventAssigneeId, System.Nullable<int> eventImpactId, bool isUntrusted) {
            CreateEventInstanceRequest inValue = new CreateEventInstanceRequest();
            inValue.eventCode = eventCode;
            inValue.situationId = situationId;
            inValue.status = status;
            inValue.archived = archived;
            inValue.creatorUserId = creatorUserId;
            inValue.valid = valid;
            inValue.validatorUserId = validatorUserId;
            inValue.validFrom = validFrom;
            inValue.validTo = validTo;
            inValue.eventTypeId = eventTypeId;
            inValue.eventSubtypeId = eventSubtypeId;
            inValue.updateTime = updateTime;
            inValue.startTime = startTime;
            inValue.stopTime = stopTime;
            inValue.visible = visible;
            inValue.simulated = simulated;
            inValue.predicted = predicted;
            inValue.priority = priority;
            inValue.severity = severity;
            inValue.supplierCode = supplierCode;
            inValue.source = source;
            inValue.streetName = streetName;
            inValue.locationType = locationType;
            inValue.x = x;
            inValue.y = y;
            inValue.srs = srs;
            inValue.notes = notes;
            inValue.arcId = arcId;
            inValue.onBothDir = onBothDir;
            inValue.published = published;
            inValue.details = details;
            inValue.linkedeventcode = linkedeventcode;
            inValue.attributes = attributes;
            inValue.attachments = attachments;
            inValue.AttachmentsTempDir = AttachmentsTempDir;
            inValue.eventTitle = eventTitle;
            inValue.eventThirdPartyAgencyId = eventThirdPartyAgencyId;
            inValue.eventAssigneeId = eventAssigneeId;
            inValue.eventImpactId = eventImpactId;
            inValue.isUntrusted = isUntrusted;
            return ((WS_MisticSoap)(this)).CreateEventInstanceAsync(inValue);
        }
        
        public bool CreateEvent(string eventCode, System.DateTime InputTime, int archived, bool isUntrusted) {
            return base.Channel.CreateEvent(eventCode, InputTime, archived, isUntrusted);
        }
        
        public System.Threading.Tasks.Task<bool> CreateEventAsync(string eventCode, System.DateTime InputTime, int archived, bool isUntrusted) {
            return base.Channel.CreateEventAsync(eventCode, InputTime, archived, isUntrusted);
        }
        
        public DataTable GetAttachment(int attachmentId) {
            return base.Channel.GetAttachment(attachmentId);
        }

        public System.Threading.Tasks.Task<DataTable> GetAttachmentAsync(int attachmentId) {
            return base.Channel.GetAttachmentAsync(attachmentId);
        }
        
        public DataTable GetCodeFromMerge(string eventCode) {
            return base.Channel.GetCodeFromMerge(eventCode);
        }

        public System.Threading.Tasks.Task<DataTable> GetCodeFromMergeAsync(string eventCode) {
            return base.Channel.GetCodeFromMergeAsync(eventCode);
        }
        
        public DataTable GetEventInfoFromMerge(string eventCode) {
            return base.Channel.GetEventInfoFromMerge(eventCode);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventInfoFromMergeAsync(string eventCode) {
            return base.Channel.GetEventInfoFromMergeAsync(eventCode);
        }
        
        public DataTable GetEventInfo(string eventCode) {
            return base.Channel.GetEventInfo(eventCode);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventInfoAsync(string eventCode) {
            return base.Channel.GetEventInfoAsync(eventCode);
        }
        
        public DataTable GetEventInstanceInfo(string eventInstanceId) {
            return base.Channel.GetEventInstanceInfo(eventInstanceId);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventInstanceInfoAsync(string eventInstanceId) {
            return base.Channel.GetEventInstanceInfoAsync(eventInstanceId);
        }
        
        // CODEGEN: Parameter 'UpdateResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateResponse WS_MisticSoap.Update(UpdateRequest request) {
            return base.Channel.Update(request);
        }
        
        public bool Update(string eventCode, int situationId, char status, int archived, int creatorUserId, int valid, int validatorUserId, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, int eventTypeId, int eventSubtypeId, System.Nullable<System.DateTime> updateTime, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> stopTime, int visible, int simulated, int predicted, int priority, int severity, string supplierCode, string source, string streetName, int locationType, float x, float y, string srs, string notes, int arcId, int onBothDir, int published, string details, string attributes, string attachments, string AttachmentsTempDir, string eventTitle, int eventThirdPartyAgencyId, System.Nullable<int> eventAssigneeId, System.Nullable<int> eventImpactId, bool isUntrusted) {
            UpdateRequest inValue = new UpdateRequest();
            inValue.eventCode = eventCode;
            inValue.situationId = situationId;
            inValue.status = status;
            inValue.archived = archived;
            inValue.creatorUserId = creatorUserId;
            inValue.valid = valid;
            inValue.validatorUserId = validatorUserId;
            inValue.validFrom = validFrom;
            inValue.validTo = validTo;
            inValue.eventTypeId = eventTypeId;
            inValue.eventSubtypeId = eventSubtypeId;
            inValue.updateTime = updateTime;
            inValue.startTime = startTime;
            inValue.stopTime = stopTime;
            inValue.visible = visible;
            inValue.simulated = simulated;
            inValue.predicted = predicted;
            inValue.priority = priority;
            inValue.severity = severity;
            inValue.supplierCode = supplierCode;
            inValue.source = source;
            inValue.streetName = streetName;
            inValue.locationType = locationType;
            inValue.x = x;
            inValue.y = y;
            inValue.srs = srs;
            inValue.notes = notes;
            inValue.arcId = arcId;
            inValue.onBothDir = onBothDir;
            inValue.published = published;
            inValue.details = details;
            inValue.attributes = attributes;
            inValue.attachments = attachments;
            inValue.AttachmentsTempDir = AttachmentsTempDir;
            inValue.eventTitle = eventTitle;
            inValue.eventThirdPartyAgencyId = eventThirdPartyAgencyId;
            inValue.eventAssigneeId = eventAssigneeId;
            inValue.eventImpactId = eventImpactId;
            inValue.isUntrusted = isUntrusted;
            UpdateResponse retVal = ((WS_MisticSoap)(this)).Update(inValue);
            return retVal.UpdateResult;
        }
        
        // CODEGEN: Parameter 'UpdateResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateResponse> WS_MisticSoap.UpdateAsync(UpdateRequest request) {
            return base.Channel.UpdateAsync(request);
        }
        
        public System.Threading.Tasks.Task<UpdateResponse> UpdateAsync(string eventCode, int situationId, char status, int archived, int creatorUserId, int valid, int validatorUserId, System.Nullable<System.DateTime> validFrom, System.Nullable<System.DateTime> validTo, int eventTypeId, int eventSubtypeId, System.Nullable<System.DateTime> updateTime, System.Nullable<System.DateTime> startTime, System.Nullable<System.DateTime> stopTime, int visible, int simulated, int predicted, int priority, int severity, string supplierCode, string source, string streetName, int locationType, float x, float y, string srs, string notes, int arcId, int onBothDir, int published, string details, string attributes, string attachments, string AttachmentsTempDir, string eventTitle, int eventThirdPartyAgencyId, System.Nullable<int> eventAssigneeId, System.Nullable<int> eventImpactId, bool isUntrusted) {
            UpdateRequest inValue = new UpdateRequest();
            inValue.eventCode = eventCode;
            inValue.situationId = situationId;
            inValue.status = status;
            inValue.archived = archived;
            inValue.creatorUserId = creatorUserId;
            inValue.valid = valid;
            inValue.validatorUserId = validatorUserId;
            inValue.validFrom = validFrom;
            inValue.validTo = validTo;
            inValue.eventTypeId = eventTypeId;
            inValue.eventSubtypeId = eventSubtypeId;
            inValue.updateTime = updateTime;
            inValue.startTime = startTime;
            inValue.stopTime = stopTime;
            inValue.visible = visible;
            inValue.simulated = simulated;
            inValue.predicted = predicted;
            inValue.priority = priority;
            inValue.severity = severity;
            inValue.supplierCode = supplierCode;
            inValue.source = source;
            inValue.streetName = streetName;
            inValue.locationType = locationType;
            inValue.x = x;
            inValue.y = y;
            inValue.srs = srs;
            inValue.notes = notes;
            inValue.arcId = arcId;
            inValue.onBothDir = onBothDir;
            inValue.published = published;
            inValue.details = details;
            inValue.attributes = attributes;
            inValue.attachments = attachments;
            inValue.AttachmentsTempDir = AttachmentsTempDir;
            inValue.eventTitle = eventTitle;
            inValue.eventThirdPartyAgencyId = eventThirdPartyAgencyId;
            inValue.eventAssigneeId = eventAssigneeId;
            inValue.eventImpactId = eventImpactId;
            inValue.isUntrusted = isUntrusted;
            return ((WS_MisticSoap)(this)).UpdateAsync(inValue);
        }
        
        public bool Terminate(string eventCode, char status, int archived) {
            return base.Channel.Terminate(eventCode, status, archived);
        }
        
        public System.Threading.Tasks.Task<bool> TerminateAsync(string eventCode, char status, int archived) {
            return base.Channel.TerminateAsync(eventCode, status, archived);
        }
        
        public bool DiscardMergeEvent(string eventCode) {
            return base.Channel.DiscardMergeEvent(eventCode);
        }
        
        public System.Threading.Tasks.Task<bool> DiscardMergeEventAsync(string eventCode) {
            return base.Channel.DiscardMergeEventAsync(eventCode);
        }
        
        public bool Merge(string eventCode, string eventMerge) {
            return base.Channel.Merge(eventCode, eventMerge);
        }
        
        public System.Threading.Tasks.Task<bool> MergeAsync(string eventCode, string eventMerge) {
            return base.Channel.MergeAsync(eventCode, eventMerge);
        }
        
        public bool RollBackMerge(string eventCode) {
            return base.Channel.RollBackMerge(eventCode);
        }
        
        public System.Threading.Tasks.Task<bool> RollBackMergeAsync(string eventCode) {
            return base.Channel.RollBackMergeAsync(eventCode);
        }
        
        public bool Discard(string eventCode) {
            return base.Channel.Discard(eventCode);
        }
        
        public System.Threading.Tasks.Task<bool> DiscardAsync(string eventCode) {
            return base.Channel.DiscardAsync(eventCode);
        }
        
        // CODEGEN: Parameter 'GetVariableMessageSignInfoResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetVariableMessageSignInfoResponse WS_MisticSoap.GetVariableMessageSignInfo(GetVariableMessageSignInfoRequest request) {
            return base.Channel.GetVariableMessageSignInfo(request);
        }
        
        public DataTable GetVariableMessageSignInfo(int panelId, System.Nullable<System.DateTime> selDate) {
            GetVariableMessageSignInfoRequest inValue = new GetVariableMessageSignInfoRequest();
            inValue.panelId = panelId;
            inValue.selDate = selDate;
            GetVariableMessageSignInfoResponse retVal = ((WS_MisticSoap)(this)).GetVariableMessageSignInfo(inValue);
            return retVal.GetVariableMessageSignInfoResult;
        }
        
        // CODEGEN: Parameter 'GetVariableMessageSignInfoResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetVariableMessageSignInfoResponse> WS_MisticSoap.GetVariableMessageSignInfoAsync(GetVariableMessageSignInfoRequest request) {
            return base.Channel.GetVariableMessageSignInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetVariableMessageSignInfoResponse> GetVariableMessageSignInfoAsync(int panelId, System.Nullable<System.DateTime> selDate) {
            GetVariableMessageSignInfoRequest inValue = new GetVariableMessageSignInfoRequest();
            inValue.panelId = panelId;
            inValue.selDate = selDate;
            return ((WS_MisticSoap)(this)).GetVariableMessageSignInfoAsync(inValue);
        }
        
        public DataTable GetEventAttributes(int eventInstanceId, string language) {
            return base.Channel.GetEventAttributes(eventInstanceId, language);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventAttributesAsync(int eventInstanceId, string language) {
            return base.Channel.GetEventAttributesAsync(eventInstanceId, language);
        }

        public DataTable GetEventAttributeData(int attributeId, int eventInstanceId, string language) {
            return base.Channel.GetEventAttributeData(attributeId, eventInstanceId, language);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventAttributeDataAsync(int attributeId, int eventInstanceId, string language) {
            return base.Channel.GetEventAttributeDataAsync(attributeId, eventInstanceId, language);
        }

        public DataTable GetEventAttributeValues(int attributeId, string language) {
            return base.Channel.GetEventAttributeValues(attributeId, language);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventAttributeValuesAsync(int attributeId, string language) {
            return base.Channel.GetEventAttributeValuesAsync(attributeId, language);
        }

        public DataTable GetEventAttributeUnits(int attributeId, string language) {
            return base.Channel.GetEventAttributeUnits(attributeId, language);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventAttributeUnitsAsync(int attributeId, string language) {
            return base.Channel.GetEventAttributeUnitsAsync(attributeId, language);
        }

        public DataTable GetEventAttributesList(int typeID, int subtypeID, string language) {
            return base.Channel.GetEventAttributesList(typeID, subtypeID, language);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventAttributesListAsync(int typeID, int subtypeID, string language) {
            return base.Channel.GetEventAttributesListAsync(typeID, subtypeID, language);
        }
        
        public DataTable GetEventAttachments(int eventInstanceId) {
            return base.Channel.GetEventAttachments(eventInstanceId);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventAttachmentsAsync(int eventInstanceId) {
            return base.Channel.GetEventAttachmentsAsync(eventInstanceId);
        }
        
        public DataTable GetPathComponents(int PathId) {
            return base.Channel.GetPathComponents(PathId);
        }

        public System.Threading.Tasks.Task<DataTable> GetPathComponentsAsync(int PathId) {
            return base.Channel.GetPathComponentsAsync(PathId);
        }
        
        public DataTable GetNumberEnum(string tableName) {
            return base.Channel.GetNumberEnum(tableName);
        }

        public System.Threading.Tasks.Task<DataTable> GetNumberEnumAsync(string tableName) {
            return base.Channel.GetNumberEnumAsync(tableName);
        }
        
        public DataTable GetLaneEnum(int caseNumber, int idArc) {
            return base.Channel.GetLaneEnum(caseNumber, idArc);
        }

        public System.Threading.Tasks.Task<DataTable> GetLaneEnumAsync(int caseNumber, int idArc) {
            return base.Channel.GetLaneEnumAsync(caseNumber, idArc);
        }
        
        public bool CreateParametersInstance(int lightVehicles, int heavyVehicles, int trafficFlow, int weather, int fatalities, int personInjured, int damageToMotorway, int spillageOnMotorway, string lanesBitmask, int roundabout, int offRamp, int onRamp, int serviceRoad, int shoulder, int bridge, bool isUntrusted) {
            return base.Channel.CreateParametersInstance(lightVehicles, heavyVehicles, trafficFlow, weather, fatalities, personInjured, damageToMotorway, spillageOnMotorway, lanesBitmask, roundabout, offRamp, onRamp, serviceRoad, shoulder, bridge, isUntrusted);
        }
        
        public System.Threading.Tasks.Task<bool> CreateParametersInstanceAsync(int lightVehicles, int heavyVehicles, int trafficFlow, int weather, int fatalities, int personInjured, int damageToMotorway, int spillageOnMotorway, string lanesBitmask, int roundabout, int offRamp, int onRamp, int serviceRoad, int shoulder, int bridge, bool isUntrusted) {
            return base.Channel.CreateParametersInstanceAsync(lightVehicles, heavyVehicles, trafficFlow, weather, fatalities, personInjured, damageToMotorway, spillageOnMotorway, lanesBitmask, roundabout, offRamp, onRamp, serviceRoad, shoulder, bridge, isUntrusted);
        }
        
        public bool UpdateParametersInstance(int lightVehicles, int heavyVehicles, int trafficFlow, int weather, int fatalities, int personInjured, int damageToMotorway, int spillageOnMotorway, string lanesBitmask, int roundabout, int offRamp, int onRamp, int serviceRoad, int shoulder, int bridge, bool isUntrusted) {
            return base.Channel.UpdateParametersInstance(lightVehicles, heavyVehicles, trafficFlow, weather, fatalities, personInjured, damageToMotorway, spillageOnMotorway, lanesBitmask, roundabout, offRamp, onRamp, serviceRoad, shoulder, bridge, isUntrusted);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateParametersInstanceAsync(int lightVehicles, int heavyVehicles, int trafficFlow, int weather, int fatalities, int personInjured, int damageToMotorway, int spillageOnMotorway, string lanesBitmask, int roundabout, int offRamp, int onRamp, int serviceRoad, int shoulder, int bridge, bool isUntrusted) {
            return base.Channel.UpdateParametersInstanceAsync(lightVehicles, heavyVehicles, trafficFlow, weather, fatalities, personInjured, damageToMotorway, spillageOnMotorway, lanesBitmask, roundabout, offRamp, onRamp, serviceRoad, shoulder, bridge, isUntrusted);
        }
        
        public DataTable GetEventParametersInfo(int eventInstanceId) {
            return base.Channel.GetEventParametersInfo(eventInstanceId);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventParametersInfoAsync(int eventInstanceId) {
            return base.Channel.GetEventParametersInfoAsync(eventInstanceId);
        }
        
        public DataTable GetClassSeverity() {
            return base.Channel.GetClassSeverity();
        }

        public System.Threading.Tasks.Task<DataTable> GetClassSeverityAsync() {
            return base.Channel.GetClassSeverityAsync();
        }
        
        public DataTable GetClassSeverityByEventSeverityId(int eventSeverityId) {
            return base.Channel.GetClassSeverityByEventSeverityId(eventSeverityId);
        }

        public System.Threading.Tasks.Task<DataTable> GetClassSeverityByEventSeverityIdAsync(int eventSeverityId) {
            return base.Channel.GetClassSeverityByEventSeverityIdAsync(eventSeverityId);
        }
        
        public DataTable GetEventImpacts(int eventmacrotypeid) {
            return base.Channel.GetEventImpacts(eventmacrotypeid);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventImpactsAsync(int eventmacrotypeid) {
            return base.Channel.GetEventImpactsAsync(eventmacrotypeid);
        }
        
        public DataTable GetResponsePlanGrid(int eventInstanceId, string language) {
            return base.Channel.GetResponsePlanGrid(eventInstanceId, language);
        }

        public System.Threading.Tasks.Task<DataTable> GetResponsePlanGridAsync(int eventInstanceId, string language) {
            return base.Channel.GetResponsePlanGridAsync(eventInstanceId, language);
        }
        
        public DataTable GetResponsePlanGridUser(int userId, string language) {
            return base.Channel.GetResponsePlanGridUser(userId, language);
        }

        public System.Threading.Tasks.Task<DataTable> GetResponsePlanGridUserAsync(int userId, string language) {
            return base.Channel.GetResponsePlanGridUserAsync(userId, language);
        }
        
        public DataTable GetStatusList(string language) {
            return base.Channel.GetStatusList(language);
        }

        public System.Threading.Tasks.Task<DataTable> GetStatusListAsync(string language) {
            return base.Channel.GetStatusListAsync(language);
        }
        
        public DataTable GetTasksList(string language) {
            return base.Channel.GetTasksList(language);
        }

        public System.Threading.Tasks.Task<DataTable> GetTasksListAsync(string language) {
            return base.Channel.GetTasksListAsync(language);
        }
        
        public bool UpdateResponsePlan(int eventInstanceId, int responsePlanID, int activityID, int newStatus, string newNote) {
            return base.Channel.UpdateResponsePlan(eventInstanceId, responsePlanID, activityID, newStatus, newNote);
        }
        
        public System.Threading.Tasks.Task<bool> UpdateResponsePlanAsync(int eventInstanceId, int responsePlanID, int activityID, int newStatus, string newNote) {
            return base.Channel.UpdateResponsePlanAsync(eventInstanceId, responsePlanID, activityID, newStatus, newNote);
        }
        
        public DataTable GetIncidentReport(string htmlBody, string eventCode) {
            return base.Channel.GetIncidentReport(htmlBody, eventCode);
        }

        public System.Threading.Tasks.Task<DataTable> GetIncidentReportAsync(string htmlBody, string eventCode) {
            return base.Channel.GetIncidentReportAsync(htmlBody, eventCode);
        }
        
        public DataTable GetIncidentCompare(int firstInstance, int secondInstance) {
            return base.Channel.GetIncidentCompare(firstInstance, secondInstance);
        }

        public System.Threading.Tasks.Task<DataTable> GetIncidentCompareAsync(int firstInstance, int secondInstance) {
            return base.Channel.GetIncidentCompareAsync(firstInstance, secondInstance);
        }
        
        public string GetEventIcon(int type, int subtype) {
            return base.Channel.GetEventIcon(type, subtype);
        }

        public System.Threading.Tasks.Task<string> GetEventIconAsync(int type, int subtype) {
            return base.Channel.GetEventIconAsync(type, subtype);
        }
        
        public DataTable GetIncidentReportGrid(string eventCode) {
            return base.Channel.GetIncidentReportGrid(eventCode);
        }

        public System.Threading.Tasks.Task<DataTable> GetIncidentReportGridAsync(string eventCode) {
            return base.Channel.GetIncidentReportGridAsync(eventCode);
        }
        
        public DataTable GetAllDynamicContentCategories() {
            return base.Channel.GetAllDynamicContentCategories();
        }

        public System.Threading.Tasks.Task<DataTable> GetAllDynamicContentCategoriesAsync() {
            return base.Channel.GetAllDynamicContentCategoriesAsync();
        }
        
        public DataTable GetDynamicContent(int libraryCategoryId) {
            return base.Channel.GetDynamicContent(libraryCategoryId);
        }

        public System.Threading.Tasks.Task<DataTable> GetDynamicContentAsync(int libraryCategoryId) {
            return base.Channel.GetDynamicContentAsync(libraryCategoryId);
        }
        
        public DataTable GetDynamicContentDevices() {
            return base.Channel.GetDynamicContentDevices();
        }

        public System.Threading.Tasks.Task<DataTable> GetDynamicContentDevicesAsync() {
            return base.Channel.GetDynamicContentDevicesAsync();
        }
        
        public bool DeleteDynamicContent(int dynamicContentId) {
            return base.Channel.DeleteDynamicContent(dynamicContentId);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteDynamicContentAsync(int dynamicContentId) {
            return base.Channel.DeleteDynamicContentAsync(dynamicContentId);
        }
        
        // CODEGEN: Parameter 'InsertIntoVMSDynamicContentResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        InsertIntoVMSDynamicContentResponse WS_MisticSoap.InsertIntoVMSDynamicContent(InsertIntoVMSDynamicContentRequest request) {
            return base.Channel.InsertIntoVMSDynamicContent(request);
        }
        
        public bool InsertIntoVMSDynamicContent(string description, int libraryCategoryId, string content, System.Nullable<int> dynamicContentId, System.Nullable<System.Guid> GUID, string contetentUI) {
            InsertIntoVMSDynamicContentRequest inValue = new InsertIntoVMSDynamicContentRequest();
            inValue.description = description;
            inValue.libraryCategoryId = libraryCategoryId;
            inValue.content = content;
            inValue.dynamicContentId = dynamicContentId;
            inValue.GUID = GUID;
            inValue.contetentUI = contetentUI;
            InsertIntoVMSDynamicContentResponse retVal = ((WS_MisticSoap)(this)).InsertIntoVMSDynamicContent(inValue);
            return retVal.InsertIntoVMSDynamicContentResult;
        }
        
        // CODEGEN: Parameter 'InsertIntoVMSDynamicContentResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<InsertIntoVMSDynamicContentResponse> WS_MisticSoap.InsertIntoVMSDynamicContentAsync(InsertIntoVMSDynamicContentRequest request) {
            return base.Channel.InsertIntoVMSDynamicContentAsync(request);
        }
        
        public System.Threading.Tasks.Task<InsertIntoVMSDynamicContentResponse> InsertIntoVMSDynamicContentAsync(string description, int libraryCategoryId, string content, System.Nullable<int> dynamicContentId, System.Nullable<System.Guid> GUID, string contetentUI) {
            InsertIntoVMSDynamicContentRequest inValue = new InsertIntoVMSDynamicContentRequest();
            inValue.description = description;
            inValue.libraryCategoryId = libraryCategoryId;
            inValue.content = content;
            inValue.dynamicContentId = dynamicContentId;
            inValue.GUID = GUID;
            inValue.contetentUI = contetentUI;
            return ((WS_MisticSoap)(this)).InsertIntoVMSDynamicContentAsync(inValue);
        }
        
        public DataTable GetDynamicContentCategoriesChilds(int ParentCategoryId) {
            return base.Channel.GetDynamicContentCategoriesChilds(ParentCategoryId);
        }

        public System.Threading.Tasks.Task<DataTable> GetDynamicContentCategoriesChildsAsync(int ParentCategoryId) {
            return base.Channel.GetDynamicContentCategoriesChildsAsync(ParentCategoryId);
        }
        
        public bool InsertNewContentCategory(string description, int parentLibraryCategoryId) {
            return base.Channel.InsertNewContentCategory(description, parentLibraryCategoryId);
        }
        
        public System.Threading.Tasks.Task<bool> InsertNewContentCategoryAsync(string description, int parentLibraryCategoryId) {
            return base.Channel.InsertNewContentCategoryAsync(description, parentLibraryCategoryId);
        }
        
        // CODEGEN: Parameter 'GetOmniaUsersResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOmniaUsersResponse WS_MisticSoap.GetOmniaUsers(GetOmniaUsersRequest request) {
            return base.Channel.GetOmniaUsers(request);
        }
        
        public DataTable GetOmniaUsers(System.Nullable<int> userId) {
            GetOmniaUsersRequest inValue = new GetOmniaUsersRequest();
            inValue.userId = userId;
            GetOmniaUsersResponse retVal = ((WS_MisticSoap)(this)).GetOmniaUsers(inValue);
            return retVal.GetOmniaUsersResult;
        }
        
        // CODEGEN: Parameter 'GetOmniaUsersResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetOmniaUsersResponse> WS_MisticSoap.GetOmniaUsersAsync(GetOmniaUsersRequest request) {
            return base.Channel.GetOmniaUsersAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetOmniaUsersResponse> GetOmniaUsersAsync(System.Nullable<int> userId) {
            GetOmniaUsersRequest inValue = new GetOmniaUsersRequest();
            inValue.userId = userId;
            return ((WS_MisticSoap)(this)).GetOmniaUsersAsync(inValue);
        }
        
        // CODEGEN: Parameter 'GetAssegneeOmniaUsersResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAssegneeOmniaUsersResponse WS_MisticSoap.GetAssegneeOmniaUsers(GetAssegneeOmniaUsersRequest request) {
            return base.Channel.GetAssegneeOmniaUsers(request);
        }
        
        public DataTable GetAssegneeOmniaUsers(System.Nullable<int> userId) {
            GetAssegneeOmniaUsersRequest inValue = new GetAssegneeOmniaUsersRequest();
            inValue.userId = userId;
            GetAssegneeOmniaUsersResponse retVal = ((WS_MisticSoap)(this)).GetAssegneeOmniaUsers(inValue);
            return retVal.GetAssegneeOmniaUsersResult;
        }
        
        // CODEGEN: Parameter 'GetAssegneeOmniaUsersResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAssegneeOmniaUsersResponse> WS_MisticSoap.GetAssegneeOmniaUsersAsync(GetAssegneeOmniaUsersRequest request) {
            return base.Channel.GetAssegneeOmniaUsersAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetAssegneeOmniaUsersResponse> GetAssegneeOmniaUsersAsync(System.Nullable<int> userId) {
            GetAssegneeOmniaUsersRequest inValue = new GetAssegneeOmniaUsersRequest();
            inValue.userId = userId;
            return ((WS_MisticSoap)(this)).GetAssegneeOmniaUsersAsync(inValue);
        }
        
        public DataTable GetEventDetails(string language, string codeEVT, int rowsPerPage, int startRowNumber, string sSorters, string sFilters) {
            return base.Channel.GetEventDetails(language, codeEVT, rowsPerPage, startRowNumber, sSorters, sFilters);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventDetailsAsync(string language, string codeEVT, int rowsPerPage, int startRowNumber, string sSorters, string sFilters) {
            return base.Channel.GetEventDetailsAsync(language, codeEVT, rowsPerPage, startRowNumber, sSorters, sFilters);
        }
        
        public int GetEventsDetailsReportCount(string language, string codeEVT, string sFilters) {
            return base.Channel.GetEventsDetailsReportCount(language, codeEVT, sFilters);
        }

        public System.Threading.Tasks.Task<int> GetEventsDetailsReportCountAsync(string language, string codeEVT, string sFilters) {
            return base.Channel.GetEventsDetailsReportCountAsync(language, codeEVT, sFilters);
        }
        
        public int GetEventsReportCount(string language, string sFilters, string dateFrom, string dateTo) {
            return base.Channel.GetEventsReportCount(language, sFilters, dateFrom, dateTo);
        }

        public System.Threading.Tasks.Task<int> GetEventsReportCountAsync(string language, string sFilters, string dateFrom, string dateTo) {
            return base.Channel.GetEventsReportCountAsync(language, sFilters, dateFrom, dateTo);
        }
        
        public DataTable GetEventsReport(string language, int rowsPerPage, int startRowNumber, string sSorters, string sFilters, string dateFrom, string dateTo) {
            return base.Channel.GetEventsReport(language, rowsPerPage, startRowNumber, sSorters, sFilters, dateFrom, dateTo);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventsReportAsync(string language, int rowsPerPage, int startRowNumber, string sSorters, string sFilters, string dateFrom, string dateTo) {
            return base.Channel.GetEventsReportAsync(language, rowsPerPage, startRowNumber, sSorters, sFilters, dateFrom, dateTo);
        }
        
        public DataTable GetAllEventsReport(string language, string sFilters, string from, string to) {
            return base.Channel.GetAllEventsReport(language, sFilters, from, to);
        }

        public System.Threading.Tasks.Task<DataTable> GetAllEventsReportAsync(string language, string sFilters, string from, string to) {
            return base.Channel.GetAllEventsReportAsync(language, sFilters, from, to);
        }
        
        public bool CloseEvent(int eventInstanceId, string eventCode) {
            return base.Channel.CloseEvent(eventInstanceId, eventCode);
        }
        
        public System.Threading.Tasks.Task<bool> CloseEventAsync(int eventInstanceId, string eventCode) {
            return base.Channel.CloseEventAsync(eventInstanceId, eventCode);
        }
        
        public DataTable TSGetScenarios(string language) {
            return base.Channel.TSGetScenarios(language);
        }

        public System.Threading.Tasks.Task<DataTable> TSGetScenariosAsync(string language) {
            return base.Channel.TSGetScenariosAsync(language);
        }
        
        public DataTable TSGetProfiles(string language) {
            return base.Channel.TSGetProfiles(language);
        }

        public System.Threading.Tasks.Task<DataTable> TSGetProfilesAsync(string language) {
            return base.Channel.TSGetProfilesAsync(language);
        }
        
        public DataTable TSGetEventModels(int scenarioID, int stepcodeID, string language) {
            return base.Channel.TSGetEventModels(scenarioID, stepcodeID, language);
        }

        public System.Threading.Tasks.Task<DataTable> TSGetEventModelsAsync(int scenarioID, int stepcodeID, string language) {
            return base.Channel.TSGetEventModelsAsync(scenarioID, stepcodeID, language);
        }
        
        public bool TSPostEventModels(int scenarioID, int stepcodeID, int[] models) {
            return base.Channel.TSPostEventModels(scenarioID, stepcodeID, models);
        }

        public System.Threading.Tasks.Task<bool> TSPostEventModelsAsync(int scenarioID, int stepcodeID, int[] models) {
            return base.Channel.TSPostEventModelsAsync(scenarioID, stepcodeID, models);
        }
        
        public bool TSDeleteEvtModel(int scenarioID, int stepcodeID, int evtModelID) {
            return base.Channel.TSDeleteEvtModel(scenarioID, stepcodeID, evtModelID);
        }

        public System.Threading.Tasks.Task<bool> TSDeleteEvtModelAsync(int scenarioID, int stepcodeID, int evtModelID) {
            return base.Channel.TSDeleteEvtModelAsync(scenarioID, stepcodeID, evtModelID);
        }
        
        public bool TSDeleteCentroid(int scenarioID, int stepcodeID, int zoneID) {
            return base.Channel.TSDeleteCentroid(scenarioID, stepcodeID, zoneID);
        }

        public System.Threading.Tasks.Task<bool> TSDeleteCentroidAsync(int scenarioID, int stepcodeID, int zoneID) {
            return base.Channel.TSDeleteCentroidAsync(scenarioID, stepcodeID, zoneID);
        }
        
        public DataTable TSGetCentroids(int scenarioID, int stepcodeID) {
            return base.Channel.TSGetCentroids(scenarioID, stepcodeID);
        }

        public System.Threading.Tasks.Task<DataTable> TSGetCentroidsAsync(int scenarioID, int stepcodeID) {
            return base.Channel.TSGetCentroidsAsync(scenarioID, stepcodeID);
        }
        
        public int TSAddScenario(string name, int dayTypeID) {
            return base.Channel.TSAddScenario(name, dayTypeID);
        }

        public System.Threading.Tasks.Task<int> TSAddScenarioAsync(string name, int dayTypeID) {
            return base.Channel.TSAddScenarioAsync(name, dayTypeID);
        }
        
        public bool TSUpdateScenario(int scenarioID, string name, int dayTypeID) {
            return base.Channel.TSUpdateScenario(scenarioID, name, dayTypeID);
        }

        public System.Threading.Tasks.Task<bool> TSUpdateScenarioAsync(int scenarioID, string name, int dayTypeID) {
            return base.Channel.TSUpdateScenarioAsync(scenarioID, name, dayTypeID);
        }
        
        public bool TSDeleteScenario(int scenarioID) {
            return base.Channel.TSDeleteScenario(scenarioID);
        }

        public System.Threading.Tasks.Task<bool> TSDeleteScenarioAsync(int scenarioID) {
            return base.Channel.TSDeleteScenarioAsync(scenarioID);
        }
        
        public DataTable TSGetStepCodes(int scenarioID) {
            return base.Channel.TSGetStepCodes(scenarioID);
        }

        public System.Threading.Tasks.Task<DataTable> TSGetStepCodesAsync(int scenarioID) {
            return base.Channel.TSGetStepCodesAsync(scenarioID);
        }
        
        public bool TSUpdateStepCode(int scenarioID, int stepcodeID, int statusID) {
            return base.Channel.TSUpdateStepCode(scenarioID, stepcodeID, statusID);
        }

        public System.Threading.Tasks.Task<bool> TSUpdateStepCodeAsync(int scenarioID, int stepcodeID, int statusID) {
            return base.Channel.TSUpdateStepCodeAsync(scenarioID, stepcodeID, statusID);
        }
        
        public bool TSPostCentroids(int scenarioID, int stepcodeID, Centroid[] list) {
            return base.Channel.TSPostCentroids(scenarioID, stepcodeID, list);
        }

        public System.Threading.Tasks.Task<bool> TSPostCentroidsAsync(int scenarioID, int stepcodeID, Centroid[] list) {
            return base.Channel.TSPostCentroidsAsync(scenarioID, stepcodeID, list);
        }
        
        public DataTable TSGetPOCs(int scenarioID, int stepcodeID) {
            return base.Channel.TSGetPOCs(scenarioID, stepcodeID);
        }

        public System.Threading.Tasks.Task<DataTable> TSGetPOCsAsync(int scenarioID, int stepcodeID) {
            return base.Channel.TSGetPOCsAsync(scenarioID, stepcodeID);
        }
        
        public bool TSPostPOCs(int scenarioID, int stepcodeID, POC[] pocs) {
            return base.Channel.TSPostPOCs(scenarioID, stepcodeID, pocs);
        }

        public System.Threading.Tasks.Task<bool> TSPostPOCsAsync(int scenarioID, int stepcodeID, POC[] pocs) {
            return base.Channel.TSPostPOCsAsync(scenarioID, stepcodeID, pocs);
        }
        
        public bool TSDeletePOC(int scenarioID, int stepcodeID, int pocID) {
            return base.Channel.TSDeletePOC(scenarioID, stepcodeID, pocID);
        }

        public System.Threading.Tasks.Task<bool> TSDeletePOCAsync(int scenarioID, int stepcodeID, int pocID) {
            return base.Channel.TSDeletePOCAsync(scenarioID, stepcodeID, pocID);
        }
        
        public DataTable TSGetMapCentroidMappings() {
            return base.Channel.TSGetMapCentroidMappings();
        }

        public System.Threading.Tasks.Task<DataTable> TSGetMapCentroidMappingsAsync() {
            return base.Channel.TSGetMapCentroidMappingsAsync();
        }
        
        public bool TSGetMapCentroidHasGroups() {
            return base.Channel.TSGetMapCentroidHasGroups();
        }

        public System.Threading.Tasks.Task<bool> TSGetMapCentroidHasGroupsAsync() {
            return base.Channel.TSGetMapCentroidHasGroupsAsync();
        }
        
        public DataTable TSGetMapCentroids(int scenarioID, int stepcodeID, int dayTypeID, System.DateTime endDate) {
            return base.Channel.TSGetMapCentroids(scenarioID, stepcodeID, dayTypeID, endDate);
        }

        public System.Threading.Tasks.Task<DataTable> TSGetMapCentroidsAsync(int scenarioID, int stepcodeID, int dayTypeID, System.DateTime endDate) {
            return base.Channel.TSGetMapCentroidsAsync(scenarioID, stepcodeID, dayTypeID, endDate);
        }
        
        public DataTable TSGetMapCentroidsClusteredData(int scenarioID, int stepcodeID, int dayTypeID, System.DateTime endDate) {
            return base.Channel.TSGetMapCentroidsClusteredData(scenarioID, stepcodeID, dayTypeID, endDate);
        }

        public System.Threading.Tasks.Task<DataTable> TSGetMapCentroidsClusteredDataAsync(int scenarioID, int stepcodeID, int dayTypeID, System.DateTime endDate) {
            return base.Channel.TSGetMapCentroidsClusteredDataAsync(scenarioID, stepcodeID, dayTypeID, endDate);
        }
        
        public DataTable GetMapArcsByBounds(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection, string arcType) {
            return base.Channel.GetMapArcsByBounds(pageNum, rowsPerPage, startRowNumber, x1, y1, x2, y2, roadNameFilter, fieldsToFilter, sorter, sortDirection, arcType);
        }

        public System.Threading.Tasks.Task<DataTable> GetMapArcsByBoundsAsync(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection, string arcType) {
            return base.Channel.GetMapArcsByBoundsAsync(pageNum, rowsPerPage, startRowNumber, x1, y1, x2, y2, roadNameFilter, fieldsToFilter, sorter, sortDirection, arcType);
        }
        
        public DataTable GetMapArcsByBoundsCount(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter) {
            return base.Channel.GetMapArcsByBoundsCount(x1, y1, x2, y2, roadNameFilter, fieldsToFilter);
        }

        public System.Threading.Tasks.Task<DataTable> GetMapArcsByBoundsCountAsync(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter) {
            return base.Channel.GetMapArcsByBoundsCountAsync(x1, y1, x2, y2, roadNameFilter, fieldsToFilter);
        }
        
        public DataTable GetMapZonesByBounds(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection) {
            return base.Channel.GetMapZonesByBounds(pageNum, rowsPerPage, startRowNumber, x1, y1, x2, y2, roadNameFilter, fieldsToFilter, sorter, sortDirection);
        }

        public System.Threading.Tasks.Task<DataTable> GetMapZonesByBoundsAsync(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection) {
            return base.Channel.GetMapZonesByBoundsAsync(pageNum, rowsPerPage, startRowNumber, x1, y1, x2, y2, roadNameFilter, fieldsToFilter, sorter, sortDirection);
        }
        
        public DataTable GetMapZonesByBoundsCount(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter) {
            return base.Channel.GetMapZonesByBoundsCount(x1, y1, x2, y2, roadNameFilter, fieldsToFilter);
        }

        public System.Threading.Tasks.Task<DataTable> GetMapZonesByBoundsCountAsync(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter) {
            return base.Channel.GetMapZonesByBoundsCountAsync(x1, y1, x2, y2, roadNameFilter, fieldsToFilter);
        }
        
        public DataTable GetRoadName(int arcId) {
            return base.Channel.GetRoadName(arcId);
        }

        public System.Threading.Tasks.Task<DataTable> GetRoadNameAsync(int arcId) {
            return base.Channel.GetRoadNameAsync(arcId);
        }
        
        public DataTable GetMapArcMeasuresByBounds(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection, string mapDate, string context, string dayType, string predictedPeriod, string caller) {
            return base.Channel.GetMapArcMeasuresByBounds(pageNum, rowsPerPage, startRowNumber, x1, y1, x2, y2, roadNameFilter, fieldsToFilter, sorter, sortDirection, mapDate, context, dayType, predictedPeriod, caller);
        }

        public System.Threading.Tasks.Task<DataTable> GetMapArcMeasuresByBoundsAsync(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection, string mapDate, string context, string dayType, string predictedPeriod, string caller) {
            return base.Channel.GetMapArcMeasuresByBoundsAsync(pageNum, rowsPerPage, startRowNumber, x1, y1, x2, y2, roadNameFilter, fieldsToFilter, sorter, sortDirection, mapDate, context, dayType, predictedPeriod, caller);
        }
        
        public DataTable GetDataForPath_Obs(string pathID, System.DateTime whenDate) {
            return base.Channel.GetDataForPath_Obs(pathID, whenDate);
        }

        public System.Threading.Tasks.Task<DataTable> GetDataForPath_ObsAsync(string pathID, System.DateTime whenDate) {
            return base.Channel.GetDataForPath_ObsAsync(pathID, whenDate);
        }
        
        public DataTable GetDataForPath_Pre(string pathID, System.DateTime whenDate) {
            return base.Channel.GetDataForPath_Pre(pathID, whenDate);
        }

        public System.Threading.Tasks.Task<DataTable> GetDataForPath_PreAsync(string pathID, System.DateTime whenDate) {
            return base.Channel.GetDataForPath_PreAsync(pathID, whenDate);
        }
        
        public DataTable GetMapArcMeasuresByBoundsCount(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string mapDate, string context, string dayType) {
            return base.Channel.GetMapArcMeasuresByBoundsCount(x1, y1, x2, y2, roadNameFilter, fieldsToFilter, mapDate, context, dayType);
        }

        public System.Threading.Tasks.Task<DataTable> GetMapArcMeasuresByBoundsCountAsync(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string mapDate, string context, string dayType) {
            return base.Channel.GetMapArcMeasuresByBoundsCountAsync(x1, y1, x2, y2, roadNameFilter, fieldsToFilter, mapDate, context, dayType);
        }
        
        public DataTable TSGetSelectedPOCs(int scenarioID, int stepcodeID) {
            return base.Channel.TSGetSelectedPOCs(scenarioID, stepcodeID);
        }

        public System.Threading.Tasks.Task<DataTable> TSGetSelectedPOCsAsync(int scenarioID, int stepcodeID) {
            return base.Channel.TSGetSelectedPOCsAsync(scenarioID, stepcodeID);
        }
        
        public DataTable GetAvaliableProfiles(string culture) {
            return base.Channel.GetAvaliableProfiles(culture);
        }

        public System.Threading.Tasks.Task<DataTable> GetAvaliableProfilesAsync(string culture) {
            return base.Channel.GetAvaliableProfilesAsync(culture);
        }
        
        public DataTable GetAvaliableProfilesByDate(string culture, System.DateTime referenceDate) {
            return base.Channel.GetAvaliableProfilesByDate(culture, referenceDate);
        }

        public System.Threading.Tasks.Task<DataTable> GetAvaliableProfilesByDateAsync(string culture, System.DateTime referenceDate) {
            return base.Channel.GetAvaliableProfilesByDateAsync(culture, referenceDate);
        }
        
        public int SetProfile(string profile, int userID) {
            return base.Channel.SetProfile(profile, userID);
        }

        public System.Threading.Tasks.Task<int> SetProfileAsync(string profile, int userID) {
            return base.Channel.SetProfileAsync(profile, userID);
        }
        
        public bool TSGenerateStepCodeForPOC(int scenarioID, int stepcodeID) {
            return base.Channel.TSGenerateStepCodeForPOC(scenarioID, stepcodeID);
        }

        public System.Threading.Tasks.Task<bool> TSGenerateStepCodeForPOCAsync(int scenarioID, int stepcodeID) {
            return base.Channel.TSGenerateStepCodeForPOCAsync(scenarioID, stepcodeID);
        }
        
        public DataTable GetEvents(string mapDate, string language) {
            return base.Channel.GetEvents(mapDate, language);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventsAsync(string mapDate, string language) {
            return base.Channel.GetEventsAsync(mapDate, language);
        }
        
        public DataTable GetEventsOverview(string language, bool merge) {
            return base.Channel.GetEventsOverview(language, merge);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventsOverviewAsync(string language, bool merge) {
            return base.Channel.GetEventsOverviewAsync(language, merge);
        }
        
        public DataTable GetEventsOverviewNotMerged(string language) {
            return base.Channel.GetEventsOverviewNotMerged(language);
        }

        public System.Threading.Tasks.Task<DataTable> GetEventsOverviewNotMergedAsync(string language) {
            return base.Channel.GetEventsOverviewNotMergedAsync(language);
        }
        
        public DataTable GetSpecificEventNotes(string eventCode) {
            return base.Channel.GetSpecificEventNotes(eventCode);
        }

        public System.Threading.Tasks.Task<DataTable> GetSpecificEventNotesAsync(string eventCode) {
            return base.Channel.GetSpecificEventNotesAsync(eventCode);
        }
        
        public void UpdateAssigneeEventOverview(int eventInstanceId, string eventCode, int eventAssigneeId) {
            base.Channel.UpdateAssigneeEventOverview(eventInstanceId, eventCode, eventAssigneeId);
        }
        
        public System.Threading.Tasks.Task UpdateAssigneeEventOverviewAsync(int eventInstanceId, string eventCode, int eventAssigneeId) {
            return base.Channel.UpdateAssigneeEventOverviewAsync(eventInstanceId, eventCode, eventAssigneeId);
        }
        
        public void TerminateEventOverview(int eventInstanceId, string eventCode) {
            base.Channel.TerminateEventOverview(eventInstanceId, eventCode);
        }
        
        public System.Threading.Tasks.Task TerminateEventOverviewAsync(int eventInstanceId, string eventCode) {
            return base.Channel.TerminateEventOverviewAsync(eventInstanceId, eventCode);
        }
        
        public DataTable GetBRPData(int arcId, string stepCode) {
            return base.Channel.GetBRPData(arcId, stepCode);
        }

        public System.Threading.Tasks.Task<DataTable> GetBRPDataAsync(int arcId, string stepCode) {
            return base.Channel.GetBRPDataAsync(arcId, stepCode);
        }
        
        public DataTable GetBRPMeasures(int arcId) {
            return base.Channel.GetBRPMeasures(arcId);
        }

        public System.Threading.Tasks.Task<DataTable> GetBRPMeasuresAsync(int arcId) {
            return base.Channel.GetBRPMeasuresAsync(arcId);
        }
        
        public DataTable GetNetworkPaths() {
            return base.Channel.GetNetworkPaths();
        }

        public System.Threading.Tasks.Task<DataTable> GetNetworkPathsAsync() {
            return base.Channel.GetNetworkPathsAsync();
        }
        
        public int GetCurrentDayTypeID() {
            return base.Channel.GetCurrentDayTypeID();
        }

        public System.Threading.Tasks.Task<int> GetCurrentDayTypeIDAsync() {
            return base.Channel.GetCurrentDayTypeIDAsync();
        }
        
        public DataTable GetNetworkObjectCounts() {
            return base.Channel.GetNetworkObjectCounts();
        }

        public System.Threading.Tasks.Task<DataTable> GetNetworkObjectCountsAsync() {
            return base.Channel.GetNetworkObjectCountsAsync();
        }
        
        public DataTable GetArcByName(string sSearchValue) {
            return base.Channel.GetArcByName(sSearchValue);
        }

        public System.Threading.Tasks.Task<DataTable> GetArcByNameAsync(string sSearchValue) {
            return base.Channel.GetArcByNameAsync(sSearchValue);
        }
        
        public DataTable GetVendorId(int arcId) {
            return base.Channel.GetVendorId(arcId);
        }

        public System.Threading.Tasks.Task<DataTable> GetVendorIdAsync(int arcId) {
            return base.Channel.GetVendorIdAsync(arcId);
        }
        
        public DataTable GetArcByCoords(float x, float y) {
            return base.Channel.GetArcByCoords(x, y);
        }

        public System.Threading.Tasks.Task<DataTable> GetArcByCoordsAsync(float x, float y) {
            return base.Channel.GetArcByCoordsAsync(x, y);
        }
        
        public DataTable GetMisticSubsystem(string sFilters) {
            return base.Channel.GetMisticSubsystem(sFilters);
        }

        public System.Threading.Tasks.Task<DataTable> GetMisticSubsystemAsync(string sFilters) {
            return base.Channel.GetMisticSubsystemAsync(sFilters);
        }
        
        public DataTable GetMisticEquipments(string refTable, string sFilters) {
            return base.Channel.GetMisticEquipments(refTable, sFilters);
        }

        public System.Threading.Tasks.Task<DataTable> GetMisticEquipmentsAsync(string refTable, string sFilters) {
            return base.Channel.GetMisticEquipmentsAsync(refTable, sFilters);
        }
        
        public DataTable GetMisticSubsystemTypes(string sLang) {
            return base.Channel.GetMisticSubsystemTypes(sLang);
        }

        public System.Threading.Tasks.Task<DataTable> GetMisticSubsystemTypesAsync(string sLang) {
            return base.Channel.GetMisticSubsystemTypesAsync(sLang);
        }
        
        public DataTable GetMisticGateways(string sLang) {
            return base.Channel.GetMisticGateways(sLang);
        }

        public System.Threading.Tasks.Task<DataTable> GetMisticGatewaysAsync(string sLang) {
            return base.Channel.GetMisticGatewaysAsync(sLang);
        }
        
        public DataTable GetNextID(string tableName, string idField) {
            return base.Channel.GetNextID(tableName, idField);
        }

        public System.Threading.Tasks.Task<DataTable> GetNextIDAsync(string tableName, string idField) {
            return base.Channel.GetNextIDAsync(tableName, idField);
        }
        
        public bool SetLockUnlock(string tableName, string eqpId, string sAction, string userID) {
            return base.Channel.SetLockUnlock(tableName, eqpId, sAction, userID);
        }

        public System.Threading.Tasks.Task<bool> SetLockUnlockAsync(string tableName, string eqpId, string sAction, string userID) {
            return base.Channel.SetLockUnlockAsync(tableName, eqpId, sAction, userID);
        }
        
        public DataTable GetVMSStyles() {
            return base.Channel.GetVMSStyles();
        }

        public System.Threading.Tasks.Task<DataTable> GetVMSStylesAsync() {
            return base.Channel.GetVMSStylesAsync();
        }
        
        public DataTable GetSignManagers() {
            return base.Channel.GetSignManagers();
        }

        public System.Threading.Tasks.Task<DataTable> GetSignManagersAsync() {
            return base.Channel.GetSignManagersAsync();
        }
        
        // CODEGEN: Parameter 'AddSubSystemResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddSubSystemResponse WS_MisticSoap.AddSubSystem(AddSubSystemRequest request) {
            return base.Channel.AddSubSystem(request);
        }
        
        public bool AddSubSystem(int ssid, string ssdescr, string sstable, string ssname, System.Nullable<int> ssform, System.Nullable<int> ssaid, System.Nullable<int> ssetype, string ssiname, string ssmain_type, string ssgateway, System.Nullable<int> ssidsysagreem) {
            AddSubSystemRequest inValue = new AddSubSystemRequest();
            inValue.ssid = ssid;
            inValue.ssdescr = ssdescr;
            inValue.sstable = sstable;
            inValue.ssname = ssname;
            inValue.ssform = ssform;
            inValue.ssaid = ssaid;
            inValue.ssetype = ssetype;
            inValue.ssiname = ssiname;
            inValue.ssmain_type = ssmain_type;
            inValue.ssgateway = ssgateway;
            inValue.ssidsysagreem = ssidsysagreem;
            AddSubSystemResponse retVal = ((WS_MisticSoap)(this)).AddSubSystem(inValue);
            return retVal.AddSubSystemResult;
        }
        
        // CODEGEN: Parameter 'AddSubSystemResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AddSubSystemResponse> WS_MisticSoap.AddSubSystemAsync(AddSubSystemRequest request) {
            return base.Channel.AddSubSystemAsync(request);
        }
        
        public System.Threading.Tasks.Task<AddSubSystemResponse> AddSubSystemAsync(int ssid, string ssdescr, string sstable, string ssname, System.Nullable<int> ssform, System.Nullable<int> ssaid, System.Nullable<int> ssetype, string ssiname, string ssmain_type, string ssgateway, System.Nullable<int> ssidsysagreem) {
            AddSubSystemRequest inValue = new AddSubSystemRequest();
            inValue.ssid = ssid;
            inValue.ssdescr = ssdescr;
            inValue.sstable = sstable;
            inValue.ssname = ssname;
            inValue.ssform = ssform;
            inValue.ssaid = ssaid;
            inValue.ssetype = ssetype;
            inValue.ssiname = ssiname;
            inValue.ssmain_type = ssmain_type;
            inValue.ssgateway = ssgateway;
            inValue.ssidsysagreem = ssidsysagreem;
            return ((WS_MisticSoap)(this)).AddSubSystemAsync(inValue);
        }
        
        // CODEGEN: Parameter 'EditSubSystemResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditSubSystemResponse WS_MisticSoap.EditSubSystem(EditSubSystemRequest request) {
            return base.Channel.EditSubSystem(request);
        }
        
        public bool EditSubSystem(int ssid, string ssdescr, string ssgateway, System.Nullable<int> ssidsysagreem) {
            EditSubSystemRequest inValue = new EditSubSystemRequest();
            inValue.ssid = ssid;
            inValue.ssdescr = ssdescr;
            inValue.ssgateway = ssgateway;
            inValue.ssidsysagreem = ssidsysagreem;
            EditSubSystemResponse retVal = ((WS_MisticSoap)(this)).EditSubSystem(inValue);
            return retVal.EditSubSystemResult;
        }
        
        // CODEGEN: Parameter 'EditSubSystemResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EditSubSystemResponse> WS_MisticSoap.EditSubSystemAsync(EditSubSystemRequest request) {
            return base.Channel.EditSubSystemAsync(request);
        }
        
        public System.Threading.Tasks.Task<EditSubSystemResponse> EditSubSystemAsync(int ssid, string ssdescr, string ssgateway, System.Nullable<int> ssidsysagreem) {
            EditSubSystemRequest inValue = new EditSubSystemRequest();
            inValue.ssid = ssid;
            inValue.ssdescr = ssdescr;
            inValue.ssgateway = ssgateway;
            inValue.ssidsysagreem = ssidsysagreem;
            return ((WS_MisticSoap)(this)).EditSubSystemAsync(inValue);
        }
        
        public bool DeleteSubSystem(int ssid, string sstable, string ssui, string ssname) {
            return base.Channel.DeleteSubSystem(ssid, sstable, ssui, ssname);
        }
        
        public System.Threading.Tasks.Task<bool> DeleteSubSystemAsync(int ssid, string sstable, string ssui, string ssname) {
            return base.Channel.DeleteSubSystemAsync(ssid, sstable, ssui, ssname);
        }
        
        public int NewEquipment(string eqForm, string eqTable, string eqUI, string eqDetailsURL, string ssid, string styleid, string systype, string descr, string name, string isHisEnabled, string isCombinable, string idarc, string km, string lat, string lon, string virtualVms, string ipaddr, string ipport, string timeout, string fepId, string objectPriorityId, string extid) {
            return base.Channel.NewEquipment(eqForm, eqTable, eqUI, eqDetailsURL, ssid, styleid, systype, descr, name, isHisEnabled, isCombinable, idarc, km, lat, lon, virtualVms, ipaddr, ipport, timeout, fepId, objectPriorityId, extid);
        }
        
        public System.Threading.Tasks.Task<int> NewEquipmentAsync(string eqForm, string eqTable, string eqUI, string eqDetailsURL, string ssid, string styleid, string systype, string descr, string name, string isHisEnabled, string isCombinable, string idarc, string km, string lat, string lon, string virtualVms, string ipaddr, string ipport, string timeout, string fepId, string objectPriorityId, string extid) {
            return base.Channel.NewEquipmentAsync(eqForm, eqTable, eqUI, eqDetailsURL, ssid, styleid, systype, descr, name, isHisEnabled, isCombinable, idarc, km, lat, lon, virtualVms, ipaddr, ipport, timeout, fepId, objectPriorityId, extid);
        }
        
        public bool EditEquipment(string eqId, string eqForm, string eqTable, string eqDetailsURL, string styleid, string descr, string isHisEnabled, string isCombinable, string idarc, string lat, string lon, string virtualVms, string ipaddr, string ipport, string timeout, string fepId, string objectPriorityID, string extid) {
            return base.Channel.EditEquipment(eqId, eqForm, eqTable, eqDetailsURL, styleid, descr, isHisEnabled, isCombinable, idarc, lat, lon, virtualVms, ipaddr, ipport, timeout, fepId, objectPriorityID, extid);
        }
        
        public System.Threading.Tasks.Task<bool> EditEquipmentAsync(string eqId, string eqForm, string eqTable, string eqDetailsURL, string styleid, string descr, string isHisEnabled, string isCombinable, string idarc, string lat, string lon, string virtualVms, string ipaddr, string ipport, string timeout, string fepId, string objectPriorityID, string extid) {
            return base.Channel.EditEquipmentAsync(eqId, eqForm, eqTable, eqDetailsURL, styleid, descr, isHisEnabled, isCombinable, idarc, lat, lon, virtualVms, ipaddr, ipport, timeout, fepId, objectPriorityID, extid);
        }
    }
}
