using System;
using System.Runtime.Serialization;

namespace Calrara.Communication.Interop.Data
{
    /// <summary>
    /// Equipment status change the server sends to an adapter through SendEquipmentStatusChange.
    /// </summary>
    [Serializable, DataContract]
    public class EquipmentStatusChange
    {
        [DataMember]
        public Guid GUID { get; set; }

        /// <summary>The server's InventoryItemType, by name.</summary>
        [DataMember]
        public string ItemType { get; set; }
    }
}
