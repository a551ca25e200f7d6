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
        [DataMember]
        public Guid GUID { get; set; }

        /// <summary>The server's InventoryItemType, by name; StateType its EquipmentChangeType (NEW, EDIT, DELETE).</summary>
        [DataMember]
        public string ItemType { get; set; }

        [DataMember]
        public string StateType { get; set; }
    }
}
