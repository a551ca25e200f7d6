namespace SPATV2 {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum AltitudeConfidence {
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-000-01")]
        alt00001,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-000-02")]
        alt00002,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-000-05")]
        alt00005,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-000-10")]
        alt00010,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-000-20")]
        alt00020,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-000-50")]
        alt00050,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-001-00")]
        alt00100,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-002-00")]
        alt00200,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-005-00")]
        alt00500,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-010-00")]
        alt01000,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-020-00")]
        alt02000,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-050-00")]
        alt05000,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-100-00")]
        alt10000,
        
        [System.Xml.Serialization.XmlEnumAttribute("alt-200-00")]
        alt20000,
        
        outOfRange,
        
        unavailable,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum CurvatureConfidence {
        
        [System.Xml.Serialization.XmlEnumAttribute("onePerMeter-0-00002")]
        onePerMeter000002,
        
        [System.Xml.Serialization.XmlEnumAttribute("onePerMeter-0-0001")]
        onePerMeter00001,
        
        [System.Xml.Serialization.XmlEnumAttribute("onePerMeter-0-0005")]
        onePerMeter00005,
        
        [System.Xml.Serialization.XmlEnumAttribute("onePerMeter-0-002")]
        onePerMeter0002,
        
        [System.Xml.Serialization.XmlEnumAttribute("onePerMeter-0-01")]
        onePerMeter001,
        
        [System.Xml.Serialization.XmlEnumAttribute("onePerMeter-0-1")]
        onePerMeter01,
        
        outOfRange,
        
        unavailable,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum DangerousGoodsBasic {
        
        explosives1,
        
        explosives2,
        
        explosives3,
        
        explosives4,
        
        explosives5,
        
        explosives6,
        
        flammableGases,
        
        nonFlammableGases,
        
        toxicGases,
        
        flammableLiquids,
        
        flammableSolids,
        
        substancesLiableToSpontaneousCombustion,
        
        substancesEmittingFlammableGasesUponContactWithWater,
        
        oxidizingSubstances,
        
        organicPeroxides,
        
        toxicSubstances,
        
        infectiousSubstances,
        
        radioactiveMaterial,
        
        corrosiveSubstances,
        
        miscellaneousDangerousSubstances,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("driveDirection", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum DriveDirection {
        
        forward,
        
        backward,
        
        unavailable,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum HardShoulderStatus {
        
        availableForStopping,
        
        closed,
        
        availableForDriving,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        bikeLane,
        
        crosswalk,
        
        median,
        
        parking,
        
        sidewalk,
        
        striping,
        
        trackedVehicle,
        
        vehicle,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC", IncludeInSchema=false)]
    public enum ItemChoiceType1 {
        
        [System.Xml.Serialization.XmlEnumAttribute("##any:")]
        Item,
        
        laneAngle,
        
        laneCrownPointCenter,
        
        laneCrownPointLeft,
        
        laneCrownPointRight,
        
        pathEndPointAngle,
        
        regional,
        
        speedLimits,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC", IncludeInSchema=false)]
    public enum ItemChoiceType2 {
        
        large,
        
        small,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC", IncludeInSchema=false)]
    public enum ItemChoiceType3 {
        
        large,
        
        small,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public enum MovementPhaseState {
        
        unavailable,
        
        dark,
        
        [System.Xml.Serialization.XmlEnumAttribute("stop-Then-Proceed")]
        stopThenProceed,
        
        [System.Xml.Serialization.XmlEnumAttribute("stop-And-Remain")]
        stopAndRemain,
        
        [System.Xml.Serialization.XmlEnumAttribute("pre-Movement")]
        preMovement,
        
        [System.Xml.Serialization.XmlEnumAttribute("permissive-Movement-Allowed")]
        permissiveMovementAllowed,
        
        [System.Xml.Serialization.XmlEnumAttribute("protected-Movement-Allowed")]
        protectedMovementAllowed,
        
        [System.Xml.Serialization.XmlEnumAttribute("permissive-clearance")]
        permissiveclearance,
        
        [System.Xml.Serialization.XmlEnumAttribute("protected-clearance")]
        protectedclearance,
        
        [System.Xml.Serialization.XmlEnumAttribute("caution-Conflicting-Traffic")]
        cautionConflictingTraffic,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/DSRC")]
    public enum PrioritizationResponseStatus {
        
        unknown,
        
        requested,
        
        processing,
        
        watchOtherTraffic,
        
        granted,
        
        rejected,
        
        maxPresence,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("relevanceDistance", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum RelevanceDistance {
        
        lessThan50m,
        
        lessThan100m,
        
        lessThan200m,
        
        lessThan500m,
        
        lessThan1000m,
        
        lessThan5km,
        
        lessThan10km,
        
        over10km,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("relevanceTrafficDirection", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum RelevanceTrafficDirection {
        
        allTrafficDirections,
        
        upstreamTraffic,
        
        downstreamTraffic,
        
        oppositeTraffic,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("requestResponseIndication", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum RequestResponseIndication {
        
        request,
        
        response,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("roadType", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum RoadType {
        
        [System.Xml.Serialization.XmlEnumAttribute("urban-NoStructuralSeparationToOppositeLanes")]
        urbanNoStructuralSeparationToOppositeLanes,
        
        [System.Xml.Serialization.XmlEnumAttribute("urban-WithStructuralSeparationToOppositeLanes")]
        urbanWithStructuralSeparationToOppositeLanes,
        
        [System.Xml.Serialization.XmlEnumAttribute("nonUrban-NoStructuralSeparationToOppositeLanes")]
        nonUrbanNoStructuralSeparationToOppositeLanes,
        
        [System.Xml.Serialization.XmlEnumAttribute("nonUrban-WithStructuralSeparationToOppositeLanes")]
        nonUrbanWithStructuralSeparationToOppositeLanes,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("stationarySince", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum StationarySince {
        
        lessThan1Minute,
        
        lessThan2Minutes,
        
        lessThan15Minutes,
        
        equalOrGreater15Minutes,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum VehicleLengthConfidenceIndication {
        
        noTrailerPresent,
        
        trailerPresentWithKnownLength,
        
        trailerPresentWithUnknownLength,
        
        trailerPresenceIsUnknown,
        
        unavailable,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    [System.Xml.Serialization.XmlRootAttribute("vehicleRole", Namespace="http://www.obj-sys.com/ITS-Container", IsNullable=false)]
    public enum VehicleRole {
        
        @default,
        
        publicTransport,
        
        specialTransport,
        
        dangerousGoods,
        
        roadWork,
        
        rescue,
        
        emergency,
        
        safetyCar,
        
        agriculture,
        
        commercial,
        
        military,
        
        roadOperator,
        
        taxi,
        
        reserved1,
        
        reserved2,
        
        reserved3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.30.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obj-sys.com/ITS-Container")]
    public enum YawRateConfidence {
        
        [System.Xml.Serialization.XmlEnumAttribute("degSec-000-01")]
        degSec00001,
        
        [System.Xml.Serialization.XmlEnumAttribute("degSec-000-05")]
        degSec00005,
        
        [System.Xml.Serialization.XmlEnumAttribute("degSec-000-10")]
        degSec00010,
        
        [System.Xml.Serialization.XmlEnumAttribute("degSec-001-00")]
        degSec00100,
        
        [System.Xml.Serialization.XmlEnumAttribute("degSec-005-00")]
        degSec00500,
        
        [System.Xml.Serialization.XmlEnumAttribute("degSec-010-00")]
        degSec01000,
        
        [System.Xml.Serialization.XmlEnumAttribute("degSec-100-00")]
        degSec10000,
        
        outOfRange,
        
        unavailable,
    }
}
