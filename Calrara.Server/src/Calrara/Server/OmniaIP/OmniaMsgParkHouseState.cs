/*
 * Defines the parking house state, alarm and measurement messages, each pairing one payload object
 * with its AdapterIdentity. PrepareToSend stamps all three with the ParkHouse class, and they
 * differ only in subtype: PARKHOUSE_STATUS, PARKHOUSE_ALARM and PARKHOUSE_MEASURE. Unlike the
 * camera or park sign messages, they use dedicated subtypes instead of the shared STATUS and ALARM
 * values.
 */
using Calrara.Communication.Interop.Data.ParkingHouse;
using Calrara.Communication.Interop.Data;


namespace Calrara.Server.OmniaIP
{
    #region OmniaMsgParkHouseState

    public class OmniaMsgParkHouseState : OmniaMsgHeader
    {
        public ParkingHouseStatusData state; //ParkingHouseStatusData
        public AdapterIdentity adapter;


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.ParkHouse;
            bType = (byte)(eOmniaServerMsgSubType.PARKHOUSE_STATUS);
        }
    }


    #endregion // OmniaMsgParkHouseState


    #region OmniaMsgParkHouseAlarm

    public class OmniaMsgParkHouseAlarm : OmniaMsgHeader
    {
        public ParkingHouseAlarmData alarm; //ParkingHouseAlarmData
        public AdapterIdentity adapter;


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.ParkHouse;
            bType = (byte)(eOmniaServerMsgSubType.PARKHOUSE_ALARM);
        }
    }

    #endregion // OmniaMsgParkHouseAlarm


    #region OmniaMsgParkHouseMeasure

    /// <summary>
    /// Measurements travel under their own subtype, so a receiver can separate them from status
    /// updates sent for the same adapter.
    /// </summary>
    public class OmniaMsgParkHouseMeasure : OmniaMsgHeader
    {
        public ParkingHouseMeasurementData measure; //ParkingHouseMeasurementData
        public AdapterIdentity adapter; 


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.ParkHouse;
            bType = (byte)(eOmniaServerMsgSubType.PARKHOUSE_MEASURE);
        }
    }

    #endregion // OmniaMsgParkHouseMeasure


}
