namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public class ReferencePosition {
        private string latitudeField;
        private string longitudeField;
        private PosConfidenceEllipse positionConfidenceEllipseField;
        private Altitude altitudeField;

        public string latitude {
            get {
                return this.latitudeField;
            }
            set {
                this.latitudeField = value;
            }
        }
    
        public string longitude {
            get {
                return this.longitudeField;
            }
            set {
                this.longitudeField = value;
            }
        }
    
        public PosConfidenceEllipse positionConfidenceEllipse {
            get {
                return this.positionConfidenceEllipseField;
            }
            set {
                this.positionConfidenceEllipseField = value;
            }
        }
    
        public Altitude altitude {
            get {
                return this.altitudeField;
            }
            set {
                this.altitudeField = value;
            }
        }
    }
}
