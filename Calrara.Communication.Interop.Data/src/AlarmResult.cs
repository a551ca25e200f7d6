using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Result of an alarm sent by an adapter, returned by the server through SendAlarmResult.
    /// </summary>
    [Serializable, DataContract]
    public class AlarmResult
    {
    }
}
