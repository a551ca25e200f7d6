/*
 * Starts the streaming service on a free port written into the global settings. It then fetches a
 * temporary file through the adapter's StreamingProxy and checks the file's length and content.
 * The previous port setting is saved first and put back in finally, after the service stops.
 */
using System;
using System.ServiceModel;
using Calrara.Communication.Interop.Adapter;
using Calrara.Communication.Interop.Data;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Xunit;

namespace Calrara.Tests.Server
{
    public class StreamingServiceTests
    {
        private class StreamingService : OmniaStreamingService
        {
            public void Start() { StartService(); }
            public void Stop() { StopService(); }
        }

        [Fact]
        public void TheAdaptersStreamingClientGetsAFileFromTheService()
        {
            // The returned action is invoked in finally to put back the setting this test
            // overwrites.
            Action restore = Cleanup.Keep("Global Settings", "STREAMING_SERVICE_PORT");
            int testPort = SmsServiceTests.FreePort();
            OmniaRegistry.Instance.WriteKey("Global Settings", "STREAMING_SERVICE_PORT", testPort.ToString());
            StreamingService service = new StreamingService();
            try
            {
                service.Start();

                // The binding OmniaAdapter gives its streaming client.
                NetTcpBinding binding = new NetTcpBinding();
                binding.Security.Mode = SecurityMode.None;
                // The client and service bindings must agree. A streamed transfer with the size
                // limit at int.MaxValue lets the file come back as a stream rather than as a
                // buffered message.
                binding.TransferMode = TransferMode.Streamed;
                binding.MaxReceivedMessageSize = 2147483647;
                StreamingProxy proxy = new StreamingProxy(binding, new EndpointAddress("net.tcp://localhost:" + testPort + "/OmniaStreamingService/"));

                string path = System.IO.Path.GetTempFileName();
                System.IO.File.WriteAllText(path, "streamed content");
                using (RemoteFileInfo info = proxy.GetRemoteFile(new RemoteFileName { FileName = path }))
                {
                    // "streamed content" is 8 + 1 + 7 = 16 ASCII bytes.
                    Assert.Equal(16, info.Length);
                    Assert.Equal("streamed content", new System.IO.StreamReader(info.FileByteStream).ReadToEnd());
                }
                proxy.Close();
                System.IO.File.Delete(path);
            }
            finally
            {
                service.Stop();
                restore();
            }
        }
    }
}
