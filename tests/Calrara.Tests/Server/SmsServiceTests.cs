/*
 * Tests the SMS service's Send against a one-shot HTTP gateway on loopback. The gateway answers
 * with a chosen body and returns the URL it was asked for, so the query that Send built can be
 * checked. A refusing body and an unsupported gateway name must both throw.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Calrara.Server.Services;
using Xunit;

namespace Calrara.Tests.Server
{
    public class SmsServiceTests
    {
        /// <summary>
        /// Gets a free port by binding to port 0, reading the port the OS assigned and releasing it
        /// at once. The streaming and web administration tests use it too.
        /// </summary>
        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        // A gateway on 127.0.0.1 that answers one request with the given body.
        private static Task<Uri> Gateway(int port, string answer)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            // Started before the task is returned, so Send cannot connect before anything listens.
            listener.Start();
            return Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                    string requestLine = reader.ReadLine();
                    // Skips the request headers up to the blank line; a GET carries no body to
                    // read.
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    byte[] response = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + answer.Length + "\r\nConnection: close\r\n\r\n" + answer);
                    stream.Write(response, 0, response.Length);
                    listener.Stop();
                    // The request target is the second word of the request line: "GET
                    // /do?action=send&... HTTP/1.1" gives "/do?action=send&...".
                    return new Uri("http://127.0.0.1:" + port + requestLine.Split(' ')[1]);
                }
            });
        }

        [Fact]
        public void SendAsksTheGatewayToSendTheMessageToTheNumber()
        {
            int port = FreePort();
            Task<Uri> request = Gateway(port, "01|queued");

            new OmniaSMSService().Send("+39 333 1234567", "Controller 12 down & out", "Omnia SMS Gateway", "http://127.0.0.1:" + port);

            Uri url = request.Result;
            Assert.Equal("/do", url.AbsolutePath);
            // ParseQueryString decodes the query, so the "&" and the spaces in the message only
            // come back whole if Send escaped them.
            var query = System.Web.HttpUtility.ParseQueryString(url.Query);
            Assert.Equal("send", query["action"]);
            Assert.Equal("+39 333 1234567", query["phonenumber"]);
            Assert.Equal("Controller 12 down & out", query["message"]);
        }

        [Fact]
        public void AGatewayRefusalOrAnUnsupportedGatewayThrows()
        {
            int port = FreePort();
            Task<Uri> request = Gateway(port, "02|no credit");

            // Assert.Throws matches the exact type, so only a plain Exception passes here. Below,
            // only a plain SystemException passes, not a subclass such as WebException.
            Exception refused = Assert.Throws<Exception>(() => new OmniaSMSService().Send("123", "hi", "Omnia SMS Gateway", "http://127.0.0.1:" + port));
            Assert.Equal("02|no credit", refused.Message);
            request.Wait();

            Assert.Throws<SystemException>(() => new OmniaSMSService().Send("123", "hi", "Braroro Extended SMS Server", "http://127.0.0.1:" + port));
        }
    }
}
