namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("steeringWheelAngle", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class SteeringWheelAngle {
        private string steeringWheelAngleValueField;
        private string steeringWheelAngleConfidenceField;

        public string steeringWheelAngleValue {
            get {
                return this.steeringWheelAngleValueField;
            }
            set {
                this.steeringWheelAngleValueField = value;
            }
        }
    
        public string steeringWheelAngleConfidence {
            get {
                return this.steeringWheelAngleConfidenceField;
            }
            set {
                this.steeringWheelAngleConfidenceField = value;
            }
        }
    }
}
