/*
 * Emergency-vehicle request carrying an object id, user and request ids and an activation type,
 * stamped EmergencyVehicle / EMERGENCY_REQUEST. eObjectType takes one of three values, 1 to 3, for
 * segment, sector or route.
 */
using System;

namespace Calrara.Server.OmniaIP
{
    public class OmniaMsgEmgReq : OmniaMsgHeader
    {       
        #region Enum
        public enum eEmgType
        {
            SEGMENT = 0x01,
            SECTOR = 0x02,
            ROUTE = 0x03
        }
        #endregion

        public int idObject;
        public int idUser;
        public int iActivationType;
        public int idRequest;
        public eEmgType eObjectType;

        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.EmergencyVehicle;
            bType = (Byte)(eOmniaServerMsgSubType.EMERGENCY_REQUEST);
        }
    }
}
