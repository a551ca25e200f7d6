namespace SPATV2 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public partial class IntersectionGeometryList {
        
        private IntersectionGeometry[] intersectionGeometryField;
        
        [System.Xml.Serialization.XmlElementAttribute("IntersectionGeometry")]
        public IntersectionGeometry[] IntersectionGeometry {
            get {
                return this.intersectionGeometryField;
            }
            set {
                this.intersectionGeometryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/REG-D")]
    public partial class PrioritizationResponse {
        
        private uint stationIDField;
        
        private PrioritizationResponseStatus priorStateField;
        
        private byte signalGroupField;
        
        private System.Xml.XmlElement anyField;
        
        public uint stationID {
            get {
                return this.stationIDField;
            }
            set {
                this.stationIDField = value;
            }
        }
        
        public PrioritizationResponseStatus priorState {
            get {
                return this.priorStateField;
            }
            set {
                this.priorStateField = value;
            }
        }
        
        public byte signalGroup {
            get {
                return this.signalGroupField;
            }
            set {
                this.signalGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/REG-D")]
    public partial class PrioritizationResponseList {
        
        private PrioritizationResponse[] prioritizationResponseField;
        
        [System.Xml.Serialization.XmlElementAttribute("PrioritizationResponse")]
        public PrioritizationResponse[] PrioritizationResponse {
            get {
                return this.prioritizationResponseField;
            }
            set {
                this.prioritizationResponseField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Reg-IntersectionState", Namespace="http://www.obj-sys.com/REG-D")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegionalIntersectionState))]
    public partial class RegIntersectionState {
        
        private PrioritizationResponseList activePrioritizationsField;
        
        private System.Xml.XmlElement anyField;
        
        public PrioritizationResponseList activePrioritizations {
            get {
                return this.activePrioritizationsField;
            }
            set {
                this.activePrioritizationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/REG-D")]
    public partial class VehicleToLanePosition {
        
        private uint stationIDField;
        
        private byte laneIDField;
        
        private System.Xml.XmlElement anyField;
        
        public uint stationID {
            get {
                return this.stationIDField;
            }
            set {
                this.stationIDField = value;
            }
        }
        
        public byte laneID {
            get {
                return this.laneIDField;
            }
            set {
                this.laneIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/REG-D")]
    public partial class VehicleToLanePositionList {
        
        private VehicleToLanePosition[] vehicleToLanePositionField;
        
        [System.Xml.Serialization.XmlElementAttribute("VehicleToLanePosition")]
        public VehicleToLanePosition[] VehicleToLanePosition {
            get {
                return this.vehicleToLanePositionField;
            }
            set {
                this.vehicleToLanePositionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="Reg-ConnectionManeuverAssist", Namespace="http://www.obj-sys.com/REG-D")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RegionalConnectionManeuverAssist))]
    public partial class RegConnectionManeuverAssist {
        
        private VehicleToLanePositionList vehicleToLanePositionsField;
        
        private NodeOffsetPoint rsuDistanceFromAnchorField;
        
        private System.Xml.XmlElement anyField;
        
        public VehicleToLanePositionList vehicleToLanePositions {
            get {
                return this.vehicleToLanePositionsField;
            }
            set {
                this.vehicleToLanePositionsField = value;
            }
        }
        
        public NodeOffsetPoint rsuDistanceFromAnchor {
            get {
                return this.rsuDistanceFromAnchorField;
            }
            set {
                this.rsuDistanceFromAnchorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public partial class ConnectionManeuverAssist {
        
        private byte connectionIDField;
        
        private ushort queueLengthField;
        
        private bool queueLengthFieldSpecified;
        
        private ushort availableStorageLengthField;
        
        private bool availableStorageLengthFieldSpecified;
        
        private bool waitOnStopField;
        
        private bool waitOnStopFieldSpecified;
        
        private bool pedBicycleDetectField;
        
        private bool pedBicycleDetectFieldSpecified;
        
        private RegionalConnectionManeuverAssist regionalField;
        
        private System.Xml.XmlElement anyField;
        
        public byte connectionID {
            get {
                return this.connectionIDField;
            }
            set {
                this.connectionIDField = value;
            }
        }
        
        public ushort queueLength {
            get {
                return this.queueLengthField;
            }
            set {
                this.queueLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool queueLengthSpecified {
            get {
                return this.queueLengthFieldSpecified;
            }
            set {
                this.queueLengthFieldSpecified = value;
            }
        }
        
        public ushort availableStorageLength {
            get {
                return this.availableStorageLengthField;
            }
            set {
                this.availableStorageLengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool availableStorageLengthSpecified {
            get {
                return this.availableStorageLengthFieldSpecified;
            }
            set {
                this.availableStorageLengthFieldSpecified = value;
            }
        }
        
        public bool waitOnStop {
            get {
                return this.waitOnStopField;
            }
            set {
                this.waitOnStopField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool waitOnStopSpecified {
            get {
                return this.waitOnStopFieldSpecified;
            }
            set {
                this.waitOnStopFieldSpecified = value;
            }
        }
        
        public bool pedBicycleDetect {
            get {
                return this.pedBicycleDetectField;
            }
            set {
                this.pedBicycleDetectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool pedBicycleDetectSpecified {
            get {
                return this.pedBicycleDetectFieldSpecified;
            }
            set {
                this.pedBicycleDetectFieldSpecified = value;
            }
        }
        
        public RegionalConnectionManeuverAssist regional {
            get {
                return this.regionalField;
            }
            set {
                this.regionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public partial class ManeuverAssistList {
        
        private ConnectionManeuverAssist[] connectionManeuverAssistField;
        
        [System.Xml.Serialization.XmlElementAttribute("ConnectionManeuverAssist")]
        public ConnectionManeuverAssist[] ConnectionManeuverAssist {
            get {
                return this.connectionManeuverAssistField;
            }
            set {
                this.connectionManeuverAssistField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public partial class AdvisorySpeed {
        
        private string typeField;
        
        private ushort speedField;
        
        private bool speedFieldSpecified;
        
        private string confidenceField;
        
        private ushort distanceField;
        
        private bool distanceFieldSpecified;
        
        private byte classField;
        
        private bool classFieldSpecified;
        
        private RegionalAdvisorySpeed regionalField;
        
        private System.Xml.XmlElement anyField;
        
        public string type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public ushort speed {
            get {
                return this.speedField;
            }
            set {
                this.speedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool speedSpecified {
            get {
                return this.speedFieldSpecified;
            }
            set {
                this.speedFieldSpecified = value;
            }
        }
        
        public string confidence {
            get {
                return this.confidenceField;
            }
            set {
                this.confidenceField = value;
            }
        }
        
        public ushort distance {
            get {
                return this.distanceField;
            }
            set {
                this.distanceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool distanceSpecified {
            get {
                return this.distanceFieldSpecified;
            }
            set {
                this.distanceFieldSpecified = value;
            }
        }
        
        public byte @class {
            get {
                return this.classField;
            }
            set {
                this.classField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool classSpecified {
            get {
                return this.classFieldSpecified;
            }
            set {
                this.classFieldSpecified = value;
            }
        }
        
        public RegionalAdvisorySpeed regional {
            get {
                return this.regionalField;
            }
            set {
                this.regionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public partial class AdvisorySpeedList {
        
        private AdvisorySpeed[] advisorySpeedField;
        
        [System.Xml.Serialization.XmlElementAttribute("AdvisorySpeed")]
        public AdvisorySpeed[] AdvisorySpeed {
            get {
                return this.advisorySpeedField;
            }
            set {
                this.advisorySpeedField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public partial class TimeChangeDetails {
        
        [Newtonsoft.Json.JsonIgnore]
        [Newtonsoft.Json.JsonProperty(PropertyName="startTime")]
        private ushort startTimeField;
        
        [Newtonsoft.Json.JsonIgnore]
        private bool startTimeFieldSpecified;
        
        [Newtonsoft.Json.JsonProperty(PropertyName="minEndTime")]
        private ushort minEndTimeField;
        
        [Newtonsoft.Json.JsonIgnore]
        [Newtonsoft.Json.JsonProperty(PropertyName="maxEndTime")]
        private ushort maxEndTimeField;
        
        [Newtonsoft.Json.JsonIgnore]
        private bool maxEndTimeFieldSpecified;
        
        [Newtonsoft.Json.JsonProperty(PropertyName="likelyTime")]
        private ushort likelyTimeField;
        
        [Newtonsoft.Json.JsonIgnore]
        private bool likelyTimeFieldSpecified;
        
        [Newtonsoft.Json.JsonProperty(PropertyName="confidence")]
        private byte confidenceField;
        
        [Newtonsoft.Json.JsonIgnore]
        private bool confidenceFieldSpecified;
        
        [Newtonsoft.Json.JsonIgnore]
        [Newtonsoft.Json.JsonProperty(PropertyName="nextTime")]
        private ushort nextTimeField;
        
        [Newtonsoft.Json.JsonIgnore]
        private bool nextTimeFieldSpecified;
        
        [Newtonsoft.Json.JsonIgnore]
        public ushort startTime {
            get {
                return this.startTimeField;
            }
            set {
                this.startTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool startTimeSpecified {
            get {
                return this.startTimeFieldSpecified;
            }
            set {
                this.startTimeFieldSpecified = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore]
        public ushort minEndTime {
            get {
                return this.minEndTimeField;
            }
            set {
                this.minEndTimeField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore]
        public ushort maxEndTime {
            get {
                return this.maxEndTimeField;
            }
            set {
                this.maxEndTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool maxEndTimeSpecified {
            get {
                return this.maxEndTimeFieldSpecified;
            }
            set {
                this.maxEndTimeFieldSpecified = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore]
        public ushort likelyTime {
            get {
                return this.likelyTimeField;
            }
            set {
                this.likelyTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool likelyTimeSpecified {
            get {
                return this.likelyTimeFieldSpecified;
            }
            set {
                this.likelyTimeFieldSpecified = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore]
        public byte confidence {
            get {
                return this.confidenceField;
            }
            set {
                this.confidenceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool confidenceSpecified {
            get {
                return this.confidenceFieldSpecified;
            }
            set {
                this.confidenceFieldSpecified = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore]
        public ushort nextTime {
            get {
                return this.nextTimeField;
            }
            set {
                this.nextTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool nextTimeSpecified {
            get {
                return this.nextTimeFieldSpecified;
            }
            set {
                this.nextTimeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public partial class MovementEvent {
        
        [Newtonsoft.Json.JsonProperty(PropertyName="eventState")]
        private MovementPhaseState eventStateField;
        
        [Newtonsoft.Json.JsonProperty(PropertyName="timing")]
        private TimeChangeDetails timingField;
        
        [Newtonsoft.Json.JsonProperty(PropertyName="speeds")]
        private AdvisorySpeedList speedsField;
        
        [Newtonsoft.Json.JsonProperty(PropertyName="regional")]
        private RegionalMovementEvent regionalField;
        
        [Newtonsoft.Json.JsonProperty(PropertyName="any")]
        private System.Xml.XmlElement anyField;
        
        [Newtonsoft.Json.JsonIgnore]
        public MovementPhaseState eventState {
            get {
                return this.eventStateField;
            }
            set {
                this.eventStateField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore]
        public TimeChangeDetails timing {
            get {
                return this.timingField;
            }
            set {
                this.timingField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore]
        public AdvisorySpeedList speeds {
            get {
                return this.speedsField;
            }
            set {
                this.speedsField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore]
        public RegionalMovementEvent regional {
            get {
                return this.regionalField;
            }
            set {
                this.regionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public partial class MovementEventList {
        
        [Newtonsoft.Json.JsonProperty(PropertyName="MovementEvent")]
        private MovementEvent[] movementEventField;
        
        [System.Xml.Serialization.XmlElementAttribute("MovementEvent")]
        [Newtonsoft.Json.JsonIgnore]
        public MovementEvent[] MovementEvent {
            get {
                return this.movementEventField;
            }
            set {
                this.movementEventField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public partial class MovementState {
        
        [Newtonsoft.Json.JsonProperty(PropertyName="movementName")]
        private string movementNameField;
        
        [Newtonsoft.Json.JsonProperty(PropertyName="signalGroup")]
        private byte signalGroupField;
        
        [Newtonsoft.Json.JsonProperty(PropertyName="state-time-speed")]
        private MovementEventList statetimespeedField;
        
        [Newtonsoft.Json.JsonProperty(PropertyName="maneuverAssistList")]
        private ManeuverAssistList maneuverAssistListField;
        
        [Newtonsoft.Json.JsonProperty(PropertyName="regional")]
        private RegionalMovementState regionalField;
        
        private System.Xml.XmlElement anyField;
        
        [Newtonsoft.Json.JsonIgnore]
        public string movementName {
            get {
                return this.movementNameField;
            }
            set {
                this.movementNameField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore]
        public byte signalGroup {
            get {
                return this.signalGroupField;
            }
            set {
                this.signalGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("state-time-speed")]
        [Newtonsoft.Json.JsonIgnore]
        public MovementEventList statetimespeed {
            get {
                return this.statetimespeedField;
            }
            set {
                this.statetimespeedField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore]
        public ManeuverAssistList maneuverAssistList {
            get {
                return this.maneuverAssistListField;
            }
            set {
                this.maneuverAssistListField = value;
            }
        }
        
        [Newtonsoft.Json.JsonIgnore]
        public RegionalMovementState regional {
            get {
                return this.regionalField;
            }
            set {
                this.regionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public partial class MovementList {
        
        [Newtonsoft.Json.JsonProperty(PropertyName="MovementState")]
        private MovementState[] movementStateField;
        
        [System.Xml.Serialization.XmlElementAttribute("MovementState")]
        [Newtonsoft.Json.JsonIgnore]
        public MovementState[] MovementState {
            get {
                return this.movementStateField;
            }
            set {
                this.movementStateField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    [System.Xml.Serialization.XmlRootAttribute("mapData", Namespace="http://www.obj-sys.com/DSRC", IsNullable=false)]
    public partial class MapData {
        
        private byte msgIDField;
        
        private byte msgSubIDField;
        
        private bool msgSubIDFieldSpecified;
        
        private byte msgIssueRevisionField;
        
        private string layerTypeField;
        
        private byte layerIDField;
        
        private bool layerIDFieldSpecified;
        
        private IntersectionGeometryList intersectionsField;
        
        private RoadSegmentList roadSegmentsField;
        
        private DataParameters dataParametersField;
        
        private RestrictionClassList restrictionListField;
        
        private RegionalMapData regionalField;
        
        private byte[] crcField;
        
        private System.Xml.XmlElement anyField;
        
        public byte msgID {
            get {
                return this.msgIDField;
            }
            set {
                this.msgIDField = value;
            }
        }
        
        public byte msgSubID {
            get {
                return this.msgSubIDField;
            }
            set {
                this.msgSubIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool msgSubIDSpecified {
            get {
                return this.msgSubIDFieldSpecified;
            }
            set {
                this.msgSubIDFieldSpecified = value;
            }
        }
        
        public byte msgIssueRevision {
            get {
                return this.msgIssueRevisionField;
            }
            set {
                this.msgIssueRevisionField = value;
            }
        }
        
        public string layerType {
            get {
                return this.layerTypeField;
            }
            set {
                this.layerTypeField = value;
            }
        }
        
        public byte layerID {
            get {
                return this.layerIDField;
            }
            set {
                this.layerIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnore]
        public bool layerIDSpecified {
            get {
                return this.layerIDFieldSpecified;
            }
            set {
                this.layerIDFieldSpecified = value;
            }
        }
        
        public IntersectionGeometryList intersections {
            get {
                return this.intersectionsField;
            }
            set {
                this.intersectionsField = value;
            }
        }
        
        public RoadSegmentList roadSegments {
            get {
                return this.roadSegmentsField;
            }
            set {
                this.roadSegmentsField = value;
            }
        }
        
        public DataParameters dataParameters {
            get {
                return this.dataParametersField;
            }
            set {
                this.dataParametersField = value;
            }
        }
        
        public RestrictionClassList restrictionList {
            get {
                return this.restrictionListField;
            }
            set {
                this.restrictionListField = value;
            }
        }
        
        public RegionalMapData regional {
            get {
                return this.regionalField;
            }
            set {
                this.regionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] crc {
            get {
                return this.crcField;
            }
            set {
                this.crcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("itsPduHeader", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public partial class ItsPduHeader {
        
        private string protocolVersionField;
        
        private string messageIDField;
        
        private uint stationIDField;
        
        public string protocolVersion {
            get {
                return this.protocolVersionField;
            }
            set {
                this.protocolVersionField = value;
            }
        }
        
        public string messageID {
            get {
                return this.messageIDField;
            }
            set {
                this.messageIDField = value;
            }
        }
        
        public uint stationID {
            get {
                return this.stationIDField;
            }
            set {
                this.stationIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("ptActivation", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public partial class PtActivation {
        
        private string ptActivationTypeField;
        
        private byte[] ptActivationDataField;
        
        public string ptActivationType {
            get {
                return this.ptActivationTypeField;
            }
            set {
                this.ptActivationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] ptActivationData {
            get {
                return this.ptActivationDataField;
            }
            set {
                this.ptActivationDataField = value;
            }
        }
    }
}
