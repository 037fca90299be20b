namespace BrilaNor.Core.Api
{
    /// <summary>
    /// Describes one call for IClient.Request. Body is serialized to JSON only for Post and Put,
    /// and Get ignores it.
    /// </summary>
    public class HttpRequest
    {
        public HttpType Type { get; }
        public string Path { get; }
        public object Body { get; set; }

        // Set to true to skip the http-retry-policy.
        public bool NoRetry { get; set; }

        // Set to true to skip the retry-policy that performs an auth-token refresh upon auth errors.
        // Used for refresh-token url
        public bool NoRetryAuth { get; set; }

        public HttpRequest(HttpType type, string path)
        {
            Type = type;
            Path = path;
        }
    }
}
