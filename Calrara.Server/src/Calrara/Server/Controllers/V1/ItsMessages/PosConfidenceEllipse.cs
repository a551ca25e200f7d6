namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public class PosConfidenceEllipse {
        private string semiMajorConfidenceField;
        private string semiMinorConfidenceField;
        private string semiMajorOrientationField;

        public string semiMajorConfidence {
            get {
                return this.semiMajorConfidenceField;
            }
            set {
                this.semiMajorConfidenceField = value;
            }
        }
    
        public string semiMinorConfidence {
            get {
                return this.semiMinorConfidenceField;
            }
            set {
                this.semiMinorConfidenceField = value;
            }
        }
    
        public string semiMajorOrientation {
            get {
                return this.semiMajorOrientationField;
            }
            set {
                this.semiMajorOrientationField = value;
            }
        }
    }
}
