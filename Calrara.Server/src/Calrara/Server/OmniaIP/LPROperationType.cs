/*
 * Byte codes 1 to 5 naming list, get, add, update and delete operations.
 */
namespace Calrara.Server.OmniaIP
{
    public enum LprOperationType : byte
    {
        GET_LPRS_LIST = 1,
        GET_LPR = 2,
        ADD_LPR = 3,
        UPDATE_LPR = 4,
        DELETE_LPR = 5
    }
}
