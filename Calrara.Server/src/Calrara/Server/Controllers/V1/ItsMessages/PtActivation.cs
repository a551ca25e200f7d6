namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("ptActivation", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class PtActivation {
        private string ptActivationTypeField;
        private byte[] ptActivationDataField;

        public string ptActivationType {
            get {
                return this.ptActivationTypeField;
            }
            set {
                this.ptActivationTypeField = value;
            }
        }
    
        [System.Xml.Serialization.XmlElementAttribute(DataType="hexBinary")]
        public byte[] ptActivationData {
            get {
                return this.ptActivationDataField;
            }
            set {
                this.ptActivationDataField = value;
            }
        }
    }
}
