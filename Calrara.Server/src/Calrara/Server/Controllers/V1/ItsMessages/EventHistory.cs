namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("eventHistory", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class EventHistory {
        private EventPoint[] eventPointField;

        [System.Xml.Serialization.XmlElementAttribute("EventPoint")]
        public EventPoint[] EventPoint {
            get {
                return this.eventPointField;
            }
            set {
                this.eventPointField = value;
            }
        }
    }
}
