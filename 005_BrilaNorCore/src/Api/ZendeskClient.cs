/*
 * Sends JSON requests over one shared HttpClient inside Polly retry policies picked per request.
 * Request puts the provider's token on the default Authorization header, RequestInternal
 * dispatches by verb, and Get, Post and Put run the send under GetRetryPolicy. HandleResponse then
 * turns the reply into a deserialized value, default(T) or an exception. A 401 or 403 from a host
 * with the expected suffix makes the policies call RefreshAuthToken, which rewrites that shared
 * header before the single retry.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Polly;
using Polly.Retry;
using Polly.Wrap;
using BrilaNor.Core.Api.Utils;

namespace BrilaNor.Core.Api
{
    public class BraretoErrorResponse
    {
        public ErrorMessage Error;
    }

    public class ErrorMessage
    {
        public string Message;
    }

    public class Client : IClient
    {
        public IApiLogDelegate ApiLogDelegate { get; set; }
        /// <summary>
        /// Both providers are set after construction; the auth policies test AuthTokenProvider for
        /// null as each response arrives, not when they are built.
        /// </summary>
        public IAuthTokenProvider AuthTokenProvider { get; set; }
        public HttpClient Instance {get;}
        /// <summary>
        /// Outermost is the 403 refresh, then the 401 refresh, then transient retries, so one call
        /// can make up to 16 attempts: 4 from the inner policy, doubled by each single auth retry.
        /// </summary>
        private readonly AsyncPolicyWrap<HttpResponseMessage> fullRetryPolicy;
        /// <summary>
        /// Retries HttpRequestException or a 504 three more times; used alone for NoRetryAuth
        /// requests and as the innermost layer otherwise.
        /// </summary>
        private readonly AsyncRetryPolicy<HttpResponseMessage> retryPolicyWithoutAuthRefresh;

        public Client()
        {
            // When a 403 (Forbidden) is received, refresh auth-token & retry once
            var refreshAuthWhenForbidden = Policy
                .HandleResult<HttpResponseMessage>(resp => resp.StatusCode == HttpStatusCode.Forbidden
                                                           && resp.RequestMessage.RequestUri.Host.EndsWith("service.example")
                                                           && AuthTokenProvider != null)
                .RetryAsync((result, retryCount) => RefreshAuthToken());

            // When a 401 (Unauthorized) is received, refresh auth-token & retry once
            var refreshAuthWhenUnauthorized = Policy
                .Handle<UnauthorizedResponseException>()
                .OrResult<HttpResponseMessage>(resp => resp.StatusCode == HttpStatusCode.Unauthorized
                                                          && resp.RequestMessage.RequestUri.Host.EndsWith("service.example")
                                                          && AuthTokenProvider != null)
                .RetryAsync((result, retryCount) => RefreshAuthToken());
           
            // Retry in case of gateway timeout (HTTP 504)
            retryPolicyWithoutAuthRefresh = Policy
                .Handle<HttpRequestException>()
                .OrResult<HttpResponseMessage>(e => e.StatusCode == HttpStatusCode.GatewayTimeout)
                .RetryAsync(3);

            // Combine the retry-policies
            fullRetryPolicy = Policy.WrapAsync(refreshAuthWhenForbidden, refreshAuthWhenUnauthorized, 
                retryPolicyWithoutAuthRefresh);

            // Redirects are not followed, so a 3xx reaches HandleResponse as a failure status;
            // gzip bodies are decompressed by the handler.
            var clientHandler = new HttpClientHandler()
            {AllowAutoRedirect = false, AutomaticDecompression = DecompressionMethods.GZip};
            // The 90-second timeout applies to each attempt, so retries can stretch one call well
            // beyond it.
            Instance = new HttpClient(clientHandler) {Timeout = TimeSpan.FromSeconds(90)};
            Instance.DefaultRequestHeaders.UserAgent.ParseAdd(UserAgentGenerator.UserAgent);
        }


        // Create authorization header and invoke the actual request.
        public async Task<T> Request<T>(HttpRequest req)
        {
            // Add new authorization-header before each request
            var token = AuthTokenProvider.GetToken();
            // Set on the shared default headers, so it applies to every later request from this
            // instance; the whole token is passed as the scheme with no parameter, and an empty
            // token clears the header.
            Instance.DefaultRequestHeaders.Authorization =
                string.IsNullOrEmpty(token) ? null : new AuthenticationHeaderValue(token);
                
            return await RequestInternal<T>(req);
        }

        // Invoke GET/POST/PUT depending on value of Type
        private async Task<T> RequestInternal<T>(HttpRequest httpRequest)
        {
            switch (httpRequest.Type)
            {
                case HttpType.Get:
                    return await Get<T>(httpRequest);
                case HttpType.Post:
                    return await Post<T>(httpRequest);
                case HttpType.Put:
                    return await Put<T>(httpRequest);
                // Reached only for an HttpType value outside the three named members, such as a
                // cast integer; it is logged as an error, then thrown.
                default:
                    var msg = $"Invalid request: {httpRequest.Type} {httpRequest.Path}";
                    ApiLogDelegate?.AddToLog(msg, true);
                    throw new Exception(msg);
            }
        }

        /// <summary>
        /// Return which retry-policy to apply for a request.
        /// </summary>
        private AsyncPolicy<HttpResponseMessage> GetRetryPolicy(HttpRequest req)
        {
            // NoRetry takes precedence over NoRetryAuth; the no-op policy sends exactly once.
            if (req.NoRetry)
            {
                return Policy.NoOpAsync<HttpResponseMessage>();
            }

            // Without the auth layers, a 401 or 403 goes straight to HandleResponse and
            // RefreshAuthToken is not called.
            if (req.NoRetryAuth) 
                return retryPolicyWithoutAuthRefresh;

            return fullRetryPolicy;
        }

        private async Task<T> Get<T>(HttpRequest request)
        {
            using (var response = await GetRetryPolicy(request).ExecuteAsync(() => Instance.GetAsync(request.Path)))
            {
                return await HandleResponse<T>(response, request);
            }
        }

        private async Task<T> Post<T>(HttpRequest request)
        {
            using (var content = Content(request.Body))
            using (var response = await GetRetryPolicy(request).ExecuteAsync(() => Instance.PostAsync(request.Path, content)))
            {
                return await HandleResponse<T>(response, request);
            }
        }

        private async Task<T> Put<T>(HttpRequest request)
        {
            using (var content = Content(request.Body))
            using (var response = await GetRetryPolicy(request).ExecuteAsync(() => Instance.PutAsync(request.Path, content)))
            {
                return await HandleResponse<T>(response, request);
            }
        }

        // Handle response & deserialize to expected type using Json.NET
        private async Task<T> HandleResponse<T>(HttpResponseMessage httpResponse, HttpRequest request)
        {
            // Handling Success
            if (httpResponse.StatusCode == HttpStatusCode.OK)
            {
                // Only 200 OK has its body deserialized into T.
                using (var stream = await httpResponse.Content.ReadAsStreamAsync())
                using (var reader = new System.IO.StreamReader(stream))
                {
                    return JsonConvert.DeserializeObject<T>(reader.ReadToEnd());
                }
            }
                
            // Handling other success codes
            if (httpResponse.IsSuccessStatusCode)
            {
                // Other 2xx codes such as 201 or 204 return default(T) without reading the body,
                // so null for reference types.
                return default;
            }

            ApiLogDelegate?.AddToLog($"{request.Path} failed with code: {httpResponse.StatusCode}");

            if (httpResponse.StatusCode == HttpStatusCode.Unauthorized)
            {
                ApiLogDelegate?.AddToLog($"{request.Path} failed with unauthorized", true);
                // A 401 throws before any body parsing, carrying the reason phrase and the status.
                throw new UnauthorizedResponseException(httpResponse.ReasonPhrase)
                {
                    StatusCode = httpResponse.StatusCode
                };
            }

            BraretoErrorResponse jsonResp = null;
            // A body that is not valid JSON is logged and swallowed, so the fallback exception
            // below is still thrown.
            try
            {
                var respStr = await httpResponse.Content.ReadAsStringAsync();
                if (!string.IsNullOrEmpty(respStr))
                {
                    jsonResp = JsonConvert.DeserializeObject<BraretoErrorResponse>(respStr);
                }
            }
            catch (JsonException e)
            {
                ApiLogDelegate?.AddToLog("Could not deserialize response. " + request.Path + ", message: " + e.Message, true);
            }

            // For example, a 400 with body {"error":{"message":"bad field"}} throws an
            // ApiResponseException whose Message is "bad field".
            if (!string.IsNullOrEmpty(jsonResp?.Error?.Message))
            {
                ApiLogDelegate?.AddToLog("JSON error. " + request.Path + ", message: " + jsonResp.Error.Message, true);
                throw new ApiResponseException(httpResponse.ReasonPhrase, jsonResp.Error.Message)
                {
                    StatusCode = httpResponse.StatusCode
                };
                
            }

            // Fallback for an empty body, unparseable JSON or a missing error message: the reason
            // phrase becomes the exception message.
            ApiLogDelegate?.AddToLog("General API error. " + request.Path + ", message: " + httpResponse.ReasonPhrase, true);

            throw new ApiResponseException(httpResponse.ReasonPhrase)
            {
                StatusCode = httpResponse.StatusCode
            };
        }

        /// <summary>
        /// Awaited by both auth policies before their retry and exposed through IClient; it returns
        /// the provider's result as is and rewrites the header from whatever token the provider
        /// then holds.
        /// </summary>
        public async Task<bool> RefreshAuthToken()
        {
            ApiLogDelegate?.AddToLog("Refresh auth-token");
            var succeeded = await AuthTokenProvider.RefreshToken();
                
            // The auth-token can have been cleared.
            // In this case, don't add an authorization-header since that could give a bad header
            var token = AuthTokenProvider.GetToken();
            if(!string.IsNullOrEmpty(token))
                Instance.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(token);
                
            return succeeded;
        }

        private HttpContent Content(object body)
        {
            // A null body becomes the JSON text null; the explicit ContentType replaces the one
            // StringContent builds, leaving application/json without a charset parameter.
            return new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json")
            {
                Headers = {ContentType = new MediaTypeHeaderValue("application/json")},
            };
        }
    }
}
