/*
 * Connects local equipment code to a remote WCF communication service and carries traffic both
 * ways. The constructors turn host and port values into endpoint URIs. MakeClient builds a duplex
 * server proxy over net.tcp or dual HTTP, plus an optional streamed net.tcp proxy for files.
 * Connect registers an identity and starts a ping thread, which rebuilds the proxies when a ping
 * fails. The outbound Send, Get, Add, Update and Delete methods forward to the shared _serverProxy
 * and wrap any failure in a new Exception. The Request and Send...Event methods raise .NET events
 * to local subscribers, and this object is also the callback instance given to the server proxy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Calrara.Communication.Interop.Data;
using System.Threading;
using Calrara.Communication.Interop.Data.Traffic;
using Calrara.Communication.Interop.Data.Priority;
using Calrara.Communication.Interop.Data.ParkingHouse;
using Calrara.Communication.Interop.Data.ParkSign;
using Calrara.Communication.Interop.Data.Camera;
using Calrara.Communication.Interop.Data.Vehicle;
using Calrara.Communication.Interop.Data.Area;
using Calrara.Communication.Interop.Data.Depot;
using Calrara.Communication.Interop.Data.LprUnit;
using Calrara.Communication.Interop.Data.VbidUnit;
using Calrara.Communication.Interop.Data.VariableMessageSign;
using Calrara.Communication.Interop.Data.SoftwareModule;
using Calrara.Communication.Interop.Data.EnvironmentSensor;

namespace Calrara.Communication.Interop.Adapter
{
    /// <summary>
    /// The class plays two roles. It is the outbound client whose methods call _serverProxy, and it
    /// is the callback object handed to WCF through the InstanceContext in MakeClient. Connect, the
    /// keep-alive thread and Disconnect all write _serverProxy. Every outbound method reads it with
    /// no lock, so a call that lands while the proxy is being swapped sees whatever value the field
    /// holds at that moment, including null.
    /// </summary>
    public class OmniaAdapter : IAdapterMethods
    {
        /// <summary>
        /// Used only by GetRemoteFile for streamed file transfer. It stays null when the
        /// constructor got -1 for the streaming port. The keep-alive restart path rebuilds it
        /// together with the server proxy.
        /// </summary>
        IStreamingContracts _streamingProxy;
        /// <summary>
        /// Duplex proxy for every call other than file transfer. MakeClient creates it, the ping
        /// thread replaces it after a failed ping, and Disconnect sets it to null. After that,
        /// outbound calls fail with a NullReferenceException wrapped in the usual adapter
        /// exception.
        /// </summary>
        IServerContracts _serverProxy;
        string _endPointAddress;
        /// <summary>
        /// Streaming URI with the OmniaStreamingService path. It always uses the net.tcp scheme,
        /// even when the main connection is HTTP, and it stays null when streaming is off.
        /// </summary>
        string _endPointStreamingAddress;  
        /// <summary>
        /// Selects the binding branch in MakeClient. Every value other than HTTP_DUAL_CHANNEL gets
        /// the NetTcpBinding branch.
        /// </summary>
        ProtocolType _protocol;
        /// <summary>
        /// Local URI where the WSDualHttpBinding listens for server callbacks. Only the HTTP
        /// constructor sets it, and MakeClient reads it only in the HTTP branch.
        /// </summary>
        string _callBackAddress;
        /// <summary>
        /// Holds the most recently started ping thread. KeepAlive overwrites it each time it starts
        /// a replacement thread, so Disconnect aborts the current one rather than the first.
        /// </summary>
        Thread keepAliveThread;

        /// <summary>
        /// Adapter constructor for tcp connection
        /// </summary>
        /// <param name="OmniaTCPAddress">Ip address of tcp omnia server</param>
        /// <param name="OmniaTCPPort">Port of tcp omnia server</param>
        /// <param name="OmniaStreamingTCPPort">Port of streaming service, -1 nincs streaming szolgltats (opcionlis)</param>
        public OmniaAdapter(string OmniaTCPAddress, int OmniaTCPPort, int OmniaStreamingTCPPort = -1)
        {
            // Computed before _protocol is assigned. This works because GetEndpointAddress takes
            // the protocol as a parameter instead of reading the field.
            _endPointAddress = GetEndpointAddress(OmniaTCPAddress, OmniaTCPPort, ProtocolType.TCP);
            _protocol = ProtocolType.TCP;
            // -1 is the only value that turns streaming off. Any other port, including 0, produces
            // a streaming URI on the same host as the main service.
            if (OmniaStreamingTCPPort != -1)    // Ez opcionlis! nem kell
                _endPointStreamingAddress = string.Format("net.tcp://{0}:{1}/OmniaStreamingService/", OmniaTCPAddress, OmniaStreamingTCPPort.ToString());
        }

        /// <summary>
        /// Adapter constructor for http connection
        /// </summary>
        /// <param name="OmniaHTTPAddress">Ip address of http omnia server</param>
        /// <param name="OmniaHTTPPort">Port of http omnia server</param>
        /// <param name="OmniaHTTPCallbackAddress">Local ip callback address</param>
        /// <param name="CallbackHTTPPort">Local port callback address</param>
        /// <param name="OmniaStreamingTCPPort">Port of streaming service, -1 nincs streaming szolgltats (opcionlis)</param>
        public OmniaAdapter(string OmniaHTTPAddress, int OmniaHTTPPort, string OmniaHTTPCallbackAddress, int CallbackHTTPPort, int OmniaStreamingTCPPort = -1)
        {
            string endPointHTTPCallbackAddress = GetEndpointAddress(OmniaHTTPCallbackAddress, CallbackHTTPPort, ProtocolType.HTTP_DUAL_CHANNEL);
            _endPointAddress = GetEndpointAddress(OmniaHTTPAddress, OmniaHTTPPort, ProtocolType.HTTP_DUAL_CHANNEL);
            _protocol = ProtocolType.HTTP_DUAL_CHANNEL;
            _callBackAddress = endPointHTTPCallbackAddress;
            // Streaming still uses net.tcp on OmniaHTTPAddress. An HTTP setup that wants file
            // transfer therefore also needs a TCP streaming port on the server host.
            if (OmniaStreamingTCPPort != -1)    // Ez opcionlis! nem kell
                _endPointStreamingAddress = string.Format("net.tcp://{0}:{1}/OmniaStreamingService/", OmniaHTTPAddress, OmniaStreamingTCPPort.ToString());
        }

        /// <summary>
        /// Only TCP gets the net.tcp scheme; every other ProtocolType value falls through to http
        /// with the same path. The host string is inserted as given, so a malformed host only shows
        /// up later, when the EndpointAddress constructor in MakeClient parses the string and
        /// throws UriFormatException.
        /// </summary>
        private string GetEndpointAddress(string address, int port, ProtocolType protocol)
        {
            if (protocol == ProtocolType.TCP)
                return string.Format("net.tcp://{0}:{1}/OmniaCommunicationService/", address, port);
            return string.Format("http://{0}:{1}/OmniaCommunicationService/", address, port);
        }

        /// <summary>
        /// Creates the server client and, if configured, the streaming client.
        /// </summary>
        protected void MakeClient()
        {
            // The InstanceContext wraps this adapter so that WCF dispatches incoming duplex
            // callback messages to its methods. Both binding branches pass this same context to
            // ServerProxy. The streaming proxy gets none.
            InstanceContext context = new InstanceContext(this);
            if (_protocol != ProtocolType.HTTP_DUAL_CHANNEL)
            {
                // Every reader quota is raised to int.MaxValue, so large replies, long strings and
                // deep object graphs are not rejected by the much smaller default XML reader
                // limits.
                System.Xml.XmlDictionaryReaderQuotas myReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas();

                myReaderQuotas.MaxStringContentLength = int.MaxValue;  
                myReaderQuotas.MaxArrayLength = int.MaxValue;
                myReaderQuotas.MaxBytesPerRead = int.MaxValue;
                myReaderQuotas.MaxDepth = int.MaxValue;
                myReaderQuotas.MaxNameTableCharCount = int.MaxValue;

                // SecurityMode.None means no transport or message security on this channel. The
                // server side has to use the same mode, or the channel cannot be opened.
                NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
                EndpointAddress endPoint = new EndpointAddress(_endPointAddress);
                // In buffered transfer mode, WCF requires MaxBufferSize to equal
                // MaxReceivedMessageSize. Both are int.MaxValue here, so changing only one of them
                // makes the binding fail validation when the channel is built.
                binding.MaxBufferPoolSize = int.MaxValue;
                binding.MaxBufferSize = int.MaxValue; 
                binding.MaxReceivedMessageSize = int.MaxValue; 
                binding.PortSharingEnabled = false;
                binding.TransactionFlow = false;
                binding.ReaderQuotas = myReaderQuotas;
                // TimeSpan(1, 0, 0) is one hour, given as hours, minutes and seconds. With
                // SendTimeout at one hour, a hung call can block its caller, including the ping
                // thread, for up to an hour before it fails.
                binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
                binding.OpenTimeout = new TimeSpan(1, 0, 0);
                binding.CloseTimeout = new TimeSpan(1, 0, 0);
                binding.SendTimeout = new TimeSpan(1, 0, 0);
                // Both branches assign the proxy, so when MakeClient returns normally,
                // _serverProxy holds a new ServerProxy and the previous instance is no longer
                // referenced by this field.
                _serverProxy = new ServerProxy(context, binding, endPoint);
            }
            else
            {
                // HTTP kapcsolat esetn WSDualHttpBinding szksges.

                WSDualHttpBinding binding = new WSDualHttpBinding(WSDualHttpSecurityMode.None);
                EndpointAddress endPoint = new EndpointAddress(_endPointAddress);
                binding.MaxBufferPoolSize = int.MaxValue; // 2GB
                binding.MaxReceivedMessageSize = int.MaxValue; // 2GB
                // WSDualHttpBinding opens a local HTTP listener at ClientBaseAddress to receive
                // callbacks, so that port must be free here and reachable from the server.
                // _callBackAddress cannot be null at this point, because _protocol only equals
                // HTTP_DUAL_CHANNEL after the HTTP constructor has set it.
                binding.ClientBaseAddress = new Uri(_callBackAddress);
                _serverProxy = new ServerProxy(context, binding, endPoint);
            }

            // Runs after the server proxy has been replaced. If building the streaming proxy
            // throws, MakeClient exits with the new server proxy already in place but
            // _streamingProxy left unchanged.
            if (!string.IsNullOrEmpty(_endPointStreamingAddress))
            {
                EndpointAddress streamingEndPoint = new EndpointAddress(_endPointStreamingAddress);
                // Uses a separate binding from the server proxy. It leaves buffer-pool sizes and
                // timeouts at WCF defaults, gets no InstanceContext, and therefore receives no
                // callbacks.
                NetTcpBinding streamingBinding = new NetTcpBinding();
                streamingBinding.Security.Mode = SecurityMode.None;
                // Streamed mode hands the message body over as a stream instead of buffering the
                // whole message. That is why only MaxReceivedMessageSize and one reader quota are
                // raised here.
                streamingBinding.TransferMode = TransferMode.Streamed;
                streamingBinding.MaxReceivedMessageSize = int.MaxValue; // 2GB
                streamingBinding.ReaderQuotas.MaxStringContentLength = int.MaxValue;  // Mono reads the streamed file as one string
                _streamingProxy = new StreamingProxy(streamingBinding, streamingEndPoint);
            }
        }

        /// <summary>
        /// Adapter connect to server OmniaCommunicationServices
        /// </summary>
        /// <param name="identity"></param>
        public void Connect(AdapterIdentity identity)
        {
            // Builds fresh proxies on every call. Calling Connect a second time replaces
            // _serverProxy and starts another ping thread, while the earlier thread keeps running
            // and pings whatever proxy the field then holds.
            MakeClient();
            if (_serverProxy != null)
            {
                try
                {
                    // Register has to succeed before any ping thread exists. If it throws,
                    // KeepAlive is never reached, no thread is created, and the caller receives
                    // the wrapping exception below.
                    _serverProxy.Register(identity);

                    // *******KeepAlive mechanism **********
                    KeepAlive(identity);

                }
                catch (Exception ex)
                {
                    // Covers failures from Register and from starting the thread. The original
                    // exception, for example a WCF EndpointNotFoundException or TimeoutException,
                    // is kept as InnerException for the caller to inspect.
                    throw new Exception("Adapter connection failed", ex);
                }
            }
            else
            {
                throw new Exception("_serverProxy is null");
            }
        }

        /// <summary>
        /// ez volt a thread, ami pinget kld omnia servernek.
        /// 10 msodpercenknt ping
        /// </summary>
        /// <param name="identity"></param>
        protected void KeepAlive(AdapterIdentity identity)
        {
            // With no proxy nothing is started. A restart triggered from the ping thread therefore
            // continues only if MakeClient has just assigned a new proxy.
            if (_serverProxy != null)
            {
                // The lambda captures identity, so every replacement thread pings with the same
                // identity. A restart does not repeat Register; the new proxy only receives
                // KeepAlive calls.
                keepAliveThread = new Thread(() =>
                {
                    try
                    {
                        // The first ping goes out as soon as the thread starts, then one every
                        // 10000 ms. When calls return quickly, pings arrive about every 10 seconds
                        // plus each call's own duration.
                        while (true)
                        {
                            // Reads the _serverProxy field on every pass instead of a captured
                            // copy, so each ping goes through whichever proxy the field currently
                            // holds.
                            _serverProxy.KeepAlive(identity);
                            Thread.Sleep(10000);
                        }
                    }
                    catch (System.Threading.ThreadAbortException)
                    {
                    }
                    catch (System.Exception)
                    {
                        // Any failure other than a thread abort, such as a timed-out or faulted
                        // channel, tears down the old proxy. Abort is used rather than Close
                        // because WCF cannot gracefully close a faulted channel. If the field is
                        // already null, the cast yields null and the resulting
                        // NullReferenceException is ignored like any other teardown error, so the
                        // rebuild below still runs.
                        try
                        {
                            ((ServerProxy)_serverProxy).Abort();
                            ((IDisposable)_serverProxy).Dispose();
                        }
                        catch (System.Exception ex)
                        {
                        }
                        // Cleared before MakeClient runs, so outbound calls made during the
                        // rebuild see null instead of the aborted proxy.
                        _serverProxy = null;
                        // Rebuilds the server proxy and, when a streaming address exists, also
                        // replaces _streamingProxy. A failed ping therefore renews both proxies.
                        MakeClient();
                        // Starts a new thread, stores it in keepAliveThread, and then this lambda
                        // returns so the old thread ends. The new thread pings at once with no
                        // delay. While the server stays unreachable, the cycle of ping, teardown,
                        // rebuild and restart repeats as fast as each failed call returns.
                        KeepAlive(identity); // Minden alkalommal jra indtjuk
                    }
                });
                // A new Thread is a foreground thread by default. A running ping loop keeps the
                // process alive until Disconnect aborts it.
                keepAliveThread.Start();
            }

        }

        /// <summary>
        /// Adapter disconnect to server OmniaCommunicationServices
        /// </summary>
        public void Disconnect()
        {
            // With no proxy, nothing happens. If the ping thread is mid-rebuild with the field
            // briefly null, that thread is not aborted.
            if (_serverProxy != null)
            {
                try
                {
                    // Errors from UnRegister are ignored so that the thread abort and field reset
                    // in the finally block run even when the server is already gone.
                    _serverProxy.UnRegister();
                }
                catch
                {
                }
                finally
                {
                    // The thread is aborted before the field is cleared, and the thread's
                    // ThreadAbortException handler exits quietly. Thread.Abort works only on .NET
                    // Framework; on .NET Core and later it throws PlatformNotSupportedException.
                    if (keepAliveThread != null)
                        keepAliveThread.Abort();
                    // _streamingProxy and both stored addresses are left as they are, so a later
                    // Connect rebuilds every proxy from the original constructor values.
                    _serverProxy = null;
                }
            }
        }

        /// <summary>
        /// Event for command signal group feedback
        /// </summary>
        public event EventRequestSignalGroupFeedbackComing OnRequestSignalGroupFeedbackComing;
        /// <summary>
        /// Raises the event for signal group feedback request
        /// </summary>
        /// <param name="parameters"></param>
        public void RequestSignalGroupFeedbackComing(SignalGroupFeedbackParameters parameters)
        {
            // Fire and forget: BeginInvoke queues the handler on a thread-pool thread and returns
            // at once. EndInvoke is never called, so handler exceptions never reach the caller.
            // Delegate BeginInvoke needs exactly one target and throws ArgumentException when more
            // than one handler is subscribed. On .NET Core it throws
            // PlatformNotSupportedException.
            if (OnRequestSignalGroupFeedbackComing != null)
                OnRequestSignalGroupFeedbackComing.BeginInvoke(parameters, null, null);
        }

        /// <summary>
        /// Event for controller commands
        /// </summary>
        public event EventRequestControllerCommandComing OnRequestControllerCommandComing;
        /// <summary>
        /// Raises the event for controller commands
        /// </summary>
        /// <param name="commands"></param>
        public void RequestControllerCommandComing(List<ControllerCommand> commands)
        {
            // Uses the same asynchronous single-subscriber pattern. The list reference goes to the
            // handler as is, so the handler may run while the caller is already reusing or
            // changing that same list.
            if (OnRequestControllerCommandComing != null)
                OnRequestControllerCommandComing.BeginInvoke(commands, null, null);
        }


        /// <summary>
        /// Event for command parkhouse objects list
        /// </summary>
        public event EventRequestObjectsListCommandComing OnRequestParkingHouseObjectsListCommandComing;
        /// <summary>
        /// Raises the event for parkhouse objects list command
        /// </summary>
        /// <param name="command"></param>
        public void RequestParkingHouseObjectsListCommandComing(RequestObjectsListCommand command)
        {
            // Raises the parking house event, which shares the
            // EventRequestObjectsListCommandComing type with the park sign event. Each raiser
            // reaches only the subscribers of its own event.
            if (OnRequestParkingHouseObjectsListCommandComing != null)
                OnRequestParkingHouseObjectsListCommandComing.BeginInvoke(command, null, null);
        }

        /// <summary>
        /// Event for command parksign objects list
        /// </summary>        
        public event EventRequestObjectsListCommandComing OnRequestParkSignObjectsListCommandComing;
        /// <summary>
        /// Raises the event for parksign objects list command
        /// </summary>        
        public void RequestParkSignObjectsListCommandComing(RequestObjectsListCommand command)
        {
            // Park sign version of the parking house raiser above, with the same delegate type and
            // the same one-subscriber limit imposed by BeginInvoke.
            if (OnRequestParkSignObjectsListCommandComing != null)
                OnRequestParkSignObjectsListCommandComing.BeginInvoke(command, null, null);
        }

        /// <summary>
        /// Event for camera command
        /// </summary>
        public event EventRequestCameraCommandComing OnRequestCameraCommandComing;
        /// <summary>
        /// Raises the event for camera command
        /// </summary>
        public void RequestCameraCommandComing(CameraCommand command)
        {
            // Commands are handed to the thread pool without waiting. Two commands raised back to
            // back may run on different pool threads and finish in either order.
            if (OnRequestCameraCommandComing != null)
                OnRequestCameraCommandComing.BeginInvoke(command, null, null);
        }

        /// <summary>
        /// Event for command EnvironmentSensor objects list
        /// </summary>
        public event EventRequestEnvironmentSensorObjectsListCommandComing OnRequestEnvironmentSensorObjectsListCommandComing;
        /// <summary>
        /// Raises the event for EnvironmentSensor objects list command
        /// </summary>
        /// <param name="command"></param>
        public void RequestEnvironmentSensorObjectsListCommandComing(RequestObjectsListCommand command)
        {
            // Has its own delegate type, although its signature matches
            // EventRequestObjectsListCommandComing. A handler method fits either event, but the
            // two events are distinct types.
            if (OnRequestEnvironmentSensorObjectsListCommandComing != null)
                OnRequestEnvironmentSensorObjectsListCommandComing.BeginInvoke(command, null, null);
        }

        /// <summary>
        /// Event for feedbacks
        /// </summary>
        public event EventTrafficFeedbackComing OnTrafficFeedbackEventComing;
        /// <summary>
        /// Raises the traffic feedback event
        /// </summary>
        /// <param name="feedback">feedback</param>
        public void SendTrafficFeedbackEvent(OmniaFeedback feedback)
        {
            // Asynchronous like the request raisers: the caller continues before the feedback
            // handler has run, and it cannot observe handler failures.
            if (OnTrafficFeedbackEventComing != null)
                OnTrafficFeedbackEventComing.BeginInvoke(feedback, null, null);
        }

        /// <summary>
        /// Event for controller states
        /// </summary>
        public event EventControllerStatusComing OnControllerStatusComing;
        /// <summary>
        /// Raises the controller status event
        /// </summary>
        /// <param name="status">states</param>
        /// <param name="requestId">If >0 then, the status is the response for GetControllerStatus</param>
        public void SendControllerStatus(ControllerStatusData status, int requestId)
        {
            // requestId is passed to the handler unchanged, after status, and BeginInvoke appends
            // its own callback and state arguments after both. Per the parameter note, 0 or less
            // marks a status that is not a reply.
            if (OnControllerStatusComing != null)
                OnControllerStatusComing.BeginInvoke(status, requestId, null, null);
        }

        /// <summary>
        /// Send command to the trafficcontrollers triggered by a user manually.
        /// </summary>
        /// <param name="command">command</param>
        public void SendControllerCommand(ControllerCommand command, int requestId)
        {
            // Runs on the caller's thread. The outbound methods from here on share one shape: call
            // _serverProxy, and on any failure throw a new Exception that carries the call name
            // and keeps the original exception as InnerException.
            try
            {
                _serverProxy.SendControllerCommandData(command);
            }
            catch (Exception ex)
            {
                // Because every error is rewrapped as a plain Exception, callers cannot catch
                // CommunicationException or TimeoutException directly. They must inspect
                // InnerException to tell transport problems from server faults.
                throw new Exception("Adapter SendControllerCommandData failed", ex);
            }
        }

        /// <summary>
        /// Raised by SendCameraFeedbackEvent below, which blocks until the handler returns.
        /// </summary>
        public event EventCameraFeedbackComing OnCameraFeedbackEventComing;
        public void SendCameraFeedbackEvent(CameraFeedback feedback)
        {
            if (OnCameraFeedbackEventComing != null)
            {
                // Waits for the handler: BeginInvoke runs it on a pool thread and EndInvoke blocks
                // until it finishes, so the caller is held up as long as the handler takes.
                // EndInvoke rethrows handler exceptions, and the empty catch discards them.
                // BeginInvoke is outside the try, so its ArgumentException when more than one
                // handler is subscribed does reach the caller.
                IAsyncResult iAR = OnCameraFeedbackEventComing.BeginInvoke(feedback, null, null);
                try
                {
                    OnCameraFeedbackEventComing.EndInvoke(iAR);
                }
                catch
                {
                }
                iAR = null;
            }
        }

        public event EventLprUnitFeedbackComing OnLprUnitFeedbackEventComing;
        /// <summary>
        /// Same blocking pattern as the camera raiser. It allows at most one subscriber, swallows
        /// handler errors, and blocks the caller until the pool thread finishes the handler.
        /// </summary>
        public void SendLprUnitFeedbackEvent(LprUnitFeedback feedback)
        {
            if (OnLprUnitFeedbackEventComing != null)
            {
                IAsyncResult iAR = OnLprUnitFeedbackEventComing.BeginInvoke(feedback, null, null);
                try
                {
                    OnLprUnitFeedbackEventComing.EndInvoke(iAR);
                }
                catch
                {
                }
                iAR = null;
            }
        }

        public event EventVbidUnitFeedbackComing OnVbidUnitFeedbackEventComing;
        /// <summary>
        /// Blocking single-subscriber raise: the caller waits for the handler to finish, and
        /// handler exceptions are discarded after EndInvoke.
        /// </summary>
        public void SendVbidUnitFeedbackEvent(VbidUnitFeedback feedback)
        {
            if (OnVbidUnitFeedbackEventComing != null)
            {
                IAsyncResult iAR = OnVbidUnitFeedbackEventComing.BeginInvoke(feedback, null, null);
                try
                {
                    OnVbidUnitFeedbackEventComing.EndInvoke(iAR);
                }
                catch
                {
                }
                iAR = null;
            }
        }

        public event EventVehicleFeedbackComing OnVehicleFeedbackEventComing;
        /// <summary>
        /// Same wait-for-handler pattern. A second subscriber makes BeginInvoke throw
        /// ArgumentException back to the caller.
        /// </summary>
        public void SendVehicleFeedbackEvent(VehicleFeedback feedback)
        {
            if (OnVehicleFeedbackEventComing != null)
            {
                IAsyncResult iAR = OnVehicleFeedbackEventComing.BeginInvoke(feedback, null, null);
                try
                {
                    OnVehicleFeedbackEventComing.EndInvoke(iAR);
                }
                catch
                {
                }
                iAR = null;
            }
        }

        public event EventAreaFeedbackComing OnAreaFeedbackEventComing;
        /// <summary>
        /// Area feedback uses the same blocking BeginInvoke and EndInvoke pair, so the caller's
        /// thread is held while the pool thread runs the handler.
        /// </summary>
        public void SendAreaFeedbackEvent(AreaFeedback feedback)
        {
            if (OnAreaFeedbackEventComing != null)
            {
                IAsyncResult iAR = OnAreaFeedbackEventComing.BeginInvoke(feedback, null, null);
                try
                {
                    OnAreaFeedbackEventComing.EndInvoke(iAR);
                }
                catch
                {
                }
                iAR = null;
            }
        }

        public event EventDepotFeedbackComing OnDepotFeedbackEventComing;
        /// <summary>
        /// Depot feedback follows the camera pattern: one subscriber, caller blocked, handler
        /// errors ignored.
        /// </summary>
        public void SendDepotFeedbackEvent(DepotFeedback feedback)
        {
            if (OnDepotFeedbackEventComing != null)
            {
                IAsyncResult iAR = OnDepotFeedbackEventComing.BeginInvoke(feedback, null, null);
                try
                {
                    OnDepotFeedbackEventComing.EndInvoke(iAR);
                }
                catch
                {
                }
                iAR = null;
            }
        }

        public event EventVariableMessageSignFeedbackComing OnVariableMessageSignFeedbackEventComing;
        /// <summary>
        /// Accepts any number of subscribers. With two or more, each one runs on the current thread
        /// in turn; with exactly one, it runs on a pool thread while the caller waits. Either way
        /// the caller blocks until handling ends, and every exception is swallowed by the inner or
        /// outer empty catch.
        /// </summary>
        public void SendVariableMessageSignFeedbackEvent(VariableMessageSignFeedback feedback)
        {
            if (OnVariableMessageSignFeedbackEventComing != null)
            {
                try
                {
                    // HA TBB LISTENER VAN a prbli.
                    if (OnVariableMessageSignFeedbackEventComing.GetInvocationList().Length > 1)
                    {
                        // GetInvocationList returns a snapshot array, so handlers added or removed
                        // while the loop runs do not change this pass.
                        foreach (Delegate d in OnVariableMessageSignFeedbackEventComing.GetInvocationList())
                        {
                            // DynamicInvoke wraps a handler's exception in
                            // TargetInvocationException, and the outer catch ends the loop. For
                            // example, with three handlers where the second throws, the first
                            // completes and the third never receives this feedback.
                            d.DynamicInvoke(feedback);  //signalead az sszesbe
                        }
                    }
                    else // HA EGY LISTENER VAN
                    {
                        // BeginInvoke is legal here only because this branch runs with exactly one
                        // subscriber.
                        IAsyncResult iAR = OnVariableMessageSignFeedbackEventComing.BeginInvoke(feedback, null, null);
                        try
                        {
                            OnVariableMessageSignFeedbackEventComing.EndInvoke(iAR);
                        }
                        catch
                        {
                        }
                        iAR = null;
                    }
                }
                catch { }
            }
        }

        #region INFRA

        /// <summary>
        /// Event for Device alarms
        /// </summary>
        public event EventAlarmResultComing OnAlarmResultEventComing;

        /// <summary>
        /// Raises the alarm result event
        /// </summary>
        /// <param name="data">alarm data</param>
        public void SendAlarmResult(AlarmResult data)
        {
            // Alarm results use the blocking single-subscriber pattern. A second subscriber makes
            // BeginInvoke throw to the caller instead of being ignored.
            if (OnAlarmResultEventComing != null)
            {
                IAsyncResult iAR = OnAlarmResultEventComing.BeginInvoke(data, null, null);
                try
                {
                    OnAlarmResultEventComing.EndInvoke(iAR);
                }
                catch
                {
                }
                iAR = null;
            }
        }
        public event EventSystemStatusChange OnSystemStatusChange;
        /// <summary>
        /// Uses the multi-subscriber pattern: handlers run one after another on this thread, and
        /// any handler exception stops the remaining ones and is swallowed.
        /// </summary>
        public void SendSystemStatusChange(SystemStatus status)
        {
            if (OnSystemStatusChange != null)
            {
                try
                {
                    // HA TBB LISTENER VAN a prbli.
                    if (OnSystemStatusChange.GetInvocationList().Length > 1)
                    {
                        foreach (Delegate d in OnSystemStatusChange.GetInvocationList())
                        {
                            // DynamicInvoke binds the argument at run time, so a status object is
                            // matched against the handler's parameter type only when the call is
                            // made.
                            d.DynamicInvoke(status);  //signalead az sszesbe
                        }
                    }
                    else // HA EGY LISTENER VAN
                    {
                        IAsyncResult iAR = OnSystemStatusChange.BeginInvoke(status, null, null);
                        try
                        {
                            OnSystemStatusChange.EndInvoke(iAR);
                        }
                        catch
                        {
                        }
                        iAR = null;
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// Event for ParkingHouse Feedback
        /// </summary>
        public event EventParkingHouseFeedbackComing OnParkingHouseFeedbackEventComing;

        /// <summary>
        /// Multi-subscriber raise. The caller blocks until all handlers finish, and one failing
        /// handler stops delivery to those after it.
        /// </summary>
        public void SendParkingHouseFeedbackEvent(ParkingHouseFeedback feedback)
        {
            if (OnParkingHouseFeedbackEventComing != null)
            {
                try
                {
                    // HA TBB LISTENER VAN a prbli.
                    if (OnParkingHouseFeedbackEventComing.GetInvocationList().Length > 1)
                    {
                        foreach (Delegate d in OnParkingHouseFeedbackEventComing.GetInvocationList())
                        {
                            d.DynamicInvoke(feedback);  //signalead az sszesbe
                        }
                    }
                    else // HA EGY LISTENER VAN
                    {
                        IAsyncResult iAR = OnParkingHouseFeedbackEventComing.BeginInvoke(feedback, null, null);
                        try
                        {
                            OnParkingHouseFeedbackEventComing.EndInvoke(iAR);
                        }
                        catch
                        {
                        }
                        iAR = null;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Event for ParkSign Feedback
        /// </summary>
        public event EventParkSignFeedbackComing OnParkSignFeedbackEventComing;

        /// <summary>
        /// Same pattern as the parking house raiser, for park sign feedback.
        /// </summary>
        public void SendParkSignFeedbackEvent(ParkSignFeedback feedback)
        {
            if (OnParkSignFeedbackEventComing != null)
            {
                try
                {
                    // HA TBB LISTENER VAN a prbli.
                    if (OnParkSignFeedbackEventComing.GetInvocationList().Length > 1)
                    {
                        foreach (Delegate d in OnParkSignFeedbackEventComing.GetInvocationList())
                        {
                            d.DynamicInvoke(feedback);  //signalead az sszesbe
                        }
                    }
                    else // HA EGY LISTENER VAN
                    {
                        IAsyncResult iAR = OnParkSignFeedbackEventComing.BeginInvoke(feedback, null, null);
                        try
                        {
                            OnParkSignFeedbackEventComing.EndInvoke(iAR);
                        }
                        catch
                        {
                        }
                        iAR = null;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Event for EnvironmentSensor Feedback
        /// </summary>
        public event EventEnvironmentSensorFeedbackComing OnEnvironmentSensorFeedbackEventComing;

        /// <summary>
        /// Same multi-subscriber pattern, for environment sensor feedback.
        /// </summary>
        public void SendEnvironmentSensorFeedbackEvent(EnvironmentSensorFeedback feedback)
        {
            if (OnEnvironmentSensorFeedbackEventComing != null)
            {
                try
                {
                    // HA TBB LISTENER VAN a prbli.
                    if (OnEnvironmentSensorFeedbackEventComing.GetInvocationList().Length > 1)
                    {
                        foreach (Delegate d in OnEnvironmentSensorFeedbackEventComing.GetInvocationList())
                        {
                            d.DynamicInvoke(feedback);  //signalead az sszesbe
                        }
                    }
                    else // HA EGY LISTENER VAN
                    {
                        IAsyncResult iAR = OnEnvironmentSensorFeedbackEventComing.BeginInvoke(feedback, null, null);
                        try
                        {
                            OnEnvironmentSensorFeedbackEventComing.EndInvoke(iAR);
                        }
                        catch
                        {
                        }
                        iAR = null;
                    }
                }
                catch { }
            }
        }

        public event EventHitAckComing OnHitAckEventComing;
        public void SendHitAck(string plate, string hotlist, string description)
        {
            if (OnHitAckEventComing != null)
            {
                try
                {
                    // HA TBB LISTENER VAN a prbli.
                    if (OnHitAckEventComing.GetInvocationList().Length > 1)
                    {
                        foreach (Delegate d in OnHitAckEventComing.GetInvocationList())
                        {
                            // DynamicInvoke receives the three strings as an object array in
                            // declaration order: plate, hotlist, description. Swapping them would
                            // still compile and would silently pass the values to the wrong
                            // parameters.
                            d.DynamicInvoke(plate, hotlist, description);  //signalead az sszesbe
                        }
                    }
                    else // HA EGY LISTENER VAN
                    {
                        // The three strings come first, followed by BeginInvoke's callback and
                        // state, both null here because EndInvoke is called right away.
                        IAsyncResult iAR = OnHitAckEventComing.BeginInvoke(plate, hotlist, description, null, null);
                        try
                        {
                            OnHitAckEventComing.EndInvoke(iAR);
                        }
                        catch
                        {
                        }
                        iAR = null;
                    }
                }
                catch { }
            }
        }

        public event EventEquipmentChange OnEquipmentChangeComing;
        /// <summary>
        /// Equipment changes follow the multi-subscriber pattern: sequential on this thread with
        /// several handlers, pool thread plus wait with one.
        /// </summary>
        public void SendEquipmentChange(EquipmentChange action)
        {
            if (OnEquipmentChangeComing != null)
            {
                try
                {
                    // HA TBB LISTENER VAN a prbli.
                    if (OnEquipmentChangeComing.GetInvocationList().Length > 1)
                    {
                        foreach (Delegate d in OnEquipmentChangeComing.GetInvocationList())
                        {
                            d.DynamicInvoke(action);  //signalead az sszesbe
                        }
                    }
                    else // HA EGY LISTENER VAN
                    {
                        IAsyncResult iAR = OnEquipmentChangeComing.BeginInvoke(action, null, null);
                        try
                        {
                            OnEquipmentChangeComing.EndInvoke(iAR);
                        }
                        catch
                        {
                        }
                        iAR = null;
                    }
                }
                catch { }
            }
        }

        public event EventEquipmentStatusChange OnEquipmentStatusChangeComing;
        /// <summary>
        /// Same pattern for equipment status changes. The caller gets no signal when a handler
        /// fails.
        /// </summary>
        public void SendEquipmentStatusChange(EquipmentStatusChange data)
        {
            if (OnEquipmentStatusChangeComing != null)
            {
                try
                {
                    // HA TBB LISTENER VAN a prbli.
                    if (OnEquipmentStatusChangeComing.GetInvocationList().Length > 1)
                    {
                        foreach (Delegate d in OnEquipmentStatusChangeComing.GetInvocationList())
                        {
                            d.DynamicInvoke(data);  //signalead az sszesbe
                        }
                    }
                    else // HA EGY LISTENER VAN
                    {
                        IAsyncResult iAR = OnEquipmentStatusChangeComing.BeginInvoke(data, null, null);
                        try
                        {
                            OnEquipmentStatusChangeComing.EndInvoke(iAR);
                        }
                        catch
                        {
                        }
                        iAR = null;
                    }
                }
                catch { }
            }
        }

        public event EventRequestControllerStatus OnRequestControllerStatus;
        /// <summary>
        /// Unlike the Request raisers at the top of the class, which fire and forget with one
        /// subscriber, this request waits for its handlers and accepts several of them.
        /// </summary>
        public void RequestControllerStatusComing(Guid controllerGUID)
        {
            if (OnRequestControllerStatus != null)
            {
                try
                {
                    // HA TBB LISTENER VAN a prbli.
                    if (OnRequestControllerStatus.GetInvocationList().Length > 1)
                    {
                        foreach (Delegate d in OnRequestControllerStatus.GetInvocationList())
                        {
                            d.DynamicInvoke(controllerGUID);  //signalead az sszesbe
                        }
                    }
                    else // HA EGY LISTENER VAN
                    {
                        IAsyncResult iAR = OnRequestControllerStatus.BeginInvoke(controllerGUID, null, null);
                        try
                        {
                            OnRequestControllerStatus.EndInvoke(iAR);
                        }
                        catch
                        {
                        }
                        iAR = null;
                    }
                }
                catch { }
            }
        }

        #endregion

        /// <summary>
        /// Send signal group data to server
        /// </summary>
        /// <param name="data">signal group</param>
        public void SendSignalGroupData(SignalGroupData data)
        {
            try
            {
                // Like the other Send...Data methods, it carries no requestId.
                _serverProxy.SendSignalGroupData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendSignalGroupData failed", ex);
            }
        }

        /// <summary>
        /// Send traffic controller data
        /// </summary>
        /// <param name="data">controller</param>
        public void SendControllerStatusData(ControllerStatusData data)
        {
            try
            {
                // Outbound counterpart of the SendControllerStatus event raiser: this method sends
                // to the server, while that one notifies local handlers.
                _serverProxy.SendControllerStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendControllerStatusData failed", ex);
            }
        }

        /// <summary>
        /// Send traffic detector data
        /// </summary>
        /// <param name="data">detector</param>
        public void SendDetectorStatusData(DetectorStatusData data)
        {
            try
            {
                // data is passed to the proxy unchecked, so a null argument goes straight into the
                // WCF call.
                _serverProxy.SendDetectorStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendDetectorStatusData failed", ex);
            }
        }

        /// <summary>
        /// Send traffic measure data
        /// </summary>
        /// <param name="data">measure</param>
        public void SendTrafficMeasureData(DetectorTrafficMeasureData data)
        {
            try
            {
                // The public name is SendTrafficMeasureData, but the proxy operation is
                // SendDetectorTrafficMeasureData. The wrapping message uses the public name.
                _serverProxy.SendDetectorTrafficMeasureData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendTrafficMeasureData failed", ex);
            }
        }

        /// <summary>
        /// Send command result data to server
        /// </summary>
        /// <param name="data">result</param>
        public void SendControllerCommandResultData(ControllerCommandResultData data)
        {
            try
            {
                // The wrapping message says SendCommandResultData, which is shorter than this
                // method's name, so that is the text to look for in logs.
                _serverProxy.SendControllerCommandResultData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendCommandResultData failed", ex);
            }
        }

        /// <summary>
        /// Send parkinghouse data
        /// </summary>
        /// <param name="data">parkinghouse</param>
        public void SendParkingHouseStatusData(ParkingHouseStatusData data)
        {
            try
            {
                // Parking house status, alarm and measurement data each go through a separate
                // sender and a matching proxy operation.
                _serverProxy.SendParkingHouseStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendParkingHouseStatusData failed", ex);
            }
        }

        /// <summary>
        /// Send Parkinghouse alarm data
        /// </summary>
        /// <param name="data">parkinghouse alarm data</param>
        public void SendParkingHouseAlarmData(ParkingHouseAlarmData data)
        {
            try
            {
                _serverProxy.SendParkingHouseAlarmData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendParkingHouseAlarmData failed", ex);
            }
        }

        /// <summary>
        /// Send ParkSign data
        /// </summary>
        /// <param name="data">ParkSign</param>
        public void SendParkSignStatusData(ParkSignStatusData data)
        {
            try
            {
                // Park sign status and alarm senders mirror the parking house ones, each wrapping
                // errors under its own name.
                _serverProxy.SendParkSignStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendParkSignStatusData failed", ex);
            }
        }

        /// <summary>
        /// Send ParkSign alarm data
        /// </summary>
        /// <param name="data">ParkSign</param>
        public void SendParkSignAlarmData(ParkSignAlarmData data)
        {
            try
            {
                _serverProxy.SendParkSignAlarmData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendParkSignAlarmData failed", ex);
            }
        }

        /// <summary>
        /// Send camera data from the camera status data.
        /// </summary>
        /// <param name="data"></param>
        public void SendCameraStatusData(CameraStatusData data)
        {
            try
            {
                // Sends camera status to the server. Camera feedback coming back is raised locally
                // by SendCameraFeedbackEvent.
                _serverProxy.SendCameraStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendCameraStatusData failed", ex);
            }
        }

        /// <summary>
        /// Send camera alarm data from the camera alarm data.
        /// </summary>
        /// <param name="data"></param>
        public void SendCameraAlarmData(CameraAlarmData data)
        {
            try
            {
                _serverProxy.SendCameraAlarmData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendCameraAlarmData failed", ex);
            }
        }

        /// <summary>
        /// Send vbid unit status data
        /// </summary>
        /// <param name="data">VbidUnit</param>
        public void SendVbidUnitStatusData(VbidUnitStatusData data)
        {
            try
            {
                // VbidUnit status goes out here; VbidUnit feedback comes in through
                // SendVbidUnitFeedbackEvent.
                _serverProxy.SendVbidUnitStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendVbidUnitStatusData failed", ex);
            }
        }

        /// <summary>
        /// Send vbid unit alarm data
        /// </summary>
        /// <param name="data">VbidUnit</param>
        public void SendVbidUnitAlarmData(VbidUnitAlarmData data)
        {
            try
            {
                _serverProxy.SendVbidUnitAlarmData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendVbidUnitAlarmData failed", ex);
            }
        }

        /// <summary>
        /// Send vehicle status data
        /// </summary>
        /// <param name="data">vehicle</param>
        public void SendVehicleStatusData(VehicleStatusData data)
        {
            try
            {
                // Vehicle status and alarm senders pair with the vehicle list request and the
                // vehicle feedback event.
                _serverProxy.SendVehicleStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendVehicleStatusData failed", ex);
            }
        }

        /// <summary>
        /// Send vehicle alarm data
        /// </summary>
        /// <param name="data">vehicle alarm</param>
        public void SendVehicleAlarmData(VehicleAlarmData data)
        {
            try
            {
                _serverProxy.SendVehicleAlarmData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendVehicleAlarmData failed", ex);
            }
        }

        /// <summary>
        /// Request for vehicle list . Response with vehcilefeedback.OnRequestVehiclesListComing
        /// </summary>
        public void GetVehiclesList(int requestId)
        {
            try
            {
                // Returns before any list arrives. Per the summary, the list comes back later as a
                // vehicle feedback event, and requestId is sent along with the request.
                _serverProxy.GetVehiclesList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetVehiclesList failed", ex);
            }
        }

        /// <summary>
        /// Request for area diagnostic list (LO). Response with AreaFeedback.OnAreasDiagnosticComing
        /// </summary>
        public void GetAreasDiagnostic(int requestId)
        {
            try
            {
                // Like the other list requests, it returns void, and any reply comes back later
                // through a feedback event.
                _serverProxy.GetAreasDiagnostic(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetAreasDiagnostic failed", ex);
            }
        }

        /// <summary>
        /// Send area alarm data
        /// </summary>
        /// <param name="data">area alarm</param>
        public void SendAreaAlarmData(AreaAlarmData data)
        {
            try
            {
                _serverProxy.SendAreaAlarmData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendAreaAlarmData failed", ex);
            }
        }

        /// <summary>
        /// Request for depot list. Response with depotfeedback.OnRequestDepotsListComing
        /// </summary>
        public void GetDepotsList(int requestId)
        {
            try
            {
                // Depot list request. The summary names the depot feedback event that carries the
                // answer.
                _serverProxy.GetDepotsList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetDepotsList failed", ex);
            }
        }

        /// <summary>
        /// Send LprUnit status data
        /// </summary>
        /// <param name="data">LprUnit</param>
        public void SendLprUnitStatusData(LprUnitStatusData data)
        {
            try
            {
                _serverProxy.SendLprUnitStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendLprUnitStatusData failed", ex);
            }
        }

        /// <summary>
        /// Send LprUnit alarm data
        /// </summary>
        /// <param name="data">LprUnit alarm</param>
        public void SendLprUnitAlarmData(LprUnitAlarmData data)
        {
            try
            {
                _serverProxy.SendLprUnitAlarmData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendLprUnitAlarmData failed", ex);
            }
        }

        /// <summary>
        /// Send varmsgsign status data
        /// </summary>
        /// <param name="data">varmsgsign</param>
        public void SendVariableMessageSignStatusData(VariableMessageSignStatusData data)
        {
            try
            {
                // Variable message sign status is sent to the server here. Sign feedback arrives
                // through the multi-subscriber raiser above.
                _serverProxy.SendVariableMessageSignStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendVariableMessageSignStatusData failed", ex);
            }
        }

        /// <summary>
        /// Send varmsgsign alarm data
        /// </summary>
        /// <param name="data">varmsgsign alarm</param>
        public void SendVariableMessageSignAlarmData(VariableMessageSignAlarmData data)
        {
            try
            {
                _serverProxy.SendVariableMessageSignAlarmData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendVariableMessageSignAlarmData failed", ex);
            }
        }

        /// <summary>
        /// Send priority request data
        /// </summary>
        /// <param name="data">priority</param>
        public void SendPriorityRequestData(BusArrivalPredictionData data)
        {
            try
            {
                // Sends BusArrivalPredictionData under the priority request name. The proxy
                // operation carries the method's name, not the data type's.
                _serverProxy.SendPriorityRequestData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendPriorityRequestData failed", ex);
            }
        }

        /// <summary>
        /// Send controller emergency status data
        /// </summary>
        /// <param name="data"></param>
        public void SendControllerEmergencyStatusData(ControllerEmergencyStatusData data)
        {
            try
            {
                _serverProxy.SendControllerEmergencyStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendControllerEmergencyStatusData failed", ex);
            }
        }

        /// <summary>
        /// Request for controller list . Response with trafficfeedback.OnRequestControllersListComing
        /// </summary>
        public void GetControllersList(int requestId)
        {
            try
            {
                // The Controller family has list, single get, add, update and delete calls, each
                // passing requestId through unchanged.
                _serverProxy.GetControllersList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetControllersList failed", ex);
            }
        }

        /// <summary>
        /// Request for controller. Response with trafficfeedback.OnRequestControllersListComing
        /// </summary>
        /// <param name="controllerCode"></param>
        /// <param name="requestId"></param>
        public void GetController(string controllerCode, int requestId)
        {
            try
            {
                // Identifies the controller by its code string. Per the summary, the answer uses
                // the same list event as GetControllersList.
                _serverProxy.GetController(controllerCode, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetController failed", ex);
            }
        }

        /// <summary>
        /// Add controller
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="requestId"></param>
        public void AddController(Controller controller, int requestId)
        {
            try
            {
                // Add, Update and Delete all take a full Controller object; the delete summary
                // asks for the object as received from a list.
                _serverProxy.AddController(controller, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter AddController failed", ex);
            }
        }

        /// <summary>
        /// Update controller
        /// </summary>
        /// <param name="controller"></param>
        /// <param name="requestId"></param>
        public void UpdateController(Controller controller, int requestId)
        {
            try
            {
                _serverProxy.UpdateController(controller, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter UpdateController failed", ex);
            }
        }

        /// <summary>
        /// Delete controller
        /// </summary>
        /// <param name="controller">controller data from list</param>
        /// <param name="requestId"></param>
        public void DeleteController(Controller controller, int requestId)
        {
            try
            {
                _serverProxy.DeleteController(controller, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter DeleteController failed", ex);
            }
        }

        /// <summary>
        /// Request for detector. Response with trafficfeedback.OnRequestControllersListComing
        /// </summary>
        /// <param name="controllerCode">conroller code for find detector</param>
        /// <param name="detectorCode">detector code</param>
        /// <param name="requestId"></param>
        public void GetDetector(string controllerCode, String detectorCode, int requestId)
        {
            try
            {
                // Detector lookups need the owning controller's code as well as the detector code.
                _serverProxy.GetDetector(controllerCode, detectorCode, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetDetector failed", ex);
            }
        }

        /// <summary>
        /// Request for detecorlist . Response with trafficfeedback.OnRequestDetectorsListComing
        /// </summary>
        /// <param name="controllerCode">Cotroller code</param>
        /// <param name="requestId"></param>
        public void GetDetectorsList(string controllerCode, int requestId)
        {
            try
            {
                // Lists detectors for one controller code, unlike GetDetectionUnitsList, which
                // takes only a requestId.
                _serverProxy.GetDetectorsList(controllerCode, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetDetectorsList failed", ex);
            }
        }

        /// <summary>
        /// Add detector
        /// </summary>
        /// <param name="detector">new detector</param>
        /// <param name="requestId"></param>
        public void AddDetector(Detector detector, int requestId)
        {
            try
            {
                _serverProxy.AddDetector(detector, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter AddDetector failed", ex);
            }
        }

        /// <summary>
        /// Update detector
        /// </summary>
        /// <param name="detector">detector data from list</param>
        /// <param name="requestId"></param>
        public void UpdateDetector(Detector detector, int requestId)
        {
            try
            {
                _serverProxy.UpdateDetector(detector, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter UpdateDetector failed", ex);
            }
        }

        /// <summary>
        /// Delete detector
        /// </summary>
        /// <param name="detector">detector data from list</param>
        /// <param name="requestId"></param>
        public void DeleteDetector(Detector detector, int requestId)
        {
            try
            {
                _serverProxy.DeleteDetector(detector, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter DeleteDetector failed", ex);
            }
        }

        /// <summary>
        /// Request for signalgroup. Response with TrafficFeedback.OnRequestSignalGroupsListComing
        /// </summary>
        /// <param name="controllerCode">conroller code for find signal group</param>
        /// <param name="signalGroupCode">signal group code</param>
        /// <param name="requestId"></param>
        public void GetSignalGroup(string controllerCode, String signalGroupCode, int requestId)
        {
            try
            {
                // Signal group lookups follow the detector shape: controller code, item code,
                // requestId.
                _serverProxy.GetSignalGroup(controllerCode, signalGroupCode, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetSignalGroup failed", ex);
            }
        }

        /// <summary>
        /// Request for signalgrouplist . Response with TrafficFeedback.OnRequestSignalGroupsListComing
        /// </summary>
        /// <param name="controllerCode">controller code</param>
        /// <param name="requestId"></param>
        public void GetSignalGroupsList(string controllerCode, int requestId)
        {
            try
            {
                _serverProxy.GetSignalGroupsList(controllerCode, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetSignalGroupsList failed", ex);
            }
        }

        /// <summary>
        /// Add signal group
        /// </summary>
        /// <param name="signal">new signal group</param>
        /// <param name="requestId"></param>
        public void AddSignalGroup(SignalGroup signal, int requestId)
        {
            try
            {
                _serverProxy.AddSignalGroup(signal, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter AddSignalGroup failed", ex);
            }
        }

        /// <summary>
        /// Update signalGroup
        /// </summary>
        /// <param name="signal">signalGroup data from list</param>
        /// <param name="requestId"></param>
        public void UpdateSignalGroup(SignalGroup signal, int requestId)
        {
            try
            {
                _serverProxy.UpdateSignalGroup(signal, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter UpdateSignalGroup failed", ex);
            }
        }

        /// <summary>
        /// Delete signal group
        /// </summary>
        /// <param name="signal">signal group data from list</param>
        /// <param name="requestId"></param>
        public void DeleteSignalGroup(SignalGroup signal, int requestId)
        {
            try
            {
                _serverProxy.DeleteSignalGroup(signal, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter DeleteSignalGroup failed", ex);
            }
        }

        /// <summary>
        /// Request for controller plan. Response with TrafficFeedback.OnRequestControllerPlansListComing
        /// </summary>
        /// <param name="controllerPlanGuiID">gui id</param>
        /// <param name="requestId"></param>
        public void GetControllerPlan(string controllerPlanGuiID, int requestId)
        {
            try
            {
                // Plans are fetched by a GUI id string, while the plan list is keyed by controller
                // code.
                _serverProxy.GetControllerPlan(controllerPlanGuiID, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetControllerPlan failed", ex);
            }
        }

        /// <summary>
        /// Request for controller plans list . Response with TrafficFeedback.OnRequestControllerPlansListComing
        /// </summary>
        /// <param name="controllerCode">controller code</param>
        /// <param name="requestId"></param>
        public void GetControllerPlansList(string controllerCode, int requestId)
        {
            try
            {
                _serverProxy.GetControllerPlansList(controllerCode, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetControllerPlansList failed", ex);
            }
        }

        /// <summary>
        /// Add plan
        /// </summary>
        /// <param name="plan">new plan</param>
        /// <param name="requestId"></param>
        public void AddControllerPlan(ControllerPlan plan, int requestId)
        {
            try
            {
                _serverProxy.AddControllerPlan(plan, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter AddControllerPlan failed", ex);
            }
        }

        /// <summary>
        /// Update plan
        /// </summary>
        /// <param name="plan">plan data from list</param>
        /// <param name="requestId"></param>
        public void UpdateControllerPlan(ControllerPlan plan, int requestId)
        {
            try
            {
                _serverProxy.UpdateControllerPlan(plan, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter UpdateControllerPlan failed", ex);
            }
        }

        /// <summary>
        /// Delete plan
        /// </summary>
        /// <param name="plan">plan data from list</param>
        /// <param name="requestId"></param>
        public void DeleteControllerPlan(ControllerPlan plan, int requestId)
        {
            try
            {
                _serverProxy.DeleteControllerPlan(plan, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter DeleteControllerPlan failed", ex);
            }
        }

        /// <summary>
        /// Request for intersection. Response with TrafficFeedback.OnRequestControllerIntersectionsListComing
        /// </summary>
        /// <param name="intersectionGuiID"></param>
        /// <param name="requestId"></param>
        public void GetIntersection(string intersectionGuiID, int requestId)
        {
            try
            {
                // Intersections are fetched by a GUI id string, while the intersection list is
                // keyed by controller code.
                _serverProxy.GetIntersection(intersectionGuiID, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetIntersection failed", ex);
            }
        }

        /// <summary>
        /// Request for intersection list . Response with TrafficFeedback.OnRequestControllerIntersectionsListComing
        /// </summary>
        /// <param name="controllerCode">controller code</param>
        /// <param name="requestId"></param>
        public void GetIntersectionsList(string controllerCode, int requestId)
        {
            try
            {
                _serverProxy.GetIntersectionsList(controllerCode, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetIntersectionsList failed", ex);
            }
        }

        /// <summary>
        /// Add ControllerIntersection
        /// </summary>
        /// <param name="intersection">new intersection</param>
        /// <param name="requestId"></param>
        public void AddIntersection(Intersection intersection, int requestId)
        {
            try
            {
                _serverProxy.AddIntersection(intersection, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter AddIntersection failed", ex);
            }
        }

        /// <summary>
        /// Update ControllerIntersection
        /// </summary>
        /// <param name="intersection">intersection data from list</param>
        /// <param name="requestId"></param>
        public void UpdateIntersection(Intersection intersection, int requestId)
        {
            try
            {
                _serverProxy.UpdateIntersection(intersection, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter UpdateIntersection failed", ex);
            }
        }

        /// <summary>
        /// Delete ControllerIntersection
        /// </summary>
        /// <param name="intersection">intersection data from list</param>
        /// <param name="requestId"></param>
        public void DeleteIntersection(Intersection intersection, int requestId)
        {
            try
            {
                _serverProxy.DeleteIntersection(intersection, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter DeleteIntersection failed", ex);
            }
        }

        public void GetControllerStatus(string controllerCode, int requestId)
        {
            try
            {
                // No summary is given here. The parameter note on SendControllerStatus describes
                // the status that answers this request.
                _serverProxy.GetControllerStatus(controllerCode, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetControllerStatus failed", ex);
            }
        }

        /// <summary>
        /// TrafficSide request for controller parameter with guiid
        /// </summary>
        /// <param name="controllerParameterGuiID"></param>
        /// <param name="requestId"></param>
        public void GetControllerParameter(string controllerParameterGuiID, int requestId)
        {
            try
            {
                // Single parameter fetched by its GUI id. The list variant below is keyed by
                // controller code.
                _serverProxy.GetControllerParameter(controllerParameterGuiID, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetControllerParameter failed", ex);
            }
        }

        /// <summary>
        /// TrafficSide request for controller parameters list with controller code
        /// </summary>
        /// <param name="controllerCode"></param>
        /// <param name="requestId"></param>
        public void GetControllerParametersList(string controllerCode, int requestId)
        {
            try
            {
                _serverProxy.GetControllerParametersList(controllerCode, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetControllerParametersList failed", ex);
            }
        }

        /// <summary>
        /// TrafficSide save broadcast parameter.
        /// </summary>
        /// <param name="parameter">modfyied parameter</param>
        public void UpdateControllerParameter(ControllerParameter parameter, int requestId)
        {
            try
            {
                // Sends the changed parameter together with requestId, the same argument order
                // used by the other update calls.
                _serverProxy.UpdateControllerParameter(parameter, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter UpdateControllerParameter failed", ex);
            }
        }

        /// <summary>
        /// TrafficSide get all detector with only parameters (not detector and spars data
        /// </summary>
        /// <param name="requestId">requested id</param>
        public void GetDetectionUnitsList(int requestId)
        {
            try
            {
                // Per the summary, the reply carries detectors with only their parameters.
                _serverProxy.GetDetectionUnitsList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetDetectionUnitsList failed", ex);
            }
        }

        /// <summary>
        /// TrafficSide send result from adaptive service
        /// </summary>
        /// <param name="data"></param>
        public void SendClassifiedDetectorsData(ClassifiedDetectorsData data)
        {
            try
            {
                // The wrapping message names SendClassifiedMeasureData rather than this method, so
                // failures appear in logs under that text.
                _serverProxy.SendClassifiedDetectorsData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendClassifiedMeasureData failed", ex);
            }
        }

        /// <summary>
        /// Send DetectionUnitData
        /// </summary>
        /// <param name="data">DetectionUnitData data</param>
        public void SendDetectionUnitStatusData(DetectionUnitStatusData data)
        {
            try
            {
                _serverProxy.SendDetectionUnitStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendDetectionUnitStatusData failed", ex);
            }
        }

        /// <summary>
        /// Send MeasurementStation Measure Data
        /// </summary>
        /// <param name="data">MeasurementStation data</param>
        public void SendTrafficStationData(MeasurementStationTrafficData data)
        {
            try
            {
                // The public name is SendTrafficStationData and the proxy operation is
                // SendClassifiedStationData; the wrapping message uses the public name.
                _serverProxy.SendClassifiedStationData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendTrafficStationData failed", ex);
            }
        }

        /// <summary>
        /// Request for measurement station list . Response with CrossroadFeedback.OnStationListComing
        /// </summary>
        /// <param name="requestId"></param>
        public void GetMeasurementStationsList(int requestId)
        {
            try
            {
                // The summary names the feedback event that answers this station list request.
                _serverProxy.GetMeasurementStationsList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetMeasurementStationsList failed", ex);
            }
        }

        /// <summary>
        /// Detection units are fetched and deleted by a GUID passed as a string, while Add and
        /// Update take the full DetectionUnit object.
        /// </summary>
        public void GetDetectionUnit(string detectionUnitGuid, int requestId)
        {
            try
            {
                _serverProxy.GetDetectionUnit(detectionUnitGuid, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetDetectionUnit failed", ex);
            }
        }

        public void AddDetectionUnit(DetectionUnit device, int requestId)
        {
            try
            {
                _serverProxy.AddDetectionUnit(device, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter AddDetectionUnit failed", ex);
            }
        }

        public void DeleteDetectionUnit(string detectionUnitGuid, int requestId)
        {
            try
            {
                _serverProxy.DeleteDetectionUnit(detectionUnitGuid, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter DeleteDetectionUnit failed", ex);
            }
        }

        public void UpdateDetectionUnit(DetectionUnit device, int requestId)
        {
            try
            {
                _serverProxy.UpdateDetectionUnit(device, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter UpdateDetectionUnit failed", ex);
            }
        }

        /// <summary>
        /// Measurement stations follow the detection unit shape: string GUID for get and delete,
        /// full object for add and update.
        /// </summary>
        public void GetMeasurementStation(string measurementStationGuid, int requestId)
        
        {
            try
            {
                 _serverProxy.GetMeasurementStation(measurementStationGuid, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetMeasurementStation failed", ex);
            }
        }

        public void AddMeasurementStation(MeasurementStation device, int requestId)
        {
            try
            {
                  _serverProxy.AddMeasurementStation(device, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter AddMeasurementStation failed", ex);
            }
        }

        public void DeleteMeasurementStation(string measurementStationGuid, int requestId)
        {
            try
            {
                _serverProxy.DeleteMeasurementStation(measurementStationGuid, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter DeleteMeasurementStation failed", ex);
            }
        }

        public void UpdateMeasurementStation(MeasurementStation device, int requestId)
        {
            try
            {
                  _serverProxy.UpdateMeasurementStation(device, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter UpdateMeasurementStation failed", ex);
            }
        }

        /// <summary>
        /// Camera, LprUnit, variable message sign and VbidUnit list requests take only a requestId
        /// and return nothing directly.
        /// </summary>
        public void GetCamerasList(int requestId)
        {
            try
            {
                 _serverProxy.GetCamerasList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetCamerasList failed", ex);
            }
        }

        public void GetLprUnitsList(int requestId)
        {
            try
            {
                 _serverProxy.GetLprUnitsList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetLprUnitsList failed", ex);
            }
        }

        public void GetVariableMessageSignsList(int requestId)
        {
            try
            {
                 _serverProxy.GetVariableMessageSignsList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetVariableMessageSignsList failed", ex);
            }
        }
        

        public void GetVbidUnitsList(int requestId)
        {
            try
            {
                _serverProxy.GetVbidUnitsList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetVbidUnitsList failed", ex);
            }
        }

        public void SendDetectionUnitAlarmData(DetectionUnitAlarmData data)
        {
            try
            {
                _serverProxy.SendDetectionUnitAlarmData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendDetectionUnitAlarmData failed", ex);
            }
        }

        /// <summary>
        /// The alarm calls pass the equipment type as a string and pick the alarm by its Guid.
        /// CloseAlarm also sends a note.
        /// </summary>
        public void AcknowledgeAlarm(string EquipmentType, Guid alarmGUID, int requestId)
        {
            try
            {
                _serverProxy.AcknowledgeAlarm(EquipmentType, alarmGUID, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter AcknowledgeAlarm failed", ex);
            }
        }
        public void CloseAlarm(string EquipmentType, Guid alarmGUID, string note, int requestId)
        {
            try
            {
                _serverProxy.CloseAlarm(EquipmentType, alarmGUID, note, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter CloseAlarm failed", ex);
            }
        }
        /// <summary>
        /// Filters by the same EquipmentType string used by AcknowledgeAlarm and CloseAlarm, and
        /// returns nothing directly.
        /// </summary>
        public void GetActiveAlarms(string EquipmentType, int requestId)
        {
            try
            {
                _serverProxy.GetActiveAlarms(EquipmentType, requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetActiveAlarms failed", ex);
            }
        }

        /// <summary>
        /// Software module alarm and status senders follow the same forward-and-wrap pattern as the
        /// equipment senders.
        /// </summary>
        public void SendSoftwareModuleAlarmData(SoftwareModuleAlarmData data)
        {
            try
            {
                _serverProxy.SendSoftwareModuleAlarmData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendSoftwareModuleAlarmData failed", ex);
            }
        }

        public void SendSoftwareModuleStatusData(SoftwareModuleStatusData data)
        {
            try
            {
                _serverProxy.SendSoftwareModuleStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendSoftwareModuleStatusData failed", ex);
            }
        }

        /// <summary>
        /// Adapter starting request parkinghouse lists parkinghouse list.
        /// </summary>
        /// <param name="requestId">identifier</param>
        public void GetParkingHousesList(int requestId)
        {
            try
            {
                // Parking house list request. Local list-command requests arrive separately
                // through RequestParkingHouseObjectsListCommandComing.
                _serverProxy.GetParkingHousesList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetParkingHousesList failed", ex);
            }
        }

        /// <summary>
        /// Send ParkingHouseMeasurementData
        /// </summary>
        /// <param name="measure">ParkingHouse measurement data</param>
        public void SendParkingHouseMeasurementData(ParkingHouseMeasurementData measure)
        {
            try
            {
                // The only sender here whose parameter is named measure; it is forwarded
                // unchanged.
                _serverProxy.SendParkingHouseMeasurementData(measure);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendParkingHouseMeasurementData failed", ex);
            }
        }

        /// <summary>
        /// Request for EnvironmentSensor list
        /// </summary>
        /// <param name="requestId">identifier</param>
        public void GetEnvironmentSensorsList(int requestId)
        {
            try
            {
                // Environment sensor list request. Local list commands arrive through their own
                // delegate type above.
                _serverProxy.GetEnvironmentSensorsList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetEnvironmentSensorsList failed", ex);
            }
        }

        /// <summary>
        /// Send EnvironmentSensorAlarmData
        /// </summary>
        /// <param name="data">EnvironmentSensor alarm data</param>
        public void SendEnvironmentSensorAlarmData(EnvironmentSensorAlarmData data)
        {
            try
            {
                // Environment sensor alarm, measurement and status data each have a separate proxy
                // operation.
                _serverProxy.SendEnvironmentSensorAlarmData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendEnvironmentSensorAlarmData failed", ex);
            }
        }

        /// <summary>
        /// Send EnvironmentSensorMeasurementData
        /// </summary>
        /// <param name="data">EnvironmentSensor measurement data</param>
        public void SendEnvironmentSensorMeasurementData(EnvironmentSensorMeasurementData data)
        {
            try
            {
                _serverProxy.SendEnvironmentSensorMeasurementData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendEnvironmentSensorMeasurementData failed", ex);
            }
        }

        /// <summary>
        /// Send EnvironmentSensorStatusData
        /// </summary>
        /// <param name="data">EnvironmentSensor Status data</param>
        public void SendEnvironmentSensorStatusData(EnvironmentSensorStatusData data)
        {
            try
            {
                _serverProxy.SendEnvironmentSensorStatusData(data);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter SendEnvironmentSensorStatusData failed", ex);
            }
        }

        /// <summary>
        /// Adapter starting request parksigns list parksigns list.
        /// </summary>
        /// <param name="requestId">identifier</param>
        public void GetParkSignsList(int requestId)
        {
            try
            {
                // Park sign list request. Like the other list requests, it returns nothing and
                // wraps any failure.
                _serverProxy.GetParkSignsList(requestId);
            }
            catch (Exception ex)
            {
                throw new Exception("Adapter GetParkSignsList failed", ex);
            }
        }

        /// <summary>
        /// Requests a remote file through the streaming service
        /// </summary>
        /// <param name="fileName">teljes fjl elrsi ttjval a szerveren</param>
        /// <returns>RemoteFileInfo, null if there is no streaming service</returns>
        public RemoteFileInfo GetRemoteFile(RemoteFileName fileName)
        {
            RemoteFileInfo res;
            // With no streaming port configured, this returns null without contacting the server,
            // so callers must check for null before using the result.
            if (_streamingProxy != null)
            {
                try
                {
                    // Goes through the streamed binding, whose timeouts are WCF defaults rather
                    // than the one-hour values set on the server binding.
                    res = _streamingProxy.GetRemoteFile(fileName);
                }
                catch (Exception ex)
                {
                    // The wrapping message says GetFileStream, so failures of this method appear
                    // in logs under that text.
                    throw new Exception("Adapter GetFileStream failed", ex);
                }
            }
            else
                return null;
            // Every path that reaches this line went through the try branch, so res has been
            // assigned here.
            return res;
        }

        /// <summary>
        /// Nested delegate types used by the events above. Code outside the class names them as
        /// OmniaAdapter.EventAlarmResultComing and so on.
        /// </summary>
        public delegate void EventAlarmResultComing(AlarmResult feedback);
        public delegate void EventAreaFeedbackComing(AreaFeedback feedback);
        public delegate void EventCameraFeedbackComing(CameraFeedback feedback);
        /// <summary>
        /// The only delegate here with a second parameter, the requestId that SendControllerStatus
        /// passes through.
        /// </summary>
        public delegate void EventControllerStatusComing(ControllerStatusData status, int requestId);
        public delegate void EventDepotFeedbackComing(DepotFeedback feedback);
        public delegate void EventEnvironmentSensorFeedbackComing(EnvironmentSensorFeedback feedback);
        public delegate void EventEquipmentChange(EquipmentChange action);
        public delegate void EventEquipmentStatusChange(EquipmentStatusChange data);
        /// <summary>
        /// Takes three strings instead of a data object, which is why SendHitAck passes plate,
        /// hotlist and description separately.
        /// </summary>
        public delegate void EventHitAckComing(string plate, string hotlist, string description);
        public delegate void EventLprUnitFeedbackComing(LprUnitFeedback feedback);
        public delegate void EventParkSignFeedbackComing(ParkSignFeedback feedback);
        public delegate void EventParkingHouseFeedbackComing(ParkingHouseFeedback feedback);
        public delegate void EventRequestCameraCommandComing(CameraCommand command);
        /// <summary>
        /// Receives the whole command list in one call, so RequestControllerCommandComing raises
        /// one event per list, not one per command.
        /// </summary>
        public delegate void EventRequestControllerCommandComing(List<ControllerCommand> commands);
        public delegate void EventRequestControllerStatus(Guid controllerGUID);
        public delegate void EventRequestEnvironmentSensorObjectsListCommandComing(RequestObjectsListCommand command);
        /// <summary>
        /// Shared by the parking house and park sign list-command events. The environment sensor
        /// event has its own type with the same signature.
        /// </summary>
        public delegate void EventRequestObjectsListCommandComing(RequestObjectsListCommand command);
        public delegate void EventRequestSignalGroupFeedbackComing(SignalGroupFeedbackParameters parameters);
        public delegate void EventSystemStatusChange(SystemStatus status);
        /// <summary>
        /// Carries OmniaFeedback, the traffic feedback raised without waiting by
        /// SendTrafficFeedbackEvent.
        /// </summary>
        public delegate void EventTrafficFeedbackComing(OmniaFeedback feedback);
        public delegate void EventVariableMessageSignFeedbackComing(VariableMessageSignFeedback feedback);
        public delegate void EventVbidUnitFeedbackComing(VbidUnitFeedback feedback);
        public delegate void EventVehicleFeedbackComing(VehicleFeedback feedback);

    }
}
