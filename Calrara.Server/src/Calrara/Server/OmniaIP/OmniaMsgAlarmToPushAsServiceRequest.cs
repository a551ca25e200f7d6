/*
 * Wraps a protobuf AlarmCollection payload and stamps it with the alarm-push message class and the
 * send-state message type.
 */
using System;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgAlarmToPushAsServiceRequest : OmniaMsgHeader
    {
        public Swarco.Mizar.TC.Libs.DataModels.Protobuf.AlarmCollection AlarmCollectionData;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_ALARMPUSH;
            bType = Calrara.Server.OmniaIP.OmniaAlarmPushMessageTypes.MSG_ALARM_SEND_STATE;
        }


    }
}
