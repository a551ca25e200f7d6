/*
 * Defines request and result messages for areas, vehicles and depots. Each request carries one
 * device, a GUID, the adapter identity, a RequestId and an operation-type enum whose value becomes
 * bType. Each result carries a feedback type and a device list under a fixed bType of 107, 108 or
 * 109. All six use header class 15 as a literal, so bType is the only header field that tells them
 * apart.
 */
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.Area;
using System;
using System.Collections.Generic;

namespace Calrara.Server.OmniaIP
{
    [Serializable]
    public class OmniaMsgAreaOperation : OmniaMsgHeader
    {
        public int RequestId;
        public Area Device;
        public Guid GUID;
        private AreaOperationType _msgType;
        public AdapterIdentity adapter;

        public AreaOperationType MsgType
        {
            get
            {
                return this._msgType;
            }
            set
            {
                this._msgType = value;
            }
        }
        public override void PrepareToSend()
        {
            bClass = 15;
            // The enum is cast to byte without a check, so in the default unchecked context a
            // value of 300 would go out as 44; operation values have to stay within 0 to 255.
            bType = (byte)_msgType;
        }
    }

    [Serializable]
    public class OmniaMsgAreaOperationResult : OmniaMsgHeader
    {
        public int RequestId;
        /// <summary>
        /// This unqualified FeedbackResultType resolves through the file's using directives, while
        /// the vehicle and depot results name the FeedbackResultType of their own namespaces, which
        /// are separate types.
        /// </summary>
        public FeedbackResultType ResultType;
        public List<Area> List;
        public AdapterIdentity adapter;
        public override void PrepareToSend()
        {
            bClass = 15;
            bType = 107;
        }
    }

    [Serializable]
    public class OmniaMsgVehicleOperation : OmniaMsgHeader
    {
        public int RequestId;
        /// <summary>
        /// Vehicle and depot types are fully qualified because their namespaces are not imported in
        /// this file.
        /// </summary>
        public Calrara.Communication.Interop.Data.Vehicle.Vehicle Device;
        public Guid GUID;
        private VehicleOperationType _msgType;
        public AdapterIdentity adapter;

        public VehicleOperationType MsgType
        {
            get
            {
                return this._msgType;
            }
            set
            {
                this._msgType = value;
            }
        }
        public override void PrepareToSend()
        {
            bClass = 15;
            // The same unchecked byte cast as the area request, applied to VehicleOperationType.
            bType = (byte)_msgType;
        }
    }

    [Serializable]
    public class OmniaMsgVehicleOperationResult : OmniaMsgHeader
    {
        public int RequestId;
        public Calrara.Communication.Interop.Data.Vehicle.FeedbackResultType ResultType;
        public List<Calrara.Communication.Interop.Data.Vehicle.Vehicle> List;
        public AdapterIdentity adapter;
        public override void PrepareToSend()
        {
            bClass = 15;
            bType = 108;
        }
    }

    [Serializable]
    public class OmniaMsgDepotOperation : OmniaMsgHeader
    {
        public int RequestId;
        public Calrara.Communication.Interop.Data.Depot.Depot Device;
        public Guid GUID;
        private DepotOperationType _msgType;
        public AdapterIdentity adapter;

        public DepotOperationType MsgType
        {
            get
            {
                return this._msgType;
            }
            set
            {
                this._msgType = value;
            }
        }
        public override void PrepareToSend()
        {
            bClass = 15;
            // The same unchecked byte cast, applied to DepotOperationType.
            bType = (byte)_msgType;
        }
    }

    [Serializable]
    public class OmniaMsgDepotOperationResult : OmniaMsgHeader
    {
        public int RequestId;
        public Calrara.Communication.Interop.Data.Depot.FeedbackResultType ResultType;
        public List<Calrara.Communication.Interop.Data.Depot.Depot> List;
        public AdapterIdentity adapter;
        public override void PrepareToSend()
        {
            bClass = 15;
            bType = 109;
        }
    }
}
