namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("curvature", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class Curvature {
        private string curvatureValueField;
        private CurvatureConfidence curvatureConfidenceField;

        public string curvatureValue {
            get {
                return this.curvatureValueField;
            }
            set {
                this.curvatureValueField = value;
            }
        }
    
        public CurvatureConfidence curvatureConfidence {
            get {
                return this.curvatureConfidenceField;
            }
            set {
                this.curvatureConfidenceField = value;
            }
        }
    }
}
