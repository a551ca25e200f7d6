/*
 * Announces a change to one inventory item, identified by GUID, carrying both the item type and
 * the kind of change.
 */
using System;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgEquipmentChange : OmniaMsgHeader
    {
        public Guid GUID;
        private InventoryItemType _itemType;
        private EquipmentChangeType _stateType;
        public InventoryItemType ItemType
        {
            get
            {
                return this._itemType;
            }
            set{
                this._itemType = value;
            }
        
        }
        public EquipmentChangeType StateType
        {
            get
            {
                return this._stateType;
            }
            set
            {
                this._stateType = value;
            }

        }
        public override void PrepareToSend()
        {
            bClass = Calrara.Server.OmniaIP.OmniaMsgClasses.MSG_EQUIPMENT_CHANGE;
            // bType comes from ItemType only, while StateType rides in the payload, so two
            // different kinds of change to the same item type carry identical header codes.
            bType = (byte)_itemType;
        }
    }
}
