/*
 * Byte-backed enumeration of 33 inventory item kinds, numbered contiguously from 0 to 32.
 */
namespace Calrara.Server.OmniaIP
{
    public enum InventoryItemType : byte
    {
        SYSTEM = 0,
        /// <summary>
        /// Leading zeros such as 01 or 08 are ordinary decimal literals in C#, so 08 and 09 compile
        /// and equal eight and nine.
        /// </summary>
        AREA = 01,
        ROADSIDEUNIT = 02,
        CONTROLLER = 03,
        INTERSECTION = 04,
        ROAD = 05,
        MOVEMENT = 06,
        TURN = 07,
        SIGNALGROUP = 08,
        LAMP = 09,
        MEASUREMENTSTATION = 10,
        DETECTOR = 11,
        DETECTIONUNIT = 12,
        INPUT = 13,
        OUTPUT = 14,
        VARIABLEMESSAGESIGN = 15,
        CAMERA = 16,
        PARKINGHOUSE = 17,
        EVENT = 18,
        BUS = 19,
        BUSSTOP = 20,
        PARKINGVMS = 21,
        STREETLIGHT = 22,
        ENVIRONMENTSENSOR = 23,
        LPRUNIT = 24,
        VEHICLE = 25,
        INCIDENT = 26,
        LOG = 27,
        EMERGENCYROUTE = 28,
        EMERGENCYSECTOR = 29,
        EMERGENCYSEGMENT = 30,
        IO = 31,
        VBIDUNIT = 32
    }
}
