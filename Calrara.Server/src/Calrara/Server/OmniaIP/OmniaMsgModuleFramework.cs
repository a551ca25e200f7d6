/*
 * Holds the five outgoing module-framework messages: signal group feedback, controller status,
 * measurement, signal prediction as a SPATV2 intersection state, and equipment inventory. Each
 * pairs one payload with a Guid ID and, in PrepareToSend, sets the module-framework class and a
 * type code of its own, so within this class each payload kind has its own bType.
 */
using System;
using System.Collections.Generic;

namespace Calrara.Server.OmniaIP
{
    #region "Send Messages"
    [Serializable]
    public class OmniaMsgMFSignalGroupFeedback : OmniaMsgHeader
    {
        public Calrara.Server.Models.SignalGroupFeedback Feedback;
        /// <summary>
        /// ID is Guid.Empty until a caller assigns it; PrepareToSend leaves it untouched.
        /// </summary>
        public Guid ID;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_MODFRAMEWORK;
            bType = Calrara.Server.OmniaIP.OmniaModuleFrameworkMessageTypes.msgSignalGroupFeedback;
        }
    }

    [Serializable]
    public class OmniaMsgMFControllerStatus : OmniaMsgHeader
    {
        public Calrara.Server.Controllers.V1.Status Status;
        public Guid ID;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_MODFRAMEWORK;
            bType = Calrara.Server.OmniaIP.OmniaModuleFrameworkMessageTypes.msgControllerStatus;
        }
    }

    [Serializable]
    public class OmniaMsgMFControllerMeasure : OmniaMsgHeader
    {
        public Calrara.Server.Controllers.V1.Measurement Measure;
        public Guid ID;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_MODFRAMEWORK;
            bType = Calrara.Server.OmniaIP.OmniaModuleFrameworkMessageTypes.msgControllerMeasure;
        }
    }

    [Serializable]
    public class OmniaMsgMFControllerSignalPrediction : OmniaMsgHeader
    {
        /// <summary>
        /// Spat is a SPATV2.IntersectionState rather than one of the Controllers.V1 models that the
        /// status, measurement and inventory messages carry.
        /// </summary>
        public SPATV2.IntersectionState Spat;
        public Guid ID;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_MODFRAMEWORK;
            bType = Calrara.Server.OmniaIP.OmniaModuleFrameworkMessageTypes.msgControllerSignalPrediction;
        }
    }

    [Serializable]
    public class OmniaMsgMFControllerInventory : OmniaMsgHeader
    {
        /// <summary>
        /// Inventory may be null or empty; nothing here checks it before the message is prepared.
        /// </summary>
        public List<Calrara.Server.Controllers.V1.Equipment> Inventory;
        public Guid ID;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_MODFRAMEWORK;
            bType = Calrara.Server.OmniaIP.OmniaModuleFrameworkMessageTypes.msgControllerInventory;
        }


    }
    #endregion
}
