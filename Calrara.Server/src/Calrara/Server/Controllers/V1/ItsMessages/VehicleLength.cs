namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("vehicleLength", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class VehicleLength {
        private string vehicleLengthValueField;
        private VehicleLengthConfidenceIndication vehicleLengthConfidenceIndicationField;

        public string vehicleLengthValue {
            get {
                return this.vehicleLengthValueField;
            }
            set {
                this.vehicleLengthValueField = value;
            }
        }
    
        public VehicleLengthConfidenceIndication vehicleLengthConfidenceIndication {
            get {
                return this.vehicleLengthConfidenceIndicationField;
            }
            set {
                this.vehicleLengthConfidenceIndicationField = value;
            }
        }
    }
}
