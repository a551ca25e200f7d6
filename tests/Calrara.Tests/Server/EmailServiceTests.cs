using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Calrara.Server.Services;
using Calrara.Server.Util;
using Xunit;

namespace Calrara.Tests.Server
{
    public class EmailServiceTests
    {
        /// <summary>
        /// Wraps StartService and StopService in public Start and Stop so the tests can run the
        /// service's lifecycle without a service host.
        /// </summary>
        private class EmailService : OmniaEmailService
        {
            public void Start() { StartService(); }
            public void Stop() { StopService(); }
        }

        // An SMTP server on 127.0.0.1 that takes one message and returns its DATA.
        private static Task<string> SmtpServer(TcpListener listener)
        {
            // The session runs on a pool thread so the test can start the service and then wait on
            // the task. The caller has already started the listener, so a connection made before
            // the accept is held in the backlog.
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    StreamWriter writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" };
                    StringBuilder data = new StringBuilder();
                    writer.WriteLine("220 localhost");
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // Commands are matched on their first four characters, upper-cased: "ehlo
                        // localhost" gives "EHLO" and gets the 250 reply, and a line shorter than
                        // four characters is compared whole.
                        string verb = line.Length >= 4 ? line.Substring(0, 4).ToUpperInvariant() : line;
                        if (verb == "DATA")
                        {
                            writer.WriteLine("354 go on");
                            // Only a line that is exactly "." ends the message. Every other line,
                            // headers included, goes into the result, which is why the Subject
                            // header can be found in it.
                            while ((line = reader.ReadLine()) != null && line != ".")
                                data.AppendLine(line);
                            writer.WriteLine("250 queued");
                        }
                        else if (verb == "QUIT")
                        {
                            writer.WriteLine("221 bye");
                            break;
                        }
                        else
                            writer.WriteLine("250 ok");
                    }
                    // The listener is stopped after this one session, so no second connection is
                    // served.
                    listener.Stop();
                    return data.ToString();
                }
            });
        }

        [Fact]
        public void TheRetryPassSendsTheQueuedMailAndEmptiesTheQueue()
        {
            // A section of its own, so the settings of the installed service are left alone.
            EmailService service = new EmailService { ServiceName = Cleanup.NewSection("") };
            TcpListener smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            int smtpPort = ((IPEndPoint)smtp.LocalEndpoint).Port;
            try
            {
                service.SmtpServerAddress = "127.0.0.1";
                service.SmtpServerPort = smtpPort.ToString();
                service.SmtpServerUsername = "";
                service.SmtpServerPassword = "";

                // A mail whose sending failed waits in the queue for the retry pass.
                service.emailQueueList.Add(new MailMessage("server@example.org", "operator@example.org", "Alarm", "Controller 7 down"));

                Task<string> received = SmtpServer(smtp);
                service.Start();
                Assert.True(received.Wait(20000));
                Assert.Contains("Subject: Alarm", received.Result);
                // The mail arriving does not show that the queue was already emptied, so the queue
                // is polled: at most 50 checks 100 ms apart, about 5 seconds.
                for (int i = 0; i < 50 && service.emailQueueList.Count > 0; i++)
                    Thread.Sleep(100);
                Assert.Empty(service.emailQueueList);
            }
            finally
            {
                service.Stop();
                smtp.Stop();
                Cleanup.Delete(service.ServiceName);
            }
        }

        [Fact]
        public void AMailWithAFileAttachmentKeepsItsBodyAndReachesItsCopyRecipients()
        {
            EmailService service = new EmailService { ServiceName = Cleanup.NewSection("") };
            TcpListener smtp = new TcpListener(IPAddress.Loopback, 0);
            smtp.Start();
            // Unlike SmtpServer, this receiver's result must include the envelope commands,
            // because the test looks for RCPT TO lines in it.
            Task<string> received = Calrara.Tests.Performance.NotificationMailTests.ReceiveOneMail(smtp);
            string dir = Cleanup.TempFolder("mail-");
            Directory.CreateDirectory(dir);
            string report = Path.Combine(dir, "report.txt");
            File.WriteAllText(report, "counts");
            try
            {
                service.SmtpServerUsername = "";
                // The third and fourth addresses are expected as RCPT TO recipients in the same
                // session that carries the body.
                service.Send("server@example.org", "operator@example.org", "chief@example.org", "archive@example.org", "Weekly report", "The report of the week is attached.",
                    report, "report.txt", "127.0.0.1", ((IPEndPoint)smtp.LocalEndpoint).Port.ToString(), "", "", false, null, null);

                Assert.True(received.Wait(10000));
                Assert.Contains("RCPT TO:<chief@example.org>", received.Result);
                Assert.Contains("RCPT TO:<archive@example.org>", received.Result);
                Assert.Contains("The report of the week is attached.", received.Result);
            }
            finally
            {
                smtp.Stop();
                Cleanup.Delete(service.ServiceName);
            }
        }
    }
}
