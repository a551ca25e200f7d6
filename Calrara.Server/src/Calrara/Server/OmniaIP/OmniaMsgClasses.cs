namespace Calrara.Server.OmniaIP
{
    /// <summary>
    /// Message classes of the server's own messages (OmniaMsgHeader.bClass). Classes 1-5 and 10 are the
    /// field protocol's (data request, status, measurements, controller commands, events, emergency);
    /// 15 is shared by area/vehicle/depot operations. The values here must stay clear of those.
    /// </summary>
    public static class OmniaMsgClasses
    {
        public const byte MSG_ALARM = 12;
        public const byte MSG_ADAPTER = 13;
        public const byte MSG_STATUS_CHANGE = 14;
        public const byte MSG_VBID = 16;
        public const byte MSG_LPR = 17;
        public const byte MSG_CAMERA = 18;
        public const byte MSG_VMS = 19;
        public const byte MSG_PARKINGHOUSE = 20;
        public const byte MSG_PARKSIGN = 21;
        public const byte MSG_ENVIRONMENT = 22;
        public const byte MSG_EQUIPMENT_CHANGE = 23;
        public const byte MSG_EQUIPMENT_STATUS_CHANGE = 24;
        public const byte MSG_MODFRAMEWORK = 25;
        public const byte MSG_ALARMPUSH = 31;
    }

    /// <summary>
    /// Classes of the device messages the adapters hand to the core (bClass).
    /// </summary>
    public static class eOmniaServerMsgType
    {
        public const byte TrafficDevice = 3;
        public const byte ContrCommand = 4;
        public const byte BusPriority = 5;
        public const byte MsgLog = 6;
        public const byte TrafficOperation = 7;
        public const byte ContrDataLake = 8;
        public const byte EmergencyVehicle = 10;
        public const byte Camera = 26;
        public const byte Lpr = 27;
        public const byte VBID = 28;
        public const byte VMS = 29;
        public const byte ParkHouse = 30;
        public const byte ParkSign = 32;
        public const byte EnvironmentalSensor = 33;
        public const byte VEHICLE_ADAPTER = 34;
    }

    /// <summary>
    /// Types within an eOmniaServerMsgType class (bType); each class numbers its own types.
    /// </summary>
    public enum eOmniaServerMsgSubType : byte
    {
        // status classes
        STATUS = 1, ALARM = 2, MEASURE = 3,
        PARKHOUSE_STATUS = 1, PARKHOUSE_ALARM = 2, PARKHOUSE_MEASURE = 3,
        DU_Status = 1,
        // TrafficDevice (3.3 and 3.4 are the field protocol's measurements and classification)
        CLASSIFIED_DETECTION = 5, CLASSIFIED_STATION = 6,
        // ContrCommand
        PLAN_COMMAND = 1, MAIN_CONTROLLER_COMMAND = 2, MAIN_CONTROLLER_REPLY = 3, MAIN_CONTROLLER_CANCEL = 4,
        // EmergencyVehicle
        EMERGENCY_REQUEST = 1, EMERGENCY_COMMAND = 2, EMERGENCY_RESPONSE = 3, EMERGENCY_NOTIFICATION = 4,
        // BusPriority (5.7 is output activity)
        PRIORITY_REQUEST = 8, PRIORITY_EVALUATION = 9,
    }

    public static class OmniaAdapterMessageTypes
    {
        public const byte MSG_ADAPTER_REGISTER = 1;
        public const byte MSG_ADAPTER_UNREGISTER = 2;
    }

    public static class OmniaAlarmMessageTypes
    {
        public const byte MSG_ALARM = 1;
        public const byte MSG_GET_ALARMS = 2;
        public const byte MSG_ALARMS = 3;
        public const byte MSG_ALARM_ACK = 4;
        public const byte MSG_ALARM_CLOSE = 5;
    }

    public static class OmniaAlarmPushMessageTypes
    {
        public const byte MSG_ALARM_SEND_STATE = 1;
    }

    public static class OmniaStatusChangeMessageTypes
    {
        public const byte MSG_SYS_STATUS_CHANGE = 1;
    }

    public static class OmniaModuleFrameworkMessageTypes
    {
        public const byte msgSignalGroupFeedback = 1;
        public const byte msgControllerStatus = 2;
        public const byte msgControllerMeasure = 3;
        public const byte msgControllerSignalPrediction = 4;
        public const byte msgControllerInventory = 5;
    }

    /// <summary>Operation results: above the operation codes (1-5) of the same class.</summary>
    public static class OmniaCameraMessageTypes { public const byte msgCamAck = 100; }
    public static class OmniaEnvironmentMessageTypes { public const byte msgCamAck = 100; }
    public static class OmniaLprMessageTypes { public const byte msgLprAck = 100; }
    public static class OmniaParkSignMessageTypes { public const byte msgParkSignAck = 100; }
    public static class OmniaParkingHouseMessageTypes { public const byte msgCamAck = 100; }
    public static class OmniaVmsMessageTypes { public const byte msgVmsAck = 100; }

    public static class OmniaVBidMessageTypes
    {
        /// <summary>Raw record from the VRA for the WCM (16.100, handled by the signal feedback task).</summary>
        public const byte MSG_VBID = 100;
        public const byte MSG_VBID_WCM_ACK = 101;
    }

    public enum CameraOperationType : byte { GET_CAMERAS_LIST = 1, GET_CAMERA = 2, ADD_CAMERA = 3, UPDATE_CAMERA = 4, DELETE_CAMERA = 5 }

    public enum EnvironmentOperationType : byte { GET_SENSORS_LIST = 1, GET_SENSOR = 2, ADD_SENSOR = 3, UPDATE_SENSOR = 4, DELETE_SENSOR = 5 }

    /// <summary>Class 15 is shared with VehicleOperationType (1-5) and the results 107-109.</summary>
    public enum AreaOperationType : byte { GET_AREAS_LIST = 11, GET_AREA = 12, ADD_AREA = 13, UPDATE_AREA = 14, DELETE_AREA = 15 }

    public enum DepotOperationType : byte { GET_DEPOTS_LIST = 21, GET_DEPOT = 22, ADD_DEPOT = 23, UPDATE_DEPOT = 24, DELETE_DEPOT = 25 }

    public enum EquipmentChangeType : byte { NEW = 1, EDIT = 2, DELETE = 3 }

    /// <summary>Special addresses of the traffic protocol (idSender/idAddressee).</summary>
    public enum TrafficAddress : int { NONE = 0, SOURCE_TO_ALL = -1 }

    /// <summary>Controller operational state (OmniaMsgContrState.bState), numbered as the adapters' ControllerStatusType.</summary>
    public enum EContrState : byte { NONE = 0, ON = 1, DARK = 3, FLASH = 4, ALLRED = 6 }

    /// <summary>Controller operational mode (OmniaMsgContrState.bOpMode), numbered as the adapters' ControllerOperatingModeType.</summary>
    public enum EContrMode : byte { NONE = 0, MANUAL = 1, LINKED = 2, ISOL = 3, COORD = 4, FAILURE = 9 }

    /// <summary>Local state asked by a plan command (bState); NONE leaves the state alone.</summary>
    public enum eLocalMode : byte { NONE = 0, NORMAL = 1, YELOUT = 2, FLASH = 3, ALLRED = 4 }

    /// <summary>Operating mode asked by a plan command (bOpMode); EXPLICIT runs bPlan.</summary>
    public enum eManMode : byte { EXPLICIT = 0, CENTRALISE = 1, ISOLATED = 2 }

    /// <summary>Field protocol classes and types named by data requests (bReqClass, bReqType).</summary>
    public enum EOmniaIpClass : byte { events = 2 }

    public enum EOmniaIpType : byte { evInputOutputActivity = 3 }
}
