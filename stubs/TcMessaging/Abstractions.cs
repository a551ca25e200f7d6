// Stand-in for the maker's messaging libraries: the client contract, its configuration and event
// arguments, as the message broker task uses them.
using System;
using System.Collections.Generic;

namespace Swarco.Mizar.TC.Libs.Abstractions.Messaging
{
    public enum MessageBrokerType { Kafka, Mqtt, Rabbit }

    public class MessageBrokerConfiguration
    {
        public MessageBrokerType BrokerType { get; set; }
        /// <summary>host:port of the broker.</summary>
        public string Server { get; set; }
        public string ConsumerID { get; set; }
        public string ProducerID { get; set; }
        public bool UseAuthentication { get; set; }
        public string CredentialUserName { get; set; }
        public string CredentialPassword { get; set; }

        /// <summary>Host and port of Server; the port defaults to the broker type's usual one.</summary>
        public void GetHostPort(int defaultPort, out string host, out int port)
        {
            string server = string.IsNullOrEmpty(Server) ? "localhost" : Server;
            int colon = server.LastIndexOf(':');
            port = defaultPort;
            host = server;
            if (colon > 0 && int.TryParse(server.Substring(colon + 1), out int p))
            {
                host = server.Substring(0, colon);
                port = p;
            }
        }
    }
}

namespace Swarco.Mizar.TC.Libs.Messaging.Models
{
    public class MessageBrokerConnectionArgs : EventArgs
    {
        public string Reason { get; set; }
    }

    public class MessageArgsWithTopic : EventArgs
    {
        public string Topic { get; set; }
        public byte[] Message { get; set; }
    }
}

namespace Swarco.Mizar.TC.Libs.Messaging.Abstractions
{
    using Swarco.Mizar.TC.Libs.Messaging.Models;

    public interface IMessageClientWithTopic
    {
        event EventHandler<MessageBrokerConnectionArgs> Connected;
        event EventHandler<MessageBrokerConnectionArgs> Disconnected;
        event EventHandler<MessageArgsWithTopic> MessageReceived;

        void Connect();
        void Subscribe(IEnumerable<string> topics);
        void Unsubscribe();
        void Send(string topic, byte[] message);
    }
}
