namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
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
}
