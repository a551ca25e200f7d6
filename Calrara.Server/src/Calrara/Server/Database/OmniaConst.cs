/*
 * Pairs the ten EObjType members with the ten display names in vsObjNames by position, so
 * (int)EObjType.SIGNAL, which is 3, picks "SignalGroup"; the two lists must stay in the same
 * order.
 */
namespace Calrara.Server.Database
{
    public class OmniaConst
    {
        public enum EObjType
        {
            ROADUNIT,
            CONTROLLER,
            INTERSECTION,
            SIGNAL,
            LAMP,
            ROAD,
            SECTION,
            DETECTOR,
            DETECTIONUNIT,
            PARKINGHOUSE
        }


        public static string[] vsObjNames = new string[]
        {
            "RoadsideUnit", "Controller", "Intersection", "SignalGroup", "Lamp", "Road", "MeasurementStation", "Detector", "DetectionUnit", "ParkingHouse",
        };

    }
}
