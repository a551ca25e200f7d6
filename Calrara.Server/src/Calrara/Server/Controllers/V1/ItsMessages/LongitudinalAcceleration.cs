namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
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
}
