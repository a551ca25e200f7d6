/*
 * Byte codes 1 to 5 for listing, getting, adding, updating and deleting; zero is unnamed.
 */
namespace Calrara.Server.OmniaIP
{
    public enum ParkSignOperationType : byte
    {
        GET_PARK_SIGN_LIST = 1,
        GET_PARK_SIGN = 2,
        ADD_PARK_SIGN = 3,
        UPDATE_PARK_SIGN = 4,
        DELETE_PARK_SIGN = 5
    }
}
