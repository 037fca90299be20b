/*
 * Holds the password for an MQTT broker, empty by default.
 */
namespace NextGenerationDataService.Gateway
{
    public class NGMqttBrokerConfiguration
    {
        public string Password { get; set; } = string.Empty;
    }
}
