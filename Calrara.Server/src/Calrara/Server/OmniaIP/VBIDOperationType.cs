/*
 * Byte codes 1 to 5 naming list, get, add, update and delete operations.
 */
namespace Calrara.Server.OmniaIP
{
    public enum VbidOperationType : byte
    {
        GET_VBIDS_LIST = 1,
        GET_VBID = 2,
        ADD_VBID = 3,
        UPDATE_VBID = 4,
        DELETE_VBID = 5
    }
}
