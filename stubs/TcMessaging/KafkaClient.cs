// Stand-in for the maker's Kafka client: hands on to Confluent.Kafka.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Confluent.Kafka;
using Swarco.Mizar.TC.Libs.Abstractions.Messaging;
using Swarco.Mizar.TC.Libs.Messaging.Abstractions;
using Swarco.Mizar.TC.Libs.Messaging.Models;

namespace Swarco.Mizar.TC.Libs.Messaging.Kafka
{
    public class KafkaClient : IMessageClientWithTopic
    {
        private readonly MessageBrokerConfiguration _cfg;
        private IProducer<Null, byte[]> _producer;
        private IConsumer<Ignore, byte[]> _consumer;
        private CancellationTokenSource _cts;

        public event EventHandler<MessageBrokerConnectionArgs> Connected;
        public event EventHandler<MessageBrokerConnectionArgs> Disconnected;
        public event EventHandler<MessageArgsWithTopic> MessageReceived;

        public KafkaClient(MessageBrokerConfiguration cfg)
        {
            _cfg = cfg;
        }

        private void Secure(ClientConfig c)
        {
            c.BootstrapServers = _cfg.Server;
            if (_cfg.UseAuthentication)
            {
                c.SecurityProtocol = SecurityProtocol.SaslPlaintext;
                c.SaslMechanism = SaslMechanism.Plain;
                c.SaslUsername = _cfg.CredentialUserName;
                c.SaslPassword = _cfg.CredentialPassword;
            }
        }

        public void Connect()
        {
            var pc = new ProducerConfig { ClientId = _cfg.ProducerID };
            Secure(pc);
            _producer = new ProducerBuilder<Null, byte[]>(pc)
                .SetErrorHandler((p, e) => Disconnected?.Invoke(this, new MessageBrokerConnectionArgs { Reason = e.Reason }))
                .Build();
            Connected?.Invoke(this, new MessageBrokerConnectionArgs { Reason = "producer ready on " + _cfg.Server });
        }

        public void Subscribe(IEnumerable<string> topics)
        {
            var cc = new ConsumerConfig { GroupId = _cfg.ConsumerID, ClientId = _cfg.ConsumerID, AutoOffsetReset = AutoOffsetReset.Latest };
            Secure(cc);
            _consumer = new ConsumerBuilder<Ignore, byte[]>(cc).Build();
            _consumer.Subscribe(topics.ToList());
            _cts = new CancellationTokenSource();
            var consumer = _consumer;
            var token = _cts.Token;
            new Thread(() =>
            {
                while (!token.IsCancellationRequested)
                {
                    try
                    {
                        var r = consumer.Consume(token);
                        if (r?.Message != null)
                            MessageReceived?.Invoke(this, new MessageArgsWithTopic { Topic = r.Topic, Message = r.Message.Value });
                    }
                    catch (OperationCanceledException) { break; }
                    catch (Exception e) { Disconnected?.Invoke(this, new MessageBrokerConnectionArgs { Reason = e.Message }); }
                }
                consumer.Close();
            }) { IsBackground = true, Name = "kafka consumer" }.Start();
        }

        public void Unsubscribe()
        {
            _cts?.Cancel();
        }

        public void Send(string topic, byte[] message)
        {
            _producer.Produce(topic, new Message<Null, byte[]> { Value = message });
        }
    }
}
