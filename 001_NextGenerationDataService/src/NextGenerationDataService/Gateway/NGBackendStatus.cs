/*
 * Pairs a backend ConnectionStatus with a free-text status message.
 */
namespace NextGenerationDataService.Gateway
{
    public class NGBackendStatus
    {
        public ConnectionStatus ConnectionStatus { get; set; }
        public string StatusMessage { get; set; }
    }
}
