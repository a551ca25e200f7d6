namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("actionID", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class ActionID {
        private uint originatingStationIDField;
        private ushort sequenceNumberField;

        public uint originatingStationID {
            get {
                return this.originatingStationIDField;
            }
            set {
                this.originatingStationIDField = value;
            }
        }
    
        public ushort sequenceNumber {
            get {
                return this.sequenceNumberField;
            }
            set {
                this.sequenceNumberField = value;
            }
        }
    }
}
