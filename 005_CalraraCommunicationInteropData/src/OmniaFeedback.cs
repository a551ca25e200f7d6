using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Traffic feedback the server returns to an adapter through SendTrafficFeedbackEvent.
    /// </summary>
    [Serializable, DataContract]
    public class OmniaFeedback
    {
    }
}
