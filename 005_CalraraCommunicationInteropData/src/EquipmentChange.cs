using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Equipment change (new, edit, delete) the server sends to an adapter through SendEquipmentChange.
    /// </summary>
    [Serializable, DataContract]
    public class EquipmentChange
    {
    }
}
