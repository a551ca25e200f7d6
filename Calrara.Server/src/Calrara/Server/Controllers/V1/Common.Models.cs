using Newtonsoft.Json;
using Calrara.Server.Controllers.V1.ItsMessages;
using Calrara.Server.Database;
using Calrara.Server.OmniaIP;
using Calrara.Server.Services;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web.Http;
using System.Xml.Serialization;
using Calrara.Communication.Interop.Data.Traffic;

namespace Calrara.Server.Controllers.V1
{
    /// <summary>
    /// Common helper methods for V1 controllers
    /// </summary>
    public static partial class Common
    {
    }

    #region DU specific classes

    #region Controller data classes

    [System.Xml.Serialization.XmlRoot("DetectionUnits")]
    public class DetectionUnitContainer : List<DetectionUnit>
    {
    }

    public class DetectionUnit : Equipment, IParameters
    {
        public DetectionUnit()
            : base()
        {
            Parameters = new List<EquipmentParameter>();
        }

        [XmlArrayItem("DetectionUnitParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }

    #endregion Controller data classes

    #endregion DU specific classes

    #region Object classes

    [XmlRoot("Objects")]
    public class EquipmentContainer : List<Equipment>
    {
    }

    [XmlType(TypeName = "Object")]
    public class Equipment : SCSObject
    {
        public int Subsystem { get; set; }
        public string GUID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Model { get; set; }
        public string Uri { get; set; }
        public string Status { get; set; }
        public GeoInfo GeoInfo { get; set; }
        public string LastUpdateTimeUTC { get; set; }
    }

    public class GeoInfo
    {
        public string Projection { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public int? Direction { get; set; }
    }

    [XmlType(TypeName = "ObjectType")]
    public class EquipmentType
    {
        public string Type { get; set; }
        public string Uri { get; set; }
    }

    [XmlRoot("ObjectTypes")]
    public class EquipmentTypes : List<EquipmentType>
    {
    }

    #endregion Object classes

    #region Parameter classes

    public class EquipmentParameter
    {
        public string Parameter { get; set; }
        public string Value { get; set; }
    }

    #endregion Parameter classes

    #region LPR Unit

    [XmlRoot("LprUnits")]
    public class LprUnitContainer : List<LprUnit>
    { }

    public class LprUnit : Equipment, IParameters
    {
        public LprUnit()
            : base()
        {
            Parameters = new List<EquipmentParameter>();
        }

        [XmlArrayItem("LprUnitParameter", typeof(EquipmentParameter))]
        public List<EquipmentParameter> Parameters { get; set; }
    }

    public class LprHit
    {
        public string GUID { get; set; }
        public DateTime TimestampUTC { get; set; }
        public string Plate { get; set; }
    }

    #endregion

    #region Status classes

    public class Status
    {
        public Status()
        {
            StatusParameters = new List<StatusParameter>();
            Alarms = new List<Alarm>();
        }

        // Last status update time in UTC format.        
        public string LastUpdateTimeUTC { get; set; }

        public List<StatusParameter> StatusParameters { get; set; }

        public List<Alarm> Alarms { get; set; }
    }

    public class StatusParameter
    {
        public string Parameter { get; set; }
        public string Value { get; set; }
    }

    #endregion Status classes
}

namespace Calrara.Server.Controllers.V1.ItsMessages
{
    [System.Xml.Serialization.XmlRoot("intersectionMessageContainer")]
    [Newtonsoft.Json.JsonObject(Title = "intersectionMessageContainer")]
    public class IntersectionMessageContainer
    {
        [System.Xml.Serialization.XmlElement(ElementName = "timestampMessage")]
        [Newtonsoft.Json.JsonProperty(PropertyName = "timestampMessage")]
        public long TimestampMessage { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "loCode")]
        [Newtonsoft.Json.JsonProperty(PropertyName = "loCode")]
        public string LocationCode { get; set; }

        [System.Xml.Serialization.XmlElement(ElementName = "spat")]
        [Newtonsoft.Json.JsonProperty(PropertyName = "spat")]
        public SPATV2.SPAT sPAT { get; set; }
    }

    #region edm messages

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("itsPduHeader", Namespace = "http://www.obj-sys.com/ITS-Container", IsNullable = false)]
    public class ItsPduHeader
    {
        private string protocolVersionField;

        private string messageIDField;

        private uint stationIDField;

        public string protocolVersion
        {
            get
            {
                return this.protocolVersionField;
            }
            set
            {
                this.protocolVersionField = value;
            }
        }

        public string messageID
        {
            get
            {
                return this.messageIDField;
            }
            set
            {
                this.messageIDField = value;
            }
        }

        public uint stationID
        {
            get
            {
                return this.stationIDField;
            }
            set
            {
                this.stationIDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obj-sys.com/ITS-Container")]
    public class ProtectedCommunicationZone
    {
        private string protectedZoneTypeField;

        private string expiryTimeField;

        private string protectedZoneLatitudeField;

        private string protectedZoneLongitudeField;

        private string protectedZoneRadiusField;

        private uint protectedZoneIDField;

        private bool protectedZoneIDFieldSpecified;

        public string protectedZoneType
        {
            get
            {
                return this.protectedZoneTypeField;
            }
            set
            {
                this.protectedZoneTypeField = value;
            }
        }

        public string expiryTime
        {
            get
            {
                return this.expiryTimeField;
            }
            set
            {
                this.expiryTimeField = value;
            }
        }

        public string protectedZoneLatitude
        {
            get
            {
                return this.protectedZoneLatitudeField;
            }
            set
            {
                this.protectedZoneLatitudeField = value;
            }
        }

        public string protectedZoneLongitude
        {
            get
            {
                return this.protectedZoneLongitudeField;
            }
            set
            {
                this.protectedZoneLongitudeField = value;
            }
        }

        public string protectedZoneRadius
        {
            get
            {
                return this.protectedZoneRadiusField;
            }
            set
            {
                this.protectedZoneRadiusField = value;
            }
        }

        public uint protectedZoneID
        {
            get
            {
                return this.protectedZoneIDField;
            }
            set
            {
                this.protectedZoneIDField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protectedZoneIDSpecified
        {
            get
            {
                return this.protectedZoneIDFieldSpecified;
            }
            set
            {
                this.protectedZoneIDFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obj-sys.com/ITS-Container")]
    public class EventPoint
    {
        private DeltaReferencePosition eventPositionField;

        private string eventDeltaTimeField;

        private string informationQualityField;

        public DeltaReferencePosition eventPosition
        {
            get
            {
                return this.eventPositionField;
            }
            set
            {
                this.eventPositionField = value;
            }
        }

        public string eventDeltaTime
        {
            get
            {
                return this.eventDeltaTimeField;
            }
            set
            {
                this.eventDeltaTimeField = value;
            }
        }

        public string informationQuality
        {
            get
            {
                return this.informationQualityField;
            }
            set
            {
                this.informationQualityField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obj-sys.com/ITS-Container")]
    public class DeltaReferencePosition
    {
        private string deltaLatitudeField;

        private string deltaLongitudeField;

        private string deltaAltitudeField;

        public string deltaLatitude
        {
            get
            {
                return this.deltaLatitudeField;
            }
            set
            {
                this.deltaLatitudeField = value;
            }
        }

        public string deltaLongitude
        {
            get
            {
                return this.deltaLongitudeField;
            }
            set
            {
                this.deltaLongitudeField = value;
            }
        }

        public string deltaAltitude
        {
            get
            {
                return this.deltaAltitudeField;
            }
            set
            {
                this.deltaAltitudeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obj-sys.com/ITS-Container")]
    public class PathPoint
    {
        private DeltaReferencePosition pathPositionField;

        private string pathDeltaTimeField;

        public DeltaReferencePosition pathPosition
        {
            get
            {
                return this.pathPositionField;
            }
            set
            {
                this.pathPositionField = value;
            }
        }

        public string pathDeltaTime
        {
            get
            {
                return this.pathDeltaTimeField;
            }
            set
            {
                this.pathDeltaTimeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obj-sys.com/ITS-Container")]
    public class PathHistory
    {
        private PathPoint[] pathPointField;

        [System.Xml.Serialization.XmlElementAttribute("PathPoint")]
        public PathPoint[] PathPoint
        {
            get
            {
                return this.pathPointField;
            }
            set
            {
                this.pathPointField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.obj-sys.com/ITS-Container")]
    public class Altitude
    {
        private string altitudeValueField;

        private AltitudeConfidence altitudeConfidenceField;

        public string altitudeValue
        {
            get
            {
                return this.altitudeValueField;
            }
            set
            {
                this.altitudeValueField = value;
            }
        }

        public AltitudeConfidence altitudeConfidence
        {
            get
            {
                return this.altitudeConfidenceField;
            }
            set
            {
                this.altitudeConfidenceField = value;
            }
        }
    }

    #endregion edm messages
}
