namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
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
}
