namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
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
}
