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
            WebAdministration web = new WebAdministration();
            OmniaService[] services = { web, new OmniaSMSService(), new OmniaLicenseManagerService() };
            web.SetKnownServices(services);
            object port = OmniaRegistry.Instance.GetKey(web.ServiceName, "webport");
            int testPort = SmsServiceTests.FreePort();
            OmniaRegistry.Instance.WriteKey(web.ServiceName, "webport", testPort);
            try
            {
                web.Start();
                string page = new WebClient().DownloadString("http://127.0.0.1:" + testPort + "/system");

                Assert.Contains("Omnia Web Administration Service is listening on port:" + testPort, page);
                Assert.Contains("Omnia SMS Service status Stopped", page);
                Assert.Contains("Omnia License Manager Service", page);
                WebException missing = Assert.Throws<WebException>(() => new WebClient().DownloadString("http://127.0.0.1:" + testPort + "/nothing.html"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
            }
            finally
            {
                web.Stop();
                OmniaRegistry.Instance.WriteKey(web.ServiceName, "webport", port);
            }
        }
    }
}
