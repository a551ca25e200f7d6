/*
 * Defines the classes that XmlSerializer writes out as a signal phase and timing message. SPAT
 * holds intersection states, each intersection holds movement states, and each movement holds
 * events with their timing. The XmlElement attributes write each array item as a repeated element
 * named after its type, directly inside its parent. Constructors create the nested single objects,
 * but every array starts null, so callers must assign the arrays before serializing.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using Calrara.Server;
using Calrara.Server.Controllers;
using System.Xml.Serialization;

namespace Calrara.Custom.Prediction
{
    public class SPAT
    {
        public int msgID;
        public IntersectionStateList intersections;
        public SPAT()
        {
            // Every new SPAT starts with msgID 19 and an empty intersection list.
            msgID = 19;
            intersections = new IntersectionStateList();
        }
    }
    public class IntersectionStateList
    {
        /// <summary>
        /// Each item is written as its own IntersectionState element, and a null array writes no
        /// items.
        /// </summary>
        [XmlElement("IntersectionState", Type = typeof(CIntersectionState))]
        public CIntersectionState[] IntersectionState;
    }
    public class CIntersectionState
    {
        public int revision;
        public int timeStamp;
        public IntersectionReferenceID id;
        public string status;
        public int moy;
        public States states;
        public CIntersectionState()
        {
            id = new IntersectionReferenceID();
            // New intersections start with a status of sixteen '0' characters, moy of 527040 and
            // empty states.
            status = "0000000000000000";
            moy = 527040;
            states = new States();
        }
    }
    public class IntersectionReferenceID
    {
        public int id;
        public int region;
    }
    public class States
    {
        [XmlElement("MovementState", Type = typeof(CMovementState))]
        public CMovementState[] MovementState;
    }
    public class CMovementState
    {
        public int signalGroup;
        public StateTimeSpeed state_time_speed;
        public CMovementState()
        {
            state_time_speed = new StateTimeSpeed();
        }
    }
    public class StateTimeSpeed
    {
        [XmlElement("MovementEvent", Type = typeof(CMovementEvent))]
        public CMovementEvent[] MovementEvent;
    }
    public class CMovementEvent
    {
        /// <summary>
        /// The constructor leaves eventState unset, so it holds the enum's zero value until
        /// assigned.
        /// </summary>
        public EMovState eventState;
        public Timing timing;
        public CMovementEvent()
        {
            timing = new Timing();
        }
    }
    public class Timing
    {
        public int minEndTime;
        public int likelyTime;			// used when prediction is three times better than other algorithms
        public int confidence;			// 0 - 15 (15 highest); used only when prediction is three times better than other algorithms
        public Timing()
        {
            confidence = 15;
        }
    }
}
