// A stand-in of the app's backend, written for this project: an MQTT broker on loopback (MQTTnet.Server)
// that lets in the users of its data file (backend.json) and answers the app's requests: on
// CALNORA/NG/APP/{client id}/Login/Request the connected user (protobuf ObserverUser), on
// .../Route/Request that user's route (protobuf Route, through 001's NGRoute and ProtobufConverter).
// Beside the plain endpoint it listens with TLS 1.2, with a self-signed certificate for CN=127.0.0.1 made at its start.
// Usage: Backend [port (1883)] [data file (backend.json beside the program)] [TLS port (8884)]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Authentication;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using Google.Protobuf;
using Google.Protobuf.WellKnownTypes;
using MQTTnet;
using MQTTnet.Protocol;
using MQTTnet.Server;
using NextGenerationDataService;
using NextGenerationDataService.Utils;

namespace Backend
{
    /// <summary>A user of the data file: the connect password, the route's name and the user as the backend sends it.</summary>
    class BackendUser
    {
        public string Password;
        public string Route;
        public ObserverUser User;
    }

    static class Program
    {
        const string TopicBase = "CALNORA/NG/APP/";
        static readonly TimeSpan SessionLength = TimeSpan.FromHours(8);
        static readonly Dictionary<string, BackendUser> Users = new Dictionary<string, BackendUser>();
        static readonly Dictionary<string, byte[]> Routes = new Dictionary<string, byte[]>();
        static MqttServer _server;

        static async Task Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 1883;
            Load(args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "backend.json"));
            int tlsPort = args.Length > 2 ? int.Parse(args[2]) : 8884;

            var options = new MqttServerOptionsBuilder()
                .WithDefaultEndpoint()
                .WithDefaultEndpointBoundIPAddress(IPAddress.Loopback)
                .WithDefaultEndpointBoundIPV6Address(IPAddress.IPv6Loopback)
                .WithDefaultEndpointPort(port)
                .WithEncryptedEndpoint()
                .WithEncryptedEndpointBoundIPAddress(IPAddress.Loopback)
                .WithEncryptedEndpointBoundIPV6Address(IPAddress.IPv6Loopback)
                .WithEncryptedEndpointPort(tlsPort)
                .WithEncryptionCertificate(Certificate())
                .WithEncryptionSslProtocol(SslProtocols.Tls12)
                .Build();
            _server = new MqttServerFactory().CreateMqttServer(options);
            _server.ValidatingConnectionAsync += ValidateConnection;
            _server.InterceptingPublishAsync += AnswerRequest;
            await _server.StartAsync();
            Console.WriteLine($"Backend listening on 127.0.0.1:{port}, with TLS on 127.0.0.1:{tlsPort} ({Users.Count} users)");

            var stop = new TaskCompletionSource();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.TrySetResult(); };
            AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.TrySetResult();
            await stop.Task;
            await _server.StopAsync();
        }

        /// <summary>A self-signed certificate for the host the backend is reached at, valid from a day back for a year.</summary>
        static X509Certificate2 Certificate()
        {
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=127.0.0.1", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
            return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
        }

        /// <summary>
        /// Reads the users and routes. Each route is read into an NGRoute as the app reads it, checked with the app's own
        /// problem check, and kept as the bytes ProtobufConverter writes; configuration CRCs are filled in as 001 computes them.
        /// </summary>
        static void Load(string path)
        {
            using var document = JsonDocument.Parse(File.ReadAllText(path));
            foreach (var route in document.RootElement.GetProperty("Routes").EnumerateObject())
            {
                var message = JsonParser.Default.Parse<Route>(route.Value.GetRawText());
                foreach (var gateway in message.Gateways)
                    gateway.Configuration.GATEWAYCONFIGURATION2CRC32 = NGCRC32.calcCrc_GatewayConfiguration2(gateway.Configuration, uint.MaxValue);
                var sensors = message.FunctionalLocations.SelectMany(f => f.Assets).SelectMany(a => a.Sensorlocations).Concat(message.RelayNodes);
                foreach (var configuration in sensors.Select(s => s.Configuration).Where(c => c != null))
                {
                    if (configuration.Configuration2V1 != null)
                        configuration.Configuration2V1.CONFIGURATION2CRC = NGCRC32.calcCrc_Configuration2V1(configuration.Configuration2V1, uint.MaxValue);
                    if (configuration.Configuration2NBV1 != null)
                        configuration.Configuration2NBV1.CONFIGURATION2CRC = NGCRC32.calcCrc_ConfigurationNB2V1(configuration.Configuration2NBV1, uint.MaxValue);
                }
                var ngRoute = ProtobufConverter.ReadRouteFromBuffer(message.ToByteArray(), "", 0, Guid.Empty);
                var problems = new List<string>();
                if (ngRoute.RouteHasProblems(problems))
                    Console.WriteLine($"Route {route.Name} has problems: {string.Join("; ", problems)}");
                Routes[route.Name] = ProtobufConverter.WriteRouteToBuffer(ngRoute);
            }
            foreach (var user in document.RootElement.GetProperty("Users").EnumerateArray())
            {
                var backendUser = new BackendUser
                {
                    Password = user.GetProperty("Password").GetString(),
                    Route = user.GetProperty("Route").GetString(),
                    User = JsonParser.Default.Parse<ObserverUser>(user.GetProperty("User").GetRawText()),
                };
                Users[user.GetProperty("UserName").GetString()] = backendUser;
            }
        }

        /// <summary>Lets in a user of the data file with the right password; the session remembers who it is.</summary>
        static Task ValidateConnection(ValidatingConnectionEventArgs e)
        {
            if (e.UserName == null || !Users.TryGetValue(e.UserName, out var user) || user.Password != e.Password)
            {
                Console.WriteLine($"{e.ClientId}: refused {e.UserName}");
                e.ReasonCode = MqttConnectReasonCode.BadUserNameOrPassword;
                return Task.CompletedTask;
            }
            Console.WriteLine($"{e.ClientId}: {e.UserName} connected");
            e.SessionItems["user"] = e.UserName;
            return Task.CompletedTask;
        }

        /// <summary>Answers CALNORA/NG/APP/{id}/Login/Request and .../Route/Request on the matching Response topic; the requests go no further.</summary>
        static async Task AnswerRequest(InterceptingPublishEventArgs e)
        {
            var topic = e.ApplicationMessage.Topic;
            var request = $"{TopicBase}{e.ClientId}/";
            if (!topic.StartsWith(request) || !topic.EndsWith("/Request") || e.SessionItems["user"] is not string userName) return;
            e.ProcessPublish = false;
            var user = Users[userName];
            byte[] payload;
            switch (topic.Substring(request.Length))
            {
                case "Login/Request":
                    var answer = user.User.Clone();
                    answer.UserName = userName;
                    answer.SessionID = Guid.NewGuid().ToString();
                    answer.SessionExpires = Timestamp.FromDateTime(DateTime.UtcNow + SessionLength);
                    payload = answer.ToByteArray();
                    break;
                case "Route/Request":
                    payload = Routes[user.Route];
                    break;
                default:
                    return;
            }
            Console.WriteLine($"{e.ClientId}: {topic.Substring(request.Length)} answered for {userName}");
            var response = new MqttApplicationMessageBuilder()
                .WithTopic(topic.Substring(0, topic.Length - "Request".Length) + "Response")
                .WithPayload(payload)
                .WithQualityOfServiceLevel(MqttQualityOfServiceLevel.AtLeastOnce)
                .Build();
            await _server.InjectApplicationMessage(new InjectedMqttApplicationMessage(response) { SenderClientId = "backend" }, CancellationToken.None);
        }
    }
}
