namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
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
}
