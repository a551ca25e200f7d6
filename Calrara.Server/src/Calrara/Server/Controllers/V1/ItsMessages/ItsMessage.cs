namespace Calrara.Server.Controllers.V1.ItsMessages {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("stationarySince", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum StationarySince {
        
        /// <remarks/>
        lessThan1Minute,
        
        /// <remarks/>
        lessThan2Minutes,
        
        /// <remarks/>
        lessThan15Minutes,
        
        /// <remarks/>
        equalOrGreater15Minutes,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("vehicleRole", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum VehicleRole {
        
        /// <remarks/>
        @default,
        
        /// <remarks/>
        publicTransport,
        
        /// <remarks/>
        specialTransport,
        
        /// <remarks/>
        dangerousGoods,
        
        /// <remarks/>
        roadWork,
        
        /// <remarks/>
        rescue,
        
        /// <remarks/>
        emergency,
        
        /// <remarks/>
        safetyCar,
        
        /// <remarks/>
        agriculture,
        
        /// <remarks/>
        commercial,
        
        /// <remarks/>
        military,
        
        /// <remarks/>
        roadOperator,
        
        /// <remarks/>
        taxi,
        
        /// <remarks/>
        reserved1,
        
        /// <remarks/>
        reserved2,
        
        /// <remarks/>
        reserved3,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum VehicleLengthConfidenceIndication {
        
        /// <remarks/>
        noTrailerPresent,
        
        /// <remarks/>
        trailerPresentWithKnownLength,
        
        /// <remarks/>
        trailerPresentWithUnknownLength,
        
        /// <remarks/>
        trailerPresenceIsUnknown,
        
        /// <remarks/>
        unavailable,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum YawRateConfidence {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("degSec-000-01")]
        degSec00001,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("degSec-000-05")]
        degSec00005,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("degSec-000-10")]
        degSec00010,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("degSec-001-00")]
        degSec00100,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("degSec-005-00")]
        degSec00500,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("degSec-010-00")]
        degSec01000,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("degSec-100-00")]
        degSec10000,
        
        /// <remarks/>
        outOfRange,
        
        /// <remarks/>
        unavailable,
    }
}
