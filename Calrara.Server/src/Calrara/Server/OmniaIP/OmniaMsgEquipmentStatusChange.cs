/*
 * Announces a status change for one inventory item by GUID: PrepareToSend sets the status-change
 * class and casts the item type to byte as bType, with no separate change kind.
 */
using System;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgEquipmentStatusChange : OmniaMsgHeader
    {
        public Guid GUID;
        private InventoryItemType _itemType;
        public InventoryItemType ItemType
        {
            get
            {
                return this._itemType;
            }
            set
            {
                this._itemType = value;
            }

        }
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_EQUIPMENT_STATUS_CHANGE;
            bType = (byte)_itemType;
        }
    }
}
