/*
 * Exposes signal phase and timing messages held by the core service's TaskVehicleInformation.
 * GetPredictions and GetSpat both fetch the message for one intersection code and one location or
 * region. GetSpat returns the stored SPATV2 object as it is, while GetPredictions rebuilds it in
 * the Calrara.Custom.Prediction types. PostSpats stores a posted SPATV2 message locally and, on a
 * slave server, forwards it to the master. Every action looks up the OmniaCoreService from
 * ServiceBroker on each request.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using System.Xml.Serialization;
using SPATV2;
using Calrara.Custom.Prediction;
using Calrara.Server.Controllers.V1.ItsMessages;
using Calrara.Server.Services;
using Calrara.Server.Util;

namespace Calrara.Server.Controllers.V2
{
    public class ItsMessagesController : ApiController
    {
        /// <summary>
        /// Get Predictions from an specific Intersection  (http://host:port/api/v2/ItsMessages/predictions?locationCodeORregionId={locationCodeORregionId}&intersectionCode={intersectionCode})   
        /// </summary>        
        [ActionName("predictions")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public Calrara.Custom.Prediction.SPAT GetPredictions(int locationCodeORregionId, int intersectionCode)
        {
            // The lookup and the GetPredictions call run before the try, so only failures while
            // copying the message are mapped to 500 by the catch below.
            OmniaCoreService wcfservice = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
            TaskVehicleInformation tvinfo = wcfservice.taskVehicleInformation;

            // GetPredictions takes a list of codes; a one-element list asks for this intersection
            // only, with the location or region passed as a string.
            ArrayList Codes = new ArrayList();
            Codes.Add(intersectionCode.ToString());
            IntersectionMessageContainer intersectionMessage = tvinfo.GetPredictions(Codes, locationCodeORregionId.ToString());
            Calrara.Custom.Prediction.SPAT stpredict = new Calrara.Custom.Prediction.SPAT();
            try
            {


                // Any exception during the copy, such as a null message, a null sPAT or a missing
                // nested array, ends in a 500 with no detail.
                SPATV2.SPAT sspat = intersectionMessage.sPAT;
                stpredict.msgID = sspat.msgID;
                stpredict.intersections = new Calrara.Custom.Prediction.IntersectionStateList();
                // The target arrays are sized from the source arrays and filled through the
                // counters l, n and m, so each output array keeps the length and order of its
                // source.
                stpredict.intersections.IntersectionState = new CIntersectionState[sspat.intersections.IntersectionState.Length];

                int l = 0;
                foreach (var state in sspat.intersections.IntersectionState)
                {
                    CIntersectionState cintst = new CIntersectionState();

                    var id = new Calrara.Custom.Prediction.IntersectionReferenceID();
                    id.id = state.id.id;
                    id.region = state.id.region;

                    cintst.id = id;
                    cintst.moy = Convert.ToInt32(state.moy);
                    cintst.revision = state.revision;
                    cintst.status = state.status;

                    States sts = new States();
                    sts.MovementState = new CMovementState[state.states.MovementState.Length];
                    int n = 0;
                    foreach (var st in state.states.MovementState)
                    {
                        CMovementState cmvntstate = new CMovementState();
                        cmvntstate.signalGroup = st.signalGroup;
                        StateTimeSpeed sttspeed = new StateTimeSpeed();

                        sttspeed.MovementEvent = new CMovementEvent[st.statetimespeed.MovementEvent.Length];
                        int m = 0;
                        foreach (var mdel in st.statetimespeed.MovementEvent)
                        {
                            CMovementEvent movementEventitem = new CMovementEvent();
                            // The new timing takes only confidence, likelyTime and minEndTime from
                            // the source timing.
                            movementEventitem.timing = new Calrara.Custom.Prediction.Timing
                            {
                                confidence = mdel.timing.confidence,
                                likelyTime = mdel.timing.likelyTime,
                                minEndTime = mdel.timing.minEndTime,
                            };
                            // Maps each SPATV2 phase state to the EMovState member of the same
                            // meaning; a state not listed here leaves eventState at its default
                            // value.
                            switch (mdel.eventState)
                            {
                                case SPATV2.MovementPhaseState.unavailable: movementEventitem.eventState = EMovState.unavailable; break;
                                case SPATV2.MovementPhaseState.dark: movementEventitem.eventState = EMovState.dark; break;
                                case SPATV2.MovementPhaseState.stopThenProceed: movementEventitem.eventState = EMovState.stop_Then_Proceed; break;
                                case SPATV2.MovementPhaseState.stopAndRemain: movementEventitem.eventState = EMovState.stop_And_Remain; break;
                                case SPATV2.MovementPhaseState.preMovement: movementEventitem.eventState = EMovState.pre_Movement; break;
                                case SPATV2.MovementPhaseState.permissiveMovementAllowed: movementEventitem.eventState = EMovState.permissive_Movement_Allowed; break;
                                case SPATV2.MovementPhaseState.protectedMovementAllowed: movementEventitem.eventState = EMovState.protected_Movement_Allowed; break;
                                case SPATV2.MovementPhaseState.permissiveclearance: movementEventitem.eventState = EMovState.permissive_clearance; break;
                                case SPATV2.MovementPhaseState.protectedclearance: movementEventitem.eventState = EMovState.protected_clearance; break;
                                case SPATV2.MovementPhaseState.cautionConflictingTraffic: movementEventitem.eventState = EMovState.caution_Conflicting_Traffic; break;
                            }
                            sttspeed.MovementEvent[m] = movementEventitem;
                            m++;
                        }

                        cmvntstate.state_time_speed = sttspeed;
                        sts.MovementState[n] = cmvntstate;
                        n++;
                    }


                    cintst.states = sts;
                    stpredict.intersections.IntersectionState[l] = cintst;
                    l++;
                }


            }
            catch (Exception)
            {
                throw new HttpResponseException(HttpStatusCode.InternalServerError);
            }
            return stpredict;
        }

        /// <summary>
        ///  Get  (http://host:port/api/v2/ItsMessages/spats2?locationCodeORregionId={locationCodeORregionId}&intersectionCode={intersectionCode})   
        /// </summary>        

        [ActionName("spats2")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpGet]
        public SPATV2.SPAT GetSpat(int locationCodeORregionId, int intersectionCode)
        {
            // Same lookup as GetPredictions, but the stored SPATV2 message is returned without
            // mapping or an exception handler.
            OmniaCoreService wcfservice = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
            TaskVehicleInformation tvinfo = wcfservice.taskVehicleInformation;

            ArrayList Codes = new ArrayList();
            Codes.Add(intersectionCode.ToString());
            IntersectionMessageContainer intersectionMessage = tvinfo.GetPredictions(Codes, locationCodeORregionId.ToString());
            return intersectionMessage.sPAT;
        }



        /// <summary>
        /// Post  (http://host:port/api/v2/ItsMessages/spats2)   
        /// </summary>        

        [ActionName("spats2")]
        [HttpHeader("Access-Control-Allow-Origin", "*")]
        [HttpPost]
        public HttpResponseMessage PostSpats(SPATV2.SPAT spat)
        {
            OmniaCoreService wcfservice = ServiceBroker.Instance.FindKnownService(typeof(OmniaCoreService)) as OmniaCoreService;
            TaskVehicleInformation tvinfo = wcfservice.taskVehicleInformation;
            // Wraps the posted SPAT in a container tagged with LocationCode RETROFIT and stamped
            // with the current UTC time in ticks.
            IntersectionMessageContainer container = new IntersectionMessageContainer();
            container.sPAT = spat;
            container.LocationCode = "RETROFIT";
            container.TimestampMessage = DateTime.UtcNow.Ticks;

            // The message is stored locally first; a slave server then also forwards the same
            // container to the master.
            tvinfo.AddPredictionV2(container);
            //forward message to master
            if (ServiceBroker.Instance.Slave)
            {
                tvinfo.SendPredictionToMasterForwarder(container);
            };

            // Answers 200 once the calls above return; exceptions from them are not caught here.
            return new HttpResponseMessage(HttpStatusCode.OK);

        }
    }
}
