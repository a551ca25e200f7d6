/*
 * Byte codes 1 to 5 naming list, get, add, update and delete operations; no member has value zero.
 */
namespace Calrara.Server.OmniaIP
{
    public enum ParkingHouseOperationType : byte
    {
        GET_PARKING_HOUSE_LIST = 1,
        GET_PARKING_HOUSE = 2,
        ADD_PARKING_HOUSE = 3,
        UPDATE_PARKING_HOUSE = 4,
        DELETE_PARKING_HOUSE = 5
    }
}
