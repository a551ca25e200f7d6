/*
 * Holds an extended road-works record of nine optional components and converts it to and from a
 * packed-encoding (PER) bit buffer. Encode first writes one presence bit per component, in field
 * order, and then only the non-null components in that same order. Decode reads the bitmap first
 * and uses it to decide which components follow. Null is the sole marker of absence throughout, so
 * setting a field to null removes it from the encoding.
 */
using Com.Garlabex.Asn1.Runtime;

namespace DENM_PDU_Descriptions
{
    public class RoadWorksContainerExtended : Asn1Type
    {
        /// <summary>
        /// Runs once per type, before its first use, and hands the shared DENM_PDU_Descriptions
        /// runtime key to _SetKey2.
        /// </summary>
        static RoadWorksContainerExtended()
        {
            _SetKey2(_DENM_PDU_DescriptionsValues._rtkey);
        }

        /// <summary>
        /// Starts with every component absent, which is already a valid value for Encode.
        /// </summary>
        public RoadWorksContainerExtended() 
        {
            Init();
        }

        /// <summary>
        /// Null arguments are kept as null and so encode as absent components.
        /// </summary>
        public RoadWorksContainerExtended(
            ITS_Container.LightBarSirenInUse lightBarSirenInUse_,
            ITS_Container.ClosedLanes closedLanes_,
            ITS_Container.RestrictedTypes restriction_,
            ITS_Container.SpeedLimit speedLimit_,
            ITS_Container.CauseCode incidentIndication_,
            ITS_Container.ItineraryPath recommendedPath_,
            ITS_Container.DeltaReferencePosition startingPointSpeedLimit_,
            ITS_Container.TrafficRule trafficFlowRule_,
            DENM_PDU_Descriptions.RoadWorksContainerExtended_referenceDenms referenceDenms_
        )
        {
            this.lightBarSirenInUse = lightBarSirenInUse_;
            this.closedLanes = closedLanes_;
            this.restriction = restriction_;
            this.speedLimit = speedLimit_;
            this.incidentIndication = incidentIndication_;
            this.recommendedPath = recommendedPath_;
            this.startingPointSpeedLimit = startingPointSpeedLimit_;
            this.trafficFlowRule = trafficFlowRule_;
            this.referenceDenms = referenceDenms_;
        }

        /// <summary>
        /// Differs from the previous constructor only in taking the speed limit as a long and
        /// wrapping it in ITS_Container.SpeedLimit.
        /// </summary>
        public RoadWorksContainerExtended(
            ITS_Container.LightBarSirenInUse lightBarSirenInUse_,
            ITS_Container.ClosedLanes closedLanes_,
            ITS_Container.RestrictedTypes restriction_,
            long speedLimit_,
            ITS_Container.CauseCode incidentIndication_,
            ITS_Container.ItineraryPath recommendedPath_,
            ITS_Container.DeltaReferencePosition startingPointSpeedLimit_,
            ITS_Container.TrafficRule trafficFlowRule_,
            DENM_PDU_Descriptions.RoadWorksContainerExtended_referenceDenms referenceDenms_
        )
        {
            this.lightBarSirenInUse = lightBarSirenInUse_;
            this.closedLanes = closedLanes_;
            this.restriction = restriction_;
            this.speedLimit = new ITS_Container.SpeedLimit(speedLimit_);
            this.incidentIndication = incidentIndication_;
            this.recommendedPath = recommendedPath_;
            this.startingPointSpeedLimit = startingPointSpeedLimit_;
            this.trafficFlowRule = trafficFlowRule_;
            this.referenceDenms = referenceDenms_;
        }

        /// <summary>
        /// With every field null, Encode writes nine false presence bits and nothing else.
        /// </summary>
        public void Init()
        {
            this.lightBarSirenInUse = null;
            this.closedLanes = null;
            this.restriction = null;
            this.speedLimit = null;
            this.incidentIndication = null;
            this.recommendedPath = null;
            this.startingPointSpeedLimit = null;
            this.trafficFlowRule = null;
            this.referenceDenms = null;
        }


        /// <summary>
        /// Reads all nine presence bits before any component value, then decodes only the flagged
        /// components in the same order. For example, bits 0,0,0,1,0,0,0,0,1 mean that a speed
        /// limit follows and then the referenced DENM list, with every other field left null.
        /// </summary>
        public override void Decode(
            Com.Garlabex.Asn1.Runtime.Asn1PerDecodeBuffer buffer)
        {
            Init();

            bool lightBarSirenInUsePresent = buffer.DecodeBit("lightBarSirenInUsePresent");
            bool closedLanesPresent = buffer.DecodeBit("closedLanesPresent");
            bool restrictionPresent = buffer.DecodeBit("restrictionPresent");
            bool speedLimitPresent = buffer.DecodeBit("speedLimitPresent");
            bool incidentIndicationPresent = buffer.DecodeBit("incidentIndicationPresent");
            bool recommendedPathPresent = buffer.DecodeBit("recommendedPathPresent");
            bool startingPointSpeedLimitPresent = buffer.DecodeBit("startingPointSpeedLimitPresent");
            bool trafficFlowRulePresent = buffer.DecodeBit("trafficFlowRulePresent");
            bool referenceDenmsPresent = buffer.DecodeBit("referenceDenmsPresent");
            // Each branch consumes buffer bits only when its presence bit was set. A bit that
            // disagrees with the data shifts every following component.
            if (lightBarSirenInUsePresent) {
                this.lightBarSirenInUse = new ITS_Container.LightBarSirenInUse();
                this.lightBarSirenInUse.Decode(buffer);
            }
            else {
                this.lightBarSirenInUse = null;
            }
            if (closedLanesPresent) {
                this.closedLanes = new ITS_Container.ClosedLanes(); this.closedLanes.Decode(buffer);
            }
            else {
                this.closedLanes = null;
            }
            if (restrictionPresent) {
                this.restriction = new ITS_Container.RestrictedTypes(); this.restriction.Decode(buffer);
            }
            else {
                this.restriction = null;
            }
            if (speedLimitPresent) {
                this.speedLimit = new ITS_Container.SpeedLimit(); this.speedLimit.Decode(buffer);
            }
            else {
                this.speedLimit = null;
            }
            if (incidentIndicationPresent) {
                this.incidentIndication = new ITS_Container.CauseCode(); this.incidentIndication.Decode(buffer);
            }
            else {
                this.incidentIndication = null;
            }
            if (recommendedPathPresent) {
                this.recommendedPath = new ITS_Container.ItineraryPath(); this.recommendedPath.Decode(buffer);
            }
            else {
                this.recommendedPath = null;
            }
            if (startingPointSpeedLimitPresent) {
                this.startingPointSpeedLimit = new ITS_Container.DeltaReferencePosition(); this.startingPointSpeedLimit.Decode(buffer);
            }
            else {
                this.startingPointSpeedLimit = null;
            }
            // The traffic rule is enumerated, so it is read through the static DecodeEnumValue and
            // mapped with ValueOf instead of being decoded into a new object.
            if (trafficFlowRulePresent) {
                int trafficFlowRule_index = (int)ITS_Container.TrafficRule.DecodeEnumValue(buffer);
                this.trafficFlowRule = ITS_Container.TrafficRule.ValueOf(trafficFlowRule_index);
            }
            else {
                this.trafficFlowRule = null;
            }
            // The nested list reads its own extension bit and length before its elements. See
            // RoadWorksContainerExtended_referenceDenms.Decode.
            if (referenceDenmsPresent) {
                this.referenceDenms = new DENM_PDU_Descriptions.RoadWorksContainerExtended_referenceDenms();
                this.referenceDenms.Decode(buffer);
            }
            else {
                this.referenceDenms = null;
            }
        }

        /// <summary>
        /// The whole presence bitmap must come before any component value, and both the bit order
        /// and the value order must match Decode. Otherwise a reader pairs bits with the wrong
        /// fields.
        /// </summary>
        public override void Encode(
            Com.Garlabex.Asn1.Runtime.Asn1PerEncodeBuffer buffer)
        {
            buffer.EncodeBit((bool)(lightBarSirenInUse != null), (string)null);
            buffer.EncodeBit((bool)(closedLanes != null), (string)null);
            buffer.EncodeBit((bool)(restriction != null), (string)null);
            buffer.EncodeBit((bool)(speedLimit != null), (string)null);
            buffer.EncodeBit((bool)(incidentIndication != null), (string)null);
            buffer.EncodeBit((bool)(recommendedPath != null), (string)null);
            buffer.EncodeBit((bool)(startingPointSpeedLimit != null), (string)null);
            buffer.EncodeBit((bool)(trafficFlowRule != null), (string)null);
            buffer.EncodeBit((bool)(referenceDenms != null), (string)null);
            // An absent component contributes only its false presence bit. A present one is
            // bracketed by StartElement and EndElement, with -1 as the index because it is not a
            // list element.
            if (this.lightBarSirenInUse != null) {
				buffer.Context.EventDispatcher.StartElement(@"lightBarSirenInUse", -1);
                this.lightBarSirenInUse.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"lightBarSirenInUse", -1);
            }
            if (this.closedLanes != null) {
				buffer.Context.EventDispatcher.StartElement(@"closedLanes", -1);
                this.closedLanes.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"closedLanes", -1);
            }
            if (this.restriction != null) {
				buffer.Context.EventDispatcher.StartElement(@"restriction", -1);
                this.restriction.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"restriction", -1);
            }
            if (this.speedLimit != null) {
				buffer.Context.EventDispatcher.StartElement(@"speedLimit", -1);
                this.speedLimit.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"speedLimit", -1);
            }
            if (this.incidentIndication != null) {
				buffer.Context.EventDispatcher.StartElement(@"incidentIndication", -1);
                this.incidentIndication.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"incidentIndication", -1);
            }
            if (this.recommendedPath != null) {
				buffer.Context.EventDispatcher.StartElement(@"recommendedPath", -1);
                this.recommendedPath.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"recommendedPath", -1);
            }
            if (this.startingPointSpeedLimit != null) {
				buffer.Context.EventDispatcher.StartElement(@"startingPointSpeedLimit", -1);
                this.startingPointSpeedLimit.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"startingPointSpeedLimit", -1);
            }
            if (this.trafficFlowRule != null) {
				buffer.Context.EventDispatcher.StartElement(@"trafficFlowRule", -1);
                this.trafficFlowRule.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"trafficFlowRule", -1);
            }
            if (this.referenceDenms != null) {
				buffer.Context.EventDispatcher.StartElement(@"referenceDenms", -1);
                this.referenceDenms.Encode(buffer);
				buffer.Context.EventDispatcher.EndElement(@"referenceDenms", -1);
            }
        }
        /// <summary>
        /// Public fields. Null means the component is absent, both for Encode and after Decode.
        /// </summary>
        public ITS_Container.LightBarSirenInUse lightBarSirenInUse;
        public ITS_Container.ClosedLanes closedLanes;
        public ITS_Container.RestrictedTypes restriction;
        public ITS_Container.SpeedLimit speedLimit;
        public ITS_Container.CauseCode incidentIndication;
        public ITS_Container.ItineraryPath recommendedPath;
        public ITS_Container.DeltaReferencePosition startingPointSpeedLimit;
        public ITS_Container.TrafficRule trafficFlowRule;
        public DENM_PDU_Descriptions.RoadWorksContainerExtended_referenceDenms referenceDenms;}
}
