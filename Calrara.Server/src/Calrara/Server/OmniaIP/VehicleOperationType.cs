/*
 * Byte codes 1 to 5 naming list, get, add, update and delete operations.
 */
namespace Calrara.Server.OmniaIP
{
    public enum VehicleOperationType : byte
    {
        GET_VEHICLES_LIST = 1,
        GET_VEHICLE = 2,
        ADD_VEHICLE = 3,
        UPDATE_VEHICLE = 4,
        DELETE_VEHICLE = 5
    }
}
