namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("itineraryPath", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class ItineraryPath {
        private ReferencePosition[] referencePositionField;

        [System.Xml.Serialization.XmlElementAttribute("ReferencePosition")]
        public ReferencePosition[] ReferencePosition {
            get {
                return this.referencePositionField;
            }
            set {
                this.referencePositionField = value;
            }
        }
    }
}
