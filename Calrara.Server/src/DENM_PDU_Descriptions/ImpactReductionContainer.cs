/*
 * Holds an impact-reduction record of twelve required components and converts it to and from a
 * packed-encoding (PER) bit buffer using the ASN.1 runtime. Most components are ITS_Container
 * wrapper types, which can be built from plain long values by the second field-wise constructor.
 * Decode and Encode walk the components in the same fixed order with no presence bits, so that
 * order is the wire layout. Encode refuses to emit a partial record, and Decode rebuilds every
 * field from the buffer after clearing the old values.
 */
using Com.Garlabex.Asn1.Runtime;

namespace DENM_PDU_Descriptions
{
    public class ImpactReductionContainer : Asn1Type
    {
        /// <summary>
        /// Runs once per type, before its first use, and registers the runtime key shared by the
        /// DENM_PDU_Descriptions types through _SetKey2.
        /// </summary>
        static ImpactReductionContainer()
        {
            _SetKey2(_DENM_PDU_DescriptionsValues._rtkey);
        }

        /// <summary>
        /// All twelve fields start null, so each one must be assigned before Encode, or it throws
        /// on the first unset field.
        /// </summary>
        public ImpactReductionContainer() 
        {
            Init();
        }

        /// <summary>
        /// Stores the given objects by reference without checking them. A null argument is only
        /// reported when Encode reaches that field.
        /// </summary>
        public ImpactReductionContainer(
            ITS_Container.HeightLonCarr heightLonCarrLeft_,
            ITS_Container.HeightLonCarr heightLonCarrRight_,
            ITS_Container.PosLonCarr posLonCarrLeft_,
            ITS_Container.PosLonCarr posLonCarrRight_,
            ITS_Container.PositionOfPillars positionOfPillars_,
            ITS_Container.PosCentMass posCentMass_,
            ITS_Container.WheelBaseVehicle wheelBaseVehicle_,
            ITS_Container.TurningRadius turningRadius_,
            ITS_Container.PosFrontAx posFrontAx_,
            ITS_Container.PositionOfOccupants positionOfOccupants_,
            ITS_Container.VehicleMass vehicleMass_,
            ITS_Container.RequestResponseIndication requestResponseIndication_
        )
        {
            this.heightLonCarrLeft = heightLonCarrLeft_;
            this.heightLonCarrRight = heightLonCarrRight_;
            this.posLonCarrLeft = posLonCarrLeft_;
            this.posLonCarrRight = posLonCarrRight_;
            this.positionOfPillars = positionOfPillars_;
            this.posCentMass = posCentMass_;
            this.wheelBaseVehicle = wheelBaseVehicle_;
            this.turningRadius = turningRadius_;
            this.posFrontAx = posFrontAx_;
            this.positionOfOccupants = positionOfOccupants_;
            this.vehicleMass = vehicleMass_;
            this.requestResponseIndication = requestResponseIndication_;
        }

        /// <summary>
        /// Wraps each numeric argument in its ITS_Container type. The pillar, occupant and
        /// request/response components have no long form and are taken as objects.
        /// </summary>
        public ImpactReductionContainer(
            long heightLonCarrLeft_,
            long heightLonCarrRight_,
            long posLonCarrLeft_,
            long posLonCarrRight_,
            ITS_Container.PositionOfPillars positionOfPillars_,
            long posCentMass_,
            long wheelBaseVehicle_,
            long turningRadius_,
            long posFrontAx_,
            ITS_Container.PositionOfOccupants positionOfOccupants_,
            long vehicleMass_,
            ITS_Container.RequestResponseIndication requestResponseIndication_
        )
        {
            this.heightLonCarrLeft = new ITS_Container.HeightLonCarr(heightLonCarrLeft_);
            this.heightLonCarrRight = new ITS_Container.HeightLonCarr(heightLonCarrRight_);
            this.posLonCarrLeft = new ITS_Container.PosLonCarr(posLonCarrLeft_);
            this.posLonCarrRight = new ITS_Container.PosLonCarr(posLonCarrRight_);
            this.positionOfPillars = positionOfPillars_;
            this.posCentMass = new ITS_Container.PosCentMass(posCentMass_);
            this.wheelBaseVehicle = new ITS_Container.WheelBaseVehicle(wheelBaseVehicle_);
            this.turningRadius = new ITS_Container.TurningRadius(turningRadius_);
            this.posFrontAx = new ITS_Container.PosFrontAx(posFrontAx_);
            this.positionOfOccupants = positionOfOccupants_;
            this.vehicleMass = new ITS_Container.VehicleMass(vehicleMass_);
            this.requestResponseIndication = requestResponseIndication_;
        }

        /// <summary>
        /// Called by the default constructor and at the start of Decode, so no value from a
        /// previous decode survives into the next one.
        /// </summary>
        public void Init()
        {
            this.heightLonCarrLeft = null;
            this.heightLonCarrRight = null;
            this.posLonCarrLeft = null;
            this.posLonCarrRight = null;
            this.positionOfPillars = null;
            this.posCentMass = null;
            this.wheelBaseVehicle = null;
            this.turningRadius = null;
            this.posFrontAx = null;
            this.positionOfOccupants = null;
            this.vehicleMass = null;
            this.requestResponseIndication = null;
        }


        /// <summary>
        /// Reads the components back to back with no presence bitmap, since none is optional. The
        /// order must match Encode exactly, or each later field is read from the wrong bit
        /// position. If a component's Decode throws, that component is left partly filled and every
        /// field after it stays null.
        /// </summary>
        public override void Decode(
            Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            Init();

            this.heightLonCarrLeft = new ITS_Container.HeightLonCarr(); this.heightLonCarrLeft.Decode(buffer);
            this.heightLonCarrRight = new ITS_Container.HeightLonCarr(); this.heightLonCarrRight.Decode(buffer);
            this.posLonCarrLeft = new ITS_Container.PosLonCarr(); this.posLonCarrLeft.Decode(buffer);
            this.posLonCarrRight = new ITS_Container.PosLonCarr(); this.posLonCarrRight.Decode(buffer);
            this.positionOfPillars = new ITS_Container.PositionOfPillars(); this.positionOfPillars.Decode(buffer);
            this.posCentMass = new ITS_Container.PosCentMass(); this.posCentMass.Decode(buffer);
            this.wheelBaseVehicle = new ITS_Container.WheelBaseVehicle(); this.wheelBaseVehicle.Decode(buffer);
            this.turningRadius = new ITS_Container.TurningRadius(); this.turningRadius.Decode(buffer);
            this.posFrontAx = new ITS_Container.PosFrontAx(); this.posFrontAx.Decode(buffer);
            this.positionOfOccupants = new ITS_Container.PositionOfOccupants(); this.positionOfOccupants.Decode(buffer);
            this.vehicleMass = new ITS_Container.VehicleMass(); this.vehicleMass.Decode(buffer);
            // The enumerated component is read through the static DecodeEnumValue and mapped to
            // its instance with ValueOf, while the other components decode into a fresh object.
            int requestResponseIndication_index = (int)ITS_Container.RequestResponseIndication.DecodeEnumValue(buffer);
            this.requestResponseIndication = ITS_Container.RequestResponseIndication.ValueOf(requestResponseIndication_index);
        }

        public override void Encode(
            Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            // Fields are checked in declaration order, and the first null one throws
            // Asn1MissingRequiredException naming it. Components before it are already written to
            // the buffer by then. StartElement and EndElement bracket each field with its name,
            // and -1 is passed as the index because the field is not a list element.
            if (this.heightLonCarrLeft != null) {
				buffer.Context.EventDispatcher.StartElement(@"heightLonCarrLeft", -1);
                this.heightLonCarrLeft.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"heightLonCarrLeft", -1);
            }
            else {
				throw new Asn1MissingRequiredException("heightLonCarrLeft");
            }
            if (this.heightLonCarrRight != null) {
				buffer.Context.EventDispatcher.StartElement(@"heightLonCarrRight", -1);
                this.heightLonCarrRight.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"heightLonCarrRight", -1);
            }
            else {
				throw new Asn1MissingRequiredException("heightLonCarrRight");
            }
            if (this.posLonCarrLeft != null) {
				buffer.Context.EventDispatcher.StartElement(@"posLonCarrLeft", -1);
                this.posLonCarrLeft.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"posLonCarrLeft", -1);
            }
            else {
				throw new Asn1MissingRequiredException("posLonCarrLeft");
            }
            if (this.posLonCarrRight != null) {
				buffer.Context.EventDispatcher.StartElement(@"posLonCarrRight", -1);
                this.posLonCarrRight.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"posLonCarrRight", -1);
            }
            else {
				throw new Asn1MissingRequiredException("posLonCarrRight");
            }
            if (this.positionOfPillars != null) {
				buffer.Context.EventDispatcher.StartElement(@"positionOfPillars", -1);
                this.positionOfPillars.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"positionOfPillars", -1);
            }
            else {
				throw new Asn1MissingRequiredException("positionOfPillars");
            }
            if (this.posCentMass != null) {
				buffer.Context.EventDispatcher.StartElement(@"posCentMass", -1);
                this.posCentMass.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"posCentMass", -1);
            }
            else {
				throw new Asn1MissingRequiredException("posCentMass");
            }
            if (this.wheelBaseVehicle != null) {
				buffer.Context.EventDispatcher.StartElement(@"wheelBaseVehicle", -1);
                this.wheelBaseVehicle.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"wheelBaseVehicle", -1);
            }
            else {
				throw new Asn1MissingRequiredException("wheelBaseVehicle");
            }
            if (this.turningRadius != null) {
				buffer.Context.EventDispatcher.StartElement(@"turningRadius", -1);
                this.turningRadius.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"turningRadius", -1);
            }
            else {
				throw new Asn1MissingRequiredException("turningRadius");
            }
            if (this.posFrontAx != null) {
				buffer.Context.EventDispatcher.StartElement(@"posFrontAx", -1);
                this.posFrontAx.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"posFrontAx", -1);
            }
            else {
				throw new Asn1MissingRequiredException("posFrontAx");
            }
            if (this.positionOfOccupants != null) {
				buffer.Context.EventDispatcher.StartElement(@"positionOfOccupants", -1);
                this.positionOfOccupants.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"positionOfOccupants", -1);
            }
            else {
				throw new Asn1MissingRequiredException("positionOfOccupants");
            }
            if (this.vehicleMass != null) {
				buffer.Context.EventDispatcher.StartElement(@"vehicleMass", -1);
                this.vehicleMass.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"vehicleMass", -1);
            }
            else {
				throw new Asn1MissingRequiredException("vehicleMass");
            }
            // The last component. Its instance Encode writes the enumerated value that Decode
            // reads back with DecodeEnumValue.
            if (this.requestResponseIndication != null) {
				buffer.Context.EventDispatcher.StartElement(@"requestResponseIndication", -1);
                this.requestResponseIndication.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"requestResponseIndication", -1);
            }
            else {
				throw new Asn1MissingRequiredException("requestResponseIndication");
            }
        }
        /// <summary>
        /// Public and directly assignable. Null means unset, and Encode accepts the record only
        /// when all twelve are non-null.
        /// </summary>
        public ITS_Container.HeightLonCarr heightLonCarrLeft;
        public ITS_Container.HeightLonCarr heightLonCarrRight;
        public ITS_Container.PosLonCarr posLonCarrLeft;
        public ITS_Container.PosLonCarr posLonCarrRight;
        public ITS_Container.PositionOfPillars positionOfPillars;
        public ITS_Container.PosCentMass posCentMass;
        public ITS_Container.WheelBaseVehicle wheelBaseVehicle;
        public ITS_Container.TurningRadius turningRadius;
        public ITS_Container.PosFrontAx posFrontAx;
        public ITS_Container.PositionOfOccupants positionOfOccupants;
        public ITS_Container.VehicleMass vehicleMass;
        public ITS_Container.RequestResponseIndication requestResponseIndication;}
}
