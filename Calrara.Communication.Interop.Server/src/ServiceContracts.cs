/*
 * Hosts the server end of a duplex WCF contract. Each adapter is recorded in a shared map from its
 * callback channel to the AdapterIdentity it sent. Each incoming operation is turned into a .NET
 * event raised with the caller's stored identity. Register and KeepAlive add the caller to the map
 * and UnRegister takes it out. Every other data, query and configuration operation first looks the
 * caller up and silently drops the call when the channel is not registered, so an adapter has to
 * Register before anything reaches a handler. Handlers run through delegate BeginInvoke followed
 * by EndInvoke, so the WCF thread waits for each handler and any exception it throws is discarded.
 */
using System.ServiceModel;

using Calrara.Communication.Interop.Data;

namespace Calrara.Communication.Interop.Server
{
    using System;
    using System.Collections.Concurrent;
    using System.ServiceModel.Channels;

    using Calrara.Communication.Interop.Data.Area;
    using Calrara.Communication.Interop.Data.Camera;
    using Calrara.Communication.Interop.Data.EnvironmentSensor;
    using Calrara.Communication.Interop.Data.LprUnit;
    using Calrara.Communication.Interop.Data.ParkingHouse;
    using Calrara.Communication.Interop.Data.ParkSign;
    using Calrara.Communication.Interop.Data.SoftwareModule;
    using Calrara.Communication.Interop.Data.VariableMessageSign;
    using Calrara.Communication.Interop.Data.VbidUnit;
    using Calrara.Communication.Interop.Data.Vehicle;

    /// <summary>
    /// InstanceContextMode.Single makes one object serve every session, so _clients and all event
    /// subscriptions are shared by every connected adapter. ConcurrencyMode.Reentrant lets only one
    /// call run on that object at a time, and releases the lock only while the service itself calls
    /// out through WCF. A slow handler therefore holds up the calls of every other adapter.
    /// AddressFilterMode.Any accepts messages whatever their To address. MaxItemsInObjectGraph set
    /// to int.MaxValue keeps the serializer from rejecting large payloads such as the object-list
    /// arrays.
    /// </summary>
    [ServiceBehavior(
		InstanceContextMode = InstanceContextMode.Single,
		AddressFilterMode = AddressFilterMode.Any,
		MaxItemsInObjectGraph = int.MaxValue,
		ConcurrencyMode = ConcurrencyMode.Reentrant)]
	public class ServiceContracts : IServerContracts
	{

		#region private members

		/// <summary>
		/// Registered adapters, keyed by their callback channel, each mapped to the identity stored
		/// when it first registered. Each operation finds its caller by asking WCF for the current
		/// callback channel and looking that channel up here. Whether two channel proxies count as
		/// one caller is decided by the comparer passed in the constructor.
		/// </summary>
		private ConcurrentDictionary<IAdapterMethods, AdapterIdentity> _clients;

		#endregion

		/// <summary>
		/// Internal, so only code in this assembly creates the instance that gets hosted. The map
		/// is created with CallbackChannelComparer rather than default equality, which governs
		/// every ContainsKey, indexer and removal in this class.
		/// </summary>
		internal ServiceContracts()
        {
            this._clients = new ConcurrentDictionary<IAdapterMethods, AdapterIdentity>(new CallbackChannelComparer());
        }

		/// <summary>
		/// Evicts a channel without raising OnSubscriberUnRegisterRequestComing, unlike UnRegister.
		/// An absent key leaves the map unchanged. A null client makes ContainsKey throw
		/// ArgumentNullException, which the empty catch swallows, so this method never fails toward
		/// its caller. An evicted adapter that later sends data is ignored until it calls Register
		/// or KeepAlive again.
		/// </summary>
		internal void RemoveClient(IAdapterMethods client)
		{
			try
			{
				if (_clients.ContainsKey(client))
				{
					AdapterIdentity identity;
					_clients.TryRemove(client, out identity);
				}
			}
			catch { }
		}

		/// <summary>
		/// Returns a snapshot, so callers can enumerate or change it while adapters register and
		/// unregister, and the live map is not affected. The copy is made with the plain collection
		/// constructor, so lookups on it use the default key equality, not CallbackChannelComparer.
		/// </summary>
		internal ConcurrentDictionary<IAdapterMethods, AdapterIdentity> GetClientList()
	{
		return new ConcurrentDictionary<IAdapterMethods, AdapterIdentity>(_clients);
	}

		


		#region Events

		/// <summary>
		/// The register handler receives the caller's remote endpoint, written as address and port
		/// joined by a colon, and the identity the caller sent in this call.
		/// </summary>
		public delegate void EventSubscriberRegisterRequestComing(string remoteEndpointAddress, AdapterIdentity identity);
		public event EventSubscriberRegisterRequestComing OnSubscriberRegisterRequestComing;

		/// <summary>
		/// Records the caller and then notifies the host. The identity stored for a channel is
		/// fixed by its first registration, while the event always carries the identity sent in the
		/// current call.
		/// </summary>
		public void Register(AdapterIdentity identity)
		{
			// The caller is known only by this channel, taken from OperationContext.Current. This
			// code therefore has to run inside a WCF operation on a duplex session.
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			// GetOrAdd runs only for a new channel, and neither call replaces an existing value.
			// For example, Register(A) followed by KeepAlive(B) on the same channel leaves A in
			// the map, while the event is raised with B.
			if (!_clients.ContainsKey(callback))
				_clients.GetOrAdd(callback, identity);

			// The map is updated before the event fires, so a handler that calls GetClientList
			// already sees the new client.
			if (OnSubscriberRegisterRequestComing != null)
			{
				// The endpoint property is read with as-cast and null-conditional access. If it is
				// missing, both parts are null and String.Format produces just ":". For a client
				// on port 5000, the text is its address, a colon and 5000.
				RemoteEndpointMessageProperty clientEndpoint = OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
				string remoteEndpointAddress = String.Format("{0}:{1}", clientEndpoint?.Address, clientEndpoint?.Port);
			
				// BeginInvoke queues the handler on a thread-pool thread, and EndInvoke then
				// blocks until it returns, so the call is synchronous in effect. BeginInvoke
				// accepts only a delegate with a single target. Attaching a second handler to any
				// event in this class makes BeginInvoke throw before the try, and that exception
				// reaches the WCF call.
				var result = OnSubscriberRegisterRequestComing.BeginInvoke(remoteEndpointAddress, identity, null, null);
				try
				{
					// EndInvoke rethrows whatever the handler threw, and the empty catch discards
					// it. The adapter's call therefore completes the same way whether the handler
					// succeeded or failed.
					OnSubscriberRegisterRequestComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Runs the whole Register path, so every keep-alive re-adds a channel that RemoveClient or
		/// UnRegister took out. It also raises OnSubscriberRegisterRequestComing again, so a
		/// handler cannot tell a keep-alive from a first registration.
		/// </summary>
		public void KeepAlive(AdapterIdentity identity)
		{
			Register(identity);
		}

		/// <summary>
		/// The unregister handler receives the same endpoint text as the register handler, plus the
		/// identity that had been stored for the channel.
		/// </summary>
		public delegate void EventSubscriberUnRegisterRequestComing(string remoteEndpointAddress, AdapterIdentity identity);
		public event EventSubscriberUnRegisterRequestComing OnSubscriberUnRegisterRequestComing;

		/// <summary>
		/// A channel that is not in the map returns at once without an event. A second UnRegister
		/// from the same adapter therefore notifies nobody.
		/// </summary>
		public void UnRegister()
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			// Starts as null and is filled by TryRemove. The handler gets the stored identity,
			// because this operation carries no identity of its own.
			AdapterIdentity identity = null;
			// Removal happens before the event, so the handler no longer finds this client in
			// GetClientList. Any data the adapter sends afterwards is dropped until it registers
			// again.
			_clients.TryRemove(callback, out identity);

			if (OnSubscriberUnRegisterRequestComing != null)
			{
				// Built exactly as in Register. When the message has no endpoint property, the
				// text is a lone colon.
				RemoteEndpointMessageProperty clientEndpoint = OperationContext.Current.IncomingMessageProperties[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;
				string remoteEndpointAddress = String.Format("{0}:{1}", clientEndpoint?.Address, clientEndpoint?.Port);

				var result = OnSubscriberUnRegisterRequestComing.BeginInvoke(remoteEndpointAddress, identity, null, null);
				try
				{
					OnSubscriberUnRegisterRequestComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Each operation from here on has its own delegate and event. Handlers receive the
		/// operation's arguments in the same order, followed by the identity stored for the caller.
		/// </summary>
		public delegate void EventSignalGroupDataComing(Data.Traffic.SignalGroupData data, AdapterIdentity identity);
		public event EventSignalGroupDataComing OnSignalGroupDataComing;

		/// <summary>
		/// Pattern shared by all later operations: resolve the caller's channel, return silently if
		/// it never registered, read its stored identity, then raise the event synchronously and
		/// discard any handler exception. A dropped message and a handled one both simply return,
		/// so the adapter cannot tell them apart.
		/// </summary>
		public void SendSignalGroupData(Data.Traffic.SignalGroupData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			// Unregistered callers are ignored, not rejected. Data from an adapter that skipped
			// Register, or was removed with RemoveClient, never reaches a handler.
			if (!_clients.ContainsKey(callback))
				return;

			// Read with the indexer only after the ContainsKey check, so the known-channel path
			// finds the identity that Register stored.
			AdapterIdentity identity = _clients[callback];
			
			// With no subscriber attached, the signal group data is received and then thrown away.
			if (OnSignalGroupDataComing != null)
		   {
				// The handler runs on a pool thread while this WCF thread waits. The single
				// service instance stays locked meanwhile, so other adapters' calls queue behind
				// it.
				var result = OnSignalGroupDataComing.BeginInvoke(data, identity, null, null);
			   try
			   {
				   // Handler exceptions surface only here and are dropped, so any logging of them
				   // has to happen inside the handler itself.
				   OnSignalGroupDataComing.EndInvoke(result);
			   }
			   catch { }
			   result = null;
		   }
		}

		/// <summary>
		/// The controller status handler gets the payload and the sender's stored identity. With
		/// several adapters connected, the identity is the only thing that separates their reports.
		/// </summary>
		public delegate void EventControllerStatusDataComing(Data.Traffic.ControllerStatusData data, AdapterIdentity identity);
		public event EventControllerStatusDataComing OnControllerStatusDataComing;

		/// <summary>
		/// Controller status follows the same path. A channel that is not registered returns before
		/// the identity lookup, and no subscriber means the status is discarded.
		/// </summary>
		public void SendControllerStatusData(Data.Traffic.ControllerStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnControllerStatusDataComing != null)
			{
				var result = OnControllerStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnControllerStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The command handler receives the ControllerCommand object exactly as deserialized, with
		/// the sending adapter's identity.
		/// </summary>
		public delegate void EventControllerCommandDataComing(Data.Traffic.ControllerCommand data, AdapterIdentity identity);
		public event EventControllerCommandDataComing OnControllerCommandDataComing;

		/// <summary>
		/// The command is passed on without any check here. A null command, or one with empty
		/// fields, reaches the handler unchanged.
		/// </summary>
		public void SendControllerCommandData(Data.Traffic.ControllerCommand data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnControllerCommandDataComing != null)
			{
				var result = OnControllerCommandDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnControllerCommandDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Detector status reports reach their handler paired with the identity stored for the
		/// reporting channel.
		/// </summary>
		public delegate void EventDetectorStatusDataComing(Data.Traffic.DetectorStatusData data, AdapterIdentity identity);
		public event EventDetectorStatusDataComing OnDetectorStatusDataComing;

		/// <summary>
		/// Detector status takes the shared route. The handler sees nothing from unregistered
		/// adapters, and its failures are not reported back.
		/// </summary>
		public void SendDetectorStatusData(Data.Traffic.DetectorStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDetectorStatusDataComing != null)
			{
				var result = OnDetectorStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnDetectorStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The traffic measure handler receives one DetectorTrafficMeasureData per call, plus the
		/// sender's identity.
		/// </summary>
		public delegate void EventDetectorTrafficMeasureDataComing(Data.Traffic.DetectorTrafficMeasureData data, AdapterIdentity identity);
		public event EventDetectorTrafficMeasureDataComing OnDetectorTrafficMeasureDataComing;

		/// <summary>
		/// Each measurement message blocks this WCF call until the handler finishes. A high message
		/// rate from one adapter therefore occupies the single instance for that long.
		/// </summary>
		public void SendDetectorTrafficMeasureData(Data.Traffic.DetectorTrafficMeasureData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDetectorTrafficMeasureDataComing != null)
			{
				var result = OnDetectorTrafficMeasureDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnDetectorTrafficMeasureDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The result handler receives ControllerCommandResultData together with the identity of
		/// the adapter that sent it.
		/// </summary>
		public delegate void EventControllerCommandResultDataComing(Data.Traffic.ControllerCommandResultData data, AdapterIdentity identity);
		public event EventControllerCommandResultDataComing OnControllerCommandResultDataComing;

		/// <summary>
		/// Command results are forwarded one at a time. Nothing here ties a result to an earlier
		/// SendControllerCommandData call, so any matching is left to the handler and the payload.
		/// </summary>
		public void SendControllerCommandResultData(Data.Traffic.ControllerCommandResultData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnControllerCommandResultDataComing != null)
			{
				var result = OnControllerCommandResultDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnControllerCommandResultDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The emergency status handler gets the ControllerEmergencyStatusData payload and the
		/// caller's stored identity.
		/// </summary>
		public delegate void EventControllerEmergencyStatusDataComing(Data.Traffic.ControllerEmergencyStatusData data, AdapterIdentity identity);
		public event EventControllerEmergencyStatusDataComing OnControllerEmergencyStatusDataComing;

		/// <summary>
		/// Emergency status gets no priority over other messages. It waits for the instance lock
		/// like any other call and is dropped in the same way when the sender is unregistered.
		/// </summary>
		public void SendControllerEmergencyStatusData(Data.Traffic.ControllerEmergencyStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnControllerEmergencyStatusDataComing != null)
			{
				var result = OnControllerEmergencyStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnControllerEmergencyStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The parking house status handler takes ParkingHouseStatusData and the sender's identity.
		/// </summary>
		public delegate void EventParkingHouseStatusDataComing(Data.ParkingHouse.ParkingHouseStatusData data, AdapterIdentity identity);
		public event EventParkingHouseStatusDataComing OnParkingHouseStatusDataComing;

		/// <summary>
		/// Parking house status is forwarded unchanged. The registration check uses
		/// CallbackChannelComparer through the shared map.
		/// </summary>
		public void SendParkingHouseStatusData(Data.ParkingHouse.ParkingHouseStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnParkingHouseStatusDataComing != null)
			{
				var result = OnParkingHouseStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnParkingHouseStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The park sign status handler takes ParkSignStatusData and the sender's identity.
		/// </summary>
		public delegate void EventParkSignStatusDataComing(Data.ParkSign.ParkSignStatusData data, AdapterIdentity identity);
		public event EventParkSignStatusDataComing OnParkSignStatusDataComing;

		/// <summary>
		/// Park sign status follows the shared path. Without a subscriber, the data is accepted and
		/// discarded.
		/// </summary>
		public void SendParkSignStatusData(Data.ParkSign.ParkSignStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnParkSignStatusDataComing != null)
			{
				var result = OnParkSignStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnParkSignStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The parking house alarm handler receives ParkingHouseAlarmData with the identity of the
		/// adapter that raised it.
		/// </summary>
		public delegate void EventParkingHouseAlarmDataComing(Data.ParkingHouse.ParkingHouseAlarmData data, AdapterIdentity identity);
		public event EventParkingHouseAlarmDataComing OnParkingHouseAlarmDataComing;

		/// <summary>
		/// Alarms are neither stored nor acknowledged by this class. Once the handler returns or
		/// throws, the message is gone.
		/// </summary>
		public void SendParkingHouseAlarmData(Data.ParkingHouse.ParkingHouseAlarmData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnParkingHouseAlarmDataComing != null)
			{
				var result = OnParkingHouseAlarmDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnParkingHouseAlarmDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The park sign alarm handler receives ParkSignAlarmData and the sending adapter's
		/// identity.
		/// </summary>
		public delegate void EventParkSignAlarmDataComing(Data.ParkSign.ParkSignAlarmData data, AdapterIdentity identity);
		public event EventParkSignAlarmDataComing OnParkSignAlarmDataComing;

		/// <summary>
		/// Park sign alarms are forwarded synchronously. A handler exception is discarded, so the
		/// adapter gets no sign that the alarm was not processed.
		/// </summary>
		public void SendParkSignAlarmData(Data.ParkSign.ParkSignAlarmData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnParkSignAlarmDataComing != null)
			{
				var result = OnParkSignAlarmDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnParkSignAlarmDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The list handler receives the whole ParkingHouse array as a single argument, followed by
		/// the identity.
		/// </summary>
		public delegate void EventParkingHouseObjectsListComing(Data.ParkingHouse.ParkingHouse[] list, AdapterIdentity identity);
		public event EventParkingHouseObjectsListComing OnParkingHouseObjectsListComing;

		/// <summary>
		/// The array is forwarded as received. A null or empty array reaches the handler unchanged
		/// because no check is made here. Large arrays get past deserialization because the class
		/// sets MaxItemsInObjectGraph to int.MaxValue.
		/// </summary>
		public void SendParkingHouseObjectsList(Data.ParkingHouse.ParkingHouse[] list)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnParkingHouseObjectsListComing != null)
			{
				var result = OnParkingHouseObjectsListComing.BeginInvoke(list, identity, null, null);
				try
				{
					OnParkingHouseObjectsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The park sign list handler receives the complete ParkSign array in one call, with the
		/// sender's identity.
		/// </summary>
		public delegate void EventParkSignObjectsListComing(Data.ParkSign.ParkSign[] list, AdapterIdentity identity);
		public event EventParkSignObjectsListComing OnParkSignObjectsListComing;

		/// <summary>
		/// The whole park sign list goes to the handler at once. A null or empty array is passed on
		/// unchanged.
		/// </summary>
		public void SendParkSignObjectsList(Data.ParkSign.ParkSign[] list)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnParkSignObjectsListComing != null)
			{
				var result = OnParkSignObjectsListComing.BeginInvoke(list, identity, null, null);
				try
				{
					OnParkSignObjectsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}


		/// <summary>
		/// The camera status handler takes CameraStatusData and the reporting adapter's identity.
		/// </summary>
		public delegate void EventCameraStatusDataComing(Data.Camera.CameraStatusData data, AdapterIdentity identity);
		public event EventCameraStatusDataComing OnCameraStatusDataComing;

		/// <summary>
		/// Camera status is handled like the other status reports: unknown channels are ignored and
		/// handler failures are discarded.
		/// </summary>
		public void SendCameraStatusData(Data.Camera.CameraStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnCameraStatusDataComing != null)
			{
				var result = OnCameraStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnCameraStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The camera alarm handler takes CameraAlarmData and the reporting adapter's identity.
		/// </summary>
		public delegate void EventCameraAlarmDataComing(Data.Camera.CameraAlarmData data, AdapterIdentity identity);
		public event EventCameraAlarmDataComing OnCameraAlarmDataComing;

		/// <summary>
		/// Camera alarms go to a single subscriber synchronously. A second subscriber on
		/// OnCameraAlarmDataComing would make BeginInvoke throw.
		/// </summary>
		public void SendCameraAlarmData(Data.Camera.CameraAlarmData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnCameraAlarmDataComing != null)
			{
				var result = OnCameraAlarmDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnCameraAlarmDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}


		/// <summary>
		/// The camera list handler receives the full Camera array with the sender's identity.
		/// </summary>
		public delegate void EventCameraObjectsListComing(Data.Camera.Camera[] list, AdapterIdentity identity);
		public event EventCameraObjectsListComing OnCameraObjectsListComing;

		/// <summary>
		/// The array is handed over as one argument and no element is inspected here. Its size is
		/// bounded only by the binding's message limits, since the object graph limit is lifted.
		/// </summary>
		public void SendCameraObjectsList(Data.Camera.Camera[] list)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnCameraObjectsListComing != null)
			{
				var result = OnCameraObjectsListComing.BeginInvoke(list, identity, null, null);
				try
				{
					OnCameraObjectsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The environment sensor status handler takes EnvironmentSensorStatusData, from the
		/// imported EnvironmentSensor namespace, and the caller's identity.
		/// </summary>
		public delegate void EventEnvironmentSensorStatusDataComing(EnvironmentSensorStatusData data, AdapterIdentity identity);
		public event EventEnvironmentSensorStatusDataComing OnEnvironmentSensorStatusDataComing;

		/// <summary>
		/// Sensor status reports are forwarded unchanged to the single subscriber.
		/// </summary>
		public void SendEnvironmentSensorStatusData(EnvironmentSensorStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnEnvironmentSensorStatusDataComing != null)
			{
				var result = OnEnvironmentSensorStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnEnvironmentSensorStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The sensor list handler receives the EnvironmentSensor array in one piece, plus the
		/// caller's identity.
		/// </summary>
		public delegate void EventEnvironmentSensorObjectsListComing(EnvironmentSensor[] list, AdapterIdentity identity);
		public event EventEnvironmentSensorObjectsListComing OnEnvironmentSensorObjectsListComing;

		/// <summary>
		/// The list is passed through without checks. The handler gets a null or empty array
		/// exactly as the adapter sent it.
		/// </summary>
		public void SendEnvironmentSensorObjectsList(EnvironmentSensor[] list)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnEnvironmentSensorObjectsListComing != null)
			{
				var result = OnEnvironmentSensorObjectsListComing.BeginInvoke(list, identity, null, null);
				try
				{
					OnEnvironmentSensorObjectsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The VbidUnit status handler receives VbidUnitStatusData and the identity stored for the
		/// sender.
		/// </summary>
		public delegate void EventVbidUnitStatusDataComing(VbidUnitStatusData data, AdapterIdentity identity);
		public event EventVbidUnitStatusDataComing OnVbidUnitStatusDataComing;

		/// <summary>
		/// VbidUnit status takes the shared route: registration check, identity lookup, then a
		/// blocking handler call.
		/// </summary>
		public void SendVbidUnitStatusData(VbidUnitStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnVbidUnitStatusDataComing != null)
			{
				var result = OnVbidUnitStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnVbidUnitStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}


		/// <summary>
		/// The VbidUnit alarm handler receives VbidUnitAlarmData and the identity stored for the
		/// sender.
		/// </summary>
		public delegate void EventVbidUnitAlarmDataComing(VbidUnitAlarmData data, AdapterIdentity identity);
		public event EventVbidUnitAlarmDataComing OnVbidUnitAlarmDataComing;

		/// <summary>
		/// VbidUnit alarms are dropped without notice when the sending channel is not in the map.
		/// </summary>
		public void SendVbidUnitAlarmData(VbidUnitAlarmData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnVbidUnitAlarmDataComing != null)
			{
				var result = OnVbidUnitAlarmDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnVbidUnitAlarmDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The vehicle status handler receives VehicleStatusData and the adapter's identity.
		/// </summary>
		public delegate void EventVehicleStatusDataComing(VehicleStatusData data, AdapterIdentity identity);
		public event EventVehicleStatusDataComing OnVehicleStatusDataComing;

		/// <summary>
		/// Vehicle status is forwarded one message per call. The WCF thread waits until the handler
		/// returns.
		/// </summary>
		public void SendVehicleStatusData(VehicleStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnVehicleStatusDataComing != null)
			{
				var result = OnVehicleStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnVehicleStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}


		/// <summary>
		/// The vehicle alarm handler receives VehicleAlarmData and the adapter's identity.
		/// </summary>
		public delegate void EventVehicleAlarmDataComing(VehicleAlarmData data, AdapterIdentity identity);
		public event EventVehicleAlarmDataComing OnVehicleAlarmDataComing;

		/// <summary>
		/// Vehicle alarms pass through unchanged, and any exception from the handler is swallowed.
		/// </summary>
		public void SendVehicleAlarmData(VehicleAlarmData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnVehicleAlarmDataComing != null)
			{
				var result = OnVehicleAlarmDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnVehicleAlarmDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Request-style signature: the only argument is an integer request id, which the handler
		/// gets back unchanged along with the identity.
		/// </summary>
		public delegate void EventGetVehiclesListComing(int requestId, AdapterIdentity identity);
		public event EventGetVehiclesListComing OnGetVehiclesListComing;
		/// <summary>
		/// This method returns nothing, so any vehicle list has to be produced by the handler. For
		/// example, GetVehiclesList(42) from a registered adapter raises the event with 42 and that
		/// adapter's identity.
		/// </summary>
		public void GetVehiclesList(int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetVehiclesListComing != null)
			{
				var result = OnGetVehiclesListComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetVehiclesListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The area alarm handler receives AreaAlarmData and the sender's identity.
		/// </summary>
		public delegate void EventAreaAlarmDataComing(AreaAlarmData data, AdapterIdentity identity);
		public event EventAreaAlarmDataComing OnAreaAlarmDataComing;

		/// <summary>
		/// Area alarms follow the shared path. Without a subscriber they are received and
		/// discarded.
		/// </summary>
		public void SendAreaAlarmData(AreaAlarmData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAreaAlarmDataComing != null)
			{
				var result = OnAreaAlarmDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnAreaAlarmDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The diagnostic request carries only a request id, which is passed to the handler
		/// together with the identity.
		/// </summary>
		public delegate void EventGetAreasDiagnosticComing(int requestId, AdapterIdentity identity);
		public event EventGetAreasDiagnosticComing OnGetAreasDiagnosticComing;
		/// <summary>
		/// Nothing comes back from this call itself. The request id is forwarded as given,
		/// including zero or negative values.
		/// </summary>
		public void GetAreasDiagnostic(int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetAreasDiagnosticComing != null)
			{
				var result = OnGetAreasDiagnosticComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetAreasDiagnosticComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

        /// <summary>
        /// The depots list request carries only a request id, which is forwarded with the identity.
        /// </summary>
        public delegate void EventGetDepotsListComing(int requestId, AdapterIdentity identity);
        public event EventGetDepotsListComing OnGetDepotsListComing;
        /// <summary>
        /// Same request shape as GetVehiclesList. An unregistered caller's request is dropped
        /// without an answer.
        /// </summary>
        public void GetDepotsList(int requestId)
        {
            IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
            if (!_clients.ContainsKey(callback))
                return;

            AdapterIdentity identity = _clients[callback];

            if (OnGetDepotsListComing != null)
            {
                var result = OnGetDepotsListComing.BeginInvoke(requestId, identity, null, null);
                try
                {
                    OnGetDepotsListComing.EndInvoke(result);
                }
                catch { }
                result = null;
            }
        }

		/// <summary>
		/// The LprUnit status handler takes LprUnitStatusData and the caller's identity.
		/// </summary>
		public delegate void EventLprUnitStatusDataComing(LprUnitStatusData data, AdapterIdentity identity);
		public event EventLprUnitStatusDataComing OnLprUnitStatusDataComing;

		/// <summary>
		/// LprUnit status reports are forwarded synchronously to the single subscriber.
		/// </summary>
		public void SendLprUnitStatusData(LprUnitStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnLprUnitStatusDataComing != null)
			{
				var result = OnLprUnitStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnLprUnitStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The LprUnit alarm handler takes LprUnitAlarmData and the caller's identity.
		/// </summary>
		public delegate void EventLprUnitAlarmDataComing(LprUnitAlarmData data, AdapterIdentity identity);
		public event EventLprUnitAlarmDataComing OnLprUnitAlarmDataComing;

		/// <summary>
		/// LprUnit alarms are passed through unchanged. A handler failure stays invisible to the
		/// adapter.
		/// </summary>
		public void SendLprUnitAlarmData(LprUnitAlarmData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnLprUnitAlarmDataComing != null)
			{
				var result = OnLprUnitAlarmDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnLprUnitAlarmDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
        #endregion

        #region Priority

        /// <summary>
        /// The event named for priority requests carries a BusArrivalPredictionData payload,
        /// together with the sender's identity.
        /// </summary>
        public delegate void EventPriorityRequestDataComing(Data.Priority.BusArrivalPredictionData data, AdapterIdentity identity);
        public event EventPriorityRequestDataComing OnPriorityRequestDataComing;

        /// <summary>
        /// The only operation in the priority region. It forwards the prediction object as
        /// received, after the usual registration check.
        /// </summary>
        public void SendPriorityRequestData(Data.Priority.BusArrivalPredictionData data)
        {
            IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
            if (!_clients.ContainsKey(callback))
                return;

            AdapterIdentity identity = _clients[callback];

            if (OnPriorityRequestDataComing != null)
            {
                var result = OnPriorityRequestDataComing.BeginInvoke(data, identity, null, null);
                try
                {
                    OnPriorityRequestDataComing.EndInvoke(result);
                }
                catch { }
                result = null;
            }
        }

        #endregion

        #region Controller Configuration

        #region Get

        /// <summary>
        /// The controller list request carries a request id and nothing else. The handler also gets
        /// the caller's identity.
        /// </summary>
        public delegate void EventGetControllersListComing(int requestId, AdapterIdentity identity);
        public event EventGetControllersListComing OnGetControllersListComing;
        /// <summary>
        /// Returns nothing itself. For example, GetControllersList(7) raises
        /// OnGetControllersListComing with 7 and the caller's identity.
        /// </summary>
        public void GetControllersList(int requestId)
        {
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetControllersListComing != null)
			{
				var result = OnGetControllersListComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetControllersListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
        }
		/// <summary>
		/// The handler receives the controller code first, then the request id, then the identity,
		/// in the order the operation takes them.
		/// </summary>
		public delegate void EventGetControllerComing(string controllerCode, int requestId, AdapterIdentity identity);
		public event EventGetControllerComing OnGetControllerComing;
		/// <summary>
		/// The controller code is forwarded as given, including null or unknown codes. For example,
		/// GetController("C1", 3) raises the event with "C1", 3 and the identity.
		/// </summary>
		public void GetController(string controllerCode, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetControllerComing != null)
			{
				var result = OnGetControllerComing.BeginInvoke(controllerCode, requestId, identity, null, null);
				try
				{
					OnGetControllerComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set

		/// <summary>
		/// Add, update and delete for controllers share this shape: the full Controller object, the
		/// request id, and the caller's identity.
		/// </summary>
		public delegate void EventAddControllerComing(Data.Traffic.Controller device, int requestId, AdapterIdentity identity);
		public event EventAddControllerComing OnAddControllerComing;
		/// <summary>
		/// The new controller object goes to the handler without any check here. Whether it is
		/// stored depends only on the handler.
		/// </summary>
		public void AddController(Data.Traffic.Controller device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddControllerComing != null)
			{
				var result = OnAddControllerComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddControllerComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler gets the complete Controller object, not a delta.
		/// </summary>
		public delegate void EventUpdateControllerComing(Data.Traffic.Controller device, int requestId, AdapterIdentity identity);
		public event EventUpdateControllerComing OnUpdateControllerComing;
		/// <summary>
		/// Same path as AddController. Only the event differs, so the handler decides how to apply
		/// the change.
		/// </summary>
		public void UpdateController(Data.Traffic.Controller device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnUpdateControllerComing != null)
			{
				var result = OnUpdateControllerComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateControllerComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Deleting a controller passes a whole Controller object, not just a code. The handler has
		/// to pick the key out of that object.
		/// </summary>
		public delegate void EventDeleteControllerComing(Data.Traffic.Controller device, int requestId, AdapterIdentity identity);
		public event EventDeleteControllerComing OnDeleteControllerComing;
		/// <summary>
		/// The Controller object to delete is forwarded unchanged. This class does not check that
		/// it exists.
		/// </summary>
		public void DeleteController(Data.Traffic.Controller device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteControllerComing != null)
			{
				var result = OnDeleteControllerComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnDeleteControllerComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#endregion

		#region Detector Configuration

		#region Get
		/// <summary>
		/// The detector lookup takes two keys: the controller code and then the detector code,
		/// followed by the request id and identity.
		/// </summary>
		public delegate void EventGetDetectorComing(string controllerCode, string detectorCode, int requestId, AdapterIdentity identity);
		public event EventGetDetectorComing OnGetDetectorComing;
		/// <summary>
		/// For example, GetDetector("C1", "D7", 42) raises OnGetDetectorComing with "C1", "D7", 42
		/// and the caller's identity. Either code may be null and is forwarded as is.
		/// </summary>
		public void GetDetector(string controllerCode, string detectorCode, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetDetectorComing != null)
			{
				var result = OnGetDetectorComing.BeginInvoke(controllerCode, detectorCode, requestId, identity, null, null);
				try
				{
					OnGetDetectorComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The detector list is scoped by controller code. The handler gets that code, the request
		/// id and the identity.
		/// </summary>
		public delegate void EventGetDetectorsListComing(string controllerCode, int requestId, AdapterIdentity identity);
		public event EventGetDetectorsListComing OnGetDetectorsListComing;
		/// <summary>
		/// Only the controller code narrows the list here. Any filtering is done by the handler.
		/// </summary>
		public void GetDetectorsList(string controllerCode, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetDetectorsListComing != null)
			{
				var result = OnGetDetectorsListComing.BeginInvoke(controllerCode, requestId, identity, null, null);
				try
				{
					OnGetDetectorsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion

		#region Set

		/// <summary>
		/// Detector add, update and delete all pass the full Detector object with the request id
		/// and identity.
		/// </summary>
		public delegate void EventAddDetectorComing(Data.Traffic.Detector device, int requestId, AdapterIdentity identity);
		public event EventAddDetectorComing OnAddDetectorComing;
		/// <summary>
		/// The new detector object goes to the handler unchanged.
		/// </summary>
		public void AddDetector(Data.Traffic.Detector device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddDetectorComing != null)
			{
				var result = OnAddDetectorComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddDetectorComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the whole Detector object.
		/// </summary>
		public delegate void EventUpdateDetectorComing(Data.Traffic.Detector device, int requestId, AdapterIdentity identity);
		public event EventUpdateDetectorComing OnUpdateDetectorComing;
		/// <summary>
		/// Forwarded like AddDetector. Only the event raised is different.
		/// </summary>
		public void UpdateDetector(Data.Traffic.Detector device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnUpdateDetectorComing != null)
			{
				var result = OnUpdateDetectorComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateDetectorComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Deletion passes the full Detector object, not a code pair.
		/// </summary>
		public delegate void EventDeleteDetectorComing(Data.Traffic.Detector device, int requestId, AdapterIdentity identity);
		public event EventDeleteDetectorComing OnDeleteDetectorComing;
		/// <summary>
		/// The Detector to remove is handed over without any existence check.
		/// </summary>
		public void DeleteDetector(Data.Traffic.Detector device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteDetectorComing != null)
			{
				var result = OnDeleteDetectorComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnDeleteDetectorComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion

		#endregion

		#region SignalGroup Configuration

		#region Get
		/// <summary>
		/// The signal group lookup takes a controller code and a signal group code, then the
		/// request id and identity.
		/// </summary>
		public delegate void EventGetSignalGroupComing(string controllerCode, string signalGroupCode, int requestId, AdapterIdentity identity);
		public event EventGetSignalGroupComing OnGetSignalGroupComing;
		/// <summary>
		/// Both codes are passed through in order. For example, ("C1", "SG2", 5) reaches the
		/// handler as "C1", "SG2", 5 and the identity.
		/// </summary>
		public void GetSignalGroup(string controllerCode, string signalGroupCode, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetSignalGroupComing != null)
			{
				var result = OnGetSignalGroupComing.BeginInvoke(controllerCode, signalGroupCode, requestId, identity, null, null);
				try
				{
					OnGetSignalGroupComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The signal group list is scoped by controller code, followed by the request id and
		/// identity.
		/// </summary>
		public delegate void EventGetSignalGroupsListComing(string controllerCode, int requestId, AdapterIdentity identity);
		public event EventGetSignalGroupsListComing OnGetSignalGroupsListComing;
		/// <summary>
		/// The controller code is forwarded as given. A null code reaches the handler unchanged.
		/// </summary>
		public void GetSignalGroupsList(string controllerCode, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetSignalGroupsListComing != null)
			{
				var result = OnGetSignalGroupsListComing.BeginInvoke(controllerCode, requestId, identity, null, null);
				try
				{
					OnGetSignalGroupsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set

		/// <summary>
		/// Signal group add, update and delete each carry the full SignalGroup object, the request
		/// id and the identity.
		/// </summary>
		public delegate void EventAddSignalGroupComing(Data.Traffic.SignalGroup device, int requestId, AdapterIdentity identity);
		public event EventAddSignalGroupComing OnAddSignalGroupComing;
		/// <summary>
		/// The new SignalGroup is forwarded without checks.
		/// </summary>
		public void AddSignalGroup(Data.Traffic.SignalGroup device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddSignalGroupComing != null)
			{
				var result = OnAddSignalGroupComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddSignalGroupComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the complete SignalGroup.
		/// </summary>
		public delegate void EventUpdateSignalGroupComing(Data.Traffic.SignalGroup device, int requestId, AdapterIdentity identity);
		public event EventUpdateSignalGroupComing OnUpdateSignalGroupComing;
		/// <summary>
		/// Same forwarding as AddSignalGroup, with the update event.
		/// </summary>
		public void UpdateSignalGroup(Data.Traffic.SignalGroup device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnUpdateSignalGroupComing != null)
			{
				var result = OnUpdateSignalGroupComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateSignalGroupComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Deletion carries the whole SignalGroup object.
		/// </summary>
		public delegate void EventDeleteSignalGroupComing(Data.Traffic.SignalGroup device, int requestId, AdapterIdentity identity);
		public event EventDeleteSignalGroupComing OnDeleteSignalGroupComing;
		/// <summary>
		/// The SignalGroup to delete goes to the handler unchanged.
		/// </summary>
		public void DeleteSignalGroup(Data.Traffic.SignalGroup device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteSignalGroupComing != null)
			{
				var result = OnDeleteSignalGroupComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnDeleteSignalGroupComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#endregion

		#region ControllerPlan Configuration

		#region Get
		/// <summary>
		/// The controller plan is looked up by a string identifier alone, without a controller
		/// code, then the request id and identity.
		/// </summary>
		public delegate void EventGetControllerPlanComing(string controllerPlanGuiID, int requestId, AdapterIdentity identity);
		public event EventGetControllerPlanComing OnGetControllerPlanComing;
		/// <summary>
		/// The plan identifier string is forwarded without parsing, so its format is the handler's
		/// concern.
		/// </summary>
		public void GetControllerPlan(string controllerPlanGuiID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetControllerPlanComing != null)
			{
				var result = OnGetControllerPlanComing.BeginInvoke(controllerPlanGuiID, requestId, identity, null, null);
				try
				{
					OnGetControllerPlanComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The plan list is scoped by controller code, then the request id and identity.
		/// </summary>
		public delegate void EventGetControllerPlansListComing(string controllerCode, int requestId, AdapterIdentity identity);
		public event EventGetControllerPlansListComing OnGetControllerPlansListComing;
		/// <summary>
		/// Plans are requested per controller. The code is passed on unchanged.
		/// </summary>
		public void GetControllerPlansList(string controllerCode, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetControllerPlansListComing != null)
			{
				var result = OnGetControllerPlansListComing.BeginInvoke(controllerCode, requestId, identity, null, null);
				try
				{
					OnGetControllerPlansListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set

		/// <summary>
		/// Plan add, update and delete carry the full ControllerPlan object with the request id and
		/// identity.
		/// </summary>
		public delegate void EventAddControllerPlanComing(Data.Traffic.ControllerPlan device, int requestId, AdapterIdentity identity);
		public event EventAddControllerPlanComing OnAddControllerPlanComing;
		/// <summary>
		/// The new ControllerPlan is forwarded as received.
		/// </summary>
		public void AddControllerPlan(Data.Traffic.ControllerPlan device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddControllerPlanComing != null)
			{
				var result = OnAddControllerPlanComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddControllerPlanComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the whole ControllerPlan.
		/// </summary>
		public delegate void EventUpdateControllerPlanComing(Data.Traffic.ControllerPlan device, int requestId, AdapterIdentity identity);
		public event EventUpdateControllerPlanComing OnUpdateControllerPlanComing;
		/// <summary>
		/// Same path as AddControllerPlan, with the update event.
		/// </summary>
		public void UpdateControllerPlan(Data.Traffic.ControllerPlan device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnUpdateControllerPlanComing != null)
			{
				var result = OnUpdateControllerPlanComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateControllerPlanComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Plan deletion passes the full ControllerPlan, not its identifier string.
		/// </summary>
		public delegate void EventDeleteControllerPlanComing(Data.Traffic.ControllerPlan device, int requestId, AdapterIdentity identity);
		public event EventDeleteControllerPlanComing OnDeleteControllerPlanComing;
		/// <summary>
		/// The ControllerPlan to delete goes to the handler without checks.
		/// </summary>
		public void DeleteControllerPlan(Data.Traffic.ControllerPlan device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteControllerPlanComing != null)
			{
				var result = OnDeleteControllerPlanComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnDeleteControllerPlanComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#endregion

		#region Intersection Configuration

		#region Get
		/// <summary>
		/// The intersection is looked up by a string identifier alone, then the request id and
		/// identity.
		/// </summary>
		public delegate void EventGetIntersectionComing(string intersectionGuiID, int requestId, AdapterIdentity identity);
		public event EventGetIntersectionComing OnGetIntersectionComing;
		/// <summary>
		/// The identifier string is forwarded without parsing or validation.
		/// </summary>
		public void GetIntersection(string intersectionGuiID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetIntersectionComing != null)
			{
				var result = OnGetIntersectionComing.BeginInvoke(intersectionGuiID, requestId, identity, null, null);
				try
				{
					OnGetIntersectionComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The intersection list is scoped by controller code, followed by the request id and
		/// identity.
		/// </summary>
		public delegate void EventGetIntersectionsListComing(string controllerCode, int requestId, AdapterIdentity identity);
		public event EventGetIntersectionsListComing OnGetIntersectionsListComing;
		/// <summary>
		/// Intersections are requested per controller code, which is passed through unchanged.
		/// </summary>
		public void GetIntersectionsList(string controllerCode, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetIntersectionsListComing != null)
			{
				var result = OnGetIntersectionsListComing.BeginInvoke(controllerCode, requestId, identity, null, null);
				try
				{
					OnGetIntersectionsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set

		/// <summary>
		/// Intersection add, update and delete carry the full Intersection object, the request id
		/// and the identity.
		/// </summary>
		public delegate void EventAddIntersectionComing(Data.Traffic.Intersection device, int requestId, AdapterIdentity identity);
		public event EventAddIntersectionComing OnAddIntersectionComing;
		/// <summary>
		/// The new Intersection is forwarded to the handler as received.
		/// </summary>
		public void AddIntersection(Data.Traffic.Intersection device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddIntersectionComing != null)
			{
				var result = OnAddIntersectionComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddIntersectionComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the complete Intersection.
		/// </summary>
		public delegate void EventUpdateIntersectionComing(Data.Traffic.Intersection device, int requestId, AdapterIdentity identity);
		public event EventUpdateIntersectionComing OnUpdateIntersectionComing;
		/// <summary>
		/// Same forwarding as AddIntersection, with the update event.
		/// </summary>
		public void UpdateIntersection(Data.Traffic.Intersection device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnUpdateIntersectionComing != null)
			{
				var result = OnUpdateIntersectionComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateIntersectionComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Deletion carries the whole Intersection object.
		/// </summary>
		public delegate void EventDeleteIntersectionComing(Data.Traffic.Intersection device, int requestId, AdapterIdentity identity);
		public event EventDeleteIntersectionComing OnDeleteIntersectionComing;
		/// <summary>
		/// The Intersection to delete reaches the handler without checks.
		/// </summary>
		public void DeleteIntersection(Data.Traffic.Intersection device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteIntersectionComing != null)
			{
				var result = OnDeleteIntersectionComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnDeleteIntersectionComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion

		#endregion

		#region Additional functions

		#region ControllerStatus
		/// <summary>
		/// The status request takes a controller code and request id. The handler also gets the
		/// caller's identity.
		/// </summary>
		public delegate void EventGetControllerStatusComing(string controllerCode, int requestId, AdapterIdentity identity);
		public event EventGetControllerStatusComing OnGetControllerStatusComing;
		/// <summary>
		/// The status reply, if any, comes from the handler, because this method returns nothing.
		/// </summary>
		public void GetControllerStatus(string controllerCode, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetControllerStatusComing != null)
			{
				var result = OnGetControllerStatusComing.BeginInvoke(controllerCode, requestId, identity, null, null);
				try
				{
					OnGetControllerStatusComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Command
		/// <summary>
		/// Unlike the other events, this handler gets only the command and the request id, with no
		/// AdapterIdentity. It cannot tell which adapter asked.
		/// </summary>
		public delegate void EventGetControllerCommandComing(Data.Traffic.ControllerCommand command, int requestId);
		public event EventGetControllerCommandComing OnGetControllerCommandComing;
		/// <summary>
		/// The caller must still be registered. An unknown channel returns before the event is
		/// raised.
		/// </summary>
		public void GetControllerCommand(Data.Traffic.ControllerCommand command, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetControllerCommandComing != null)
			{
				// Only two arguments are passed, matching the two-parameter delegate above.
				var result = OnGetControllerCommandComing.BeginInvoke(command, requestId, null, null);
				try
				{
					OnGetControllerCommandComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region ControllerParameter

		#region Get

		/// <summary>
		/// The parameter lookup uses a string identifier, followed by the request id and identity.
		/// </summary>
		public delegate void EventGetControllerParameterComing(string controllerParameterGuiID, int requestId, AdapterIdentity identity);
		public event EventGetControllerParameterComing OnGetControllerParameterComing;
		/// <summary>
		/// The identifier is forwarded as a plain string, with no format check.
		/// </summary>
		public void GetControllerParameter(string controllerParameterGuiID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetControllerParameterComing != null)
			{
				var result = OnGetControllerParameterComing.BeginInvoke(controllerParameterGuiID, requestId, identity, null, null);
				try
				{
					OnGetControllerParameterComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}


		/// <summary>
		/// The parameter list is scoped by controller code, then the request id and identity.
		/// </summary>
		public delegate void EventGetControllerParametersListComing(string controllerCode, int requestId, AdapterIdentity identity);
		public event EventGetControllerParametersListComing OnGetControllerParametersListComing;
		/// <summary>
		/// Parameters are requested per controller. The code passes through unchanged.
		/// </summary>
		public void GetControllerParametersList(string controllerCode, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetControllerParametersListComing != null)
			{
				var result = OnGetControllerParametersListComing.BeginInvoke(controllerCode, requestId, identity, null, null);
				try
				{
					OnGetControllerParametersListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set

		/// <summary>
		/// Parameters have only an update operation here. The handler receives the
		/// ControllerParameter object, the request id and the identity.
		/// </summary>
		public delegate void EventUpdateControllerParameterComing(Data.Traffic.ControllerParameter parameter, int requestId, AdapterIdentity identity);
		public event EventUpdateControllerParameterComing OnUpdateControllerParameterComing;
		/// <summary>
		/// The parameter object is forwarded unchanged. Whether the value is applied is left to the
		/// handler.
		/// </summary>
		public void UpdateControllerParameter(Data.Traffic.ControllerParameter parameter, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnUpdateControllerParameterComing != null)
			{
				var result = OnUpdateControllerParameterComing.BeginInvoke(parameter, requestId, identity, null, null);
				try
				{
					OnUpdateControllerParameterComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion

		#endregion

		#region DetectionUnit
		#region Get
		/// <summary>
		/// The detection unit list request carries only a request id, forwarded with the identity.
		/// </summary>
		public delegate void EventGetDetectionUnitsListComing(int requestId, AdapterIdentity identity);
		public event EventGetDetectionUnitsListComing OnGetDetectionUnitsListComing;
		/// <summary>
		/// No scoping argument, so the handler receives just the id and who asked.
		/// </summary>
		public void GetDetectionUnitsList(int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetDetectionUnitsListComing != null)
			{
				var result = OnGetDetectionUnitsListComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetDetectionUnitsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Data/Exe
		/// <summary>
		/// The delegate name omits "Data", but the event and method use it. The handler receives
		/// DetectionUnitStatusData and the identity.
		/// </summary>
		public delegate void EventDetectionUnitStatusComing(Data.Traffic.DetectionUnitStatusData data, AdapterIdentity identity);
		public event EventDetectionUnitStatusComing OnDetectionUnitStatusDataComing;
		/// <summary>
		/// Detection unit status reports pass through the shared registration check and the
		/// blocking handler call.
		/// </summary>
		public void SendDetectionUnitStatusData(Data.Traffic.DetectionUnitStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDetectionUnitStatusDataComing != null)
			{
				var result = OnDetectionUnitStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnDetectionUnitStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion
		#endregion
		#region DetectionStation
		#region Get
		/// <summary>
		/// The measurement station list request carries only a request id, which is passed to the
		/// handler with the identity.
		/// </summary>
		public delegate void EventGetMeasurementStationsListComing(int requestId, AdapterIdentity identity);
		public event EventGetMeasurementStationsListComing OnGetMeasurementStationsListComing;
		/// <summary>
		/// Returns nothing. Any station list has to come from the handler.
		/// </summary>
		public void GetMeasurementStationsList(int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetMeasurementStationsListComing != null)
			{
				var result = OnGetMeasurementStationsListComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetMeasurementStationsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Data
		/// <summary>
		/// The handler receives ClassifiedDetectorsData and the sender's identity.
		/// </summary>
		public delegate void EventClassifiedDetectorsDataComing(Data.Traffic.ClassifiedDetectorsData data, AdapterIdentity identity);
		public event EventClassifiedDetectorsDataComing OnClassifiedDetectorsDataComing;
		/// <summary>
		/// Classified detector data is forwarded one message per call.
		/// </summary>
		public void SendClassifiedDetectorsData(Data.Traffic.ClassifiedDetectorsData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnClassifiedDetectorsDataComing != null)
			{
				var result = OnClassifiedDetectorsDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnClassifiedDetectorsDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The delegate and event are named for classified station data, but carry a
		/// MeasurementStationTrafficData payload.
		/// </summary>
		public delegate void EventClassifiedStationDataComing(Data.Traffic.MeasurementStationTrafficData data, AdapterIdentity identity);
		public event EventClassifiedStationDataComing OnClassifiedStationDataComing;
		/// <summary>
		/// Station traffic data takes the shared route and is dropped when the sender is
		/// unregistered.
		/// </summary>
		public void SendClassifiedStationData(Data.Traffic.MeasurementStationTrafficData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnClassifiedStationDataComing != null)
			{
				var result = OnClassifiedStationDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnClassifiedStationDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set

		#region DetectionUnit
		/// <summary>
		/// Although this sits in the set region, this is a lookup by a detection unit identifier
		/// passed as a string, followed by the request id and identity.
		/// </summary>
		public delegate void EventGetDetectionUnitComing(string detectionUnitGuid, int requestId, AdapterIdentity identity);
		public event EventGetDetectionUnitComing OnGetDetectionUnitComing;
		/// <summary>
		/// The identifier string is forwarded without parsing. A string that is not a valid GUID
		/// still reaches the handler.
		/// </summary>
		public void GetDetectionUnit(string detectionUnitGuid, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetDetectionUnitComing != null)
			{
				var result = OnGetDetectionUnitComing.BeginInvoke(detectionUnitGuid, requestId, identity, null, null);
				try
				{
					OnGetDetectionUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Detection unit add and update carry the full DetectionUnit object. Delete uses the
		/// string identifier instead.
		/// </summary>
		public delegate void EventAddDetectionUnitComing(Data.Traffic.DetectionUnit device, int requestId, AdapterIdentity identity);
		public event EventAddDetectionUnitComing OnAddDetectionUnitComing;
		/// <summary>
		/// The new DetectionUnit is passed on as received.
		/// </summary>
		public void AddDetectionUnit(Data.Traffic.DetectionUnit device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddDetectionUnitComing != null)
			{
				var result = OnAddDetectionUnitComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddDetectionUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the whole DetectionUnit object.
		/// </summary>
		public delegate void EventUpdateDetectionUnitComing(Data.Traffic.DetectionUnit device, int requestId, AdapterIdentity identity);
		public event EventUpdateDetectionUnitComing OnUpdateDetectionUnitComing;
		/// <summary>
		/// Same forwarding as AddDetectionUnit, with the update event.
		/// </summary>
		public void UpdateDetectionUnit(Data.Traffic.DetectionUnit device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnUpdateDetectionUnitComing != null)
			{
				var result = OnUpdateDetectionUnitComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateDetectionUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Unlike the controller, detector and signal group deletes, this delete takes only the
		/// identifier string, not the object.
		/// </summary>
		public delegate void EventDeleteDetectionUnitComing(string detectionUnitGuid, int requestId, AdapterIdentity identity);
		public event EventDeleteDetectionUnitComing OnDeleteDetectionUnitComing;
		/// <summary>
		/// The identifier string is forwarded unparsed with the request id and identity.
		/// </summary>
		public void DeleteDetectionUnit(string detectionUnitGuid, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteDetectionUnitComing != null)
			{
				var result = OnDeleteDetectionUnitComing.BeginInvoke(detectionUnitGuid, requestId, identity, null, null);
				try
				{
					OnDeleteDetectionUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region DetectionStation
		/// <summary>
		/// The measurement station lookup takes its identifier as a string, then the request id and
		/// identity.
		/// </summary>
		public delegate void EventGetMeasurementStationComing(string measurementStationGuid, int requestId, AdapterIdentity identity);
		public event EventGetMeasurementStationComing OnGetMeasurementStationComing;
		/// <summary>
		/// The string is passed through without any conversion to Guid.
		/// </summary>
		public void GetMeasurementStation(string measurementStationGuid, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetMeasurementStationComing != null)
			{
				var result = OnGetMeasurementStationComing.BeginInvoke(measurementStationGuid, requestId, identity, null, null);
				try
				{
					OnGetMeasurementStationComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Station add and update carry the full MeasurementStation object. Delete takes the string
		/// identifier.
		/// </summary>
		public delegate void EventAddMeasurementStationComing(Data.Traffic.MeasurementStation device, int requestId, AdapterIdentity identity);
		public event EventAddMeasurementStationComing OnAddMeasurementStationComing;
		/// <summary>
		/// The new MeasurementStation is forwarded unchanged.
		/// </summary>
		public void AddMeasurementStation(Data.Traffic.MeasurementStation device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddMeasurementStationComing != null)
			{
				var result = OnAddMeasurementStationComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddMeasurementStationComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the complete MeasurementStation.
		/// </summary>
		public delegate void EventUpdateMeasurementStationComing(Data.Traffic.MeasurementStation device, int requestId, AdapterIdentity identity);
		public event EventUpdateMeasurementStationComing OnUpdateMeasurementStationComing;
		/// <summary>
		/// Same path as AddMeasurementStation, with the update event.
		/// </summary>
		public void UpdateMeasurementStation(Data.Traffic.MeasurementStation device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnUpdateMeasurementStationComing != null)
			{
				var result = OnUpdateMeasurementStationComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateMeasurementStationComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Station deletion is keyed by the identifier string alone.
		/// </summary>
		public delegate void EventDeleteMeasurementStationComing(string measurementStationGuid, int requestId, AdapterIdentity identity);
		public event EventDeleteMeasurementStationComing OnDeleteMeasurementStationComing;
		/// <summary>
		/// The string identifier goes to the handler without parsing or an existence check.
		/// </summary>
		public void DeleteMeasurementStation(string measurementStationGuid, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteMeasurementStationComing != null)
			{
				var result = OnDeleteMeasurementStationComing.BeginInvoke(measurementStationGuid, requestId, identity, null, null);
				try
				{
					OnDeleteMeasurementStationComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#endregion
		#endregion

		#endregion

		#region FlexCameraConfiguration

		#region Get

		/// <summary>
		/// The camera list request carries only a request id, which is passed on with the identity.
		/// </summary>
		public delegate void EventGetCamerasListComing(int requestId, AdapterIdentity identity);
		public event EventGetCamerasListComing OnGetCamerasListComing;
		/// <summary>
		/// The only operation in its region. It returns nothing, so any camera list is produced by
		/// the handler.
		/// </summary>
		public void GetCamerasList(int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetCamerasListComing != null)
			{
				var result = OnGetCamerasListComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetCamerasListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion
		#endregion

		#region FlexVbidUnitConfiguration

		#region Get

		/// <summary>
		/// The VbidUnit list request carries only a request id, forwarded with the identity.
		/// </summary>
		public delegate void EventGetVbidUnitsListComing(int requestId, AdapterIdentity identity);
		public event EventGetVbidUnitsListComing OnGetVbidUnitsListComing;
		/// <summary>
		/// Like the other list requests, the caller must be registered or the request is dropped.
		/// </summary>
		public void GetVbidUnitsList(int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetVbidUnitsListComing != null)
			{
				var result = OnGetVbidUnitsListComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetVbidUnitsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion
		#endregion

		#region FlexLprUnitConfiguration

		#region Get

		/// <summary>
		/// The LprUnit list request carries only a request id, forwarded with the identity.
		/// </summary>
		public delegate void EventGetLprUnitsListComing(int requestId, AdapterIdentity identity);
		public event EventGetLprUnitsListComing OnGetLprUnitsListComing;
		/// <summary>
		/// The request id is passed through unchanged, and nothing is returned here.
		/// </summary>
		public void GetLprUnitsList(int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetLprUnitsListComing != null)
			{
				var result = OnGetLprUnitsListComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetLprUnitsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion
		#endregion

		#region VMS
		/// <summary>
		/// The variable message sign status handler takes VariableMessageSignStatusData and the
		/// sender's identity.
		/// </summary>
		public delegate void EventVariableMessageSignStatusDataComing(VariableMessageSignStatusData data, AdapterIdentity identity);
		public event EventVariableMessageSignStatusDataComing OnVariableMessageSignStatusDataComing;

		/// <summary>
		/// Sign status follows the shared route: registration check, identity lookup, then a
		/// blocking handler call.
		/// </summary>
		public void SendVariableMessageSignStatusData(VariableMessageSignStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnVariableMessageSignStatusDataComing != null)
			{
				var result = OnVariableMessageSignStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnVariableMessageSignStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The sign alarm handler takes VariableMessageSignAlarmData and the sender's identity.
		/// </summary>
		public delegate void EventVariableMessageSignAlarmDataComing(VariableMessageSignAlarmData data, AdapterIdentity identity);
		public event EventVariableMessageSignAlarmDataComing OnVariableMessageSignAlarmDataComing;

		/// <summary>
		/// Sign alarms are forwarded unchanged, and a handler exception is discarded.
		/// </summary>
		public void SendVariableMessageSignAlarmData(VariableMessageSignAlarmData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnVariableMessageSignAlarmDataComing != null)
			{
				var result = OnVariableMessageSignAlarmDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnVariableMessageSignAlarmDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}


		/// <summary>
		/// The sign list request carries only a request id, passed on with the identity.
		/// </summary>
		public delegate void EventGetVariableMessageSignsListComing(int requestId, AdapterIdentity identity);
		public event EventGetVariableMessageSignsListComing OnGetVariableMessageSignsListComing;

		/// <summary>
		/// Returns nothing. The handler decides how to answer the request id.
		/// </summary>
		public void GetVariableMessageSignsList(int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetVariableMessageSignsListComing != null)
			{
				var result = OnGetVariableMessageSignsListComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetVariableMessageSignsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region DetectionUnitAlarms

		/// <summary>
		/// The detection unit alarm handler receives DetectionUnitAlarmData and the reporting
		/// adapter's identity.
		/// </summary>
		public delegate void EventDetectionUnitAlarmDataComing(Data.Traffic.DetectionUnitAlarmData data, AdapterIdentity identity);
		public event EventDetectionUnitAlarmDataComing OnDetectionUnitAlarmDataComing;

		/// <summary>
		/// The only operation in its region. It forwards each alarm synchronously after the
		/// registration check.
		/// </summary>
		public void SendDetectionUnitAlarmData(Data.Traffic.DetectionUnitAlarmData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDetectionUnitAlarmDataComing != null)
			{
				var result = OnDetectionUnitAlarmDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnDetectionUnitAlarmDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion

		#region ActiveAlarms

		/// <summary>
		/// The active alarm request is filtered by an equipment type string, then the request id
		/// and identity.
		/// </summary>
		public delegate void EventGetActiveAlarmsComing(string EquipmentType, int requestId, AdapterIdentity identity);
		public event EventGetActiveAlarmsComing OnGetActiveAlarmsComing;
		/// <summary>
		/// The equipment type is forwarded as a raw string. Matching it to real equipment
		/// categories is up to the handler.
		/// </summary>
		public void GetActiveAlarms(string EquipmentType, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetActiveAlarmsComing != null)
			{
				var result = OnGetActiveAlarmsComing.BeginInvoke(EquipmentType, requestId, identity, null, null);
				try
				{
					OnGetActiveAlarmsComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Acknowledging needs the equipment type string and the alarm's Guid, then the request id
		/// and identity.
		/// </summary>
		public delegate void EventAcknowledgeAlarmComing(string EquipmentType, Guid alarmGUID, int requestId, AdapterIdentity identity);
		public event EventAcknowledgeAlarmComing OnAcknowledgeAlarmComing;
		/// <summary>
		/// For example, AcknowledgeAlarm("Camera", g, 9) raises the event with "Camera", g, 9 and
		/// the caller's identity. This class keeps no alarm state to check g against.
		/// </summary>
		public void AcknowledgeAlarm(string EquipmentType, Guid alarmGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAcknowledgeAlarmComing != null)
			{
				var result = OnAcknowledgeAlarmComing.BeginInvoke(EquipmentType, alarmGUID, requestId, identity, null, null);
				try
				{
					OnAcknowledgeAlarmComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Closing adds a free-text note after the alarm Guid, so the handler gets type, Guid,
		/// note, request id and identity in that order.
		/// </summary>
		public delegate void EventCloseAlarmComing(string EquipmentType, Guid alarmGUID, string note, int requestId, AdapterIdentity identity);
		public event EventCloseAlarmComing OnCloseAlarmComing;
		/// <summary>
		/// The note is forwarded as given. Null or empty notes are not rejected here.
		/// </summary>
		public void CloseAlarm(string EquipmentType, Guid alarmGUID, string note, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnCloseAlarmComing != null)
			{
				var result = OnCloseAlarmComing.BeginInvoke(EquipmentType, alarmGUID, note, requestId, identity, null, null);
				try
				{
					OnCloseAlarmComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion

		#region SoftwareModule

		/// <summary>
		/// The software module status handler receives SoftwareModuleStatusData and the identity.
		/// </summary>
		public delegate void EventSoftwareModuleStatusDataComing(SoftwareModuleStatusData data, AdapterIdentity identity);
		public event EventSoftwareModuleStatusDataComing OnSoftwareModuleStatusDataComing;

		/// <summary>
		/// Module status reports pass through the shared registration check before reaching the
		/// handler.
		/// </summary>
		public void SendSoftwareModuleStatusData(SoftwareModuleStatusData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnSoftwareModuleStatusDataComing != null)
			{
				var result = OnSoftwareModuleStatusDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnSoftwareModuleStatusDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}


		/// <summary>
		/// The software module alarm handler receives SoftwareModuleAlarmData and the identity.
		/// </summary>
		public delegate void EventSoftwareModuleAlarmDataComing(SoftwareModuleAlarmData data, AdapterIdentity identity);
		public event EventSoftwareModuleAlarmDataComing OnSoftwareModuleAlarmDataComing;

		/// <summary>
		/// Module alarms are forwarded synchronously, and any handler exception is dropped.
		/// </summary>
		public void SendSoftwareModuleAlarmData(SoftwareModuleAlarmData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnSoftwareModuleAlarmDataComing != null)
			{
				var result = OnSoftwareModuleAlarmDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnSoftwareModuleAlarmDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}


		#endregion

		#region ParkingHouse

		#region Get
		/// <summary>
		/// The parking house lookup is keyed by a Guid, unlike the string identifiers used in the
		/// traffic regions.
		/// </summary>
		public delegate void EventGetParkingHouseComing(Guid parkingHouseGUID, int requestId, AdapterIdentity identity);
		public event EventGetParkingHouseComing OnGetParkingHouseComing;
		/// <summary>
		/// The Guid arrives already typed, so no parsing is needed. It is forwarded with the
		/// request id and identity.
		/// </summary>
		public void GetParkingHouse(Guid parkingHouseGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetParkingHouseComing != null)
			{
				var result = OnGetParkingHouseComing.BeginInvoke(parkingHouseGUID, requestId, identity, null, null);
				try
				{
					OnGetParkingHouseComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The parking house list request carries only a request id, passed on with the identity.
		/// </summary>
		public delegate void EventGetParkingHousesListComing(int requestId, AdapterIdentity identity);
		public event EventGetParkingHousesListComing OnGetParkingHousesListComing;
		/// <summary>
		/// Returns nothing. Any list comes from the handler.
		/// </summary>
		public void GetParkingHousesList(int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetParkingHousesListComing != null)
			{
				var result = OnGetParkingHousesListComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetParkingHousesListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion

		#region Set


		/// <summary>
		/// Parking house add and update carry the full ParkingHouse object. Delete uses the Guid.
		/// </summary>
		public delegate void EventAddParkingHouseComing(Data.ParkingHouse.ParkingHouse device, int requestId, AdapterIdentity identity);
		public event EventAddParkingHouseComing OnAddParkingHouseComing;
		/// <summary>
		/// The new ParkingHouse is forwarded as received.
		/// </summary>
		public void AddParkingHouse(Data.ParkingHouse.ParkingHouse device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddParkingHouseComing != null)
			{
				var result = OnAddParkingHouseComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddParkingHouseComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the complete ParkingHouse.
		/// </summary>
		public delegate void EventUpdateParkingHouseComing(Data.ParkingHouse.ParkingHouse device, int requestId, AdapterIdentity identity);
		public event EventUpdateParkingHouseComing OnUpdateParkingHouseComing;
		/// <summary>
		/// Same path as AddParkingHouse, with the update event.
		/// </summary>
		public void UpdateParkingHouse(Data.ParkingHouse.ParkingHouse device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];


			if (OnUpdateParkingHouseComing != null)
			{
				var result = OnUpdateParkingHouseComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateParkingHouseComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Deletion is keyed by the parking house Guid alone.
		/// </summary>
		public delegate void EventDeleteParkingHouseComing(Guid parkingHouseGUID, int requestId, AdapterIdentity identity);
		public event EventDeleteParkingHouseComing OnDeleteParkingHouseComing;
		/// <summary>
		/// The Guid goes to the handler without an existence check.
		/// </summary>
		public void DeleteParkingHouse(Guid parkingHouseGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteParkingHouseComing != null)
			{
				var result = OnDeleteParkingHouseComing.BeginInvoke(parkingHouseGUID, requestId, identity, null, null);
				try
				{
					OnDeleteParkingHouseComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion
		#endregion

		#region Parking House Measurements

		/// <summary>
		/// The measurement handler receives ParkingHouseMeasurementData and the sender's identity.
		/// </summary>
		public delegate void EventParkingHouseMeasurementDataComing(ParkingHouseMeasurementData data, AdapterIdentity identity);
		public event EventParkingHouseMeasurementDataComing OnParkingHouseMeasurementDataComing;

		/// <summary>
		/// Measurements are forwarded one message per call, and the WCF thread waits for the
		/// handler.
		/// </summary>
		public void SendParkingHouseMeasurementData(ParkingHouseMeasurementData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnParkingHouseMeasurementDataComing != null)
			{
				var result = OnParkingHouseMeasurementDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnParkingHouseMeasurementDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion

		#region Park Sign

		#region Get
		/// <summary>
		/// The park sign lookup is keyed by Guid, then the request id and identity.
		/// </summary>
		public delegate void EventGetParkSignComing(Guid parkSignGUID, int requestId, AdapterIdentity identity);
		public event EventGetParkSignComing OnGetParkSignComing;
		/// <summary>
		/// The Guid is forwarded unchanged to the single subscriber.
		/// </summary>
		public void GetParkSign(Guid parkSignGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetParkSignComing != null)
			{
				var result = OnGetParkSignComing.BeginInvoke(parkSignGUID, requestId, identity, null, null);
				try
				{
					OnGetParkSignComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The park sign list request carries only a request id, forwarded with the identity.
		/// </summary>
		public delegate void EventGetParkSignsListComing(int requestId, AdapterIdentity identity);
		public event EventGetParkSignsListComing OnGetParkSignsListComing;
		/// <summary>
		/// Returns nothing. An unregistered caller's request is dropped silently.
		/// </summary>
		public void GetParkSignsList(int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetParkSignsListComing != null)
			{
				var result = OnGetParkSignsListComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetParkSignsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set
		/// <summary>
		/// Park sign add and update carry the ParkSign object, resolved through the ParkSign
		/// namespace import. Delete uses the Guid.
		/// </summary>
		public delegate void EventAddParkSignComing(ParkSign device, int requestId, AdapterIdentity identity);
		public event EventAddParkSignComing OnAddParkSignComing;
		/// <summary>
		/// The new ParkSign is forwarded as received.
		/// </summary>
		public void AddParkSign(ParkSign device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddParkSignComing != null)
			{
				var result = OnAddParkSignComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddParkSignComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the full ParkSign object.
		/// </summary>
		public delegate void EventUpdateParkSignComing(ParkSign device, int requestId, AdapterIdentity identity);
		public event EventUpdateParkSignComing OnUpdateParkSignComing;
		/// <summary>
		/// Same forwarding as AddParkSign, with the update event.
		/// </summary>
		public void UpdateParkSign(ParkSign device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnUpdateParkSignComing != null)
			{
				var result = OnUpdateParkSignComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateParkSignComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Park sign deletion is keyed by Guid only.
		/// </summary>
		public delegate void EventDeleteParkSignComing(Guid parkSignGUID, int requestId, AdapterIdentity identity);
		public event EventDeleteParkSignComing OnDeleteParkSignComing;
		/// <summary>
		/// The Guid is handed over without checks.
		/// </summary>
		public void DeleteParkSign(Guid parkSignGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteParkSignComing != null)
			{
				var result = OnDeleteParkSignComing.BeginInvoke(parkSignGUID, requestId, identity, null, null);
				try
				{
					OnDeleteParkSignComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion
		#endregion

		#region Camera Configuration

		#region Get
		/// <summary>
		/// The camera lookup is keyed by Guid. No camera Guid lookup exists outside this region;
		/// the list request is in the FlexCameraConfiguration region.
		/// </summary>
		public delegate void EventGetCameraComing(Guid cameraGUID, int requestId, AdapterIdentity identity);
		public event EventGetCameraComing OnGetCameraComing;
		/// <summary>
		/// The Guid, request id and identity pass straight to the handler.
		/// </summary>
		public void GetCamera(Guid cameraGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetCameraComing != null)
			{
				var result = OnGetCameraComing.BeginInvoke(cameraGUID, requestId, identity, null, null);
				try
				{
					OnGetCameraComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set

		/// <summary>
		/// Camera add and update carry the full Camera object. Delete uses the Guid.
		/// </summary>
		public delegate void EventAddCameraComing(Camera device, int requestId, AdapterIdentity identity);
		public event EventAddCameraComing OnAddCameraComing;
		/// <summary>
		/// The new Camera is forwarded as received.
		/// </summary>
		public void AddCamera(Camera device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddCameraComing != null)
			{
				var result = OnAddCameraComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddCameraComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the complete Camera.
		/// </summary>
		public delegate void EventUpdateCameraComing(Camera device, int requestId, AdapterIdentity identity);
		public event EventUpdateCameraComing OnUpdateCameraComing;
		/// <summary>
		/// Same path as AddCamera, with the update event.
		/// </summary>
		public void UpdateCamera(Camera device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];


			if (OnUpdateCameraComing != null)
			{
				var result = OnUpdateCameraComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateCameraComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Camera deletion is keyed by Guid only.
		/// </summary>
		public delegate void EventDeleteCameraComing(Guid cameraGUID, int requestId, AdapterIdentity identity);
		public event EventDeleteCameraComing OnDeleteCameraComing;
		/// <summary>
		/// The Guid reaches the handler without an existence check.
		/// </summary>
		public void DeleteCamera(Guid cameraGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteCameraComing != null)
			{
				var result = OnDeleteCameraComing.BeginInvoke(cameraGUID, requestId, identity, null, null);
				try
				{
					OnDeleteCameraComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion
		#endregion

		#region Environment Sensor Configuration

		#region Get
		/// <summary>
		/// The environment sensor lookup is keyed by Guid, then the request id and identity.
		/// </summary>
		public delegate void EventGetEnvironmentSensorComing(Guid environmentSensorGUID, int requestId, AdapterIdentity identity);
		public event EventGetEnvironmentSensorComing OnGetEnvironmentSensorComing;
		/// <summary>
		/// The Guid is forwarded unchanged.
		/// </summary>
		public void GetEnvironmentSensor(Guid environmentSensorGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetEnvironmentSensorComing != null)
			{
				var result = OnGetEnvironmentSensorComing.BeginInvoke(environmentSensorGUID, requestId, identity, null, null);
				try
				{
					OnGetEnvironmentSensorComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}


		/// <summary>
		/// The environment sensor list request carries only a request id, passed on with the
		/// identity.
		/// </summary>
		public delegate void EventGetEnvironmentSensorsListComing(int requestId, AdapterIdentity identity);
		public event EventGetEnvironmentSensorsListComing OnGetEnvironmentSensorsListComing;
		/// <summary>
		/// Returns nothing. The handler answers the request id in its own way.
		/// </summary>
		public void GetEnvironmentSensorsList(int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetEnvironmentSensorsListComing != null)
			{
				var result = OnGetEnvironmentSensorsListComing.BeginInvoke(requestId, identity, null, null);
				try
				{
					OnGetEnvironmentSensorsListComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set

		/// <summary>
		/// The fully qualified type keeps the EnvironmentSensor class distinct from its namespace
		/// of the same name. The handler gets the object, request id and identity.
		/// </summary>
		public delegate void EventAddEnvironmentSensorComing(Data.EnvironmentSensor.EnvironmentSensor device, int requestId, AdapterIdentity identity);
		public event EventAddEnvironmentSensorComing OnAddEnvironmentSensorComing;
		/// <summary>
		/// The new sensor object is forwarded as received.
		/// </summary>
		public void AddEnvironmentSensor(Data.EnvironmentSensor.EnvironmentSensor device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddEnvironmentSensorComing != null)
			{
				var result = OnAddEnvironmentSensorComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddEnvironmentSensorComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the whole EnvironmentSensor object.
		/// </summary>
		public delegate void EventUpdateEnvironmentSensorComing(Data.EnvironmentSensor.EnvironmentSensor device, int requestId, AdapterIdentity identity);
		public event EventUpdateEnvironmentSensorComing OnUpdateEnvironmentSensorComing;
		/// <summary>
		/// Same forwarding as AddEnvironmentSensor, with the update event.
		/// </summary>
		public void UpdateEnvironmentSensor(Data.EnvironmentSensor.EnvironmentSensor device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];


			if (OnUpdateEnvironmentSensorComing != null)
			{
				var result = OnUpdateEnvironmentSensorComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateEnvironmentSensorComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Sensor deletion is keyed by Guid only.
		/// </summary>
		public delegate void EventDeleteEnvironmentSensorComing(Guid environmentSensorGUID, int requestId, AdapterIdentity identity);
		public event EventDeleteEnvironmentSensorComing OnDeleteEnvironmentSensorComing;
		/// <summary>
		/// The Guid is passed on without checks.
		/// </summary>
		public void DeleteEnvironmentSensor(Guid environmentSensorGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteEnvironmentSensorComing != null)
			{
				var result = OnDeleteEnvironmentSensorComing.BeginInvoke(environmentSensorGUID, requestId, identity, null, null);
				try
				{
					OnDeleteEnvironmentSensorComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Alarms

		/// <summary>
		/// The sensor alarm handler takes EnvironmentSensorAlarmData and the sender's identity.
		/// </summary>
		public delegate void EventEnvironmentSensorAlarmDataComing(EnvironmentSensorAlarmData data, AdapterIdentity identity);
		public event EventEnvironmentSensorAlarmDataComing OnEnvironmentSensorAlarmDataComing;

		/// <summary>
		/// Sensor alarms pass the registration check and then go synchronously to the single
		/// subscriber.
		/// </summary>
		public void SendEnvironmentSensorAlarmData(EnvironmentSensorAlarmData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnEnvironmentSensorAlarmDataComing != null)
			{
				var result = OnEnvironmentSensorAlarmDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnEnvironmentSensorAlarmDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion

		#region Measures

		/// <summary>
		/// The delegate and event say "Measure" while the method says "Measurement". The handler
		/// receives EnvironmentSensorMeasurementData and the identity.
		/// </summary>
		public delegate void EventEnvironmentSensorMeasureDataComing(EnvironmentSensorMeasurementData data, AdapterIdentity identity);
		public event EventEnvironmentSensorMeasureDataComing OnEnvironmentSensorMeasureDataComing;

		/// <summary>
		/// Measurement messages are forwarded one per call, and handler exceptions are discarded.
		/// </summary>
		public void SendEnvironmentSensorMeasurementData(EnvironmentSensorMeasurementData data)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnEnvironmentSensorMeasureDataComing != null)
			{
				var result = OnEnvironmentSensorMeasureDataComing.BeginInvoke(data, identity, null, null);
				try
				{
					OnEnvironmentSensorMeasureDataComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion

		#endregion

		#region Vbid Unit Configuration

		#region Get
		/// <summary>
		/// The VbidUnit lookup is keyed by Guid, followed by the request id and identity.
		/// </summary>
		public delegate void EventGetVbidUnitComing(Guid vbidUnitGUID, int requestId, AdapterIdentity identity);
		public event EventGetVbidUnitComing OnGetVbidUnitComing;
		/// <summary>
		/// The Guid passes through unchanged to the handler.
		/// </summary>
		public void GetVbidUnit(Guid vbidUnitGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetVbidUnitComing != null)
			{
				var result = OnGetVbidUnitComing.BeginInvoke(vbidUnitGUID, requestId, identity, null, null);
				try
				{
					OnGetVbidUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set

		/// <summary>
		/// VbidUnit add and update carry the full VbidUnit object. Delete takes the Guid.
		/// </summary>
		public delegate void EventAddVbidUnitComing(VbidUnit device, int requestId, AdapterIdentity identity);
		public event EventAddVbidUnitComing OnAddVbidUnitComing;
		/// <summary>
		/// The new VbidUnit is forwarded as received.
		/// </summary>
		public void AddVbidUnit(VbidUnit device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddVbidUnitComing != null)
			{
				var result = OnAddVbidUnitComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddVbidUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the complete VbidUnit.
		/// </summary>
		public delegate void EventUpdateVbidUnitComing(VbidUnit device, int requestId, AdapterIdentity identity);
		public event EventUpdateVbidUnitComing OnUpdateVbidUnitComing;
		/// <summary>
		/// Same path as AddVbidUnit, with the update event.
		/// </summary>
		public void UpdateVbidUnit(VbidUnit device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];


			if (OnUpdateVbidUnitComing != null)
			{
				var result = OnUpdateVbidUnitComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateVbidUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// VbidUnit deletion is keyed by Guid only.
		/// </summary>
		public delegate void EventDeleteVbidUnitComing(Guid vbidUnitGUID, int requestId, AdapterIdentity identity);
		public event EventDeleteVbidUnitComing OnDeleteVbidUnitComing;
		/// <summary>
		/// The Guid reaches the handler without an existence check.
		/// </summary>
		public void DeleteVbidUnit(Guid vbidUnitGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteVbidUnitComing != null)
			{
				var result = OnDeleteVbidUnitComing.BeginInvoke(vbidUnitGUID, requestId, identity, null, null);
				try
				{
					OnDeleteVbidUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion
		#endregion

		#region Lpr Unit Configuration

		#region Get
		/// <summary>
		/// The LprUnit lookup is keyed by Guid, followed by the request id and identity.
		/// </summary>
		public delegate void EventGetLprUnitComing(Guid lprUnitGUID, int requestId, AdapterIdentity identity);
		public event EventGetLprUnitComing OnGetLprUnitComing;
		/// <summary>
		/// The Guid is forwarded unchanged.
		/// </summary>
		public void GetLprUnit(Guid lprUnitGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetLprUnitComing != null)
			{
				var result = OnGetLprUnitComing.BeginInvoke(lprUnitGUID, requestId, identity, null, null);
				try
				{
					OnGetLprUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set

		/// <summary>
		/// LprUnit add and update carry the full LprUnit object. Delete takes the Guid.
		/// </summary>
		public delegate void EventAddLprUnitComing(LprUnit device, int requestId, AdapterIdentity identity);
		public event EventAddLprUnitComing OnAddLprUnitComing;
		/// <summary>
		/// The new LprUnit is forwarded as received.
		/// </summary>
		public void AddLprUnit(LprUnit device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddLprUnitComing != null)
			{
				var result = OnAddLprUnitComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddLprUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the whole LprUnit.
		/// </summary>
		public delegate void EventUpdateLprUnitComing(LprUnit device, int requestId, AdapterIdentity identity);
		public event EventUpdateLprUnitComing OnUpdateLprUnitComing;
		/// <summary>
		/// Same forwarding as AddLprUnit, with the update event.
		/// </summary>
		public void UpdateLprUnit(LprUnit device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];


			if (OnUpdateLprUnitComing != null)
			{
				var result = OnUpdateLprUnitComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateLprUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// LprUnit deletion is keyed by Guid only.
		/// </summary>
		public delegate void EventDeleteLprUnitComing(Guid lprUnitGUID, int requestId, AdapterIdentity identity);
		public event EventDeleteLprUnitComing OnDeleteLprUnitComing;
		/// <summary>
		/// The Guid is handed to the handler without checks.
		/// </summary>
		public void DeleteLprUnit(Guid lprUnitGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteLprUnitComing != null)
			{
				var result = OnDeleteLprUnitComing.BeginInvoke(lprUnitGUID, requestId, identity, null, null);
				try
				{
					OnDeleteLprUnitComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion
		#endregion

		#region Variable Message Sign Configuration

		#region Get
		/// <summary>
		/// The variable message sign lookup is keyed by Guid, then the request id and identity.
		/// </summary>
		public delegate void EventGetVariableMessageSignComing(Guid vmsGUID, int requestId, AdapterIdentity identity);
		public event EventGetVariableMessageSignComing OnGetVariableMessageSignComing;
		/// <summary>
		/// The Guid passes straight through to the single subscriber.
		/// </summary>
		public void GetVariableMessageSign(Guid vmsGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnGetVariableMessageSignComing != null)
			{
				var result = OnGetVariableMessageSignComing.BeginInvoke(vmsGUID, requestId, identity, null, null);
				try
				{
					OnGetVariableMessageSignComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}
		#endregion

		#region Set

		/// <summary>
		/// Sign add and update carry the full VariableMessageSign object. Delete takes the Guid.
		/// </summary>
		public delegate void EventAddVariableMessageSignComing(VariableMessageSign device, int requestId, AdapterIdentity identity);
		public event EventAddVariableMessageSignComing OnAddVariableMessageSignComing;
		/// <summary>
		/// The new sign object is forwarded as received.
		/// </summary>
		public void AddVariableMessageSign(VariableMessageSign device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnAddVariableMessageSignComing != null)
			{
				var result = OnAddVariableMessageSignComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnAddVariableMessageSignComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// The update handler receives the complete VariableMessageSign.
		/// </summary>
		public delegate void EventUpdateVariableMessageSignComing(VariableMessageSign device, int requestId, AdapterIdentity identity);
		public event EventUpdateVariableMessageSignComing OnUpdateVariableMessageSignComing;
		/// <summary>
		/// Same path as AddVariableMessageSign, with the update event.
		/// </summary>
		public void UpdateVariableMessageSign(VariableMessageSign device, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];


			if (OnUpdateVariableMessageSignComing != null)
			{
				var result = OnUpdateVariableMessageSignComing.BeginInvoke(device, requestId, identity, null, null);
				try
				{
					OnUpdateVariableMessageSignComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		/// <summary>
		/// Sign deletion is keyed by Guid only, like the other Guid-based device regions.
		/// </summary>
		public delegate void EventDeleteVariableMessageSignComing(Guid vmsGUID, int requestId, AdapterIdentity identity);
		public event EventDeleteVariableMessageSignComing OnDeleteVariableMessageSignComing;
		/// <summary>
		/// The last operation in the class. It forwards the Guid after the usual registration
		/// check, with the same blocking handler call and swallowed exceptions.
		/// </summary>
		public void DeleteVariableMessageSign(Guid vmsGUID, int requestId)
		{
			IAdapterMethods callback = OperationContext.Current.GetCallbackChannel<IAdapterMethods>();
			if (!_clients.ContainsKey(callback))
				return;

			AdapterIdentity identity = _clients[callback];

			if (OnDeleteVariableMessageSignComing != null)
			{
				var result = OnDeleteVariableMessageSignComing.BeginInvoke(vmsGUID, requestId, identity, null, null);
				try
				{
					OnDeleteVariableMessageSignComing.EndInvoke(result);
				}
				catch { }
				result = null;
			}
		}

		#endregion
		#endregion
	}
}
