/*
 * Three message types carry an environmental sensor's status, alarm or measurement together with
 * its adapter identity; all three PrepareToSend methods set the same EnvironmentalSensor class, so
 * only the bType subtype tells them apart.
 */
using Calrara.Communication.Interop.Data.EnvironmentSensor;
using Calrara.Communication.Interop.Data;

namespace Calrara.Server.OmniaIP
{
    #region OmniaMsgEnvSensorState
    /// <summary>
    /// Environmental sensor status together with its adapter.
    /// </summary>
    public class OmniaMsgEnvSensorState : OmniaMsgHeader
    {
        public EnvironmentSensorStatusData state; //EnvironmentSensorStatusData
        /// <summary>
        /// PrepareToSend leaves this field and the status data untouched, so the caller has to fill
        /// both.
        /// </summary>
        public AdapterIdentity adapter; 


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.EnvironmentalSensor;
            // The subtype is cast because bType is stored as a byte; STATUS is the same subtype
            // the camera status message uses.
            bType = (byte)(eOmniaServerMsgSubType.STATUS);
        }
    }

    #endregion // OmniaMsgEnvSensorState

    #region OmniaMsgEnvSensorAlarm
    /// <summary>
    /// Environmental sensor alarm with the shared ALARM subtype.
    /// </summary>
    public class OmniaMsgEnvSensorAlarm : OmniaMsgHeader
    {
        public EnvironmentSensorAlarmData alarm; //EnvironmentSensorAlarmData
        public AdapterIdentity adapter; 


        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.EnvironmentalSensor;
            bType = (byte)(eOmniaServerMsgSubType.ALARM);
        }
    }

    #endregion // OmniaMsgEnvSensorAlarm

    #region OmniaMsgEnvSensorMeasure
    /// <summary>
    /// Environmental sensor measurement with the MEASURE subtype.
    /// </summary>
    public class OmniaMsgEnvSensorMeasure : OmniaMsgHeader
    {
        public EnvironmentSensorMeasurementData measure; //EnvironmentSensorMeasurementData
        public AdapterIdentity adapter; 

        public override void PrepareToSend()
        {
            bClass = eOmniaServerMsgType.EnvironmentalSensor;
            // MEASURE is the only subtype here that the camera messages do not also use.
            bType = (byte)(eOmniaServerMsgSubType.MEASURE);
        }
    }
    #endregion // OmniaMsgEnvSensorMeasure
}
