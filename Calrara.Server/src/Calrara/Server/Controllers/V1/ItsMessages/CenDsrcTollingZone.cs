namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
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
