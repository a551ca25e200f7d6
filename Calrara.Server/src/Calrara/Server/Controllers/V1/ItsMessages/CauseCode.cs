namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("causeCode", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class CauseCode {
        private string causeCodeField;
        private byte subCauseCodeField;

        public string causeCode {
            get {
                return this.causeCodeField;
            }
            set {
                this.causeCodeField = value;
            }
        }
    
        public byte subCauseCode {
            get {
                return this.subCauseCodeField;
            }
            set {
                this.subCauseCodeField = value;
            }
        }
    }
}
