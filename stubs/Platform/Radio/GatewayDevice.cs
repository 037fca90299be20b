// A stand-in of a gateway in the air, written for this project: it advertises its state (virtual ID,
// the "no configuration" flag), offers the Bluetooth tunnel service and carries the tunnel's bytes to
// and from the MQTT broker it runs (MQTTnet.Server over TLS 1.2, a self-signed certificate made at run
// time whose subject holds the MAC). The gateway's own client of that broker takes the app's SETTIME,
// COMMISSION and DECOMMISSION messages and answers with STATUS and CFG2RESULT, framed by 001's
// SerializingTools; a new configuration ends the app's session, which then logs in with its password.
using System;
using System.Buffers;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Com.Calnora.NextGen.Gateway.BluetoothManager.Tunnel;
using Google.Protobuf;
using MQTTnet;
using MQTTnet.Protocol;
using MQTTnet.Server;
using NextGenerationDataService.Gateway;
using NextGenerationDataService.Gateway.GatewayMessages;
using NextGenerationDataService.Utils;
using XFormsNextGeneration.Models;

namespace Platform.Ble
{
    public class GatewayDevice : AirDevice
    {
        public static readonly Guid TunnelService = new Guid("95BB29F9-AFFB-4BBE-9209-AD7B69090DC7");
        /// <summary>Gateway to app (read, notify).</summary>
        public static readonly Guid TunnelClient = new Guid("91BAACED-8A97-4880-9471-C69DA25A370E");
        /// <summary>App to gateway (write).</summary>
        public static readonly Guid TunnelServer = new Guid("6CC6BC29-6A4C-419E-9E81-E3F04298428B");

        const int NoConfiguration2 = 0x0004;
        const int FragmentSize = 150;
        const string UserName = "app_default";
        /// <summary>How long the gateway takes to apply a configuration before it ends the session.</summary>
        const int RestartMilliseconds = 1500;
        /// <summary>How long the gateway takes to check a configuration before it rejects it.</summary>
        const int CheckMilliseconds = 500;

        /// <summary>Hardware version, major and minor in the two nibbles (0x11 = 1.1).</summary>
        public int Hardware { get; set; } = 0x11;
        /// <summary>Firmware version "major.minor".</summary>
        public string Firmware { get; set; } = "1.4";
        /// <summary>The configured virtual ID; 0 while not commissioned.</summary>
        public int VirtualId { get; set; }
        /// <summary>The CRC field of the configuration applied.</summary>
        public uint ConfigurationCrc { get; set; }
        /// <summary>The MQTT broker password of the configuration applied (UTF-8).</summary>
        public string BrokerPassword { get; set; }
        /// <summary>The network of the configuration applied (0 wired, 1 Wi-Fi, 2 mobile).</summary>
        public uint ConnectionType { get; set; }
        /// <summary>Set, the gateway rejects every configuration (CFG2 rejected) and keeps the one it has.</summary>
        public bool FailConfiguration { get; set; }

        readonly object _sync = new object();
        MqttServer _broker;
        IMqttClient _client;
        int _brokerPort;
        TcpClient _session;
        uint _sentId;
        MemoryStream _received;
        uint _receivedId;
        uint _nextFragment;
        TimeSpan _clock;

        public override IEnumerable<Guid> Services => new[] { TunnelService };

        string OwnClientId => "gateway " + Mac;

        string Topic(string direction, string name) => $"CALNORA/NG/{direction}/GW/{Mac.Replace(":", "").ToUpperInvariant()}/{name}";

        int StatusFlags => VirtualId == 0 ? NoConfiguration2 : 0;

        Version FirmwareVersion => Version.Parse(Firmware);

        public override byte[] Advert()
        {
            var advert = new byte[18];
            advert[0] = 2;
            MacBytes.CopyTo(advert, 2);
            advert[8] = (byte)Hardware;
            Put(advert, 9, 2, FirmwareVersion.Major << 4 | FirmwareVersion.Minor);
            Put(advert, 12, 2, StatusFlags);
            Put(advert, 14, 4, VirtualId);
            return advert;
        }

        public override void Disconnected()
        {
            CloseSession(null);
            base.Disconnected();
        }

        public override void Write(Guid characteristic, byte[] data)
        {
            if (characteristic != TunnelServer) return;
            var packet = Packet.Parser.ParseFrom(data);
            switch (packet.PacketCase)
            {
                case Packet.PacketOneofCase.Connect:
                    OpenSession();
                    break;
                case Packet.PacketOneofCase.Data:
                    Receive(packet.Data);
                    break;
                case Packet.PacketOneofCase.Disconnect:
                    CloseSession(null);
                    break;
            }
        }

        // ---- the tunnel: one TCP connection to the gateway's own broker per connect packet ----

        void OpenSession()
        {
            CloseSession(null);
            var client = new TcpClient();
            bool connected;
            try
            {
                client.Connect(IPAddress.Loopback, StartBroker());
                connected = true;
            }
            catch (Exception e) when (e is SocketException || e is AggregateException)
            {
                connected = false;
            }
            lock (_sync)
            {
                if (connected) _session = client;
                _received = null;
            }
            if (connected) new Thread(() => Pump(client)) { IsBackground = true, Name = "Gateway " + Mac }.Start();
            Send(new Packet { ConnectResult = new ConnectResultPacket { Success = connected, Message = connected ? "" : "broker not reachable" } });
        }

        /// <summary>Ends the broker connection; with a reason, the gateway tells the app through the tunnel.</summary>
        void CloseSession(string reason)
        {
            TcpClient session;
            lock (_sync)
            {
                session = _session;
                _session = null;
            }
            session?.Close();
            if (session != null && reason != null) Send(new Packet { Disconnect = new DisconnectPacket { Reason = reason } });
        }

        /// <summary>Fragments from the app, forwarded to the broker once the last one of a unique ID is in.</summary>
        void Receive(DataPacket data)
        {
            byte[] whole = null;
            TcpClient session;
            lock (_sync)
            {
                session = _session;
                if (data.FragmentId == 0)
                {
                    _received = new MemoryStream();
                    _receivedId = data.UniqueId;
                    _nextFragment = 0;
                }
                if (_received == null || data.UniqueId != _receivedId || data.FragmentId != _nextFragment)
                {
                    _received = null;
                    return;
                }
                data.Data.WriteTo(_received);
                _nextFragment++;
                if (_nextFragment == data.NumberOfFragments)
                {
                    whole = _received.ToArray();
                    _received = null;
                }
            }
            if (whole == null || session == null) return;
            try { session.GetStream().Write(whole); }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
        }

        /// <summary>Carries what the broker sends to the app, each read in fragments of one unique ID.</summary>
        void Pump(TcpClient client)
        {
            var buffer = new byte[1024];
            try
            {
                var stream = client.GetStream();
                int read;
                while ((read = stream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    uint count = (uint)read / FragmentSize + 1;
                    uint id;
                    lock (_sync)
                    {
                        if (_session != client) return;
                        id = ++_sentId;
                    }
                    for (uint i = 0; i < count; i++)
                    {
                        int start = (int)i * FragmentSize;
                        var part = ByteString.CopyFrom(buffer, start, Math.Min(FragmentSize, read - start));
                        Send(new Packet { Data = new DataPacket { Data = part, FragmentId = i, NumberOfFragments = count, UniqueId = id } });
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException) { }
            lock (_sync)
            {
                if (_session == client) _session = null;
            }
        }

        void Send(Packet packet) => Notify(TunnelClient, packet.ToByteArray());

        // ---- the broker behind the tunnel ----

        /// <summary>
        /// Starts the broker and the gateway's own client of it (once), and gives the broker's port.
        /// The gateway's client subscribes to the messages sent to the gateway and publishes its answers.
        /// </summary>
        int StartBroker()
        {
            lock (_sync)
            {
                if (_broker != null) return _brokerPort;
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                _brokerPort = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                var options = new MqttServerOptionsBuilder()
                    .WithoutDefaultEndpoint()
                    .WithEncryptedEndpoint()
                    .WithEncryptedEndpointBoundIPAddress(IPAddress.Loopback)
                    .WithEncryptedEndpointPort(_brokerPort)
                    .WithEncryptionCertificate(Certificate())
                    .WithEncryptionSslProtocol(SslProtocols.Tls12)
                    .Build();
                _broker = new MqttServerFactory().CreateMqttServer(options);
                _broker.ValidatingConnectionAsync += e =>
                {
                    if (e.ClientId != OwnClientId && (e.UserName != UserName || e.Password != GatewayPasswordHash.HashPassword(PasswordBytes())))
                        e.ReasonCode = MqttConnectReasonCode.NotAuthorized;
                    return Task.CompletedTask;
                };
                _broker.ClientSubscribedTopicAsync += async e =>
                {
                    if (e.TopicFilter.Topic != Topic("FROM", "STATUS")) return;
                    await Task.Delay(100);
                    await Publish("STATUS", Status().Serialize());
                };
                _broker.StartAsync().GetAwaiter().GetResult();

                _client = new MqttClientFactory().CreateMqttClient();
                _client.ApplicationMessageReceivedAsync += e => Received(e.ApplicationMessage.Topic, e.ApplicationMessage.Payload.ToArray());
                var own = new MqttClientOptionsBuilder()
                    .WithTcpServer(IPAddress.Loopback.ToString(), _brokerPort)
                    .WithClientId(OwnClientId)
                    .WithTlsOptions(new MqttClientTlsOptions { UseTls = true, SslProtocol = SslProtocols.Tls12, CertificateValidationHandler = _ => true })
                    .Build();
                _client.ConnectAsync(own).GetAwaiter().GetResult();
                _client.SubscribeAsync(Topic("TO", "#"), MqttQualityOfServiceLevel.ExactlyOnce).GetAwaiter().GetResult();
                return _brokerPort;
            }
        }

        /// <summary>A self-signed certificate whose subject is the MAC, upper case without colons.</summary>
        X509Certificate2 Certificate()
        {
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=" + Mac.Replace(":", "").ToUpperInvariant(), key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
            return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
        }

        /// <summary>The MAC's bytes while not commissioned, the configured broker password's once commissioned.</summary>
        byte[] PasswordBytes() => VirtualId == 0 || BrokerPassword == null ? MacBytes : Encoding.UTF8.GetBytes(BrokerPassword);

        Task Publish(string name, byte[] payload) =>
            _client.PublishAsync(new MqttApplicationMessageBuilder().WithTopic(Topic("FROM", name)).WithPayload(payload).WithQualityOfServiceLevel(MqttQualityOfServiceLevel.AtLeastOnce).Build());

        async Task Received(string topic, byte[] payload)
        {
            if (topic == Topic("TO", "SETTIME"))
            {
                var time = Settime.SetTime.Parser.ParseFrom(Unframe(payload));
                _clock = new DateTime(time.TIMESTAMP) - DateTime.UtcNow;
            }
            else if (topic == Topic("TO", "COMMISSION"))
            {
                var configuration = Gatewayconfiguration2.GatewayConfiguration2.Parser.ParseFrom(Unframe(payload));
                var result = new Gatewayconfigurationresult.GatewayConfigurationResult { GATEWAYCONFIGURATIONCRC32 = configuration.GATEWAYCONFIGURATION2CRC32, RESULTCODE = NGGatewayConfigurationResult.STATUS_OK };
                if (FailConfiguration)
                {
                    await Task.Delay(CheckMilliseconds);
                    result.RESULTCODE = NGGatewayConfigurationResult.STATUS_CFG2_REJECTED;
                    await Publish("CFG2RESULT", result.WriteProtoFrameToBuffer());
                    return;
                }
                VirtualId = (int)configuration.VIRTUALID;
                ConfigurationCrc = configuration.GATEWAYCONFIGURATION2CRC32;
                BrokerPassword = configuration.MQTTBrokerConfiguration?.PASSWORD.ToStringUtf8() ?? "";
                ConnectionType = configuration.NetworkConfiguration?.CONNECTIONTYPE ?? 0;
                await Publish("CFG2RESULT", result.WriteProtoFrameToBuffer());
                // The gateway restarts its broker with the new configuration: the session ends.
                _ = Task.Delay(RestartMilliseconds).ContinueWith(_ => CloseSession("configuration applied"));
            }
            else if (topic == Topic("TO", "DECOMMISSION"))
            {
                VirtualId = 0;
                ConfigurationCrc = 0;
                BrokerPassword = null;
            }
        }

        /// <summary>The protobuf of a frame [0x10][CRC32][protobuf]; throws when the frame is not proto3 or its CRC is wrong.</summary>
        static byte[] Unframe(byte[] frame)
        {
            var message = SerializingTools.StripPayload(frame);
            if (SerializingTools.GetPayloadEncoding(frame) != SerializingTools.PayloadEncoding.proto3
                || NGCRC32.calculateByteBuffer(uint.MaxValue, message, message.Length) != SerializingTools.GetPayloadCRCValue(frame))
                throw new InvalidDataException("not a proto3 frame with a valid CRC");
            return message;
        }

        NGGatewayStatus Status()
        {
            bool configured = VirtualId != 0;
            var network = GatewayProtoConvertHelper.ConvertConnectionTypeFromProto(ConnectionType);
            return new NGGatewayStatus
            {
                VirtualID = VirtualId,
                GatewayHardwareID = Mac.Replace(":", ""),
                HardwareVersion = Hardware >> 4,
                FirmwareVersion = FirmwareVersion,
                Timestamp = DateTime.UtcNow + _clock,
                Configuration2CRC = ConfigurationCrc,
                GatewayStatus = (uint)StatusFlags,
                NGNetworkStatus = new NGNetworkStatus
                {
                    ConnectionType = network,
                    WiredConnectionStatus = network == NextGenerationDataService.NGEnums.NetworkType.Wired ? ConnectionStatus.Connected : ConnectionStatus.Undefined,
                    WifiConnectionStatus = network == NextGenerationDataService.NGEnums.NetworkType.Wifi ? ConnectionStatus.Connected : ConnectionStatus.Undefined,
                    MobileLinkConnectionStatus = network == NextGenerationDataService.NGEnums.NetworkType.Mobile ? ConnectionStatus.Connected : ConnectionStatus.Undefined,
                },
                NGBackendStatus = new NGBackendStatus { ConnectionStatus = configured ? ConnectionStatus.Connected : ConnectionStatus.Undefined, StatusMessage = "" },
            };
        }
    }
}
