// Stand-in for the maker's RabbitMQ client: hands on to RabbitMQ.Client; topics are routing keys
// of the broker's topic exchange.
using System;
using System.Collections.Generic;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;
using Swarco.Mizar.TC.Libs.Abstractions.Messaging;
using Swarco.Mizar.TC.Libs.Messaging.Abstractions;
using Swarco.Mizar.TC.Libs.Messaging.Models;

namespace Swarco.Mizar.TC.Libs.Messaging.RabbitMq
{
    public class RabbitMqClient : IMessageClientWithTopic
    {
        private const string Exchange = "amq.topic";
        private readonly MessageBrokerConfiguration _cfg;
        private IConnection _connection;
        private IModel _channel;
        private string _consumerTag;

        public event EventHandler<MessageBrokerConnectionArgs> Connected;
        public event EventHandler<MessageBrokerConnectionArgs> Disconnected;
        public event EventHandler<MessageArgsWithTopic> MessageReceived;

        public RabbitMqClient(MessageBrokerConfiguration cfg)
        {
            _cfg = cfg;
        }

        public void Connect()
        {
            _cfg.GetHostPort(5672, out string host, out int port);
            var factory = new ConnectionFactory { HostName = host, Port = port, ClientProvidedName = _cfg.ProducerID };
            if (_cfg.UseAuthentication)
            {
                factory.UserName = _cfg.CredentialUserName;
                factory.Password = _cfg.CredentialPassword;
            }
            _connection = factory.CreateConnection();
            _connection.ConnectionShutdown += (s, e) => Disconnected?.Invoke(this, new MessageBrokerConnectionArgs { Reason = e.ReplyText });
            _channel = _connection.CreateModel();
            Connected?.Invoke(this, new MessageBrokerConnectionArgs { Reason = "connected to " + host + ":" + port });
        }

        public void Subscribe(IEnumerable<string> topics)
        {
            string queue = _channel.QueueDeclare().QueueName;
            foreach (string t in topics)
                _channel.QueueBind(queue, Exchange, t);
            var consumer = new EventingBasicConsumer(_channel);
            consumer.Received += (s, e) => MessageReceived?.Invoke(this, new MessageArgsWithTopic { Topic = e.RoutingKey, Message = e.Body.ToArray() });
            _consumerTag = _channel.BasicConsume(queue, true, consumer);
        }

        public void Unsubscribe()
        {
            if (_consumerTag != null && _channel.IsOpen)
                _channel.BasicCancel(_consumerTag);
            _consumerTag = null;
        }

        public void Send(string topic, byte[] message)
        {
            lock (_channel)
                _channel.BasicPublish(Exchange, topic, null, message);
        }
    }
}
