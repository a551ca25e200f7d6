/*
 * Sends a notification mail to a one-shot SMTP server and checks what arrives. The listener binds
 * a free loopback port, and ReceiveOneMail starts accepting before the send, so the mail service
 * can connect at once. The notification service's private InitVars is invoked to load its
 * defaults. A template with one text and one inline image is rendered, and the e-mail service is
 * given the host and port directly. The recorded transcript must hold the recipient, subject, body
 * text and an image content-id. The registry sections of both services are restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using Calrara.Server.Services;
using Calrara.Server.Util.MapProvider;
using Xunit;

namespace Calrara.Tests.Performance
{
    public class NotificationMailTests
    {
        /// <summary>
        /// Answers one SMTP session on 127.0.0.1 and returns what the client sent.
        /// </summary>
        internal static async Task<string> ReceiveOneMail(TcpListener listener)
        {
            // Only one client is accepted, so the task completes after a single session.
            using (var client = await listener.AcceptTcpClientAsync())
            using (var stream = client.GetStream())
            using (var reader = new StreamReader(stream, Encoding.ASCII))
            using (var writer = new StreamWriter(stream, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true })
            {
                var received = new StringBuilder();
                // An SMTP client waits for this 220 greeting before it sends its first command.
                await writer.WriteLineAsync("220 localhost");
                // While data is true, every line is message body and only a lone "." ends it.
                // Without this flag, a body line starting with QUIT would end the session.
                bool data = false;
                string line;
                while ((line = await reader.ReadLineAsync()) != null)
                {
                    received.AppendLine(line);
                    if (data)
                    {
                        if (line == ".") { data = false; await writer.WriteLineAsync("250 queued"); }
                    }
                    else if (line.StartsWith("DATA")) { data = true; await writer.WriteLineAsync("354 go on"); }
                    else if (line.StartsWith("QUIT")) { await writer.WriteLineAsync("221 bye"); break; }
                    else await writer.WriteLineAsync("250 ok");
                }
                // The transcript holds the commands and the raw message, including headers and the
                // encoded body.
                return received.ToString();
            }
        }

        [Fact]
        public void NotificationMailWithInlineImageReachesTheSmtpServer()
        {
            // Port 0 lets the system pick a free port, which the send reads back from
            // LocalEndpoint.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The accept is started before the mail is sent, and the task is awaited only after
            // the send.
            var mail = ReceiveOneMail(listener);
            // The services run under their installed names and write their start time and defaults there.
            Action restore = Cleanup.Keep("Omnia Notification Service") + Cleanup.Keep("Omnia Email Service");
            try
            {
                // The notification service's defaults (sender) and its HTML, sent as
                // SendDeviceNotificationMails does: images from the template's image folder.
                var service = new OmniaNotificationService();
                // InitVars is private and is invoked through reflection to load the service's
                // defaults, such as Sender, before the mail is built.
                typeof(OmniaNotificationService).GetMethod("InitVars", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
                string dir = Cleanup.TempFolder("perf-mail-");
                Directory.CreateDirectory(dir);
                File.WriteAllBytes(Path.Combine(dir, "logo.png"), new byte[] { 137, 80, 78, 71 });
                string template = Path.Combine(dir, "alarm.html");
                File.WriteAllText(template, "<html><body><omnia:text tag=\"Intersection\"></omnia:text><omnia:image src=\"logo.png\"></omnia:image></body></html>");
                var html = new OmniaHtmlTemplate(new Dictionary<string, object> { { "Intersection", "Main St" } }, dir, template);
                html.Generate();
                // ImagesToAttach holds bare file names, so each one is joined with the template
                // folder to form a path the mail service can open.
                var images = html.ImagesToAttach.ConvertAll(i => dir + "/" + i);

                // The server address and port the e-mail service reads from its registry section,
                // given here so concurrent test runs never share those keys.
                var email = new OmniaEmailService();
                email.Send(email.Sender, "ops@example.org", null, null, "Omnia. C12", html.OutputHtml, null, null,
                    "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port.ToString(), "", "", false, null, images);

                // The wait ends when the client sends QUIT or closes the connection. A send that
                // never connects fails here after 10 s.
                Assert.True(mail.Wait(10000));
                string received = mail.Result;
                Assert.Contains("RCPT TO:<ops@example.org>", received);
                Assert.Contains("Subject: Omnia. C12", received);
                Assert.Contains("Main St", received);
                // The transcript is lowercased so the content-id header matches however its name
                // is capitalised.
                Assert.Contains("content-id: <logo.png>", received.ToLowerInvariant());
            }
            finally
            {
                // The listener is stopped before the registry is restored, so a session left open
                // cannot block the cleanup.
                listener.Stop();
                restore();
            }
        }
    }
}
