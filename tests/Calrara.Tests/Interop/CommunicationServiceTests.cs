/*
 * Starts the adapter hub on a free loopback port and drives it from the client side. Each hub
 * event feeds a blocking collection that the test waits on for up to ten seconds. One test goes
 * through the full adapter; the other uses the raw ServerProxy to send calls in an order the
 * adapter would not use.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using Calrara.Communication.Interop.Adapter;
using Calrara.Communication.Interop.Data;
using Calrara.Communication.Interop.Data.LprUnit;
using Calrara.Communication.Interop.Server;
using Xunit;

namespace Calrara.Tests.Interop
{
    public class CommunicationServiceTests
    {
        /// <summary>
        /// Binds port 0 so the operating system picks a free port, reads the number and releases it
        /// for the hub to bind.
        /// </summary>
        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void AdapterRegistersKeepsAliveAndSendsStatusThroughTheHub()
        {
            int port = FreePort();
            var hub = new CommunicationService();
            var registrations = new BlockingCollection<AdapterIdentity>();
            var statuses = new BlockingCollection<Tuple<LprUnitStatusData, AdapterIdentity>>();
            hub.OnSubscriberRegisterRequestComing += (endpoint, identity) => registrations.Add(identity);
            hub.OnLprUnitStatusDataComing += (data, identity) => statuses.Add(Tuple.Create(data, identity));
            Assert.Empty(hub.Start("127.0.0.1", port, 0, 0, 0));
            var adapter = new OmniaAdapter("127.0.0.1", port);
            try
            {
                var identity = new AdapterIdentity { Name = "lpr-1", Version = "1.0", Type = "LPR", Credential = new AdapterCredential { UserName = "u", Password = "p" } };
                adapter.Connect(identity);

                // Register, then the keep-alive thread's first KeepAlive: both reach the hub as registrations.
                AdapterIdentity registered, kept;
                Assert.True(registrations.TryTake(out registered, 10000));
                Assert.True(registrations.TryTake(out kept, 10000));
                Assert.Equal("lpr-1", registered.Name);
                Assert.Equal("u", kept.Credential.UserName);
                // Both registrations came from one session, so the hub holds a single client.
                Assert.Single(hub.Clients);

                var guid = Guid.NewGuid();
                adapter.SendLprUnitStatusData(new LprUnitStatusData { GUID = guid, Status = LprUnitStatusType.UP, TimeStamp = DateTime.Now });
                Tuple<LprUnitStatusData, AdapterIdentity> status;
                Assert.True(statuses.TryTake(out status, 10000));
                Assert.Equal(guid, status.Item1.GUID);
                // The hub hands each status over together with the identity its sending session
                // registered.
                Assert.Equal("LPR", status.Item2.Type);
            }
            finally
            {
                adapter.Disconnect();
                hub.Stop();
            }
        }

        [Fact]
        public void HubDropsMessagesOfUnregisteredSessionsAndForgetsAnAdapterThatUnregisters()
        {
            int port = FreePort();
            var hub = new CommunicationService();
            var statuses = new BlockingCollection<Guid>();
            var gone = new BlockingCollection<AdapterIdentity>();
            hub.OnLprUnitStatusDataComing += (data, identity) => statuses.Add(data.GUID);
            hub.OnSubscriberUnRegisterRequestComing += (endpoint, identity) => gone.Add(identity);
            Assert.Empty(hub.Start("127.0.0.1", port, 0, 0, 0));
            // An InstanceContext around an adapter serves as the callback end of the duplex
            // contract. The proxy uses the same unsecured TCP binding and service path as the hub.
            var proxy = new ServerProxy(new InstanceContext(new OmniaAdapter("127.0.0.1", port)),
                new NetTcpBinding(SecurityMode.None), new EndpointAddress(string.Format("net.tcp://127.0.0.1:{0}/OmniaCommunicationService/", port)));
            try
            {
                Guid before = Guid.NewGuid(), after = Guid.NewGuid();
                proxy.SendLprUnitStatusData(new LprUnitStatusData { GUID = before });
                proxy.Register(new AdapterIdentity { Name = "late" });
                proxy.SendLprUnitStatusData(new LprUnitStatusData { GUID = after });
                Guid received;
                Assert.True(statuses.TryTake(out received, 10000));
                Assert.Equal(after, received);   // the one sent before Register was dropped

                proxy.UnRegister();
                AdapterIdentity identity;
                Assert.True(gone.TryTake(out identity, 10000));
                Assert.Equal("late", identity.Name);
                // After UnRegister the hub lists no client. An empty statuses collection shows
                // nothing else arrived, including the first, dropped status.
                Assert.Empty(hub.Clients);
                Assert.Empty(statuses);
            }
            finally
            {
                // Abort tears the channel down without a graceful close and does not throw on a
                // faulted channel, so cleanup runs even after a failure.
                proxy.Abort();
                hub.Stop();
            }
        }
    }
}
