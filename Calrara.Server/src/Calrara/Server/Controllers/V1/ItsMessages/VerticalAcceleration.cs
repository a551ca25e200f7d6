namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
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
}
