/*
 * Defines state and alarm messages for Vbid units and for vehicles, each pairing its payload with
 * an AdapterIdentity. The Vbid state and alarm use the VBID class with the STATUS or ALARM
 * subtype. The vehicle state uses the VEHICLE_ADAPTER class with STATUS, and the vehicle alarm is
 * stamped VBID / ALARM.
 */
using Calrara.Communication.Interop.Data.VbidUnit;
using Calrara.Communication.Interop.Data;


namespace Calrara.Server.OmniaIP
{
    #region OmniaMsgVbidState
    public class OmniaMsgVbidState : OmniaMsgHeader
    {
        public VbidUnitStatusData state; // VbidUnitStatusData
        public AdapterIdentity adapter;


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.VBID;
            bType = (byte)(eOmniaServerMsgSubType.STATUS);
        }
    }

    #endregion // OmniaMsgVbidState

    #region OmniaMsgVbidAlarm
    public class OmniaMsgVbidAlarm : OmniaMsgHeader
    {
        public VbidUnitAlarmData alarm; //VbidUnitAlarmData
        public AdapterIdentity adapter;


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.VBID;
            bType = (byte)(eOmniaServerMsgSubType.ALARM);
        }
    }
    #endregion // OmniaMsgVbidAlarm

    #region OmniaMsgVehicleAlarm
    public class OmniaMsgVehicleAlarm : OmniaMsgHeader
    {
        public Calrara.Communication.Interop.Data.Vehicle.VehicleAlarmData alarm; //VehicleAlarmData
        public AdapterIdentity adapter;


        /// <summary>
        /// Sets the VBID class and ALARM subtype, the same pair OmniaMsgVbidAlarm sets, so these
        /// two headers carry identical class and subtype bytes.
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.VBID;
            bType = (byte)(eOmniaServerMsgSubType.ALARM);
        }
    }
    #endregion // OmniaMsgVehicleAlarm


    #region OmniaMsgVehicleState
    public class OmniaMsgVehicleState : OmniaMsgHeader
    {
        public Calrara.Communication.Interop.Data.Vehicle.VehicleStatusData state; // VehicleStatusData
        public AdapterIdentity adapter;

        /// <summary>
        /// Uses the VEHICLE_ADAPTER class with the shared STATUS subtype.
        /// </summary>
        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.VEHICLE_ADAPTER;
            bType = (byte)(eOmniaServerMsgSubType.STATUS);
        }
    }

    #endregion // OmniaMsgVehicleState
}
