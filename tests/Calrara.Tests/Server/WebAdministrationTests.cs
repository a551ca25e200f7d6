using System;
using System.Net;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Xunit;

namespace Calrara.Tests.Server
{
    public class WebAdministrationTests
    {
        private class WebAdministration : OmniaWebAdministrationService
        {
            public void Start() { StartService(); }
            public void Stop() { StopService(); }
        }

        [Fact]
        public void TheSystemPageListsTheServicesOfTheProcess()
        {
            // A section of its own, so the port of the installed service is left alone.
            WebAdministration web = new WebAdministration { ServiceName = Cleanup.NewSection("") };
            OmniaService[] services = { web, new OmniaSMSService(), new OmniaLicenseManagerService() };
            web.SetKnownServices(services);
            int testPort = SmsServiceTests.FreePort();
            OmniaRegistry.Instance.WriteKey(web.ServiceName, "webport", testPort);
            try
            {
                web.Start();
                string page = new WebClient().DownloadString("http://127.0.0.1:" + testPort + "/system");

                Assert.Contains(web.ServiceName + " is listening on port:" + testPort, page);
                Assert.Contains("Omnia SMS Service status Stopped", page);
                Assert.Contains("Omnia License Manager Service", page);
                WebException missing = Assert.Throws<WebException>(() => new WebClient().DownloadString("http://127.0.0.1:" + testPort + "/nothing.html"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
            }
            finally
            {
                web.Stop();
                Cleanup.Delete(web.ServiceName);
            }
        }
    }
}
