namespace SPATV2 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("causeCode", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class CauseCode {
        
        private string causeCodeField;
        
        private byte subCauseCodeField;
        
        public string causeCode {
            get {
                return this.causeCodeField;
            }
            set {
                this.causeCodeField = value;
            }
        }
        
        public byte subCauseCode {
            get {
                return this.subCauseCodeField;
            }
            set {
                this.subCauseCodeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("curvature", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class Curvature {
        
        private string curvatureValueField;
        
        private CurvatureConfidence curvatureConfidenceField;
        
        public string curvatureValue {
            get {
                return this.curvatureValueField;
            }
            set {
                this.curvatureValueField = value;
            }
        }
        
        public CurvatureConfidence curvatureConfidence {
            get {
                return this.curvatureConfidenceField;
            }
            set {
                this.curvatureConfidenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("heading", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class Heading {
        
        private string headingValueField;
        
        private string headingConfidenceField;
        
        public string headingValue {
            get {
                return this.headingValueField;
            }
            set {
                this.headingValueField = value;
            }
        }
        
        public string headingConfidence {
            get {
                return this.headingConfidenceField;
            }
            set {
                this.headingConfidenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("closedLanes", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class ClosedLanes {
        
        private HardShoulderStatus hardShoulderStatusField;

        private bool hardShoulderStatusFieldSpecified;

        private string drivingLaneStatusField;

        private System.Xml.XmlElement anyField;
        
        public HardShoulderStatus hardShoulderStatus {
            get {
                return this.hardShoulderStatusField;
            }
            set {
                this.hardShoulderStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public bool hardShoulderStatusSpecified {
            get {
                return this.hardShoulderStatusFieldSpecified;
            }
            set {
                this.hardShoulderStatusFieldSpecified = value;
            }
        }

        public string drivingLaneStatus {
            get {
                return this.drivingLaneStatusField;
            }
            set {
                this.drivingLaneStatusField = value;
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("speed", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class Speed {
        
        private string speedValueField;
        
        private string speedConfidenceField;
        
        public string speedValue {
            get {
                return this.speedValueField;
            }
            set {
                this.speedValueField = value;
            }
        }
        
        public string speedConfidence {
            get {
                return this.speedConfidenceField;
            }
            set {
                this.speedConfidenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("longitudinalAcceleration", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class LongitudinalAcceleration {
        
        private string longitudinalAccelerationValueField;
        
        private string longitudinalAccelerationConfidenceField;
        
        public string longitudinalAccelerationValue {
            get {
                return this.longitudinalAccelerationValueField;
            }
            set {
                this.longitudinalAccelerationValueField = value;
            }
        }
        
        public string longitudinalAccelerationConfidence {
            get {
                return this.longitudinalAccelerationConfidenceField;
            }
            set {
                this.longitudinalAccelerationConfidenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("lateralAcceleration", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class LateralAcceleration {
        
        private string lateralAccelerationValueField;
        
        private string lateralAccelerationConfidenceField;
        
        public string lateralAccelerationValue {
            get {
                return this.lateralAccelerationValueField;
            }
            set {
                this.lateralAccelerationValueField = value;
            }
        }
        
        public string lateralAccelerationConfidence {
            get {
                return this.lateralAccelerationConfidenceField;
            }
            set {
                this.lateralAccelerationConfidenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("verticalAcceleration", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class VerticalAcceleration {
        
        private string verticalAccelerationValueField;
        
        private string verticalAccelerationConfidenceField;
        
        public string verticalAccelerationValue {
            get {
                return this.verticalAccelerationValueField;
            }
            set {
                this.verticalAccelerationValueField = value;
            }
        }
        
        public string verticalAccelerationConfidence {
            get {
                return this.verticalAccelerationConfidenceField;
            }
            set {
                this.verticalAccelerationConfidenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("dangerousGoodsExtended", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class DangerousGoodsExtended {
        
        private DangerousGoodsBasic dangerousGoodsTypeField;
        
        private ushort unNumberField;
        
        private bool elevatedTemperatureField;
        
        private bool tunnelsRestrictedField;
        
        private bool limitedQuantityField;
        
        private string emergencyActionCodeField;
        
        private string phoneNumberField;
        
        private string companyNameField;
        
        public DangerousGoodsBasic dangerousGoodsType {
            get {
                return this.dangerousGoodsTypeField;
            }
            set {
                this.dangerousGoodsTypeField = value;
            }
        }
        
        public ushort unNumber {
            get {
                return this.unNumberField;
            }
            set {
                this.unNumberField = value;
            }
        }
        
        public bool elevatedTemperature {
            get {
                return this.elevatedTemperatureField;
            }
            set {
                this.elevatedTemperatureField = value;
            }
        }
        
        public bool tunnelsRestricted {
            get {
                return this.tunnelsRestrictedField;
            }
            set {
                this.tunnelsRestrictedField = value;
            }
        }
        
        public bool limitedQuantity {
            get {
                return this.limitedQuantityField;
            }
            set {
                this.limitedQuantityField = value;
            }
        }
        
        public string emergencyActionCode {
            get {
                return this.emergencyActionCodeField;
            }
            set {
                this.emergencyActionCodeField = value;
            }
        }
        
        public string phoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
        
        public string companyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("vehicleIdentification", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class VehicleIdentification {
        
        private string wMInumberField;
        
        private string vDSField;

        private System.Xml.XmlElement anyField;
        
        public string wMInumber {
            get {
                return this.wMInumberField;
            }
            set {
                this.wMInumberField = value;
            }
        }
        
        public string vDS {
            get {
                return this.vDSField;
            }
            set {
                this.vDSField = value;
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("vehicleLength", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class VehicleLength {
        
        private string vehicleLengthValueField;
        
        private VehicleLengthConfidenceIndication vehicleLengthConfidenceIndicationField;
        
        public string vehicleLengthValue {
            get {
                return this.vehicleLengthValueField;
            }
            set {
                this.vehicleLengthValueField = value;
            }
        }
        
        public VehicleLengthConfidenceIndication vehicleLengthConfidenceIndication {
            get {
                return this.vehicleLengthConfidenceIndicationField;
            }
            set {
                this.vehicleLengthConfidenceIndicationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("steeringWheelAngle", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class SteeringWheelAngle {
        
        private string steeringWheelAngleValueField;
        
        private string steeringWheelAngleConfidenceField;
        
        public string steeringWheelAngleValue {
            get {
                return this.steeringWheelAngleValueField;
            }
            set {
                this.steeringWheelAngleValueField = value;
            }
        }
        
        public string steeringWheelAngleConfidence {
            get {
                return this.steeringWheelAngleConfidenceField;
            }
            set {
                this.steeringWheelAngleConfidenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("yawRate", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class YawRate {
        
        private string yawRateValueField;
        
        private YawRateConfidence yawRateConfidenceField;
        
        public string yawRateValue {
            get {
                return this.yawRateValueField;
            }
            set {
                this.yawRateValueField = value;
            }
        }
        
        public YawRateConfidence yawRateConfidence {
            get {
                return this.yawRateConfidenceField;
            }
            set {
                this.yawRateConfidenceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("actionID", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class ActionID {
        
        private uint originatingStationIDField;
        
        private ushort sequenceNumberField;
        
        public uint originatingStationID {
            get {
                return this.originatingStationIDField;
            }
            set {
                this.originatingStationIDField = value;
            }
        }
        
        public ushort sequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("itineraryPath", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class ItineraryPath {
        
        private ReferencePosition[] referencePositionField;
        
        [System.Xml.Serialization.XmlElementAttribute("ReferencePosition")]
        public ReferencePosition[] ReferencePosition {
            get {
                return this.referencePositionField;
            }
            set {
                this.referencePositionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public class ReferencePosition {
        
        private string latitudeField;
        
        private string longitudeField;
        
        private PosConfidenceEllipse positionConfidenceEllipseField;
        
        private Altitude altitudeField;
        
        public string latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
        
        public string longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
        
        public PosConfidenceEllipse positionConfidenceEllipse {
            get {
                return this.positionConfidenceEllipseField;
            }
            set {
                this.positionConfidenceEllipseField = value;
            }
        }
        
        public Altitude altitude {
            get {
                return this.altitudeField;
            }
            set {
                this.altitudeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public class PosConfidenceEllipse {
        
        private string semiMajorConfidenceField;
        
        private string semiMinorConfidenceField;
        
        private string semiMajorOrientationField;
        
        public string semiMajorConfidence {
            get {
                return this.semiMajorConfidenceField;
            }
            set {
                this.semiMajorConfidenceField = value;
            }
        }
        
        public string semiMinorConfidence {
            get {
                return this.semiMinorConfidenceField;
            }
            set {
                this.semiMinorConfidenceField = value;
            }
        }
        
        public string semiMajorOrientation {
            get {
                return this.semiMajorOrientationField;
            }
            set {
                this.semiMajorOrientationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("traces", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class Traces {
        
        private PathHistory[] pathHistoryField;
        
        [System.Xml.Serialization.XmlElementAttribute("PathHistory")]
        public PathHistory[] PathHistory {
            get {
                return this.pathHistoryField;
            }
            set {
                this.pathHistoryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public class PathHistory {
        
        private PathPoint[] pathPointField;
        
        [System.Xml.Serialization.XmlElementAttribute("PathPoint")]
        public PathPoint[] PathPoint {
            get {
                return this.pathPointField;
            }
            set {
                this.pathPointField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public class PathPoint {
        
        private DeltaReferencePosition pathPositionField;
        
        private string pathDeltaTimeField;
        
        public DeltaReferencePosition pathPosition {
            get {
                return this.pathPositionField;
            }
            set {
                this.pathPositionField = value;
            }
        }
        
        public string pathDeltaTime {
            get {
                return this.pathDeltaTimeField;
            }
            set {
                this.pathDeltaTimeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public class DeltaReferencePosition {
        
        private string deltaLatitudeField;
        
        private string deltaLongitudeField;
        
        private string deltaAltitudeField;
        
        public string deltaLatitude {
            get {
                return this.deltaLatitudeField;
            }
            set {
                this.deltaLatitudeField = value;
            }
        }
        
        public string deltaLongitude {
            get {
                return this.deltaLongitudeField;
            }
            set {
                this.deltaLongitudeField = value;
            }
        }
        
        public string deltaAltitude {
            get {
                return this.deltaAltitudeField;
            }
            set {
                this.deltaAltitudeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("eventHistory", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class EventHistory {
        
        private EventPoint[] eventPointField;
        
        [System.Xml.Serialization.XmlElementAttribute("EventPoint")]
        public EventPoint[] EventPoint {
            get {
                return this.eventPointField;
            }
            set {
                this.eventPointField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public class EventPoint {
        
        private DeltaReferencePosition eventPositionField;
        
        private string eventDeltaTimeField;
        
        private string informationQualityField;
        
        public DeltaReferencePosition eventPosition {
            get {
                return this.eventPositionField;
            }
            set {
                this.eventPositionField = value;
            }
        }
        
        public string eventDeltaTime {
            get {
                return this.eventDeltaTimeField;
            }
            set {
                this.eventDeltaTimeField = value;
            }
        }
        
        public string informationQuality {
            get {
                return this.informationQualityField;
            }
            set {
                this.informationQualityField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("protectedCommunicationZonesRSU", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class ProtectedCommunicationZonesRSU {
        
        private ProtectedCommunicationZone[] protectedCommunicationZoneField;
        
        [System.Xml.Serialization.XmlElementAttribute("ProtectedCommunicationZone")]
        public ProtectedCommunicationZone[] ProtectedCommunicationZone {
            get {
                return this.protectedCommunicationZoneField;
            }
            set {
                this.protectedCommunicationZoneField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public class ProtectedCommunicationZone {
        
        private string protectedZoneTypeField;
        
        private string expiryTimeField;
        
        private string protectedZoneLatitudeField;
        
        private string protectedZoneLongitudeField;
        
        private string protectedZoneRadiusField;
        
        private uint protectedZoneIDField;
        
        private bool protectedZoneIDFieldSpecified;

        public string protectedZoneType {
            get {
                return this.protectedZoneTypeField;
            }
            set {
                this.protectedZoneTypeField = value;
            }
        }
        
        public string expiryTime {
            get {
                return this.expiryTimeField;
            }
            set {
                this.expiryTimeField = value;
            }
        }
        
        public string protectedZoneLatitude {
            get {
                return this.protectedZoneLatitudeField;
            }
            set {
                this.protectedZoneLatitudeField = value;
            }
        }
        
        public string protectedZoneLongitude {
            get {
                return this.protectedZoneLongitudeField;
            }
            set {
                this.protectedZoneLongitudeField = value;
            }
        }
        
        public string protectedZoneRadius {
            get {
                return this.protectedZoneRadiusField;
            }
            set {
                this.protectedZoneRadiusField = value;
            }
        }
        
        public uint protectedZoneID {
            get {
                return this.protectedZoneIDField;
            }
            set {
                this.protectedZoneIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public bool protectedZoneIDSpecified {
            get {
                return this.protectedZoneIDFieldSpecified;
            }
            set {
                this.protectedZoneIDFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("cenDsrcTollingZone", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class CenDsrcTollingZone {
        
        private string protectedZoneLatitudeField;
        
        private string protectedZoneLongitudeField;
        
        private uint cenDsrcTollingZoneIDField;
        
        private bool cenDsrcTollingZoneIDFieldSpecified;

        public string protectedZoneLatitude {
            get {
                return this.protectedZoneLatitudeField;
            }
            set {
                this.protectedZoneLatitudeField = value;
            }
        }
        
        public string protectedZoneLongitude {
            get {
                return this.protectedZoneLongitudeField;
            }
            set {
                this.protectedZoneLongitudeField = value;
            }
        }
        
        public uint cenDsrcTollingZoneID {
            get {
                return this.cenDsrcTollingZoneIDField;
            }
            set {
                this.cenDsrcTollingZoneIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [Newtonsoft.Json.JsonIgnoreAttribute()]
        public bool cenDsrcTollingZoneIDSpecified {
            get {
                return this.cenDsrcTollingZoneIDFieldSpecified;
            }
            set {
                this.cenDsrcTollingZoneIDFieldSpecified = value;
            }
        }
    }
}
