/*
 * Encodes and decodes vehicle and roadside containers through the Com.Garlabex ASN.1 runtime's
 * packed-encoding (PER) buffers. Each type keeps its components in public fields. Decode fills
 * those fields by reading an Asn1PerDecodeBuffer in the same bit order that Encode writes to an
 * Asn1PerEncodeBuffer: presence or extension bits first, then mandatory components, then any
 * flagged optional ones. HighFrequencyContainer is a choice that holds either the basic vehicle
 * container or the roadside container and passes Decode and Encode on to the one picked by its
 * choice id. Extensible types keep unrecognised additions as open types, so those additions can be
 * written back out. Each class's static constructor hands the key from _CAM_PDU_DescriptionsValues
 * to _SetKey2 before the type is first used.
 */
using Com.Garlabex.Asn1.Runtime;

namespace CAM_PDU_Descriptions
{
    /// <summary>
    /// A sequence with nine mandatory and seven optional components and no extension bit, so its
    /// encoding always starts with exactly seven presence bits.
    /// </summary>
    public class BasicVehicleContainerHighFrequency : Com.Garlabex.Asn1.Runtime.Asn1Type
    {
        /// <summary>
        /// Leaves every component null, so Encode throws on the first mandatory field until heading
        /// through yawRate have all been assigned.
        /// </summary>
        public BasicVehicleContainerHighFrequency()
        {
            Init();
        }
        
        /// <summary>
        /// Stores each argument reference as given, without copying or checking it; a null optional
        /// argument simply encodes as absent.
        /// </summary>
        public BasicVehicleContainerHighFrequency(Heading heading_, Speed speed_, DriveDirection driveDirection_, VehicleLength vehicleLength_, VehicleWidth vehicleWidth_, LongitudinalAcceleration longitudinalAcceleration_, Curvature curvature_, CurvatureCalculationMode curvatureCalculationMode_, YawRate yawRate_, AccelerationControl accelerationControl_, LanePosition lanePosition_, SteeringWheelAngle steeringWheelAngle_, LateralAcceleration lateralAcceleration_, VerticalAcceleration verticalAcceleration_, PerformanceClass performanceClass_, CenDsrcTollingZone cenDsrcTollingZone_)
        {
            heading = heading_;
            speed = speed_;
            driveDirection = driveDirection_;
            vehicleLength = vehicleLength_;
            vehicleWidth = vehicleWidth_;
            longitudinalAcceleration = longitudinalAcceleration_;
            curvature = curvature_;
            curvatureCalculationMode = curvatureCalculationMode_;
            yawRate = yawRate_;
            accelerationControl = accelerationControl_;
            lanePosition = lanePosition_;
            steeringWheelAngle = steeringWheelAngle_;
            lateralAcceleration = lateralAcceleration_;
            verticalAcceleration = verticalAcceleration_;
            performanceClass = performanceClass_;
            cenDsrcTollingZone = cenDsrcTollingZone_;
        }
        
        /// <summary>
        /// Takes only the mandatory components; the seven optional fields keep their default null,
        /// so Encode writes all seven presence bits as false.
        /// </summary>
        public BasicVehicleContainerHighFrequency(Heading heading_, Speed speed_, DriveDirection driveDirection_, VehicleLength vehicleLength_, VehicleWidth vehicleWidth_, LongitudinalAcceleration longitudinalAcceleration_, Curvature curvature_, CurvatureCalculationMode curvatureCalculationMode_, YawRate yawRate_)
        {
            heading = heading_;
            speed = speed_;
            driveDirection = driveDirection_;
            vehicleLength = vehicleLength_;
            vehicleWidth = vehicleWidth_;
            longitudinalAcceleration = longitudinalAcceleration_;
            curvature = curvature_;
            curvatureCalculationMode = curvatureCalculationMode_;
            yawRate = yawRate_;
        }
        
        /// <summary>
        /// Same as the full constructor, except that width, lane position and performance class
        /// arrive as raw long values and are wrapped here in new component objects.
        /// </summary>
        public BasicVehicleContainerHighFrequency(Heading heading_, Speed speed_, DriveDirection driveDirection_, VehicleLength vehicleLength_, long vehicleWidth_, LongitudinalAcceleration longitudinalAcceleration_, Curvature curvature_, CurvatureCalculationMode curvatureCalculationMode_, YawRate yawRate_, AccelerationControl accelerationControl_, long lanePosition_, SteeringWheelAngle steeringWheelAngle_, LateralAcceleration lateralAcceleration_, VerticalAcceleration verticalAcceleration_, long performanceClass_, CenDsrcTollingZone cenDsrcTollingZone_)
        {
            heading = heading_;
            speed = speed_;
            driveDirection = driveDirection_;
            vehicleLength = vehicleLength_;
            // Wraps the raw number in a VehicleWidth; any range limit is left to that type, and
            // this constructor does not check it.
            vehicleWidth = new VehicleWidth(vehicleWidth_);
            longitudinalAcceleration = longitudinalAcceleration_;
            curvature = curvature_;
            curvatureCalculationMode = curvatureCalculationMode_;
            yawRate = yawRate_;
            accelerationControl = accelerationControl_;
            // Lane position is wrapped whenever this overload is used, so it is never absent here
            // and its presence bit will be set.
            lanePosition = new LanePosition(lanePosition_);
            steeringWheelAngle = steeringWheelAngle_;
            lateralAcceleration = lateralAcceleration_;
            verticalAcceleration = verticalAcceleration_;
            // Like lane position, performance class is always present when built through this
            // overload.
            performanceClass = new PerformanceClass(performanceClass_);
            cenDsrcTollingZone = cenDsrcTollingZone_;
        }
        
        /// <summary>
        /// Mandatory-only form that takes the width as a raw long; the optional fields stay null.
        /// </summary>
        public BasicVehicleContainerHighFrequency(Heading heading_, Speed speed_, DriveDirection driveDirection_, VehicleLength vehicleLength_, long vehicleWidth_, LongitudinalAcceleration longitudinalAcceleration_, Curvature curvature_, CurvatureCalculationMode curvatureCalculationMode_, YawRate yawRate_)
        {
            heading = heading_;
            speed = speed_;
            driveDirection = driveDirection_;
            vehicleLength = vehicleLength_;
            vehicleWidth = new VehicleWidth(vehicleWidth_);
            longitudinalAcceleration = longitudinalAcceleration_;
            curvature = curvature_;
            curvatureCalculationMode = curvatureCalculationMode_;
            yawRate = yawRate_;
        }
        
        /// <summary>
        /// Clears every component. Decode calls it first, so if a nested decode throws partway
        /// through, later fields are null rather than left over from an earlier message.
        /// </summary>
        public void Init()
        {
            heading = null;
            speed = null;
            driveDirection = null;
            vehicleLength = null;
            vehicleWidth = null;
            longitudinalAcceleration = null;
            curvature = null;
            curvatureCalculationMode = null;
            yawRate = null;
            accelerationControl = null;
            lanePosition = null;
            steeringWheelAngle = null;
            lateralAcceleration = null;
            verticalAcceleration = null;
            performanceClass = null;
            cenDsrcTollingZone = null;
        }
        
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            Init();
            // The seven presence flags come first, in field declaration order, and must match the
            // order in which Encode writes them; swapping two would attach later optional data to
            // the wrong field.
            bool accelerationControlPresent = buffer.DecodeBit("accelerationControlPresent");
            bool lanePositionPresent = buffer.DecodeBit("lanePositionPresent");
            bool steeringWheelAnglePresent = buffer.DecodeBit("steeringWheelAnglePresent");
            bool lateralAccelerationPresent = buffer.DecodeBit("lateralAccelerationPresent");
            bool verticalAccelerationPresent = buffer.DecodeBit("verticalAccelerationPresent");
            bool performanceClassPresent = buffer.DecodeBit("performanceClassPresent");
            bool cenDsrcTollingZonePresent = buffer.DecodeBit("cenDsrcTollingZonePresent");
            // The mandatory components follow the flags in a fixed order, and each one consumes
            // its own bits from the shared buffer position.
            heading = new Heading();
            heading.Decode(buffer);
            speed = new Speed();
            speed.Decode(buffer);
            // Enumerated components are read through the type's static DecodeEnumValue and then
            // mapped with ValueOf, rather than by creating an instance and calling Decode on it.
            int driveDirectionIndex = DriveDirection.DecodeEnumValue(buffer);
            driveDirection = DriveDirection.ValueOf(driveDirectionIndex);
            vehicleLength = new VehicleLength();
            vehicleLength.Decode(buffer);
            vehicleWidth = new VehicleWidth();
            vehicleWidth.Decode(buffer);
            longitudinalAcceleration = new LongitudinalAcceleration();
            longitudinalAcceleration.Decode(buffer);
            curvature = new Curvature();
            curvature.Decode(buffer);
            int curvatureCalculationModeIndex = CurvatureCalculationMode.DecodeEnumValue(buffer);
            curvatureCalculationMode = CurvatureCalculationMode.ValueOf(curvatureCalculationModeIndex);
            yawRate = new YawRate();
            yawRate.Decode(buffer);
            // An optional component consumes bits only when its flag was set; for a cleared flag
            // nothing is read, and the next present component starts at the current position.
            if ((accelerationControlPresent))
            {
                accelerationControl = new AccelerationControl();
                accelerationControl.Decode(buffer);
            }
            else
            {
                accelerationControl = null;
            }
            if ((lanePositionPresent))
            {
                lanePosition = new LanePosition();
                lanePosition.Decode(buffer);
            }
            else
            {
                lanePosition = null;
            }
            if ((steeringWheelAnglePresent))
            {
                steeringWheelAngle = new SteeringWheelAngle();
                steeringWheelAngle.Decode(buffer);
            }
            else
            {
                steeringWheelAngle = null;
            }
            if ((lateralAccelerationPresent))
            {
                lateralAcceleration = new LateralAcceleration();
                lateralAcceleration.Decode(buffer);
            }
            else
            {
                lateralAcceleration = null;
            }
            if ((verticalAccelerationPresent))
            {
                verticalAcceleration = new VerticalAcceleration();
                verticalAcceleration.Decode(buffer);
            }
            else
            {
                verticalAcceleration = null;
            }
            if ((performanceClassPresent))
            {
                performanceClass = new PerformanceClass();
                performanceClass.Decode(buffer);
            }
            else
            {
                performanceClass = null;
            }
            if ((cenDsrcTollingZonePresent))
            {
                cenDsrcTollingZone = new CenDsrcTollingZone();
                cenDsrcTollingZone.Decode(buffer);
            }
            else
            {
                cenDsrcTollingZone = null;
            }
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            // Presence bits are taken from each optional field's null state, so setting a field to
            // null is the only way to mark it absent. The name argument is null here, while Decode
            // passes names.
            buffer.EncodeBit(accelerationControl != null, null);
            buffer.EncodeBit(lanePosition != null, null);
            buffer.EncodeBit(steeringWheelAngle != null, null);
            buffer.EncodeBit(lateralAcceleration != null, null);
            buffer.EncodeBit(verticalAcceleration != null, null);
            buffer.EncodeBit(performanceClass != null, null);
            buffer.EncodeBit(cenDsrcTollingZone != null, null);
            // Each component is wrapped in StartElement and EndElement calls on the context's
            // event dispatcher, named after the field.
            if ((heading != null))
            {
                buffer.Context.EventDispatcher.StartElement("heading");
                heading.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("heading");
            }
            else
            {
                // A missing mandatory component stops encoding with Asn1MissingRequiredException,
                // naming the field. The presence bits and any earlier components have already been
                // written to the buffer by then.
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("heading");
            }
            if ((speed != null))
            {
                buffer.Context.EventDispatcher.StartElement("speed");
                speed.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("speed");
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("speed");
            }
            if ((driveDirection != null))
            {
                buffer.Context.EventDispatcher.StartElement("driveDirection");
                driveDirection.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("driveDirection");
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("driveDirection");
            }
            if ((vehicleLength != null))
            {
                buffer.Context.EventDispatcher.StartElement("vehicleLength");
                vehicleLength.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("vehicleLength");
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("vehicleLength");
            }
            if ((vehicleWidth != null))
            {
                buffer.Context.EventDispatcher.StartElement("vehicleWidth");
                vehicleWidth.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("vehicleWidth");
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("vehicleWidth");
            }
            if ((longitudinalAcceleration != null))
            {
                buffer.Context.EventDispatcher.StartElement("longitudinalAcceleration");
                longitudinalAcceleration.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("longitudinalAcceleration");
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("longitudinalAcceleration");
            }
            if ((curvature != null))
            {
                buffer.Context.EventDispatcher.StartElement("curvature");
                curvature.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("curvature");
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("curvature");
            }
            if ((curvatureCalculationMode != null))
            {
                buffer.Context.EventDispatcher.StartElement("curvatureCalculationMode");
                curvatureCalculationMode.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("curvatureCalculationMode");
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("curvatureCalculationMode");
            }
            if ((yawRate != null))
            {
                buffer.Context.EventDispatcher.StartElement("yawRate");
                yawRate.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("yawRate");
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("yawRate");
            }
            // Optional components are written only when non-null, in the same order as their
            // presence bits, which keeps the bits and the data aligned for Decode.
            if ((accelerationControl != null))
            {
                buffer.Context.EventDispatcher.StartElement("accelerationControl");
                accelerationControl.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("accelerationControl");
            }
            if ((lanePosition != null))
            {
                buffer.Context.EventDispatcher.StartElement("lanePosition");
                lanePosition.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("lanePosition");
            }
            if ((steeringWheelAngle != null))
            {
                buffer.Context.EventDispatcher.StartElement("steeringWheelAngle");
                steeringWheelAngle.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("steeringWheelAngle");
            }
            if ((lateralAcceleration != null))
            {
                buffer.Context.EventDispatcher.StartElement("lateralAcceleration");
                lateralAcceleration.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("lateralAcceleration");
            }
            if ((verticalAcceleration != null))
            {
                buffer.Context.EventDispatcher.StartElement("verticalAcceleration");
                verticalAcceleration.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("verticalAcceleration");
            }
            if ((performanceClass != null))
            {
                buffer.Context.EventDispatcher.StartElement("performanceClass");
                performanceClass.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("performanceClass");
            }
            if ((cenDsrcTollingZone != null))
            {
                buffer.Context.EventDispatcher.StartElement("cenDsrcTollingZone");
                cenDsrcTollingZone.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("cenDsrcTollingZone");
            }
        }
        
        /// <summary>
        /// The fields from heading through yawRate are mandatory: Encode throws when any of them is
        /// null, and Decode always fills them.
        /// </summary>
        public Heading heading;
        
        public Speed speed;
        
        public DriveDirection driveDirection;
        
        public VehicleLength vehicleLength;
        
        public VehicleWidth vehicleWidth;
        
        public LongitudinalAcceleration longitudinalAcceleration;
        
        public Curvature curvature;
        
        public CurvatureCalculationMode curvatureCalculationMode;
        
        public YawRate yawRate;
        
        /// <summary>
        /// The fields from accelerationControl through cenDsrcTollingZone are optional: null means
        /// absent, and each one's null state becomes its presence bit.
        /// </summary>
        public AccelerationControl accelerationControl;
        
        public LanePosition lanePosition;
        
        public SteeringWheelAngle steeringWheelAngle;
        
        public LateralAcceleration lateralAcceleration;
        
        public VerticalAcceleration verticalAcceleration;
        
        public PerformanceClass performanceClass;
        
        public CenDsrcTollingZone cenDsrcTollingZone;
        
        /// <summary>
        /// Runs once per type before its first use, passing the shared key to the base type's
        /// _SetKey2.
        /// </summary>
        static BasicVehicleContainerHighFrequency() {
_SetKey2(_CAM_PDU_DescriptionsValues._rtkey);
        }
    }
    
    /// <summary>
    /// An extensible sequence with a single optional root component. Extension additions it does
    /// not recognise are kept in extElem1 as open types.
    /// </summary>
    public class RSUContainerHighFrequency : Com.Garlabex.Asn1.Runtime.Asn1Type
    {
        public RSUContainerHighFrequency()
        {
            Init();
        }
        
        /// <summary>
        /// Sets only the root component; extElem1 stays null, so Encode writes the extension bit as
        /// false.
        /// </summary>
        public RSUContainerHighFrequency(ProtectedCommunicationZonesRSU protectedCommunicationZonesRSU_)
        {
            protectedCommunicationZonesRSU = protectedCommunicationZonesRSU_;
        }
        
        /// <summary>
        /// Clearing extElem1 here means a message without extensions does not keep additions from a
        /// previous Decode on the same instance.
        /// </summary>
        public void Init()
        {
            protectedCommunicationZonesRSU = null;
            this.extElem1 = null;
        }
        
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            Init();
            // The extension bit comes before the root presence bit, matching Encode's order.
            bool extbit = buffer.DecodeBit("extbit");
            bool protectedCommunicationZonesRSUPresent = buffer.DecodeBit("protectedCommunicationZonesRSUPresent");
            if ((protectedCommunicationZonesRSUPresent))
            {
                protectedCommunicationZonesRSU = new ProtectedCommunicationZonesRSU();
                protectedCommunicationZonesRSU.Decode(buffer);
            }
            else
            {
                protectedCommunicationZonesRSU = null;
            }
            // Extension additions are read only after the root part has been decoded.
            if ((extbit))
            {
                // The count is sent minus one, so one is added back. For example, an encoded value
                // of 1 gives fragmentCount 2, followed by two presence bits, one for each
                // addition.
                int fragmentCount = buffer.DecodeSmallNonNegWholeNumber() + 1;
                int zero = 0;
                long forwardOffset = (long)buffer.BitOffset + fragmentCount;
                bool[] presence = new bool[fragmentCount];
                for (; zero < fragmentCount; zero++)
                {
                    // Each bit says whether the addition at that position is actually carried in
                    // the message.
                    presence[zero] = buffer.DecodeBit("unknown");
                }
                zero = 0;
                // This check always passes, because fragmentCount is at least 1 after adding one.
                if (zero < fragmentCount)
                {
                    Com.Garlabex.Asn1.Runtime.Asn1OpenType elem_value;
                    this.extElem1 = new Com.Garlabex.Asn1.Runtime.Asn1OpenExt();
                    int extCount = 0;
                    for (; zero < fragmentCount; zero++)
                    {
                        if ((presence[zero]))
                        {
                            // Present additions are decoded as undecoded open types at slot
                            // extCount. Absent ones get a null slot, so extCount advances in both
                            // branches and each addition keeps its position; for bits 1,0, slot 0
                            // holds data and slot 1 is null.
                            elem_value = this.extElem1.DecodeOpenType(buffer, true, extCount++);
                        }
                        else
                        {
                            ((Com.Garlabex.Asn1.Runtime.Asn1OpenExt)this.extElem1).SetOpenType(null, extCount++);
                        }
                    }
                }
            }
        }
        
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            // Extensions are signalled only when extElem1 exists and holds at least one entry; an
            // empty Asn1OpenExt encodes like no extensions at all.
            bool extbit = ((object)extElem1 != null) && (((Com.Garlabex.Asn1.Runtime.Asn1Ext)extElem1).mValue.Count != 0);
            buffer.EncodeBit(extbit, "extbit");
            // The root presence bit follows the extension bit, and the component itself is written
            // only when non-null.
            buffer.EncodeBit(protectedCommunicationZonesRSU != null, null);
            if ((protectedCommunicationZonesRSU != null))
            {
                buffer.Context.EventDispatcher.StartElement("protectedCommunicationZonesRSU");
                protectedCommunicationZonesRSU.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("protectedCommunicationZonesRSU");
            }
            // Inside this block extElem1 is non-null with a positive count, since extbit was
            // derived from exactly that.
            if ((extbit))
            {
                int fragmentCount = 0;
                if (((object)extElem1 != null))
                {
                    fragmentCount += ((Com.Garlabex.Asn1.Runtime.Asn1Ext)extElem1).mValue.Count;
                }
                // Writes the count minus one, mirroring the decoder's plus one: three stored
                // entries are sent as 2.
                buffer.EncodeSmallNonNegWholeNumber(fragmentCount - 1);
                if ((((object)extElem1 != null) && (((Com.Garlabex.Asn1.Runtime.Asn1Ext)extElem1).mValue.Count > 0)))
                {
                    // The per-addition presence bits must all be written before any addition data,
                    // because Decode reads every bit first and then the values.
                    extElem1.EncodeExtBits(buffer);
                }
                if ((((object)extElem1 != null) && (((Com.Garlabex.Asn1.Runtime.Asn1Ext)extElem1).mValue.Count > 0)))
                {
                    // Writes the stored additions after their presence bits, which is the same
                    // order Decode reads them in.
                    extElem1.Encode(buffer);
                }
            }
        }
        
        /// <summary>
        /// Optional root component; null means absent on encode and not present after decode.
        /// </summary>
        public ProtectedCommunicationZonesRSU protectedCommunicationZonesRSU;
        
        /// <summary>
        /// Holds extension additions by position. Null, or an empty collection, means the encoded
        /// extension bit is false.
        /// </summary>
        public Com.Garlabex.Asn1.Runtime.Asn1OpenExt extElem1;
        
        static RSUContainerHighFrequency() {
_SetKey2(_CAM_PDU_DescriptionsValues._rtkey);
        }
    }
    
    /// <summary>
    /// An extensible choice between the basic vehicle container and the roadside container.
    /// choiceID is 1 or 2 for those, and 3 or more for extension alternatives, which are carried as
    /// open types.
    /// </summary>
    public class HighFrequencyContainer : Com.Garlabex.Asn1.Runtime.Asn1Choice
    {
        /// <summary>
        /// Choice ids start at 1, while the encoded root index starts at 0; Decode adds one and
        /// Encode subtracts one.
        /// </summary>
        public const byte _BASICVEHICLECONTAINERHIGHFREQUENCY = 1;
        
        public const byte _RSUCONTAINERHIGHFREQUENCY = 2;
        
        /// <summary>
        /// Id of the first extension alternative. Any id of 3 or more is encoded with the extension
        /// bit set.
        /// </summary>
        public const byte _EXTELEM1 = 3;
        
        public HighFrequencyContainer()
        {
        }
        
        /// <summary>
        /// SetElement is expected to pair the id with an element of the matching type; Encode casts
        /// the element according to the id.
        /// </summary>
        public HighFrequencyContainer(byte choiceId_, Com.Garlabex.Asn1.Runtime.Asn1Type element_)
        {
            SetElement(choiceId_, element_);
        }
        
        /// <summary>
        /// Gives the component name for the current choice id, with "..." for the first extension
        /// id and "UNDEFINED" for every other value.
        /// </summary>
        public override string ElemName
        {
            get
            {
                switch (this.choiceID)
                {
                    case 1:
                        return "basicVehicleContainerHighFrequency";
                    case 2:
                        return "rsuContainerHighFrequency";
                    case 3:
                        return "...";
                    default:
                        return "UNDEFINED";
                }
            }
        }

        /// <summary>
        /// Selects the basic vehicle alternative by storing the value under id 1.
        /// </summary>
        public void Set_basicVehicleContainerHighFrequency(BasicVehicleContainerHighFrequency value)
        {
            SetElement(1, value);
        }

        /// <summary>
        /// Selects the roadside alternative by storing the value under id 2.
        /// </summary>
        public void Set_rsuContainerHighFrequency(RSUContainerHighFrequency value)
        {
            SetElement(2, value);
        }
        
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            // The extension bit comes first and decides whether a root index or an extension index
            // follows.
            bool extbit = buffer.DecodeBit("extbit");
            if (!extbit)
            {
                // The root index is constrained to two alternatives, so it can only be 0 or 1.
                int index = (int)buffer.DecodeConsWholeNumber(2, "index");
                // Sets the choice id before the nested decode, so it is already updated if that
                // decode throws.
                this.choiceID = index + 1;
                switch (index)
                {
                    case 0:
                    {
                        element = new BasicVehicleContainerHighFrequency();
                        ((BasicVehicleContainerHighFrequency)element).Decode(buffer);
                        break;
                    }
                    case 1:
                    {
                        element = new RSUContainerHighFrequency();
                        ((RSUContainerHighFrequency)element).Decode(buffer);
                        break;
                    }
                    default:
                    {
                        // Guards against a root index other than 0 or 1, even though the
                        // constrained read only allows two values.
                        throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidChoiceOptionException(buffer, index);
                    }
                }
            }
            else
            {
                // An extension choice carries its own small index after the extension bit;
                // choiceID becomes that index plus 3, so the first extension alternative maps to
                // _EXTELEM1 (3). Whatever the index, the element is stored as an undecoded open
                // type and choiceID keeps the index, so unknown alternatives survive a decode
                // without being understood.
                int choiceTag = buffer.DecodeSmallNonNegWholeNumber();
                this.choiceID = choiceTag + 3;
                buffer.ByteAlign();
                Com.Garlabex.Asn1.Runtime.Asn1OpenType tmpElement = new Com.Garlabex.Asn1.Runtime.Asn1OpenType();
                tmpElement.Decode(buffer);
                this.element = tmpElement;
            }
        }

        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            // Ids 1 and 2 are root alternatives. Any higher id is sent as an extension, and the
            // element must then be an Asn1OpenType.
            bool extbit = this.choiceID > 2;
            
            buffer.EncodeBit(extbit, "extbit");
            if (!extbit)
            {
                // Writes the zero-based root index within a range of two; for example, choiceID 2
                // is written as 1.
                buffer.EncodeConsWholeNumber((choiceID - 1), 2, "index");
                buffer.Context.EventDispatcher.StartElement("ElemName");

                // Casts the element by id. An element whose type does not match the id fails at
                // the cast instead of being encoded under the wrong alternative.
                switch (this.choiceID)
                {
                    case 1:
                    {
                        BasicVehicleContainerHighFrequency basicVehicleContainerHighFrequency = (BasicVehicleContainerHighFrequency)this.element;
                        basicVehicleContainerHighFrequency.Encode(buffer);
                        break;
                    }
                    case 2:
                    {
                        RSUContainerHighFrequency rsuContainerHighFrequency = (RSUContainerHighFrequency)this.element;
                        rsuContainerHighFrequency.Encode(buffer);
                        break;
                    }
                    default:
                    {
                        // An id outside 1 and 2 gets here after its index has already been written
                        // to the buffer.
                        throw new Com.Garlabex.Asn1.Runtime.Asn1InvalidChoiceOptionException();
                    }
                }
            }
            else
            {
                // Reverses Decode's plus three, so choiceID 3 is written as 0.
                buffer.EncodeSmallNonNegWholeNumber(this.choiceID - 3);
                buffer.Context.EventDispatcher.StartElement("ElemName");

                // The extension path only re-emits stored open-type bytes, so an element decoded
                // as an extension round-trips without being interpreted.
                Com.Garlabex.Asn1.Runtime.Asn1OpenType tmpElement = (Com.Garlabex.Asn1.Runtime.Asn1OpenType)this.element;
                // Byte-aligns before the open type, matching the ByteAlign that Decode performs
                // before reading it.
                buffer.ByteAlign();
                tmpElement.Encode(buffer);
            }

            // Closes the element that was started in whichever branch ran.
            buffer.Context.EventDispatcher.EndElement("ElemName");
        }
        
        static HighFrequencyContainer() {
_SetKey2(_CAM_PDU_DescriptionsValues._rtkey);
        }
    }
    

    /// <summary>
    /// A sequence with three mandatory components and no optional or extension bits, so its
    /// encoding is just the three components in order.
    /// </summary>
    public class BasicVehicleContainerLowFrequency : Com.Garlabex.Asn1.Runtime.Asn1Type
    {
        public BasicVehicleContainerLowFrequency()
        {
            Init();
        }
        
        public BasicVehicleContainerLowFrequency(VehicleRole vehicleRole_, ExteriorLights exteriorLights_, PathHistory pathHistory_)
        {
            vehicleRole = vehicleRole_;
            exteriorLights = exteriorLights_;
            pathHistory = pathHistory_;
        }
        
        public void Init()
        {
            vehicleRole = null;
            exteriorLights = null;
            pathHistory = null;
        }
        
        /// <summary>
        /// There are no presence bits to read. The components follow one another directly, in the
        /// same order that Encode writes them.
        /// </summary>
        public override void Decode(Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            Init();
            // Vehicle role is enumerated, so it is read through the static enum decoder and mapped
            // with ValueOf.
            int vehicleRoleIndex = VehicleRole.DecodeEnumValue(buffer);
            vehicleRole = VehicleRole.ValueOf(vehicleRoleIndex);
            exteriorLights = new ExteriorLights();
            exteriorLights.Decode(buffer);
            pathHistory = new PathHistory();
            pathHistory.Decode(buffer);
        }
        
        /// <summary>
        /// Every component is required; a null field throws Asn1MissingRequiredException, and
        /// anything already written stays in the buffer.
        /// </summary>
        public override void Encode(Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            if ((vehicleRole != null))
            {
                buffer.Context.EventDispatcher.StartElement("vehicleRole");
                vehicleRole.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("vehicleRole");
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("vehicleRole");
            }
            if ((exteriorLights != null))
            {
                buffer.Context.EventDispatcher.StartElement("exteriorLights");
                exteriorLights.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("exteriorLights");
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("exteriorLights");
            }
            if ((pathHistory != null))
            {
                buffer.Context.EventDispatcher.StartElement("pathHistory");
                pathHistory.Encode(buffer);
                buffer.Context.EventDispatcher.EndElement("pathHistory");
            }
            else
            {
                throw new Com.Garlabex.Asn1.Runtime.Asn1MissingRequiredException("pathHistory");
            }
        }
        
        /// <summary>
        /// The three fields are all mandatory, so Encode needs all of them set and Decode always
        /// fills them.
        /// </summary>
        public VehicleRole vehicleRole;
        
        public ExteriorLights exteriorLights;
        
        public PathHistory pathHistory;
        
        static BasicVehicleContainerLowFrequency() {
_SetKey2(_CAM_PDU_DescriptionsValues._rtkey);
        }
    }
}
