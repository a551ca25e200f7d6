namespace Calrara.Server.Controllers.V3.DatexII.v2_2 {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum AbnormalTrafficTypeEnum {
        
        /// <remarks/>
        stationaryTraffic,
        
        /// <remarks/>
        queuingTraffic,
        
        /// <remarks/>
        slowTraffic,
        
        /// <remarks/>
        heavyTraffic,
        
        /// <remarks/>
        unspecifiedAbnormalTraffic,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum AccidentCauseEnum {
        
        /// <remarks/>
        avoidanceOfObstacles,
        
        /// <remarks/>
        driverDistraction,
        
        /// <remarks/>
        driverDrugAbuse,
        
        /// <remarks/>
        driverIllness,
        
        /// <remarks/>
        exceedingSpeedsLimits,
        
        /// <remarks/>
        excessAlcohol,
        
        /// <remarks/>
        excessiveDriverTiredness,
        
        /// <remarks/>
        impermissibleManoeuvre,
        
        /// <remarks/>
        limitedVisibility,
        
        /// <remarks/>
        notKeepingASafeDistance,
        
        /// <remarks/>
        onTheWrongSideOfTheRoad,
        
        /// <remarks/>
        pedestrianInRoad,
        
        /// <remarks/>
        poorLaneAdherence,
        
        /// <remarks/>
        poorMergeEntryOrExitJudgement,
        
        /// <remarks/>
        poorRoadSurfaceCondition,
        
        /// <remarks/>
        poorSurfaceAdherence,
        
        /// <remarks/>
        undisclosed,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        vehicleFailure,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum AccidentTypeEnum {
        
        /// <remarks/>
        accident,
        
        /// <remarks/>
        accidentInvolvingBicycles,
        
        /// <remarks/>
        accidentInvolvingBuses,
        
        /// <remarks/>
        accidentInvolvingHazardousMaterials,
        
        /// <remarks/>
        accidentInvolvingHeavyLorries,
        
        /// <remarks/>
        accidentInvolvingMassTransitVehicle,
        
        /// <remarks/>
        accidentInvolvingMopeds,
        
        /// <remarks/>
        accidentInvolvingMotorcycles,
        
        /// <remarks/>
        accidentInvolvingRadioactiveMaterial,
        
        /// <remarks/>
        accidentInvolvingTrain,
        
        /// <remarks/>
        chemicalSpillageAccident,
        
        /// <remarks/>
        collision,
        
        /// <remarks/>
        collisionWithAnimal,
        
        /// <remarks/>
        collisionWithObstruction,
        
        /// <remarks/>
        collisionWithPerson,
        
        /// <remarks/>
        earlierAccident,
        
        /// <remarks/>
        fuelSpillageAccident,
        
        /// <remarks/>
        headOnCollision,
        
        /// <remarks/>
        headOnOrSideCollision,
        
        /// <remarks/>
        jackknifedArticulatedLorry,
        
        /// <remarks/>
        jackknifedCaravan,
        
        /// <remarks/>
        jackknifedTrailer,
        
        /// <remarks/>
        multipleVehicleCollision,
        
        /// <remarks/>
        multivehicleAccident,
        
        /// <remarks/>
        oilSpillageAccident,
        
        /// <remarks/>
        overturnedHeavyLorry,
        
        /// <remarks/>
        overturnedTrailer,
        
        /// <remarks/>
        overturnedVehicle,
        
        /// <remarks/>
        rearCollision,
        
        /// <remarks/>
        secondaryAccident,
        
        /// <remarks/>
        seriousAccident,
        
        /// <remarks/>
        sideCollision,
        
        /// <remarks/>
        vehicleOffRoad,
        
        /// <remarks/>
        vehicleSpunAround,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum AlertCDirectionEnum {
        
        /// <remarks/>
        both,
        
        /// <remarks/>
        negative,
        
        /// <remarks/>
        positive,
        
        /// <remarks/>
        unknown,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum AnimalPresenceTypeEnum {
        
        /// <remarks/>
        animalsOnTheRoad,
        
        /// <remarks/>
        herdOfAnimalsOnTheRoad,
        
        /// <remarks/>
        largeAnimalsOnTheRoad,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum AreaOfInterestEnum {
        
        /// <remarks/>
        continentWide,
        
        /// <remarks/>
        national,
        
        /// <remarks/>
        neighbouringCountries,
        
        /// <remarks/>
        notSpecified,
        
        /// <remarks/>
        regional,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum AuthorityOperationTypeEnum {
        
        /// <remarks/>
        accidentInvestigationWork,
        
        /// <remarks/>
        bombSquadInAction,
        
        /// <remarks/>
        civilEmergency,
        
        /// <remarks/>
        customsOperation,
        
        /// <remarks/>
        juridicalReconstruction,
        
        /// <remarks/>
        policeCheckPoint,
        
        /// <remarks/>
        policeInvestigation,
        
        /// <remarks/>
        roadOperatorCheckPoint,
        
        /// <remarks/>
        survey,
        
        /// <remarks/>
        transportOfVip,
        
        /// <remarks/>
        undefinedAuthorityActivity,
        
        /// <remarks/>
        vehicleInspectionCheckPoint,
        
        /// <remarks/>
        vehicleWeighing,
        
        /// <remarks/>
        weighInMotion,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum CarParkConfigurationEnum {
        
        /// <remarks/>
        multiStorey,
        
        /// <remarks/>
        parkAndRide,
        
        /// <remarks/>
        singleLevel,
        
        /// <remarks/>
        underground,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum CarParkStatusEnum {
        
        /// <remarks/>
        carParkClosed,
        
        /// <remarks/>
        allCarParksFull,
        
        /// <remarks/>
        carParkFacilityFaulty,
        
        /// <remarks/>
        carParkFull,
        
        /// <remarks/>
        carParkStatusUnknown,
        
        /// <remarks/>
        enoughSpacesAvailable,
        
        /// <remarks/>
        multiStoryCarParksFull,
        
        /// <remarks/>
        noMoreParkingSpacesAvailable,
        
        /// <remarks/>
        noParkAndRideInformation,
        
        /// <remarks/>
        noParkingAllowed,
        
        /// <remarks/>
        noParkingInformationAvailable,
        
        /// <remarks/>
        normalParkingRestrictionsLifted,
        
        /// <remarks/>
        onlyAFewSpacesAvailable,
        
        /// <remarks/>
        parkAndRideServiceNotOperating,
        
        /// <remarks/>
        parkAndRideServiceOperating,
        
        /// <remarks/>
        specialParkingRestrictionsInForce,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum CarriagewayEnum {
        
        /// <remarks/>
        connectingCarriageway,
        
        /// <remarks/>
        entrySlipRoad,
        
        /// <remarks/>
        exitSlipRoad,
        
        /// <remarks/>
        flyover,
        
        /// <remarks/>
        leftHandFeederRoad,
        
        /// <remarks/>
        leftHandParallelCarriageway,
        
        /// <remarks/>
        mainCarriageway,
        
        /// <remarks/>
        oppositeCarriageway,
        
        /// <remarks/>
        parallelCarriageway,
        
        /// <remarks/>
        rightHandFeederRoad,
        
        /// <remarks/>
        rightHandParallelCarriageway,
        
        /// <remarks/>
        roundabout,
        
        /// <remarks/>
        serviceRoad,
        
        /// <remarks/>
        slipRoads,
        
        /// <remarks/>
        underpass,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum CauseTypeEnum {
        
        /// <remarks/>
        accident,
        
        /// <remarks/>
        congestion,
        
        /// <remarks/>
        earlierAccident,
        
        /// <remarks/>
        earlierEvent,
        
        /// <remarks/>
        earlierIncident,
        
        /// <remarks/>
        equipmentFailure,
        
        /// <remarks/>
        excessiveHeat,
        
        /// <remarks/>
        frost,
        
        /// <remarks/>
        holidayTraffic,
        
        /// <remarks/>
        infrastructureFailure,
        
        /// <remarks/>
        largeNumbersOfVisitors,
        
        /// <remarks/>
        obstruction,
        
        /// <remarks/>
        pollutionAlert,
        
        /// <remarks/>
        poorWeather,
        
        /// <remarks/>
        problemsAtBorderPost,
        
        /// <remarks/>
        problemsAtCustomPost,
        
        /// <remarks/>
        problemsOnLocalRoads,
        
        /// <remarks/>
        radioactiveLeakAlert,
        
        /// <remarks/>
        roadsideEvent,
        
        /// <remarks/>
        rubberNecking,
        
        /// <remarks/>
        securityIncident,
        
        /// <remarks/>
        shearWeightOfTraffic,
        
        /// <remarks/>
        technicalProblems,
        
        /// <remarks/>
        terrorism,
        
        /// <remarks/>
        toxicCloudAlert,
        
        /// <remarks/>
        vandalism,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ChangedFlagEnum {
        
        /// <remarks/>
        catalogue,
        
        /// <remarks/>
        filter,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum CodedReasonForSettingMessageEnum {
        
        /// <remarks/>
        situation,
        
        /// <remarks/>
        operatorCreated,
        
        /// <remarks/>
        trafficManagement,
        
        /// <remarks/>
        travelTime,
        
        /// <remarks/>
        campaign,
        
        /// <remarks/>
        @default,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ColourEnum {
        
        /// <remarks/>
        amber,
        
        /// <remarks/>
        blue,
        
        /// <remarks/>
        green,
        
        /// <remarks/>
        red,
        
        /// <remarks/>
        white,
        
        /// <remarks/>
        whiteYellow,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum CommentTypeEnum {
        
        /// <remarks/>
        abnormalLoadMovementNote,
        
        /// <remarks/>
        dataProcessingNote,
        
        /// <remarks/>
        description,
        
        /// <remarks/>
        internalNote,
        
        /// <remarks/>
        locationDescriptor,
        
        /// <remarks/>
        warning,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ComparisonOperatorEnum {
        
        /// <remarks/>
        equalTo,
        
        /// <remarks/>
        greaterThan,
        
        /// <remarks/>
        greaterThanOrEqualTo,
        
        /// <remarks/>
        lessThan,
        
        /// <remarks/>
        lessThanOrEqualTo,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ComplianceOptionEnum {
        
        /// <remarks/>
        advisory,
        
        /// <remarks/>
        mandatory,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ComputationMethodEnum {
        
        /// <remarks/>
        arithmeticAverageOfSamplesBasedOnAFixedNumberOfSamples,
        
        /// <remarks/>
        arithmeticAverageOfSamplesInATimePeriod,
        
        /// <remarks/>
        harmonicAverageOfSamplesInATimePeriod,
        
        /// <remarks/>
        medianOfSamplesInATimePeriod,
        
        /// <remarks/>
        movingAverageOfSamples,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ConfidentialityValueEnum {
        
        /// <remarks/>
        internalUse,
        
        /// <remarks/>
        noRestriction,
        
        /// <remarks/>
        restrictedToAuthorities,
        
        /// <remarks/>
        restrictedToAuthoritiesAndTrafficOperators,
        
        /// <remarks/>
        restrictedToAuthoritiesTrafficOperatorsAndPublishers,
        
        /// <remarks/>
        restrictedToAuthoritiesTrafficOperatorsAndVms,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ConstructionWorkTypeEnum {
        
        /// <remarks/>
        blastingWork,
        
        /// <remarks/>
        constructionWork,
        
        /// <remarks/>
        demolitionWork,
        
        /// <remarks/>
        roadImprovementOrUpgrading,
        
        /// <remarks/>
        roadWideningWork,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum CountryEnum {
        
        /// <remarks/>
        at,
        
        /// <remarks/>
        be,
        
        /// <remarks/>
        bg,
        
        /// <remarks/>
        ch,
        
        /// <remarks/>
        cs,
        
        /// <remarks/>
        cy,
        
        /// <remarks/>
        cz,
        
        /// <remarks/>
        de,
        
        /// <remarks/>
        dk,
        
        /// <remarks/>
        ee,
        
        /// <remarks/>
        es,
        
        /// <remarks/>
        fi,
        
        /// <remarks/>
        fo,
        
        /// <remarks/>
        fr,
        
        /// <remarks/>
        gb,
        
        /// <remarks/>
        gg,
        
        /// <remarks/>
        gi,
        
        /// <remarks/>
        gr,
        
        /// <remarks/>
        hr,
        
        /// <remarks/>
        hu,
        
        /// <remarks/>
        ie,
        
        /// <remarks/>
        im,
        
        /// <remarks/>
        @is,
        
        /// <remarks/>
        it,
        
        /// <remarks/>
        je,
        
        /// <remarks/>
        li,
        
        /// <remarks/>
        lt,
        
        /// <remarks/>
        lu,
        
        /// <remarks/>
        lv,
        
        /// <remarks/>
        ma,
        
        /// <remarks/>
        mc,
        
        /// <remarks/>
        mk,
        
        /// <remarks/>
        mt,
        
        /// <remarks/>
        nl,
        
        /// <remarks/>
        no,
        
        /// <remarks/>
        pl,
        
        /// <remarks/>
        pt,
        
        /// <remarks/>
        ro,
        
        /// <remarks/>
        se,
        
        /// <remarks/>
        si,
        
        /// <remarks/>
        sk,
        
        /// <remarks/>
        sm,
        
        /// <remarks/>
        tr,
        
        /// <remarks/>
        va,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum DangerousGoodsRegulationsEnum {
        
        /// <remarks/>
        adr,
        
        /// <remarks/>
        iataIcao,
        
        /// <remarks/>
        imoImdg,
        
        /// <remarks/>
        railroadDangerousGoodsBook,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum DayEnum {
        
        /// <remarks/>
        monday,
        
        /// <remarks/>
        tuesday,
        
        /// <remarks/>
        wednesday,
        
        /// <remarks/>
        thursday,
        
        /// <remarks/>
        friday,
        
        /// <remarks/>
        saturday,
        
        /// <remarks/>
        sunday,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum DelayBandEnum {
        
        /// <remarks/>
        negligible,
        
        /// <remarks/>
        upToTenMinutes,
        
        /// <remarks/>
        betweenTenMinutesAndThirtyMinutes,
        
        /// <remarks/>
        betweenThirtyMinutesAndOneHour,
        
        /// <remarks/>
        betweenOneHourAndThreeHours,
        
        /// <remarks/>
        betweenThreeHoursAndSixHours,
        
        /// <remarks/>
        longerThanSixHours,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum DelaysTypeEnum {
        
        /// <remarks/>
        delays,
        
        /// <remarks/>
        delaysOfUncertainDuration,
        
        /// <remarks/>
        longDelays,
        
        /// <remarks/>
        veryLongDelays,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum DenyReasonEnum {
        
        /// <remarks/>
        unknownReason,
        
        /// <remarks/>
        wrongCatalogue,
        
        /// <remarks/>
        wrongFilter,
        
        /// <remarks/>
        wrongOrder,
        
        /// <remarks/>
        wrongPartner,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum DirectionCompassEnum {
        
        /// <remarks/>
        east,
        
        /// <remarks/>
        eastNorthEast,
        
        /// <remarks/>
        eastSouthEast,
        
        /// <remarks/>
        north,
        
        /// <remarks/>
        northEast,
        
        /// <remarks/>
        northNorthEast,
        
        /// <remarks/>
        northNorthWest,
        
        /// <remarks/>
        northWest,
        
        /// <remarks/>
        south,
        
        /// <remarks/>
        southEast,
        
        /// <remarks/>
        southSouthEast,
        
        /// <remarks/>
        southSouthWest,
        
        /// <remarks/>
        southWest,
        
        /// <remarks/>
        west,
        
        /// <remarks/>
        westNorthWest,
        
        /// <remarks/>
        westSouthWest,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum DirectionEnum {
        
        /// <remarks/>
        allDirections,
        
        /// <remarks/>
        bothWays,
        
        /// <remarks/>
        clockwise,
        
        /// <remarks/>
        anticlockwise,
        
        /// <remarks/>
        innerRing,
        
        /// <remarks/>
        outerRing,
        
        /// <remarks/>
        northBound,
        
        /// <remarks/>
        northEastBound,
        
        /// <remarks/>
        eastBound,
        
        /// <remarks/>
        southEastBound,
        
        /// <remarks/>
        southBound,
        
        /// <remarks/>
        southWestBound,
        
        /// <remarks/>
        westBound,
        
        /// <remarks/>
        northWestBound,
        
        /// <remarks/>
        inboundTowardsTown,
        
        /// <remarks/>
        outboundFromTown,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        opposite,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum DisturbanceActivityTypeEnum {
        
        /// <remarks/>
        airRaid,
        
        /// <remarks/>
        altercationOfVehicleOccupants,
        
        /// <remarks/>
        assault,
        
        /// <remarks/>
        assetDestruction,
        
        /// <remarks/>
        attack,
        
        /// <remarks/>
        attackOnVehicle,
        
        /// <remarks/>
        blockadeOrBarrier,
        
        /// <remarks/>
        bombAlert,
        
        /// <remarks/>
        crowd,
        
        /// <remarks/>
        demonstration,
        
        /// <remarks/>
        evacuation,
        
        /// <remarks/>
        filterBlockade,
        
        /// <remarks/>
        goSlowOperation,
        
        /// <remarks/>
        gunfireOnRoadway,
        
        /// <remarks/>
        illVehicleOccupants,
        
        /// <remarks/>
        march,
        
        /// <remarks/>
        publicDisturbance,
        
        /// <remarks/>
        radioactiveLeakAlert,
        
        /// <remarks/>
        riot,
        
        /// <remarks/>
        sabotage,
        
        /// <remarks/>
        securityAlert,
        
        /// <remarks/>
        securityIncident,
        
        /// <remarks/>
        sightseersObstructingAccess,
        
        /// <remarks/>
        strike,
        
        /// <remarks/>
        terroristIncident,
        
        /// <remarks/>
        theft,
        
        /// <remarks/>
        toxicCloudAlert,
        
        /// <remarks/>
        unspecifiedAlert,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum DrivingConditionTypeEnum {
        
        /// <remarks/>
        impossible,
        
        /// <remarks/>
        hazardous,
        
        /// <remarks/>
        normal,
        
        /// <remarks/>
        passableWithCare,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        veryHazardous,
        
        /// <remarks/>
        winterConditions,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum ElaboratedDataFaultEnum {
        
        /// <remarks/>
        intermittentDataValues,
        
        /// <remarks/>
        noDataValuesAvailable,
        
        /// <remarks/>
        spuriousUnreliableDataValues,
        
        /// <remarks/>
        unspecifiedOrUnknownFault,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum EnvironmentalObstructionTypeEnum {
        
        /// <remarks/>
        avalanches,
        
        /// <remarks/>
        earthquakeDamage,
        
        /// <remarks/>
        fallenTrees,
        
        /// <remarks/>
        fallingIce,
        
        /// <remarks/>
        fallingLightIceOrSnow,
        
        /// <remarks/>
        flashFloods,
        
        /// <remarks/>
        flooding,
        
        /// <remarks/>
        forestFire,
        
        /// <remarks/>
        grassFire,
        
        /// <remarks/>
        landslips,
        
        /// <remarks/>
        mudSlide,
        
        /// <remarks/>
        sewerOverflow,
        
        /// <remarks/>
        rockfalls,
        
        /// <remarks/>
        seriousFire,
        
        /// <remarks/>
        smokeOrFumes,
        
        /// <remarks/>
        stormDamage,
        
        /// <remarks/>
        subsidence,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum EquipmentOrSystemFaultTypeEnum {
        
        /// <remarks/>
        notWorking,
        
        /// <remarks/>
        outOfService,
        
        /// <remarks/>
        workingIncorrectly,
        
        /// <remarks/>
        workingIntermittently,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum EquipmentOrSystemTypeEnum {
        
        /// <remarks/>
        anprCameras,
        
        /// <remarks/>
        automatedTollSystem,
        
        /// <remarks/>
        cctvCameras,
        
        /// <remarks/>
        emergencyRoadsideTelephones,
        
        /// <remarks/>
        galleryLights,
        
        /// <remarks/>
        laneControlSigns,
        
        /// <remarks/>
        levelCrossing,
        
        /// <remarks/>
        matrixSigns,
        
        /// <remarks/>
        rampControls,
        
        /// <remarks/>
        roadsideCommunicationsSystem,
        
        /// <remarks/>
        roadsidePowerSystem,
        
        /// <remarks/>
        speedControlSigns,
        
        /// <remarks/>
        streetLighting,
        
        /// <remarks/>
        temporaryTrafficLights,
        
        /// <remarks/>
        tollGates,
        
        /// <remarks/>
        trafficLightSets,
        
        /// <remarks/>
        trafficSignals,
        
        /// <remarks/>
        tunnelLights,
        
        /// <remarks/>
        tunnelVentilation,
        
        /// <remarks/>
        variableMessageSigns,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum FaultSeverityEnum {
        
        /// <remarks/>
        low,
        
        /// <remarks/>
        medium,
        
        /// <remarks/>
        high,
        
        /// <remarks/>
        unknown,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum FuelTypeEnum {
        
        /// <remarks/>
        battery,
        
        /// <remarks/>
        biodiesel,
        
        /// <remarks/>
        diesel,
        
        /// <remarks/>
        dieselBatteryHybrid,
        
        /// <remarks/>
        ethanol,
        
        /// <remarks/>
        hydrogen,
        
        /// <remarks/>
        liquidGas,
        
        /// <remarks/>
        lpg,
        
        /// <remarks/>
        methane,
        
        /// <remarks/>
        petrol,
        
        /// <remarks/>
        petrolBatteryHybrid,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum GeneralDayTypeEnum {
        
        /// <remarks/>
        bicycleRaceDay,
        
        /// <remarks/>
        bullFightDay,
        
        /// <remarks/>
        carnivalDay,
        
        /// <remarks/>
        exhibitionDay,
        
        /// <remarks/>
        festivalDay,
        
        /// <remarks/>
        gamesDay,
        
        /// <remarks/>
        horseRaceMeetingDay,
        
        /// <remarks/>
        huntMeetingDay,
        
        /// <remarks/>
        marathonRaceDay,
        
        /// <remarks/>
        marketDay,
        
        /// <remarks/>
        motorSportRaceMeetingDay,
        
        /// <remarks/>
        nonWorkingDay,
        
        /// <remarks/>
        raceMeetingDay,
        
        /// <remarks/>
        regattaDay,
        
        /// <remarks/>
        showDay,
        
        /// <remarks/>
        sportsMeetingDay,
        
        /// <remarks/>
        workingDay,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum GeneralInstructionToRoadUsersTypeEnum {
        
        /// <remarks/>
        allowEmergencyVehiclesToPass,
        
        /// <remarks/>
        approachWithCare,
        
        /// <remarks/>
        avoidTheArea,
        
        /// <remarks/>
        closeAllWindowsTurnOffHeaterAndVents,
        
        /// <remarks/>
        crossJunctionWithCare,
        
        /// <remarks/>
        doNotAllowUnnecessaryGaps,
        
        /// <remarks/>
        doNotLeaveYourVehicle,
        
        /// <remarks/>
        doNotThrowOutAnyBurningObjects,
        
        /// <remarks/>
        doNotUseNavigationSystems,
        
        /// <remarks/>
        driveCarefully,
        
        /// <remarks/>
        driveWithExtremeCaution,
        
        /// <remarks/>
        flashYourLights,
        
        /// <remarks/>
        followTheVehicleInFrontSmoothly,
        
        /// <remarks/>
        increaseNormalFollowingDistance,
        
        /// <remarks/>
        inEmergencyWaitForPatrolService,
        
        /// <remarks/>
        keepYourDistance,
        
        /// <remarks/>
        leaveYourVehicleProceedToNextSafePlace,
        
        /// <remarks/>
        noNakedFlames,
        
        /// <remarks/>
        noOvertaking,
        
        /// <remarks/>
        noSmoking,
        
        /// <remarks/>
        noStopping,
        
        /// <remarks/>
        noUturns,
        
        /// <remarks/>
        observeAmberAlert,
        
        /// <remarks/>
        observeSignals,
        
        /// <remarks/>
        observeSigns,
        
        /// <remarks/>
        onlyTravelIfAbsolutelyNecessary,
        
        /// <remarks/>
        overtakeWithCare,
        
        /// <remarks/>
        pullOverToTheEdgeOfTheRoadway,
        
        /// <remarks/>
        stopAtNextSafePlace,
        
        /// <remarks/>
        stopAtNextServiceArea,
        
        /// <remarks/>
        switchOffEngine,
        
        /// <remarks/>
        switchOffMobilePhonesAndTwoWayRadios,
        
        /// <remarks/>
        testYourBrakes,
        
        /// <remarks/>
        useBusService,
        
        /// <remarks/>
        useFogLights,
        
        /// <remarks/>
        useHazardWarningLights,
        
        /// <remarks/>
        useHeadlights,
        
        /// <remarks/>
        useRailService,
        
        /// <remarks/>
        useTramService,
        
        /// <remarks/>
        useUndergroundService,
        
        /// <remarks/>
        waitForEscortVehicle,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum GeneralNetworkManagementTypeEnum {
        
        /// <remarks/>
        bridgeSwingInOperation,
        
        /// <remarks/>
        convoyService,
        
        /// <remarks/>
        obstacleSignalling,
        
        /// <remarks/>
        rampMeteringInOperation,
        
        /// <remarks/>
        temporaryTrafficLights,
        
        /// <remarks/>
        tollGatesOpen,
        
        /// <remarks/>
        trafficBeingManuallyDirected,
        
        /// <remarks/>
        trafficHeld,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum HeightGradeEnum {
        
        /// <remarks/>
        aboveGrade,
        
        /// <remarks/>
        atGrade,
        
        /// <remarks/>
        belowGrade,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum InformationStatusEnum {
        
        /// <remarks/>
        real,
        
        /// <remarks/>
        securityExercise,
        
        /// <remarks/>
        technicalExercise,
        
        /// <remarks/>
        test,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum InfrastructureDamageTypeEnum {
        
        /// <remarks/>
        burstPipe,
        
        /// <remarks/>
        burstWaterMain,
        
        /// <remarks/>
        collapsedSewer,
        
        /// <remarks/>
        damagedBridge,
        
        /// <remarks/>
        damagedCrashBarrier,
        
        /// <remarks/>
        damagedFlyover,
        
        /// <remarks/>
        damagedGallery,
        
        /// <remarks/>
        damagedGantry,
        
        /// <remarks/>
        damagedRoadSurface,
        
        /// <remarks/>
        damagedTunnel,
        
        /// <remarks/>
        damagedViaduct,
        
        /// <remarks/>
        fallenPowerCables,
        
        /// <remarks/>
        gasLeak,
        
        /// <remarks/>
        weakBridge,
        
        /// <remarks/>
        other,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum InjuryStatusTypeEnum {
        
        /// <remarks/>
        dead,
        
        /// <remarks/>
        injured,
        
        /// <remarks/>
        seriouslyInjured,
        
        /// <remarks/>
        slightlyInjured,
        
        /// <remarks/>
        uninjured,
        
        /// <remarks/>
        unknown,
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://datex2.eu/schema/2/2_0")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    public enum InvolvementRolesEnum {
        
        /// <remarks/>
        cyclist,
        
        /// <remarks/>
        pedestrian,
        
        /// <remarks/>
        unknown,
        
        /// <remarks/>
        vehicleDriver,
        
        /// <remarks/>
        vehicleOccupant,
        
        /// <remarks/>
        vehiclePassenger,
        
        /// <remarks/>
        witness,
    }
}
