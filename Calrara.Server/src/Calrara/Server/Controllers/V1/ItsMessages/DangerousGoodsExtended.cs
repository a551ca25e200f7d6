namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("dangerousGoodsExtended", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public class DangerousGoodsExtended {
        private DangerousGoodsBasic dangerousGoodsTypeField;
        private ushort unNumberField;
        private bool elevatedTemperatureField;
        private bool tunnelsRestrictedField;
        private bool limitedQuantityField;
        private string emergencyActionCodeField;
        private string phoneNumberField;
        private string companyNameField;

        public DangerousGoodsBasic dangerousGoodsType {
            get {
                return this.dangerousGoodsTypeField;
            }
            set {
                this.dangerousGoodsTypeField = value;
            }
        }
    
        public ushort unNumber {
            get {
                return this.unNumberField;
            }
            set {
                this.unNumberField = value;
            }
        }
    
        public bool elevatedTemperature {
            get {
                return this.elevatedTemperatureField;
            }
            set {
                this.elevatedTemperatureField = value;
            }
        }
    
        public bool tunnelsRestricted {
            get {
                return this.tunnelsRestrictedField;
            }
            set {
                this.tunnelsRestrictedField = value;
            }
        }
    
        public bool limitedQuantity {
            get {
                return this.limitedQuantityField;
            }
            set {
                this.limitedQuantityField = value;
            }
        }
    
        public string emergencyActionCode {
            get {
                return this.emergencyActionCodeField;
            }
            set {
                this.emergencyActionCodeField = value;
            }
        }
    
        public string phoneNumber {
            get {
                return this.phoneNumberField;
            }
            set {
                this.phoneNumberField = value;
            }
        }
    
        public string companyName {
            get {
                return this.companyNameField;
            }
            set {
                this.companyNameField = value;
            }
        }
    }
}
