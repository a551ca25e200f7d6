/*
 * Defines the alarm messages, each an OmniaMsgHeader subtype whose PrepareToSend writes its class
 * and type codes into bClass and bType, plus the GenericAlarm and GenericAlarmParameter payload
 * records. Get, acknowledge and close requests name an adapter and a RequestId, and acknowledge
 * and close also name a single alarm by GUID and equipment type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Calrara.Server.OmniaIP;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Communication.Interop.Data;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgContrAlarm : OmniaMsgHeader
    {
        public Calrara.Communication.Interop.Data.Traffic.ControllerStatusData data;
        public Calrara.Communication.Interop.Data.AdapterIdentity Adapter;
        public bool BypassSystemAlarmProtection;
        public override void PrepareToSend()
        {
            // Unlike the other alarm messages these codes are literals, so they don't follow any
            // change to the named class and type constants.
            bClass = 2;
            bType = 7;
        }

    }
    [Serializable]
    public class OmniaMsgGenericAlarm : OmniaMsgHeader
    {
        public List<GenericAlarm> Alarms;
        public string ObjTypeName;

        public Guid GUID;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_ALARM;
            bType = Calrara.Server.OmniaIP.OmniaAlarmMessageTypes.MSG_ALARM;
            // Only this message in the file restamps timestamp, with local time, each time
            // PrepareToSend runs.
            timestamp = DateTime.Now;
        }

    }

    /// <summary>
    /// GenericAlarm neither overrides object.Equals nor implements IEquatable, so List.Contains,
    /// Distinct and == still compare by reference; the value comparison below runs only when Equals
    /// is called with a GenericAlarm-typed argument.
    /// </summary>
    public class GenericAlarm
    {
        public int OmniaID; //Source
        public string Code;
        public string Description;
        public DateTime StartTime;
        /// <summary>
        /// Nullable, so an alarm can carry a start with no end; StartTime has no such empty state.
        /// </summary>
        public DateTime? EndTime;
        public string AlarmSeverity;
        public string AlarmType;
        public string AlarmStatus;
        public List<GenericAlarmParameter> Parameters;

        public double lat;
        public double lon;

        /// <summary>
        /// Equal means the same Code plus the same parameters in the same order. It ignores
        /// OmniaID, times, severity, status and position. Parameters must be non-null on both
        /// sides, or the comparison throws; a null Value equals only another null Value.
        /// </summary>
        public bool Equals(GenericAlarm alarm)
        {
            //Check whether the compared object is null.
            if (alarm is null)
            {
                return false;
            }
            //Check whether the alarm code and parameter count is equal.
            if (this.Code == alarm.Code && this.Parameters.Count == alarm.Parameters.Count)
            {
                
                // Parameters are matched pairwise by index, names by ordinal string equality and
                // values through ToString, so an int 5 and a string "5" count as equal, as do an
                // int 1 and a double 1.0, which both print "1".
                for (int a=0; a< this.Parameters.Count;a++)
                {
                    //Check whether the alarm parameter names and values are equal.
                    if(this.Parameters[a].Name != alarm.Parameters[a].Name || (this.Parameters[a].Value == null ? null : this.Parameters[a].Value.ToString()) != (alarm.Parameters[a].Value == null ? null : alarm.Parameters[a].Value.ToString()))
                    {
                        return false;
                    }
                }
                return true;
            } else
            {
                return false;
            }
        }


    }

    public class GenericAlarmParameter
    {
        public string Name { get; set; }
        /// <summary>
        /// Typed object, so any value can be stored; GenericAlarm.Equals sees only its ToString
        /// text.
        /// </summary>
        public object Value { get; set; }
    }

    [Serializable]
    public class OmniaMsgGetAlarms : OmniaMsgHeader
    {
        public AdapterIdentity Adapter;
        public string EquipmentType;
        /// <summary>
        /// RequestId travels as given; nothing in these classes creates or checks it.
        /// </summary>
        public int RequestId;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_ALARM;
            bType = Calrara.Server.OmniaIP.OmniaAlarmMessageTypes.MSG_GET_ALARMS;
        }
    }

    [Serializable]
    public class OmniaMsgAlarms : OmniaMsgHeader
    {
        public AdapterIdentity Adapter;
        public AlarmResult AlarmResult;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_ALARM;
            bType = Calrara.Server.OmniaIP.OmniaAlarmMessageTypes.MSG_ALARMS;
        }
    }

    [Serializable]
    public class OmniaMsgAckAlarm : OmniaMsgHeader
    {
        public AdapterIdentity Adapter;
        public int RequestId;
        /// <summary>
        /// Acknowledge and close both target one alarm by AlarmGUID plus EquipmentType; close also
        /// carries a free-text Note.
        /// </summary>
        public Guid AlarmGUID;
        public string EquipmentType;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_ALARM;
            bType = Calrara.Server.OmniaIP.OmniaAlarmMessageTypes.MSG_ALARM_ACK;
        }
    }

    [Serializable]
    public class OmniaMsgCloseAlarm : OmniaMsgHeader
    {
        public AdapterIdentity Adapter;
        public int RequestId;
        public string Note;
        public Guid AlarmGUID;
        public string EquipmentType;
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_ALARM;
            bType = Calrara.Server.OmniaIP.OmniaAlarmMessageTypes.MSG_ALARM_CLOSE;
        }
    }
}
