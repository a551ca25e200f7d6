/*
 * Exposes the server's web-service contract as one shared object. Each incoming call is turned
 * into a raise of a matching public event, which the hosting code subscribes to. Most calls start
 * their handler through BeginInvoke and wait on it at once through EndInvoke, then report true, or
 * false when nobody is subscribed. The controller-command calls first resolve the caller's token
 * to a numeric user id. The emergency activation calls instead raise their event and wait up to
 * five seconds for a reply from CommunicationService that carries the same request id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using Calrara.Server.Database;
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Server.Util;
using System.IO;
using System.Reflection;
using SolvaNix.Security;
using System.ServiceModel.Web;
using System.Threading;

namespace Calrara.Communication.Interop.Server
{
    #region WebService Server Contracts

    /// <summary>
    /// InstanceContextMode.Single makes one object serve every client, so the event subscriptions
    /// and the _requestId counter are shared by all calls. AddressFilterMode.Any accepts messages
    /// whatever their To address.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any)]
    internal class ServiceWSContracts : IServerWSContracts
    {
        /// <summary>
        /// Source of the emergency responses awaited by the three activation methods. If it is
        /// null, those methods raise nothing and return ERROR_GENERIC.
        /// </summary>
        private CommunicationService _commService;
        /// <summary>
        /// Last id handed out by GetRequestId. The first id returned is 1.
        /// </summary>
        private int _requestId = 0;

        public ServiceWSContracts(CommunicationService service)
        {
            _commService = service;
        }
        #region RequestControllerCommand
        #region Event

        /// <summary>
        /// Handlers get the command and the caller's user id, which has already been parsed from
        /// the token's credentials.
        /// </summary>
        public delegate void EventControllerCommandComing(ControllerCommand commands, int userId);
        public event EventControllerCommandComing OnControllerCommandComing;
        #endregion

        /// <summary>
        /// Sends a message to the server commservice.
        /// </summary>
        /// <param name="commands">The commands.</param>
        /// <returns></returns>
        public bool RequestControllerCommand(ControllerCommand commands, string token)
        {
            // An unknown token, or credentials with a null or empty UserID, skips the event
            // entirely and falls through to return false.
            var user = CalraraSecurity.GetUserCredentialsByToken(token);
            if (user != null && !String.IsNullOrEmpty(user.UserID))
            {
                try
                {
                    if (OnControllerCommandComing != null)
                    {
                        // A UserID that is not a valid Int32 throws here, and the outer catch
                        // turns that into a false result.
                        int userid = Int32.Parse(user.UserID);
                        // The handler runs on a thread-pool thread, but EndInvoke right after it
                        // blocks this request until the handler has finished.
                        IAsyncResult asyncResult = OnControllerCommandComing.BeginInvoke(commands, userid, null, null);
                        try
                        {
                            // Exceptions thrown by the handler come back out of EndInvoke and are
                            // swallowed here, so a failing handler still yields true.
                            OnControllerCommandComing.EndInvoke(asyncResult);
                        }
                        catch { }
                        asyncResult = null;
                    }

                    // Reached whether or not anyone subscribed, so with a valid token true means
                    // the token was accepted, not that a handler ran.
                    return true;

                }
                catch { }
            }
            // Reached for a rejected token or for a failure outside the EndInvoke call, such as
            // the UserID parse.
            return false;
        }
        #endregion

        #region RequestControllerCommandRequest
        #region Event

        public delegate void EventControllerCommandRequestComing(List<ControllerCommand> commands, int userId);
        public event EventControllerCommandRequestComing OnControllerCommandRequestComing;
        #endregion

        /// <summary>
        /// Sends a message to the server commservice. 
        /// </summary>
        /// <param name="commands">The commands.</param>
        /// <returns></returns>
        public bool RequestControllerCommand(List<ControllerCommand> commands, string token)
        {
            // Same flow as the single-command overload. The whole list goes to one event raise
            // rather than one raise per command.
            var user = CalraraSecurity.GetUserCredentialsByToken(token);
            if (user != null && !String.IsNullOrEmpty(user.UserID))
            {
                try
                {
                    if (OnControllerCommandRequestComing != null)
                    {
                        int userid = Int32.Parse(user.UserID);
                        IAsyncResult asyncResult = OnControllerCommandRequestComing.BeginInvoke(commands, userid, null, null);
                        try
                        {
                            OnControllerCommandRequestComing.EndInvoke(asyncResult);
                        }
                        catch { }
                        asyncResult = null;
                    }

                    return true;

                }
                catch { }
            }
            return false;
        }


        #endregion

        #region RequestControllerCommandRevoke
        #region Event

        /// <summary>
        /// Handlers get the ids of earlier requests to revoke, plus the caller's parsed user id.
        /// </summary>
        public delegate void EventControllerCommandRevokeComing(int[] requestsIdList, int userId);
        public event EventControllerCommandRevokeComing OnControllerCommandRevokeComing;
        #endregion

        /// <summary>
        /// Sends a message to the server commservice.
        /// </summary>
        /// <param name="requestsIdList">The request ids.</param>
        /// <returns></returns>
        public bool RequestControllerCommandRevoke(int[] requestsIdList, string token)
        {
            // Same token check and return rules as the command methods: true once the token is
            // accepted and the user id parses.
            var user = CalraraSecurity.GetUserCredentialsByToken(token);
            if (user != null && !String.IsNullOrEmpty(user.UserID))
            {
                try
                {
                    if (OnControllerCommandRevokeComing != null)
                    {
                        int userid = Int32.Parse(user.UserID);
                        IAsyncResult asyncResult = OnControllerCommandRevokeComing.BeginInvoke(requestsIdList, userid, null, null);
                        try
                        {
                            OnControllerCommandRevokeComing.EndInvoke(asyncResult);
                        }
                        catch { }
                        asyncResult = null;
                    }

                    return true;

                }
                catch { }
            }
            return false;
        }


        #endregion

        #region RequestEmailTemplate

        /// <summary>
        /// Requests the email template.
        /// </summary>
        /// <returns></returns>
        public string[] RequestEmailTemplate(string token)
        {
            // The token is checked only to allow the listing. The returned names do not depend on
            // the user.
            var user = CalraraSecurity.GetUserCredentialsByToken(token);
            if (user != null && !String.IsNullOrEmpty(user.UserID))
            {
                try
                {
                    // Templates are looked up next to the entry assembly's file, not in the
                    // current working directory.
                    string executionPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
                    // Mixes the platform separator with a literal forward slash. For example,
                    // "C:\app" becomes "C:\app\Templates/".
                    string configPath = executionPath + Path.DirectorySeparatorChar + "Templates/";
                    string[] fileList = null;
                    DirectoryInfo dirInfo = new DirectoryInfo(configPath);
                    if (dirInfo != null)
                    {
                        // Only the top level of the folder is searched, and only for files
                        // matching *.htm. If the folder is missing, this throws and the catch
                        // below logs it.
                        var files = dirInfo.GetFiles("*.htm");
                        if (files != null && files.Length > 0)
                        {
                            fileList = new string[files.Length];
                            for (int n = 0; n < files.Length; n++)
                                fileList[n] = files[n].Name;
                            // Returns bare file names without their directory, in the order
                            // GetFiles gives them.
                            return fileList;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only the message is logged, and the caller still gets the empty array from
                    // the line below.
                    Logger.Instance.Error("Exception on RequestEmailTemplate: " + ex.Message);
                }
            }
            // An empty array, never null, covers a rejected token, a folder with no matching
            // files, and any exception.
            return new string[0];
        }

        #endregion


        #region SendControllerAddedEvent
        #region Event

        public delegate void EventControllerAddedComing(int controllerId);
        public event EventControllerAddedComing OnControllerAddedEventComing;
        #endregion

        /// <summary>
        /// Receives the added controller event.
        /// </summary>
        /// <param name="controllerId">The controller id.</param>
        /// <returns></returns>
        public bool SendControllerAddedEvent(int controllerId)
        {
            // This and the other token-free Send/Request methods return false only when no handler
            // is subscribed or BeginInvoke itself throws. Handler exceptions are swallowed at
            // EndInvoke.
            if (OnControllerAddedEventComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnControllerAddedEventComing.BeginInvoke(controllerId, null, null);
                    try
                    {
                        OnControllerAddedEventComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    // true means the handler was started and waited for, not that it succeeded.
                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region SendControllerUpdatedEvent
        #region Event
        public delegate void EventControllerUpdatedComing(int controllerId);
        public event EventControllerUpdatedComing OnControllerUpdatedEventComing;
        #endregion

        /// <summary>
        /// Sends the controller updated event.
        /// </summary>
        /// <param name="controllerId">The controller id.</param>
        /// <returns></returns>
        public bool SendControllerUpdatedEvent(int controllerId)
        {
            // Same pattern as SendControllerAddedEvent, with the updated-controller event.
            if (OnControllerUpdatedEventComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnControllerUpdatedEventComing.BeginInvoke(controllerId, null, null);
                    try
                    {
                        OnControllerUpdatedEventComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region SendControllerDeletedEvent

        #region Event

        public delegate void EventControllerDeletedComing(int controllerId);
        public event EventControllerDeletedComing OnControllerDeletedEventComing;

        #endregion


        /// <summary>
        /// Sends the controller deleted event.
        /// </summary>
        /// <param name="controllerId">The controller id.</param>
        /// <returns></returns>
        public bool SendControllerDeletedEvent(int controllerId)
        {
            // Same pattern as SendControllerAddedEvent, with the deleted-controller event.
            if (OnControllerDeletedEventComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnControllerDeletedEventComing.BeginInvoke(controllerId, null, null);
                    try
                    {
                        OnControllerDeletedEventComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestEmergencyActivation

        /// <summary>
        /// Produces the id used to pair an emergency request with its asynchronous response.
        /// </summary>
        private int GetRequestId()
        {
            _requestId++;
            // When the increment lands on Int32.MaxValue, the counter resets and this call returns
            // 0. For example, from MaxValue - 1 the next id is 0 and the one after is 1, so
            // MaxValue itself is never returned.
            if (_requestId == Int32.MaxValue)
            {
                _requestId = 0;
            }
            return _requestId;
        }

        #region Event

        /// <summary>
        /// The handler must carry requestId through to the response it later triggers, because the
        /// waiting method matches the reply on that id.
        /// </summary>
        public delegate void EventEmergencyRouteRequestComing(int routeId, int userId, int activationtype, int requestId);

        public delegate void EventEmergencySectorRequestComing(int sectorId, int userId, int activationtype, int requestId);

        public delegate void EventEmergencySegmentRequestComing(int segmentId, int userId, int activationtype, int requestId);

        public event EventEmergencyRouteRequestComing OnEmergencyRouteRequestComing;

        public event EventEmergencySectorRequestComing OnEmergencySectorRequestComing;

        public event EventEmergencySegmentRequestComing OnEmergencySegmentRequestComing;
        #endregion

        /// <summary>
        /// Raises the route request synchronously, then blocks up to 5000 ms for a matching
        /// OnEmergencyResponseComing notification. The result is the response status cast to int,
        /// or ERROR_GENERIC on timeout, on a mismatched id, or on any exception.
        /// </summary>
        public int EmergencyRouteActivation(int routeId, int userId, int activationtype)
        {
            try
            {
                int requestId = GetRequestId();
                if (_commService != null)
                {
                    // Defaults that stand if no response arrives in time.
                    var responseStatus = ControllerCommandResultType.ERROR_GENERIC;
                    // -1 can never equal a generated request id, since those are always 0 or more.
                    // A timeout therefore always fails the match below.
                    var responseRequestId = -1;
                    // Created unsignalled, so WaitOne blocks until the callback calls Set or the
                    // timeout expires.
                    var waitHandle = new AutoResetEvent(false);
                    // The closure writes into this call's local variables, so each activation only
                    // sees the results captured by its own callback.
                    CommunicationService.EventEmergencyResponseComing callback =
                        ((result, reqId) =>
                        {
                            responseStatus = result;
                            responseRequestId = reqId;
                            waitHandle.Set();
                        });
                    // Subscribed before the request is raised, so a response that arrives while
                    // the event handler is still running is not missed.
                    _commService.OnEmergencyResponseComing += callback;
                    // Invoked directly without a null check. With no subscriber this throws, the
                    // catch below swallows it, and the method returns ERROR_GENERIC.
                    OnEmergencyRouteRequestComing(routeId, userId, activationtype, requestId);
                    // The return value is ignored. A timeout is detected afterwards by
                    // responseRequestId still holding -1.
                    waitHandle.WaitOne(5000);
                    // Unsubscribing stops later responses from reaching this finished call's
                    // closure.
                    _commService.OnEmergencyResponseComing -= callback;
                    // The first response to arrive wins, even one meant for another request. For
                    // example, waiting on id 7 and receiving id 6 sets the handle, fails this
                    // check, and gives ERROR_GENERIC.
                    if (responseRequestId == requestId)
                    {
                        return (int)responseStatus;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Shared failure value for timeout, mismatch, a null _commService, and exceptions.
            return (int)ControllerCommandResultType.ERROR_GENERIC;
        }

        /// <summary>
        /// Same request, wait and match flow as EmergencyRouteActivation, raising the sector event
        /// instead.
        /// </summary>
        public int EmergencySectorActivation(int sectorId, int userId, int activationtype)
        {
            try
            {
                int requestId = GetRequestId();
                if (_commService != null)
                {
                    var responseStatus = ControllerCommandResultType.ERROR_GENERIC;
                    var responseRequestId = -1;
                    var waitHandle = new AutoResetEvent(false);
                    CommunicationService.EventEmergencyResponseComing callback =
                        ((result, reqId) =>
                        {
                            responseStatus = result;
                            responseRequestId = reqId;
                            waitHandle.Set();
                        });
                    _commService.OnEmergencyResponseComing += callback;
                    OnEmergencySectorRequestComing(sectorId, userId, activationtype, requestId);
                    waitHandle.WaitOne(5000);
                    _commService.OnEmergencyResponseComing -= callback;
                    if (responseRequestId == requestId)
                    {
                        return (int)responseStatus;
                    }
                }
            }
            catch (Exception)
            {
            }
            return (int)ControllerCommandResultType.ERROR_GENERIC;
        }

        /// <summary>
        /// Same request, wait and match flow as EmergencyRouteActivation, raising the segment event
        /// instead.
        /// </summary>
        public int EmergencySegmentActivation(int segmentId, int userId, int activationtype)
        {
            try
            {
                int requestId = GetRequestId();
                if (_commService != null)
                {
                    var responseStatus = ControllerCommandResultType.ERROR_GENERIC;
                    var responseRequestId = -1;
                    var waitHandle = new AutoResetEvent(false);
                    CommunicationService.EventEmergencyResponseComing callback =
                        ((result, reqId) =>
                        {
                            responseStatus = result;
                            responseRequestId = reqId;
                            waitHandle.Set();
                        });
                    _commService.OnEmergencyResponseComing += callback;
                    OnEmergencySegmentRequestComing(segmentId, userId, activationtype, requestId);
                    waitHandle.WaitOne(5000);
                    _commService.OnEmergencyResponseComing -= callback;
                    if (responseRequestId == requestId)
                    {
                        return (int)responseStatus;
                    }
                }
            }
            catch (Exception)
            {
            }
            return (int)ControllerCommandResultType.ERROR_GENERIC;
        }
        #endregion

        #region RequestCameraCommandStartPanTilt
        #region Event

        /// <summary>
        /// Pan, tilt and speed are passed through to the handler unchanged. No range check is done
        /// here.
        /// </summary>
        public delegate void EventRequestCameraCommandStartPanTiltComing(Guid cameraGUID, int pan, int tilt, int speed);

        public event EventRequestCameraCommandStartPanTiltComing OnCameraCommandStartPanTiltRequestComing;
        #endregion

        /// <summary>
        /// The camera commands below all follow this shape. They return false only with no
        /// subscriber or a BeginInvoke failure, and otherwise true, even if the handler threw.
        /// </summary>
        public bool RequestCameraCommandStartPanTilt(Guid cameraGUID, int pan, int tilt, int speed)
        {
            if (OnCameraCommandStartPanTiltRequestComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandStartPanTiltRequestComing.BeginInvoke(cameraGUID, pan, tilt, speed, null, null);
                    try
                    {
                        OnCameraCommandStartPanTiltRequestComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region ResquestCameraCommandStopPanTilt
        #region Event

        public delegate void EventRequestCameraCommandStopPanTiltComing(Guid cameraGUID);

        public event EventRequestCameraCommandStopPanTiltComing OnCameraCommandStopPanTiltComing;
        #endregion
        /// <summary>
        /// Requests the camera command stop pan tilt.
        /// </summary>
        /// <param name="cameraGUID">The camera GUID.</param>
        /// <returns></returns>
        public bool RequestCameraCommandStopPanTilt(Guid cameraGUID)
        {
            if (OnCameraCommandStopPanTiltComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandStopPanTiltComing.BeginInvoke(cameraGUID, null, null);
                    try
                    {
                        OnCameraCommandStopPanTiltComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandStartZoom
        #region Event

        public delegate void EventRequestCameraCommandStartZoomComing(Guid cameraGUID, int zoom, int speed);

        public event EventRequestCameraCommandStartZoomComing OnCameraCommandStartZoomRequestComing;

        #endregion
        public bool RequestCameraCommandStartZoom(Guid cameraGUID, int zoom, int speed)
        {
            if (OnCameraCommandStartZoomRequestComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandStartZoomRequestComing.BeginInvoke(cameraGUID, zoom, speed, null, null);
                    try
                    {
                        OnCameraCommandStartZoomRequestComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandStopZoom
        #region Event

        public delegate void EventRequestCameraCommandStopZoomComing(Guid cameraGUID);

        public event EventRequestCameraCommandStopZoomComing OnCameraCommandStopZoomComing;
        #endregion

        public bool RequestCameraCommandStopZoom(Guid cameraGUID)
        {
            if (OnCameraCommandStopZoomComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandStopZoomComing.BeginInvoke(cameraGUID, null, null);
                    try
                    {
                        OnCameraCommandStopZoomComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandGoToPreset
        #region Event

        public delegate void EventRequestCameraCommandGoToPresetComing(Guid cameraGUID, int presetNumber);

        public event EventRequestCameraCommandGoToPresetComing OnCameraCommandGoToPresetComing;
        #endregion

        public bool RequestCameraCommandGoToPreset(Guid cameraGUID, int presetNumber)
        {
            if (OnCameraCommandGoToPresetComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandGoToPresetComing.BeginInvoke(cameraGUID, presetNumber, null, null);
                    try
                    {
                        OnCameraCommandGoToPresetComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandPlayLive
        #region Event

        /// <summary>
        /// The workstation address and tile number are forwarded as given, together with the camera
        /// id, for the handler to act on.
        /// </summary>
        public delegate void EventRequestCameraCommandPlayLiveComing(string workstationIpAddress, Guid cameraGUID, int tileNumber);

        public event EventRequestCameraCommandPlayLiveComing OnCameraCommandPlayLiveComing;
        #endregion

        public bool RequestCameraCommandPlayLive(string workstationIpAddress, Guid cameraGUID, int tileNumber)
        {
            if (OnCameraCommandPlayLiveComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandPlayLiveComing.BeginInvoke(workstationIpAddress, cameraGUID, tileNumber, null, null);
                    try
                    {
                        OnCameraCommandPlayLiveComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandPlayBack
        #region Event

        /// <summary>
        /// Like PlayLive, but it also forwards the start time from which recorded playback should
        /// begin.
        /// </summary>
        public delegate void EventRequestCameraCommandPlayBackComing(string workstationIpAddress, Guid cameraGUID, int tileNumber, DateTime startTime);

        public event EventRequestCameraCommandPlayBackComing OnCameraCommandPlayBackComing;
        #endregion


        public bool RequestCameraCommandPlayBack(string workstationIpAddress, Guid cameraGUID, int tileNumber, DateTime startTime)
        {
            if (OnCameraCommandPlayBackComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandPlayBackComing.BeginInvoke(workstationIpAddress, cameraGUID, tileNumber, startTime, null, null);
                    try
                    {
                        OnCameraCommandPlayBackComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandStartWipe
        #region Event

        public delegate void EventRequestCameraCommandStartWipeComing(Guid cameraGUID);

        public event EventRequestCameraCommandStartWipeComing OnCameraCommandStartWipeComing;
        #endregion
        public bool RequestCameraCommandStartWipe(Guid cameraGUID)
        {
            if (OnCameraCommandStartWipeComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandStartWipeComing.BeginInvoke(cameraGUID, null, null);
                    try
                    {
                        OnCameraCommandStartWipeComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandStopWipe
        #region Event

        public delegate void EventRequestCameraCommandStopWipeComing(Guid cameraGUID);

        public event EventRequestCameraCommandStopWipeComing OnCameraCommandStopWipeComing;
        #endregion
        public bool RequestCameraCommandStopWipe(Guid cameraGUID)
        {
            if (OnCameraCommandStopWipeComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandStopWipeComing.BeginInvoke(cameraGUID, null, null);
                    try
                    {
                        OnCameraCommandStopWipeComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandIrisUp
        #region Event

        public delegate void EventRequestCameraCommandIrisUpComing(Guid cameraGUID);

        public event EventRequestCameraCommandIrisUpComing OnCameraCommandIrisUpComing;

        #endregion

        public bool RequestCameraCommandIrisUp(Guid cameraGUID)
        {
            if (OnCameraCommandIrisUpComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandIrisUpComing.BeginInvoke(cameraGUID, null, null);
                    try
                    {
                        OnCameraCommandIrisUpComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandIrisDown
        #region Event

        public delegate void EventRequestCameraCommandIrisDownComing(Guid cameraGUID);

        public event EventRequestCameraCommandIrisDownComing OnCameraCommandIrisDownComing;
        #endregion       

        public bool RequestCameraCommandIrisDown(Guid cameraGUID)
        {
            if (OnCameraCommandIrisDownComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandIrisDownComing.BeginInvoke(cameraGUID, null, null);
                    try
                    {
                        OnCameraCommandIrisDownComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandIrisReset
        #region Event

        public delegate void EventRequestCameraCommandIrisResetComing(Guid cameraGUID);

        public event EventRequestCameraCommandIrisResetComing OnCameraCommandIrisResetComing;
        #endregion



        public bool RequestCameraCommandIrisReset(Guid cameraGUID)
        {
            if (OnCameraCommandIrisResetComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandIrisResetComing.BeginInvoke(cameraGUID, null, null);
                    try
                    {
                        OnCameraCommandIrisResetComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandFocusUp
        #region Event

        public delegate void EventRequestCameraCommandFocusUpComing(Guid cameraGUID);

        public event EventRequestCameraCommandFocusUpComing OnCameraCommandFocusUpComing;
        #endregion

        public bool RequestCameraCommandFocusUp(Guid cameraGUID)
        {
            if (OnCameraCommandFocusUpComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandFocusUpComing.BeginInvoke(cameraGUID, null, null);
                    try
                    {
                        OnCameraCommandFocusUpComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestCameraCommandFocusDown
        #region Event

        public delegate void EventRequestCameraCommandFocusDownComing(Guid cameraGUID);

        public event EventRequestCameraCommandFocusDownComing OnCameraCommandFocusDownComing;
        #endregion

        public bool RequestCameraCommandFocusDown(Guid cameraGUID)
        {
            if (OnCameraCommandFocusDownComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandFocusDownComing.BeginInvoke(cameraGUID, null, null);
                    try
                    {
                        OnCameraCommandFocusDownComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }


        #endregion

        #region RequestCameraCommandFocusAuto
        #region Event

        public delegate void EventRequestCameraCommandFocusAutoComing(Guid cameraGUID);

        public event EventRequestCameraCommandFocusAutoComing OnCameraCommandFocusAutoComing;
        #endregion

        public bool RequestCameraCommandFocusAuto(Guid cameraGUID)
        {
            if (OnCameraCommandFocusAutoComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnCameraCommandFocusAutoComing.BeginInvoke(cameraGUID, null, null);
                    try
                    {
                        OnCameraCommandFocusAutoComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }


        #endregion

        #region SendHitAck
        #region Event

        public delegate void EventSendHitAckComing(int alarmInstanceID);

        public event EventSendHitAckComing OnSendHitAckComing;
        #endregion

        #region SendMail
        #region Event
        public delegate void EventSendMailComing(string to, string subject, string body, string attachmentname, byte[] attachmentStream);
        public event EventSendMailComing OnSendMailEventComing;
        #endregion

        #endregion

        /// <summary>
        /// Forwards the alarm instance id to the subscribed handler. It returns true once the
        /// handler has been run, whatever its outcome.
        /// </summary>
        public bool SendHitAck(int alarmInstanceID)
        {
            if (OnSendHitAckComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnSendHitAckComing.BeginInvoke(alarmInstanceID, null, null);
                    try
                    {
                        OnSendHitAckComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region SendMail
        /// <summary>
        /// The attachment bytes and all address and text fields are forwarded to the handler
        /// unchanged. No validation is done here, and the true result does not confirm that a mail
        /// was sent.
        /// </summary>
        public bool SendMail(string to, string subject, string body, string attachmentname, byte[] attachmentStream)
        {
            if (OnSendMailEventComing != null)
            {
                try
                {
                    IAsyncResult asyncResult = OnSendMailEventComing.BeginInvoke(to, subject, body, attachmentname, attachmentStream, null, null);
                    try
                    {
                        OnSendMailEventComing.EndInvoke(asyncResult);
                    }
                    catch { }
                    asyncResult = null;

                    return true;
                }
                catch (Exception ex)
                {
                }
            }
            return false;
        }
        #endregion

        #region RequestControllerStatus

        #region Event
        public delegate void EventRequestControllerStatus(Guid controllerGUID);
        public event EventRequestControllerStatus OnRequestControllerStatus;
        #endregion

        /// <summary>
        /// Unlike the other methods, this one copes with several subscribers by choosing how to
        /// invoke them from the subscriber count.
        /// </summary>
        public bool RequestControllerStatus(Guid controllerGUID)
        {
            if (OnRequestControllerStatus != null)
            {
                try
                {
                    // BeginInvoke on a delegate is only supported when it has a single target.
                    // With two or more subscribers, each one is called in turn on this thread
                    // instead.
                    if (OnRequestControllerStatus.GetInvocationList().Length > 1)
                    {
                        foreach (Delegate fc in OnRequestControllerStatus.GetInvocationList())
                        {
                            // An exception from any one subscriber here escapes the loop, skips
                            // the remaining subscribers, and is caught below, giving false.
                            fc.DynamicInvoke(controllerGUID);
                        }
                    }
                    else
                    {
                        // With exactly one subscriber, the same start-and-wait pattern is used as
                        // elsewhere, and handler exceptions are swallowed.
                        IAsyncResult asyncResult = OnRequestControllerStatus.BeginInvoke(controllerGUID, null, null);
                        try
                        {
                            OnRequestControllerStatus.EndInvoke(asyncResult);
                        }
                        catch { }
                        asyncResult = null;
                    }
                    // Reached after every subscriber has run in the multi-subscriber path, or
                    // after the single one has been waited on.
                    return true;
                }
                catch { }
            }
            return false;
        }
        #endregion

    }

    #endregion
}
