namespace Calrara.Server.WS_Mistic {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://traffic-services.example/", ConfigurationName="WS_Mistic.WS_MisticSoap")]
    public interface WS_MisticSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/DeleteEquipment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string DeleteEquipment(string eqId, string eqTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/DeleteEquipment", ReplyAction="*")]
        System.Threading.Tasks.Task<string> DeleteEquipmentAsync(string eqId, string eqTable);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/AlignMisticEquipment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool AlignMisticEquipment(string eqcode, string eqType, string lat, string lon);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/AlignMisticEquipment", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> AlignMisticEquipmentAsync(string eqcode, string eqType, string lat, string lon);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventThirdPartyAgencies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventThirdPartyAgencies(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventThirdPartyAgencies", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventThirdPartyAgenciesAsync(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventTypes(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventTypesAsync(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventSubTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventSubTypes(string language, int eventmacrotypeid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventSubTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventSubTypesAsync(string language, int eventmacrotypeid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/CreateEventInstance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        CreateEventInstanceResponse CreateEventInstance(CreateEventInstanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/CreateEventInstance", ReplyAction="*")]
        System.Threading.Tasks.Task<CreateEventInstanceResponse> CreateEventInstanceAsync(CreateEventInstanceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/CreateEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CreateEvent(string eventCode, System.DateTime InputTime, int archived, bool isUntrusted);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/CreateEvent", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CreateEventAsync(string eventCode, System.DateTime InputTime, int archived, bool isUntrusted);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAttachment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetAttachment(int attachmentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAttachment", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetAttachmentAsync(int attachmentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetCodeFromMerge", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetCodeFromMerge(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetCodeFromMerge", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetCodeFromMergeAsync(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventInfoFromMerge", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventInfoFromMerge(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventInfoFromMerge", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventInfoFromMergeAsync(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventInfo(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventInfoAsync(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventInstanceInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventInstanceInfo(string eventInstanceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventInstanceInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventInstanceInfoAsync(string eventInstanceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/Update", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        UpdateResponse Update(UpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/Update", ReplyAction="*")]
        System.Threading.Tasks.Task<UpdateResponse> UpdateAsync(UpdateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/Terminate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Terminate(string eventCode, char status, int archived);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/Terminate", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TerminateAsync(string eventCode, char status, int archived);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/DiscardMergeEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DiscardMergeEvent(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/DiscardMergeEvent", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DiscardMergeEventAsync(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/Merge", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Merge(string eventCode, string eventMerge);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/Merge", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> MergeAsync(string eventCode, string eventMerge);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/RollBackMerge", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool RollBackMerge(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/RollBackMerge", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> RollBackMergeAsync(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/Discard", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool Discard(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/Discard", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DiscardAsync(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetVariableMessageSignInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetVariableMessageSignInfoResponse GetVariableMessageSignInfo(GetVariableMessageSignInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetVariableMessageSignInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<GetVariableMessageSignInfoResponse> GetVariableMessageSignInfoAsync(GetVariableMessageSignInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttributes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventAttributes(int eventInstanceId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttributes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventAttributesAsync(int eventInstanceId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttributeData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventAttributeData(int attributeId, int eventInstanceId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttributeData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventAttributeDataAsync(int attributeId, int eventInstanceId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttributeValues", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventAttributeValues(int attributeId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttributeValues", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventAttributeValuesAsync(int attributeId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttributeUnits", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventAttributeUnits(int attributeId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttributeUnits", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventAttributeUnitsAsync(int attributeId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttributesList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventAttributesList(int typeID, int subtypeID, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttributesList", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventAttributesListAsync(int typeID, int subtypeID, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttachments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventAttachments(int eventInstanceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventAttachments", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventAttachmentsAsync(int eventInstanceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetPathComponents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetPathComponents(int PathId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetPathComponents", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetPathComponentsAsync(int PathId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetNumberEnum", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetNumberEnum(string tableName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetNumberEnum", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetNumberEnumAsync(string tableName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetLaneEnum", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetLaneEnum(int caseNumber, int idArc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetLaneEnum", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetLaneEnumAsync(int caseNumber, int idArc);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/CreateParametersInstance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CreateParametersInstance(int lightVehicles, int heavyVehicles, int trafficFlow, int weather, int fatalities, int personInjured, int damageToMotorway, int spillageOnMotorway, string lanesBitmask, int roundabout, int offRamp, int onRamp, int serviceRoad, int shoulder, int bridge, bool isUntrusted);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/CreateParametersInstance", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CreateParametersInstanceAsync(int lightVehicles, int heavyVehicles, int trafficFlow, int weather, int fatalities, int personInjured, int damageToMotorway, int spillageOnMotorway, string lanesBitmask, int roundabout, int offRamp, int onRamp, int serviceRoad, int shoulder, int bridge, bool isUntrusted);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/UpdateParametersInstance", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateParametersInstance(int lightVehicles, int heavyVehicles, int trafficFlow, int weather, int fatalities, int personInjured, int damageToMotorway, int spillageOnMotorway, string lanesBitmask, int roundabout, int offRamp, int onRamp, int serviceRoad, int shoulder, int bridge, bool isUntrusted);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/UpdateParametersInstance", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> UpdateParametersInstanceAsync(int lightVehicles, int heavyVehicles, int trafficFlow, int weather, int fatalities, int personInjured, int damageToMotorway, int spillageOnMotorway, string lanesBitmask, int roundabout, int offRamp, int onRamp, int serviceRoad, int shoulder, int bridge, bool isUntrusted);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventParametersInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventParametersInfo(int eventInstanceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventParametersInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventParametersInfoAsync(int eventInstanceId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetClassSeverity", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetClassSeverity();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetClassSeverity", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetClassSeverityAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetClassSeverityByEventSeverityId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetClassSeverityByEventSeverityId(int eventSeverityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetClassSeverityByEventSeverityId", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetClassSeverityByEventSeverityIdAsync(int eventSeverityId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventImpacts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventImpacts(int eventmacrotypeid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventImpacts", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventImpactsAsync(int eventmacrotypeid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetResponsePlanGrid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetResponsePlanGrid(int eventInstanceId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetResponsePlanGrid", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetResponsePlanGridAsync(int eventInstanceId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetResponsePlanGridUser", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetResponsePlanGridUser(int userId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetResponsePlanGridUser", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetResponsePlanGridUserAsync(int userId, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetStatusList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetStatusList(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetStatusList", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetStatusListAsync(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetTasksList", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetTasksList(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetTasksList", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetTasksListAsync(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/UpdateResponsePlan", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool UpdateResponsePlan(int eventInstanceId, int responsePlanID, int activityID, int newStatus, string newNote);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/UpdateResponsePlan", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> UpdateResponsePlanAsync(int eventInstanceId, int responsePlanID, int activityID, int newStatus, string newNote);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetIncidentReport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetIncidentReport(string htmlBody, string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetIncidentReport", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetIncidentReportAsync(string htmlBody, string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetIncidentCompare", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetIncidentCompare(int firstInstance, int secondInstance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetIncidentCompare", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetIncidentCompareAsync(int firstInstance, int secondInstance);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventIcon", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetEventIcon(int type, int subtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventIcon", ReplyAction="*")]
        System.Threading.Tasks.Task<string> GetEventIconAsync(int type, int subtype);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetIncidentReportGrid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetIncidentReportGrid(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetIncidentReportGrid", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetIncidentReportGridAsync(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAllDynamicContentCategories", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetAllDynamicContentCategories();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAllDynamicContentCategories", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetAllDynamicContentCategoriesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetDynamicContent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetDynamicContent(int libraryCategoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetDynamicContent", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetDynamicContentAsync(int libraryCategoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetDynamicContentDevices", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetDynamicContentDevices();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetDynamicContentDevices", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetDynamicContentDevicesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/DeleteDynamicContent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteDynamicContent(int dynamicContentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/DeleteDynamicContent", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeleteDynamicContentAsync(int dynamicContentId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/InsertIntoVMSDynamicContent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        InsertIntoVMSDynamicContentResponse InsertIntoVMSDynamicContent(InsertIntoVMSDynamicContentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/InsertIntoVMSDynamicContent", ReplyAction="*")]
        System.Threading.Tasks.Task<InsertIntoVMSDynamicContentResponse> InsertIntoVMSDynamicContentAsync(InsertIntoVMSDynamicContentRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetDynamicContentCategoriesChilds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetDynamicContentCategoriesChilds(int ParentCategoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetDynamicContentCategoriesChilds", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetDynamicContentCategoriesChildsAsync(int ParentCategoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/InsertNewContentCategory", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool InsertNewContentCategory(string description, int parentLibraryCategoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/InsertNewContentCategory", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> InsertNewContentCategoryAsync(string description, int parentLibraryCategoryId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetOmniaUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetOmniaUsersResponse GetOmniaUsers(GetOmniaUsersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetOmniaUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<GetOmniaUsersResponse> GetOmniaUsersAsync(GetOmniaUsersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAssegneeOmniaUsers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        GetAssegneeOmniaUsersResponse GetAssegneeOmniaUsers(GetAssegneeOmniaUsersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAssegneeOmniaUsers", ReplyAction="*")]
        System.Threading.Tasks.Task<GetAssegneeOmniaUsersResponse> GetAssegneeOmniaUsersAsync(GetAssegneeOmniaUsersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventDetails", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventDetails(string language, string codeEVT, int rowsPerPage, int startRowNumber, string sSorters, string sFilters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventDetails", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventDetailsAsync(string language, string codeEVT, int rowsPerPage, int startRowNumber, string sSorters, string sFilters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventsDetailsReportCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetEventsDetailsReportCount(string language, string codeEVT, string sFilters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventsDetailsReportCount", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetEventsDetailsReportCountAsync(string language, string codeEVT, string sFilters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventsReportCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetEventsReportCount(string language, string sFilters, string dateFrom, string dateTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventsReportCount", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetEventsReportCountAsync(string language, string sFilters, string dateFrom, string dateTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventsReport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventsReport(string language, int rowsPerPage, int startRowNumber, string sSorters, string sFilters, string dateFrom, string dateTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventsReport", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventsReportAsync(string language, int rowsPerPage, int startRowNumber, string sSorters, string sFilters, string dateFrom, string dateTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAllEventsReport", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetAllEventsReport(string language, string sFilters, string from, string to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAllEventsReport", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetAllEventsReportAsync(string language, string sFilters, string from, string to);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/CloseEvent", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool CloseEvent(int eventInstanceId, string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/CloseEvent", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> CloseEventAsync(int eventInstanceId, string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetScenarios", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TSGetScenarios(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetScenarios", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> TSGetScenariosAsync(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetProfiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TSGetProfiles(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetProfiles", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> TSGetProfilesAsync(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetEventModels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TSGetEventModels(int scenarioID, int stepcodeID, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetEventModels", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> TSGetEventModelsAsync(int scenarioID, int stepcodeID, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSPostEventModels", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TSPostEventModels(int scenarioID, int stepcodeID, int[] models);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSPostEventModels", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TSPostEventModelsAsync(int scenarioID, int stepcodeID, int[] models);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSDeleteEvtModel", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TSDeleteEvtModel(int scenarioID, int stepcodeID, int evtModelID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSDeleteEvtModel", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TSDeleteEvtModelAsync(int scenarioID, int stepcodeID, int evtModelID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSDeleteCentroid", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TSDeleteCentroid(int scenarioID, int stepcodeID, int zoneID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSDeleteCentroid", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TSDeleteCentroidAsync(int scenarioID, int stepcodeID, int zoneID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetCentroids", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TSGetCentroids(int scenarioID, int stepcodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetCentroids", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> TSGetCentroidsAsync(int scenarioID, int stepcodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSAddScenario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int TSAddScenario(string name, int dayTypeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSAddScenario", ReplyAction="*")]
        System.Threading.Tasks.Task<int> TSAddScenarioAsync(string name, int dayTypeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSUpdateScenario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TSUpdateScenario(int scenarioID, string name, int dayTypeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSUpdateScenario", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TSUpdateScenarioAsync(int scenarioID, string name, int dayTypeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSDeleteScenario", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TSDeleteScenario(int scenarioID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSDeleteScenario", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TSDeleteScenarioAsync(int scenarioID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetStepCodes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TSGetStepCodes(int scenarioID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetStepCodes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> TSGetStepCodesAsync(int scenarioID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSUpdateStepCode", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TSUpdateStepCode(int scenarioID, int stepcodeID, int statusID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSUpdateStepCode", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TSUpdateStepCodeAsync(int scenarioID, int stepcodeID, int statusID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSPostCentroids", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TSPostCentroids(int scenarioID, int stepcodeID, Centroid[] list);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSPostCentroids", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TSPostCentroidsAsync(int scenarioID, int stepcodeID, Centroid[] list);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetPOCs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TSGetPOCs(int scenarioID, int stepcodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetPOCs", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> TSGetPOCsAsync(int scenarioID, int stepcodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSPostPOCs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TSPostPOCs(int scenarioID, int stepcodeID, POC[] pocs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSPostPOCs", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TSPostPOCsAsync(int scenarioID, int stepcodeID, POC[] pocs);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSDeletePOC", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TSDeletePOC(int scenarioID, int stepcodeID, int pocID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSDeletePOC", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TSDeletePOCAsync(int scenarioID, int stepcodeID, int pocID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetMapCentroidMappings", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TSGetMapCentroidMappings();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetMapCentroidMappings", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> TSGetMapCentroidMappingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetMapCentroidHasGroups", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TSGetMapCentroidHasGroups();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetMapCentroidHasGroups", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TSGetMapCentroidHasGroupsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetMapCentroids", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TSGetMapCentroids(int scenarioID, int stepcodeID, int dayTypeID, System.DateTime endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetMapCentroids", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> TSGetMapCentroidsAsync(int scenarioID, int stepcodeID, int dayTypeID, System.DateTime endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetMapCentroidsClusteredData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TSGetMapCentroidsClusteredData(int scenarioID, int stepcodeID, int dayTypeID, System.DateTime endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetMapCentroidsClusteredData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> TSGetMapCentroidsClusteredDataAsync(int scenarioID, int stepcodeID, int dayTypeID, System.DateTime endDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapArcsByBounds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetMapArcsByBounds(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection, string arcType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapArcsByBounds", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetMapArcsByBoundsAsync(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection, string arcType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapArcsByBoundsCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetMapArcsByBoundsCount(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapArcsByBoundsCount", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetMapArcsByBoundsCountAsync(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapZonesByBounds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetMapZonesByBounds(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapZonesByBounds", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetMapZonesByBoundsAsync(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapZonesByBoundsCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetMapZonesByBoundsCount(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapZonesByBoundsCount", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetMapZonesByBoundsCountAsync(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetRoadName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetRoadName(int arcId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetRoadName", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetRoadNameAsync(int arcId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapArcMeasuresByBounds", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetMapArcMeasuresByBounds(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection, string mapDate, string context, string dayType, string predictedPeriod, string caller);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapArcMeasuresByBounds", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetMapArcMeasuresByBoundsAsync(int pageNum, int rowsPerPage, int startRowNumber, float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string sorter, string sortDirection, string mapDate, string context, string dayType, string predictedPeriod, string caller);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetDataForPath_Obs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetDataForPath_Obs(string pathID, System.DateTime whenDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetDataForPath_Obs", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetDataForPath_ObsAsync(string pathID, System.DateTime whenDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetDataForPath_Pre", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetDataForPath_Pre(string pathID, System.DateTime whenDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetDataForPath_Pre", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetDataForPath_PreAsync(string pathID, System.DateTime whenDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapArcMeasuresByBoundsCount", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetMapArcMeasuresByBoundsCount(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string mapDate, string context, string dayType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMapArcMeasuresByBoundsCount", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetMapArcMeasuresByBoundsCountAsync(float x1, float y1, float x2, float y2, string roadNameFilter, string[] fieldsToFilter, string mapDate, string context, string dayType);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetSelectedPOCs", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable TSGetSelectedPOCs(int scenarioID, int stepcodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGetSelectedPOCs", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> TSGetSelectedPOCsAsync(int scenarioID, int stepcodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAvaliableProfiles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetAvaliableProfiles(string culture);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAvaliableProfiles", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetAvaliableProfilesAsync(string culture);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAvaliableProfilesByDate", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetAvaliableProfilesByDate(string culture, System.DateTime referenceDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetAvaliableProfilesByDate", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetAvaliableProfilesByDateAsync(string culture, System.DateTime referenceDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/SetProfile", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int SetProfile(string profile, int userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/SetProfile", ReplyAction="*")]
        System.Threading.Tasks.Task<int> SetProfileAsync(string profile, int userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGenerateStepCodeForPOC", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool TSGenerateStepCodeForPOC(int scenarioID, int stepcodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TSGenerateStepCodeForPOC", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> TSGenerateStepCodeForPOCAsync(int scenarioID, int stepcodeID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEvents", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEvents(string mapDate, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEvents", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventsAsync(string mapDate, string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventsOverview", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventsOverview(string language, bool merge);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventsOverview", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventsOverviewAsync(string language, bool merge);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventsOverviewNotMerged", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetEventsOverviewNotMerged(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetEventsOverviewNotMerged", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetEventsOverviewNotMergedAsync(string language);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetSpecificEventNotes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetSpecificEventNotes(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetSpecificEventNotes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetSpecificEventNotesAsync(string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/UpdateAssigneeEventOverview", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void UpdateAssigneeEventOverview(int eventInstanceId, string eventCode, int eventAssigneeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/UpdateAssigneeEventOverview", ReplyAction="*")]
        System.Threading.Tasks.Task UpdateAssigneeEventOverviewAsync(int eventInstanceId, string eventCode, int eventAssigneeId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TerminateEventOverview", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        void TerminateEventOverview(int eventInstanceId, string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/TerminateEventOverview", ReplyAction="*")]
        System.Threading.Tasks.Task TerminateEventOverviewAsync(int eventInstanceId, string eventCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetBRPData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetBRPData(int arcId, string stepCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetBRPData", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetBRPDataAsync(int arcId, string stepCode);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetBRPMeasures", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetBRPMeasures(int arcId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetBRPMeasures", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetBRPMeasuresAsync(int arcId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetNetworkPaths", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetNetworkPaths();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetNetworkPaths", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetNetworkPathsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetCurrentDayTypeID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int GetCurrentDayTypeID();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetCurrentDayTypeID", ReplyAction="*")]
        System.Threading.Tasks.Task<int> GetCurrentDayTypeIDAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetNetworkObjectCounts", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetNetworkObjectCounts();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetNetworkObjectCounts", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetNetworkObjectCountsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetArcByName", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetArcByName(string sSearchValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetArcByName", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetArcByNameAsync(string sSearchValue);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetVendorId", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetVendorId(int arcId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetVendorId", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetVendorIdAsync(int arcId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetArcByCoords", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetArcByCoords(float x, float y);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetArcByCoords", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetArcByCoordsAsync(float x, float y);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMisticSubsystem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetMisticSubsystem(string sFilters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMisticSubsystem", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetMisticSubsystemAsync(string sFilters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMisticEquipments", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetMisticEquipments(string refTable, string sFilters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMisticEquipments", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetMisticEquipmentsAsync(string refTable, string sFilters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMisticSubsystemTypes", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetMisticSubsystemTypes(string sLang);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMisticSubsystemTypes", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetMisticSubsystemTypesAsync(string sLang);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMisticGateways", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetMisticGateways(string sLang);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetMisticGateways", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetMisticGatewaysAsync(string sLang);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetNextID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetNextID(string tableName, string idField);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetNextID", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetNextIDAsync(string tableName, string idField);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/SetLockUnlock", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool SetLockUnlock(string tableName, string eqpId, string sAction, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/SetLockUnlock", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> SetLockUnlockAsync(string tableName, string eqpId, string sAction, string userID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetVMSStyles", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetVMSStyles();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetVMSStyles", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetVMSStylesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetSignManagers", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        System.Data.DataTable GetSignManagers();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/GetSignManagers", ReplyAction="*")]
        System.Threading.Tasks.Task<System.Data.DataTable> GetSignManagersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/AddSubSystem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        AddSubSystemResponse AddSubSystem(AddSubSystemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/AddSubSystem", ReplyAction="*")]
        System.Threading.Tasks.Task<AddSubSystemResponse> AddSubSystemAsync(AddSubSystemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/EditSubSystem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        EditSubSystemResponse EditSubSystem(EditSubSystemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/EditSubSystem", ReplyAction="*")]
        System.Threading.Tasks.Task<EditSubSystemResponse> EditSubSystemAsync(EditSubSystemRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/DeleteSubSystem", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool DeleteSubSystem(int ssid, string sstable, string ssui, string ssname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/DeleteSubSystem", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> DeleteSubSystemAsync(int ssid, string sstable, string ssui, string ssname);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/NewEquipment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        int NewEquipment(string eqForm, string eqTable, string eqUI, string eqDetailsURL, string ssid, string styleid, string systype, string descr, string name, string isHisEnabled, string isCombinable, string idarc, string km, string lat, string lon, string virtualVms, string ipaddr, string ipport, string timeout, string fepId, string objectPriorityId, string extid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/NewEquipment", ReplyAction="*")]
        System.Threading.Tasks.Task<int> NewEquipmentAsync(string eqForm, string eqTable, string eqUI, string eqDetailsURL, string ssid, string styleid, string systype, string descr, string name, string isHisEnabled, string isCombinable, string idarc, string km, string lat, string lon, string virtualVms, string ipaddr, string ipport, string timeout, string fepId, string objectPriorityId, string extid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/EditEquipment", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        bool EditEquipment(string eqId, string eqForm, string eqTable, string eqDetailsURL, string styleid, string descr, string isHisEnabled, string isCombinable, string idarc, string lat, string lon, string virtualVms, string ipaddr, string ipport, string timeout, string fepId, string objectPriorityID, string extid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://traffic-services.example/EditEquipment", ReplyAction="*")]
        System.Threading.Tasks.Task<bool> EditEquipmentAsync(string eqId, string eqForm, string eqTable, string eqDetailsURL, string styleid, string descr, string isHisEnabled, string isCombinable, string idarc, string lat, string lon, string virtualVms, string ipaddr, string ipport, string timeout, string fepId, string objectPriorityID, string extid);
    }
}
