namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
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
}
