using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.Traffic;

namespace Calrara.Communication.Interop.Server
{
    /// <summary>
    /// The adapters' communication hub: hosts the duplex IServerContracts (its On*Coming events are
    /// raised for every message an adapter sends) on net.tcp and dual-channel http, its metadata
    /// on the mex port, and, when given, the web service contracts on plain http.
    /// </summary>
    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        AddressFilterMode = AddressFilterMode.Any,
        MaxItemsInObjectGraph = int.MaxValue,
        ConcurrencyMode = ConcurrencyMode.Reentrant)]
    public class CommunicationService : ServiceContracts
    {
        public const string ServiceName = "OmniaCommunicationService";

        public delegate void EventEmergencyResponseComing(ControllerCommandResultType result, int requestId);
        /// <summary>
        /// Raised by EmergencyResponse; the web service contracts wait on it for the result of an
        /// emergency activation.
        /// </summary>
        public event EventEmergencyResponseComing OnEmergencyResponseComing;

        private readonly List<ServiceHost> _hosts = new List<ServiceHost>();

        /// <summary>
        /// Opens one host per binding on the given ports of <paramref name="hostName"/> (a port of 0
        /// or less is skipped). A binding that cannot be opened does not stop the others: the
        /// returned list holds one message per host that failed. Under Mono: net.tcp (duplex), mex
        /// and plain http work; WSDualHttpBinding is not implemented (its host always fails), and
        /// net.tcp listens on the address <paramref name="hostName"/> resolves to ("localhost":
        /// 127.0.0.1; an unspecified address such as 0.0.0.0 is refused).
        /// </summary>
        /// <param name="webService">IServerWSContracts implementation served on the http port, or null</param>
        public List<string> Start(string hostName, int tcpPort, int dualChannelPort, int httpPort, int mexPort, object webService = null)
        {
            var errors = new List<string>();
            if (tcpPort > 0)
                Open(this, typeof(IServerContracts), CreateTcpBinding(), string.Format("net.tcp://{0}:{1}/{2}/", hostName, tcpPort, ServiceName), mexPort > 0 ? string.Format("http://{0}:{1}/{2}/", hostName, mexPort, ServiceName) : null, errors);
            if (dualChannelPort > 0)
                Open(this, typeof(IServerContracts), new WSDualHttpBinding(WSDualHttpSecurityMode.None) { MaxBufferPoolSize = int.MaxValue, MaxReceivedMessageSize = int.MaxValue }, string.Format("http://{0}:{1}/{2}/", hostName, dualChannelPort, ServiceName), null, errors);
            if (httpPort > 0 && webService != null)
                Open(webService, typeof(IServerWSContracts), new BasicHttpBinding(BasicHttpSecurityMode.None) { MaxReceivedMessageSize = int.MaxValue }, string.Format("http://{0}:{1}/{2}/", hostName, httpPort, ServiceName), null, errors);
            return errors;
        }

        /// <summary>
        /// Closes every open host.
        /// </summary>
        public void Stop()
        {
            lock (_hosts)
            {
                foreach (ServiceHost host in _hosts)
                {
                    try { host.Close(); }
                    catch { host.Abort(); }
                }
                _hosts.Clear();
            }
        }

        /// <summary>
        /// Hands the result of an emergency activation to whoever waits for it.
        /// </summary>
        public void EmergencyResponse(ControllerCommandResultType result, int requestId)
        {
            OnEmergencyResponseComing?.Invoke(result, requestId);
        }

        /// <summary>
        /// The registered adapters' callback channels with their identities.
        /// </summary>
        public ConcurrentDictionary<IAdapterMethods, AdapterIdentity> Clients
        {
            get { return GetClientList(); }
        }

        /// <summary>
        /// Forgets an adapter whose callback channel failed.
        /// </summary>
        public void RemoveAdapter(IAdapterMethods client)
        {
            RemoveClient(client);
        }

        private void Open(object instance, Type contract, Binding binding, string address, string mexAddress, List<string> errors)
        {
            ServiceHost host = null;
            try
            {
                host = mexAddress == null ? new ServiceHost(instance) : new ServiceHost(instance, new Uri(mexAddress));
                host.AddServiceEndpoint(contract, binding, address);
                if (mexAddress != null)
                {
                    host.Description.Behaviors.Add(new ServiceMetadataBehavior { HttpGetEnabled = true });
                    host.AddServiceEndpoint(typeof(IMetadataExchange), MetadataExchangeBindings.CreateMexHttpBinding(), "mex");
                }
                host.Open();
                lock (_hosts)
                    _hosts.Add(host);
            }
            catch (Exception ex)
            {
                errors.Add(string.Format("{0} ({1}): {2}", address, binding.GetType().Name, ex.Message));
                if (host != null)
                    host.Abort();
            }
        }

        /// <summary>
        /// The same settings as the adapters' client binding (OmniaAdapter.MakeClient).
        /// </summary>
        private static NetTcpBinding CreateTcpBinding()
        {
            NetTcpBinding binding = new NetTcpBinding(SecurityMode.None);
            binding.MaxBufferPoolSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.PortSharingEnabled = false;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxBytesPerRead = int.MaxValue;
            binding.ReaderQuotas.MaxDepth = int.MaxValue;
            binding.ReaderQuotas.MaxNameTableCharCount = int.MaxValue;
            binding.ReceiveTimeout = new TimeSpan(1, 0, 0);
            binding.SendTimeout = new TimeSpan(1, 0, 0);
            return binding;
        }
    }
}
