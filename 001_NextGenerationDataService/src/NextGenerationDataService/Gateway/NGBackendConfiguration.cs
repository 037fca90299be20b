/*
 * Holds the settings for reaching an MQTT backend: username and password, broker address and port,
 * a TrustStore certificate, and a proxy address and port.
 */
using System.Security.Cryptography.X509Certificates;

namespace NextGenerationDataService.Gateway
{
    public class NGBackendConfiguration
    {
        public string Username { get; set; } = "";
        public string Password { get; set; } = "";
        public string MqttBackendAddress { get; set; } = "";
        public int MqttBackendPort { get; set; }
        public X509Certificate2 TrustStore { get; set; }
        public string ProxyAddress { get; set; } = "";
        public int ProxyPort { get; set; }
    }
}
