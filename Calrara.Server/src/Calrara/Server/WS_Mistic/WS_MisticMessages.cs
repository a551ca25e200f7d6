// Message contracts of WS_Mistic SOAP operations that the proxy (WS_MisticSoap.cs,
// WS_MisticSoapClient.cs) uses: the responses and the two user requests, wrapped in the
// http://omnia.elvovia.it/ namespace.
namespace Calrara.Server.WS_Mistic {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="CreateEventInstanceResponse", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class CreateEventInstanceResponse {
        /// <summary>
        /// Order 0 makes this the only body part. XmlSerializer reads it from a
        /// CreateEventInstanceResult child of the wrapper element as an xs:boolean.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool CreateEventInstanceResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UpdateResponse", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class UpdateResponse {
        /// <summary>
        /// A bool field has no presence flag, so a response without this element leaves it false.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool UpdateResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetVariableMessageSignInfoResponse", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class GetVariableMessageSignInfoResponse {
        /// <summary>
        /// The DataTable is read through its own XML serialization, with schema and rows carried
        /// inside the GetVariableMessageSignInfoResult element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.Data.DataTable GetVariableMessageSignInfoResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="InsertIntoVMSDynamicContentResponse", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class InsertIntoVMSDynamicContentResponse {
        /// <summary>
        /// Binding is by element name, so this field name has to match the element the server sends
        /// for the call's result.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool InsertIntoVMSDynamicContentResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOmniaUsersResponse", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class GetOmniaUsersResponse {
        /// <summary>
        /// XmlElementAttribute sets no name here, so the element name comes from the field name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.Data.DataTable GetOmniaUsersResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAssegneeOmniaUsersResponse", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class GetAssegneeOmniaUsersResponse {
        /// <summary>
        /// The spelling of the field name is part of the contract; renaming it changes the element
        /// the client looks for.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public System.Data.DataTable GetAssegneeOmniaUsersResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="AddSubSystemResponse", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class AddSubSystemResponse {
        /// <summary>
        /// Same single bool shape as the other result members; the value comes from the
        /// AddSubSystemResult element inside the AddSubSystemResponse wrapper.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool AddSubSystemResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="EditSubSystemResponse", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class EditSubSystemResponse {
        /// <summary>
        /// Read from the EditSubSystemResult element, and left false if the reply lacks it.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute()]
        public bool EditSubSystemResult;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetOmniaUsers", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class GetOmniaUsersRequest {
        /// <summary>
        /// IsNullable=true sends a null userId as an element marked xsi:nil="true" instead of
        /// leaving the element out.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> userId;
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetAssegneeOmniaUsers", WrapperNamespace="http://omnia.elvovia.it/", IsWrapped=true)]
    public partial class GetAssegneeOmniaUsersRequest {
        /// <summary>
        /// Same nullable encoding as GetOmniaUsersRequest; only the wrapper name differs.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://omnia.elvovia.it/", Order=0)]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public System.Nullable<int> userId;
    }
    
}
