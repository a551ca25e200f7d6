/*
 * Runs the web administration service on a free port, stored under "webport" in a registry section
 * of its own, and requests its pages with WebClient. The first test checks that the system page
 * lists each known service with its status and that an unknown page gives 404. The second writes a
 * users file and expects 401 until the right name and password are sent. Each test stops the
 * service and deletes its section, and any file it wrote, in finally.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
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
            // Only web is started; the SMS and license manager services stay stopped, and the page
            // must report that.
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
                // WebClient throws WebException for a non-success status, and the exception's
                // Response carries the status code.
                WebException missing = Assert.Throws<WebException>(() => new WebClient().DownloadString("http://127.0.0.1:" + testPort + "/nothing.html"));
                Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);
            }
            finally
            {
                web.Stop();
                Cleanup.Delete(web.ServiceName);
            }
        }

        [Fact]
        public void WithStoredUsersThePagesAskForTheirLogin()
        {
            WebAdministration web = new WebAdministration { ServiceName = Cleanup.NewSection("") };
            web.SetKnownServices(new OmniaService[] { web });
            int testPort = SmsServiceTests.FreePort();
            OmniaRegistry.Instance.WriteKey(web.ServiceName, "webport", testPort);
            // the users file beside the exe: name and the Base64 MD5 of the password
            string usersPath = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "users");
            using (MD5 md5 = MD5.Create())
                File.WriteAllText(usersPath, "admin " + Convert.ToBase64String(md5.ComputeHash(Encoding.UTF8.GetBytes("secret"))) + "\n");
            try
            {
                web.Start();
                string url = "http://127.0.0.1:" + testPort + "/system";
                // A request with no credentials and one with a wrong password must both be refused
                // before the right pair is accepted.
                WebException refused = Assert.Throws<WebException>(() => new WebClient().DownloadString(url));
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)refused.Response).StatusCode);
                WebException wrong = Assert.Throws<WebException>(() => new WebClient { Credentials = new NetworkCredential("admin", "guess") }.DownloadString(url));
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)wrong.Response).StatusCode);

                string page = new WebClient { Credentials = new NetworkCredential("admin", "secret") }.DownloadString(url);
                Assert.Contains(web.ServiceName + " is listening on port:" + testPort, page);
            }
            finally
            {
                web.Stop();
                // The file is removed so that, as in the first test, the pages answer without a
                // login.
                File.Delete(usersPath);
                Cleanup.Delete(web.ServiceName);
            }
        }
    }
}
