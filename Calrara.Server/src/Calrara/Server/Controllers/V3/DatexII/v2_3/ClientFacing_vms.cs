namespace Calrara.Server.Controllers.V3.DatexII.v2_3 {
    using System.Xml.Serialization;
    using Calrara.Server.Controllers.V3.DatexII.v2_2;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class Vms {
        
        private bool vmsWorkingField;
        
        private float vmsMessageSequencingIntervalField;
        
        private bool vmsMessageSequencingIntervalFieldSpecified;
        
        private _VmsMessageIndexVmsMessage[] vmsMessageField;
        
        private TextDisplayAreaSettings textDisplayAreaSettingsField;
        
        private _VmsPictogramDisplayAreaIndexPictogramDisplayAreaSettings[] pictogramDisplayAreaSettingsField;
        
        private Location vmsLocationOverrideField;
        
        private VmsManagedLogicalLocation managedLogicalLocationOverrideField;
        
        private VmsDynamicCharacteristics vmsDynamicCharacteristicsField;
        
        private VmsFault[] vmsFaultField;
        
        private _ExtensionType vmsExtensionField;
        
        /// <remarks/>
        public bool vmsWorking {
            get {
                return this.vmsWorkingField;
            }
            set {
                this.vmsWorkingField = value;
            }
        }
        
        /// <remarks/>
        public float vmsMessageSequencingInterval {
            get {
                return this.vmsMessageSequencingIntervalField;
            }
            set {
                this.vmsMessageSequencingIntervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmsMessageSequencingIntervalSpecified {
            get {
                return this.vmsMessageSequencingIntervalFieldSpecified;
            }
            set {
                this.vmsMessageSequencingIntervalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vmsMessage")]
        public _VmsMessageIndexVmsMessage[] vmsMessage {
            get {
                return this.vmsMessageField;
            }
            set {
                this.vmsMessageField = value;
            }
        }
        
        /// <remarks/>
        public TextDisplayAreaSettings textDisplayAreaSettings {
            get {
                return this.textDisplayAreaSettingsField;
            }
            set {
                this.textDisplayAreaSettingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pictogramDisplayAreaSettings")]
        public _VmsPictogramDisplayAreaIndexPictogramDisplayAreaSettings[] pictogramDisplayAreaSettings {
            get {
                return this.pictogramDisplayAreaSettingsField;
            }
            set {
                this.pictogramDisplayAreaSettingsField = value;
            }
        }
        
        /// <remarks/>
        public Location vmsLocationOverride {
            get {
                return this.vmsLocationOverrideField;
            }
            set {
                this.vmsLocationOverrideField = value;
            }
        }
        
        /// <remarks/>
        public VmsManagedLogicalLocation managedLogicalLocationOverride {
            get {
                return this.managedLogicalLocationOverrideField;
            }
            set {
                this.managedLogicalLocationOverrideField = value;
            }
        }
        
        /// <remarks/>
        public VmsDynamicCharacteristics vmsDynamicCharacteristics {
            get {
                return this.vmsDynamicCharacteristicsField;
            }
            set {
                this.vmsDynamicCharacteristicsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vmsFault")]
        public VmsFault[] vmsFault {
            get {
                return this.vmsFaultField;
            }
            set {
                this.vmsFaultField = value;
            }
        }
        
        /// <remarks/>
        public _ExtensionType vmsExtension {
            get {
                return this.vmsExtensionField;
            }
            set {
                this.vmsExtensionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsMessage {
        
        private string associatedManagementOrDiversionPlanField;
        
        private MultilingualString messageSetByField;
        
        private bool setBySystemField;
        
        private bool setBySystemFieldSpecified;
        
        private MultilingualString reasonForSettingField;
        
        private CodedReasonForSettingMessageEnum codedReasonForSettingField;
        
        private bool codedReasonForSettingFieldSpecified;
        
        private VmsMessageInformationTypeEnum[] vmsMessageInformationTypeField;
        
        private bool primarySettingField;
        
        private bool primarySettingFieldSpecified;
        
        private bool mareNostrumCompliantField;
        
        private bool mareNostrumCompliantFieldSpecified;
        
        private System.DateTime timeLastSetField;
        
        private MultilingualString requestedByField;
        
        private VersionedReference situationToWhichMessageIsRelatedField;
        
        private VersionedReference situationRecordToWhichMessageIsRelatedField;
        
        private float distanceFromSituationRecordField;
        
        private bool distanceFromSituationRecordFieldSpecified;
        
        private float textPictogramSequencingIntervalField;
        
        private bool textPictogramSequencingIntervalFieldSpecified;
        
        private _TextPage[] textPageField;
        
        private _VmsMessagePictogramDisplayAreaIndexVmsPictogramDisplayArea[] vmsPictogramDisplayAreaField;
        
        private _ExtensionType vmsMessageExtensionField;
        
        /// <remarks/>
        public string associatedManagementOrDiversionPlan {
            get {
                return this.associatedManagementOrDiversionPlanField;
            }
            set {
                this.associatedManagementOrDiversionPlanField = value;
            }
        }
        
        /// <remarks/>
        public MultilingualString messageSetBy {
            get {
                return this.messageSetByField;
            }
            set {
                this.messageSetByField = value;
            }
        }
        
        /// <remarks/>
        public bool setBySystem {
            get {
                return this.setBySystemField;
            }
            set {
                this.setBySystemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setBySystemSpecified {
            get {
                return this.setBySystemFieldSpecified;
            }
            set {
                this.setBySystemFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public MultilingualString reasonForSetting {
            get {
                return this.reasonForSettingField;
            }
            set {
                this.reasonForSettingField = value;
            }
        }
        
        /// <remarks/>
        public CodedReasonForSettingMessageEnum codedReasonForSetting {
            get {
                return this.codedReasonForSettingField;
            }
            set {
                this.codedReasonForSettingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool codedReasonForSettingSpecified {
            get {
                return this.codedReasonForSettingFieldSpecified;
            }
            set {
                this.codedReasonForSettingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vmsMessageInformationType")]
        public VmsMessageInformationTypeEnum[] vmsMessageInformationType {
            get {
                return this.vmsMessageInformationTypeField;
            }
            set {
                this.vmsMessageInformationTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool primarySetting {
            get {
                return this.primarySettingField;
            }
            set {
                this.primarySettingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool primarySettingSpecified {
            get {
                return this.primarySettingFieldSpecified;
            }
            set {
                this.primarySettingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool mareNostrumCompliant {
            get {
                return this.mareNostrumCompliantField;
            }
            set {
                this.mareNostrumCompliantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mareNostrumCompliantSpecified {
            get {
                return this.mareNostrumCompliantFieldSpecified;
            }
            set {
                this.mareNostrumCompliantFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime timeLastSet {
            get {
                return this.timeLastSetField;
            }
            set {
                this.timeLastSetField = value;
            }
        }
        
        /// <remarks/>
        public MultilingualString requestedBy {
            get {
                return this.requestedByField;
            }
            set {
                this.requestedByField = value;
            }
        }
        
        /// <remarks/>
        public VersionedReference situationToWhichMessageIsRelated {
            get {
                return this.situationToWhichMessageIsRelatedField;
            }
            set {
                this.situationToWhichMessageIsRelatedField = value;
            }
        }
        
        /// <remarks/>
        public VersionedReference situationRecordToWhichMessageIsRelated {
            get {
                return this.situationRecordToWhichMessageIsRelatedField;
            }
            set {
                this.situationRecordToWhichMessageIsRelatedField = value;
            }
        }
        
        /// <remarks/>
        public float distanceFromSituationRecord {
            get {
                return this.distanceFromSituationRecordField;
            }
            set {
                this.distanceFromSituationRecordField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool distanceFromSituationRecordSpecified {
            get {
                return this.distanceFromSituationRecordFieldSpecified;
            }
            set {
                this.distanceFromSituationRecordFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float textPictogramSequencingInterval {
            get {
                return this.textPictogramSequencingIntervalField;
            }
            set {
                this.textPictogramSequencingIntervalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool textPictogramSequencingIntervalSpecified {
            get {
                return this.textPictogramSequencingIntervalFieldSpecified;
            }
            set {
                this.textPictogramSequencingIntervalFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("textPage")]
        public _TextPage[] textPage {
            get {
                return this.textPageField;
            }
            set {
                this.textPageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vmsPictogramDisplayArea")]
        public _VmsMessagePictogramDisplayAreaIndexVmsPictogramDisplayArea[] vmsPictogramDisplayArea {
            get {
                return this.vmsPictogramDisplayAreaField;
            }
            set {
                this.vmsPictogramDisplayAreaField = value;
            }
        }
        
        /// <remarks/>
        public _ExtensionType vmsMessageExtension {
            get {
                return this.vmsMessageExtensionField;
            }
            set {
                this.vmsMessageExtensionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsText {
        
        private string vmsLegendCodeField;
        
        private string vmsTextImageUrlField;
        
        private _VmsTextLineIndexVmsTextLine[] vmsTextLineField;
        
        private _ExtensionType vmsTextExtensionField;
        
        /// <remarks/>
        public string vmsLegendCode {
            get {
                return this.vmsLegendCodeField;
            }
            set {
                this.vmsLegendCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string vmsTextImageUrl {
            get {
                return this.vmsTextImageUrlField;
            }
            set {
                this.vmsTextImageUrlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vmsTextLine")]
        public _VmsTextLineIndexVmsTextLine[] vmsTextLine {
            get {
                return this.vmsTextLineField;
            }
            set {
                this.vmsTextLineField = value;
            }
        }
        
        /// <remarks/>
        public _ExtensionType vmsTextExtension {
            get {
                return this.vmsTextExtensionField;
            }
            set {
                this.vmsTextExtensionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsTextLine {
        
        private string vmsTextLineField;
        
        private string vmsTextLineLanguageField;
        
        private ColourEnum vmsTextLineColourField;
        
        private bool vmsTextLineColourFieldSpecified;
        
        private bool vmsTextLineFlashingField;
        
        private bool vmsTextLineFlashingFieldSpecified;
        
        private string vmsTextLineHtmlField;
        
        private _ExtensionType vmsTextLineExtensionField;
        
        /// <remarks/>
        public string vmsTextLine {
            get {
                return this.vmsTextLineField;
            }
            set {
                this.vmsTextLineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="language")]
        public string vmsTextLineLanguage {
            get {
                return this.vmsTextLineLanguageField;
            }
            set {
                this.vmsTextLineLanguageField = value;
            }
        }
        
        /// <remarks/>
        public ColourEnum vmsTextLineColour {
            get {
                return this.vmsTextLineColourField;
            }
            set {
                this.vmsTextLineColourField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmsTextLineColourSpecified {
            get {
                return this.vmsTextLineColourFieldSpecified;
            }
            set {
                this.vmsTextLineColourFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool vmsTextLineFlashing {
            get {
                return this.vmsTextLineFlashingField;
            }
            set {
                this.vmsTextLineFlashingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vmsTextLineFlashingSpecified {
            get {
                return this.vmsTextLineFlashingFieldSpecified;
            }
            set {
                this.vmsTextLineFlashingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string vmsTextLineHtml {
            get {
                return this.vmsTextLineHtmlField;
            }
            set {
                this.vmsTextLineHtmlField = value;
            }
        }
        
        /// <remarks/>
        public _ExtensionType vmsTextLineExtension {
            get {
                return this.vmsTextLineExtensionField;
            }
            set {
                this.vmsTextLineExtensionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsPictogramDisplayArea {
        
        private bool synchronizedSequencingWithTextPagesField;
        
        private bool synchronizedSequencingWithTextPagesFieldSpecified;
        
        private _VmsPictogramDisplayAreaPictogramSequencingIndexVmsPictogram[] vmsPictogramField;
        
        private _ExtensionType vmsPictogramDisplayAreaExtensionField;
        
        /// <remarks/>
        public bool synchronizedSequencingWithTextPages {
            get {
                return this.synchronizedSequencingWithTextPagesField;
            }
            set {
                this.synchronizedSequencingWithTextPagesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool synchronizedSequencingWithTextPagesSpecified {
            get {
                return this.synchronizedSequencingWithTextPagesFieldSpecified;
            }
            set {
                this.synchronizedSequencingWithTextPagesFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("vmsPictogram")]
        public _VmsPictogramDisplayAreaPictogramSequencingIndexVmsPictogram[] vmsPictogram {
            get {
                return this.vmsPictogramField;
            }
            set {
                this.vmsPictogramField = value;
            }
        }
        
        /// <remarks/>
        public _ExtensionType vmsPictogramDisplayAreaExtension {
            get {
                return this.vmsPictogramDisplayAreaExtensionField;
            }
            set {
                this.vmsPictogramDisplayAreaExtensionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public class VmsDatexPictogramEnumClass: System.IEquatable<VmsDatexPictogramEnumClass>
    {
        public static VmsDatexPictogramEnumClass maximumSpeedLimitedToTheFigureIndicated
        {
            get
            {
                return new VmsDatexPictogramEnumClass(VmsDatexPictogramEnum.maximumSpeedLimitedToTheFigureIndicated.ToString());
            }
        }

        public static VmsDatexPictogramEnumClass blankVoid
        {
            get
            {
                return new VmsDatexPictogramEnumClass(VmsDatexPictogramEnum.blankVoid.ToString());
            }
        }
        public VmsDatexPictogramEnumClass()
        {
            this.Description = VmsDatexPictogramEnum.blankVoid.ToString();
        }

        public VmsDatexPictogramEnumClass(string description)
        {
            this.Description = description;
        }
        public VmsDatexPictogramEnumClass(VmsDatexPictogramEnum description)
        {
            this.Description = description.ToString();
        }

        public override string ToString()
        {
            return this.Description;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as VmsDatexPictogramEnumClass);
        }

        public bool Equals(VmsDatexPictogramEnumClass other)
        {
            return !ReferenceEquals(other, null) && other.Description == this.Description;
        }

        public static bool operator ==(VmsDatexPictogramEnumClass a, VmsDatexPictogramEnumClass b)
        {
            if (ReferenceEquals(a, null))
                return ReferenceEquals(b, null);
            return a.Equals(b);
        }

        public static bool operator !=(VmsDatexPictogramEnumClass a, VmsDatexPictogramEnumClass b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            return Description.GetHashCode();
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Description
        {
            get;
            set;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsPictogram {

        private VmsDatexPictogramEnumClass[] pictogramDescriptionField;
        
        private string pictogramCodeField;
        
        private string pictogramUrlField;
        
        private MultilingualString additionalPictogramDescriptionField;
        
        private bool pictogramFlashingField;
        
        private bool pictogramFlashingFieldSpecified;
        
        private bool pictogramInInverseColourField;
        
        private bool pictogramInInverseColourFieldSpecified;
        
        private bool presenceOfRedTriangleField;
        
        private bool viennaConventionCompliantField;
        
        private bool viennaConventionCompliantFieldSpecified;
        
        private string distanceAttributeField;
        
        private float heightAttributeField;
        
        private bool heightAttributeFieldSpecified;
        
        private float lengthAttributeField;
        
        private bool lengthAttributeFieldSpecified;
        
        private float speedAttributeField;
        
        private bool speedAttributeFieldSpecified;
        
        private float weightAttributeField;
        
        private bool weightAttributeFieldSpecified;
        
        private float weightPerAxleAttributeField;
        
        private bool weightPerAxleAttributeFieldSpecified;
        
        private float widthAttributeField;
        
        private bool widthAttributeFieldSpecified;
        
        private VmsSupplementaryPanel vmsSupplementaryPanelField;
        
        private _ExtensionType vmsPictogramExtensionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pictogramDescription")]
        public VmsDatexPictogramEnumClass[] pictogramDescription
        {
            get
            {
                return this.pictogramDescriptionField;
            }
            set
            {
                this.pictogramDescriptionField = value;
            }
        }

        /// <remarks/>
        public string pictogramCode
        {
            get
            {
                return this.pictogramCodeField;
            }
            set
            {
                this.pictogramCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string pictogramUrl {
            get {
                return this.pictogramUrlField;
            }
            set {
                this.pictogramUrlField = value;
            }
        }
        
        /// <remarks/>
        public MultilingualString additionalPictogramDescription {
            get {
                return this.additionalPictogramDescriptionField;
            }
            set {
                this.additionalPictogramDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public bool pictogramFlashing {
            get {
                return this.pictogramFlashingField;
            }
            set {
                this.pictogramFlashingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pictogramFlashingSpecified {
            get {
                return this.pictogramFlashingFieldSpecified;
            }
            set {
                this.pictogramFlashingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool pictogramInInverseColour {
            get {
                return this.pictogramInInverseColourField;
            }
            set {
                this.pictogramInInverseColourField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pictogramInInverseColourSpecified {
            get {
                return this.pictogramInInverseColourFieldSpecified;
            }
            set {
                this.pictogramInInverseColourFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool presenceOfRedTriangle {
            get {
                return this.presenceOfRedTriangleField;
            }
            set {
                this.presenceOfRedTriangleField = value;
            }
        }
        
        /// <remarks/>
        public bool viennaConventionCompliant {
            get {
                return this.viennaConventionCompliantField;
            }
            set {
                this.viennaConventionCompliantField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool viennaConventionCompliantSpecified {
            get {
                return this.viennaConventionCompliantFieldSpecified;
            }
            set {
                this.viennaConventionCompliantFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="nonNegativeInteger")]
        public string distanceAttribute {
            get {
                return this.distanceAttributeField;
            }
            set {
                this.distanceAttributeField = value;
            }
        }
        
        /// <remarks/>
        public float heightAttribute {
            get {
                return this.heightAttributeField;
            }
            set {
                this.heightAttributeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightAttributeSpecified {
            get {
                return this.heightAttributeFieldSpecified;
            }
            set {
                this.heightAttributeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float lengthAttribute {
            get {
                return this.lengthAttributeField;
            }
            set {
                this.lengthAttributeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lengthAttributeSpecified {
            get {
                return this.lengthAttributeFieldSpecified;
            }
            set {
                this.lengthAttributeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float speedAttribute {
            get {
                return this.speedAttributeField;
            }
            set {
                this.speedAttributeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool speedAttributeSpecified {
            get {
                return this.speedAttributeFieldSpecified;
            }
            set {
                this.speedAttributeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float weightAttribute {
            get {
                return this.weightAttributeField;
            }
            set {
                this.weightAttributeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weightAttributeSpecified {
            get {
                return this.weightAttributeFieldSpecified;
            }
            set {
                this.weightAttributeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float weightPerAxleAttribute {
            get {
                return this.weightPerAxleAttributeField;
            }
            set {
                this.weightPerAxleAttributeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weightPerAxleAttributeSpecified {
            get {
                return this.weightPerAxleAttributeFieldSpecified;
            }
            set {
                this.weightPerAxleAttributeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public float widthAttribute {
            get {
                return this.widthAttributeField;
            }
            set {
                this.widthAttributeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthAttributeSpecified {
            get {
                return this.widthAttributeFieldSpecified;
            }
            set {
                this.widthAttributeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public VmsSupplementaryPanel vmsSupplementaryPanel {
            get {
                return this.vmsSupplementaryPanelField;
            }
            set {
                this.vmsSupplementaryPanelField = value;
            }
        }
        
        /// <remarks/>
        public _ExtensionType vmsPictogramExtension {
            get {
                return this.vmsPictogramExtensionField;
            }
            set {
                this.vmsPictogramExtensionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsSupplementaryPanel {
        
        private MultilingualString supplementaryMessageDescriptionField;
        
        private VmsSupplementaryPictogram vmsSupplementaryPictogramField;
        
        private VmsTextLine vmsSupplementaryTextField;
        
        private _ExtensionType vmsSupplementaryPanelExtensionField;
        
        /// <remarks/>
        public MultilingualString supplementaryMessageDescription {
            get {
                return this.supplementaryMessageDescriptionField;
            }
            set {
                this.supplementaryMessageDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public VmsSupplementaryPictogram vmsSupplementaryPictogram {
            get {
                return this.vmsSupplementaryPictogramField;
            }
            set {
                this.vmsSupplementaryPictogramField = value;
            }
        }
        
        /// <remarks/>
        public VmsTextLine vmsSupplementaryText {
            get {
                return this.vmsSupplementaryTextField;
            }
            set {
                this.vmsSupplementaryTextField = value;
            }
        }
        
        /// <remarks/>
        public _ExtensionType vmsSupplementaryPanelExtension {
            get {
                return this.vmsSupplementaryPanelExtensionField;
            }
            set {
                this.vmsSupplementaryPanelExtensionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    public partial class VmsSupplementaryPictogram {
        
        private VmsDatexSupplementalPictogramEnum supplementaryPictogramDescriptionField;
        
        private bool supplementaryPictogramDescriptionFieldSpecified;
        
        private string supplementaryPictogramCodeField;
        
        private string supplementaryPictogramUrlField;
        
        private MultilingualString additionalSupplementaryPictogramDescriptionField;
        
        private bool pictogramFlashingField;
        
        private bool pictogramFlashingFieldSpecified;
        
        private _ExtensionType vmsSupplementaryPictogramExtensionField;
        
        /// <remarks/>
        public VmsDatexSupplementalPictogramEnum supplementaryPictogramDescription {
            get {
                return this.supplementaryPictogramDescriptionField;
            }
            set {
                this.supplementaryPictogramDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool supplementaryPictogramDescriptionSpecified {
            get {
                return this.supplementaryPictogramDescriptionFieldSpecified;
            }
            set {
                this.supplementaryPictogramDescriptionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string supplementaryPictogramCode {
            get {
                return this.supplementaryPictogramCodeField;
            }
            set {
                this.supplementaryPictogramCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="anyURI")]
        public string supplementaryPictogramUrl {
            get {
                return this.supplementaryPictogramUrlField;
            }
            set {
                this.supplementaryPictogramUrlField = value;
            }
        }
        
        /// <remarks/>
        public MultilingualString additionalSupplementaryPictogramDescription {
            get {
                return this.additionalSupplementaryPictogramDescriptionField;
            }
            set {
                this.additionalSupplementaryPictogramDescriptionField = value;
            }
        }
        
        /// <remarks/>
        public bool pictogramFlashing {
            get {
                return this.pictogramFlashingField;
            }
            set {
                this.pictogramFlashingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pictogramFlashingSpecified {
            get {
                return this.pictogramFlashingFieldSpecified;
            }
            set {
                this.pictogramFlashingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public _ExtensionType vmsSupplementaryPictogramExtension {
            get {
                return this.vmsSupplementaryPictogramExtensionField;
            }
            set {
                this.vmsSupplementaryPictogramExtensionField = value;
            }
        }
    }
}
