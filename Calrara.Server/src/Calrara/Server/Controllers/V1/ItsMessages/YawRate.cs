namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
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
}
