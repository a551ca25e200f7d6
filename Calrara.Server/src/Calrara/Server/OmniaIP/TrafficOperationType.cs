/*
 * Byte codes 1 to 43 for operations, mostly grouped in runs of five per object kind, ordered list,
 * get, add, update, delete.
 */
namespace Calrara.Server.OmniaIP
{
    public enum TrafficOperationType : byte
    {
        GET_CONTROLLERS_LIST = 1,
        GET_CONTROLLER = 2,
        ADD_CONTROLLER = 3,
        UPDATE_CONTROLLER = 4,
        DELETE_CONTROLLER = 5,
        GET_DETECTORS_LIST = 6,
        GET_DETECTOR = 7,
        ADD_DETECTOR = 8,
        UPDATE_DETECTOR = 9,
        DELETE_DETECTOR = 10,
        GET_SIGNAL_GROUPS_LIST = 11,
        GET_SIGNAL_GROUP = 12,
        ADD_SIGNAL_GROUP = 13,
        UPDATE_SIGNAL_GROUP = 14,
        DELETE_SIGNAL_GROUP = 15,
        GET_CONTROLLER_PLANS_LIST = 16,
        GET_CONTROLLER_PLAN = 17,
        ADD_CONTROLLER_PLAN = 18,
        UPDATE_CONTROLLER_PLAN = 19,
        DELETE_CONTROLLER_PLAN = 20,
        GET_INTERSECTIONS_LIST = 21,
        GET_INTERSECTION = 22,
        /// <summary>
        /// In this run update (23) comes before add (24), unlike the other runs, so map codes by
        /// value rather than by position within a group.
        /// </summary>
        UPDATE_INTERSECTION = 23,
        ADD_INTERSECTION = 24,
        DELETE_INTERSECTION = 25,
        /// <summary>
        /// Controller parameters have only get, list and update, with the single get (26) numbered
        /// before the list (27).
        /// </summary>
        GET_CONTROLLER_PARAMETER = 26,
        GET_CONTROLLER_PARAMETERS_LIST = 27,
        UPDATE_CONTROLLER_PARAMETER = 28,
        GET_DETECTION_UNITS_LIST = 29,
        GET_DETECTION_UNIT = 30,
        ADD_DETECTION_UNIT = 31,
        UPDATE_DETECTION_UNIT = 32,
        DELETE_DETECTION_UNIT = 33,
        GET_MEASUREMENT_STATIONS_LIST = 34,
        GET_MEASUREMENT_STATION = 35,
        ADD_MEASUREMENT_STATION = 36,
        UPDATE_MEASUREMENT_STATION = 37,
        DELETE_MEASUREMENT_STATION = 38,
        /// <summary>
        /// From 39 on, codes are single operations rather than five-member runs.
        /// </summary>
        GET_VEHICLES_LIST = 39,
        GET_AREA_DIAGNOSTIC = 40,
        GET_DEPOTS_LIST = 41,
        ARRIVAL_PREDICTION_DATA = 42,
        /// <summary>Result of any traffic operation (OmniaMsgTrafficOperationResult).</summary>
        TransevoORFeedback = 43
    }
}
