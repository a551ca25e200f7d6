/*
 * Byte codes 1 to 5 naming list, get, add, update and delete operations.
 */
namespace Calrara.Server.OmniaIP
{
    public enum VmsOperationType : byte
    {
        GET_VMS_LIST = 1,
        GET_VMS = 2,
        ADD_VMS = 3,
        UPDATE_VMS = 4,
        DELETE_VMS = 5
    }
}
