/*
 * Sends JSON and binary requests to an HTTP API and turns the replies into result objects, flags,
 * strings or null. Each public method first calls SetupClient, which makes a new HttpClient with
 * the user agent and a Basic authorization header. That header holds either a shared token or one
 * derived from the active user's email through the injected user service. Get reports failure
 * through its tuple and catches every exception. The post, put and upload methods return failure
 * values only for non-2xx replies or a null body, so transport exceptions from those calls still
 * propagate.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Text;
using BrilaNor.Core.Models;
using BrilaNor.Core.Api;
using System.Net.Http.Headers;
using BrilaNor.Core.Services.Users;
using BrilaNor.Core.Interfaces;

namespace BrilaNor.Core.Utils
{
    public class BrilaNorHttpClient : IBrilaNorHttpClient
    {
        readonly IUserService userService;
        public BrilaNorHttpClient(IUserService userService)
        {
            this.userService = userService;
        }

        /// <summary>
        /// When useDefaultToken is false this reads userService.ActiveUser.Email, so an active user
        /// must be set at call time.
        /// </summary>
        private HttpClient SetupClient(bool useDefaultToken)
        {
            HttpClient client = new HttpClient();
            client.DefaultRequestHeaders.UserAgent.ParseAdd(UserAgentGenerator.UserAgent);
            if (useDefaultToken)
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", ZendeskUtils.ZenDeskToken);
            }
            else
            {
                string email = userService.ActiveUser.Email;
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", ZendeskUtils.UserZenDeskToken(email));
            }
            return client;
        }

        /// <summary>
        /// Gives (true, parsed body) on a 2xx reply. A JSON body of null parses to default(T), so
        /// the result can still be (true, null).
        /// </summary>
        public async Task<(bool, T)> Get<T>(string url, bool useDefaultToken = true)
        {
            HttpClient client = SetupClient(useDefaultToken);

            try
            {
                // A non-success status throws here and is handled by the catch below.
                var response = await client.GetAsync(url);
                response.EnsureSuccessStatusCode();
                string result = await response.Content.ReadAsStringAsync();
                return (true, JsonConvert.DeserializeObject<T>(result));
            }
            catch
            {
                // Reached on any exception from sending, the status check or parsing. The fallback
                // is built by reflection, so T needs a public parameterless constructor for this
                // path to return (false, new instance).
                T emptyObject = (T)Activator.CreateInstance(typeof(T));
                return (false, emptyObject);
            }
        }

        /// <summary>
        /// A null request skips sending entirely and, like a non-2xx reply, yields Success false.
        /// FailedField is empty on every path shown.
        /// </summary>
        public async Task<ZendeskResponse> Post(string url, string request, bool useDefaultToken = true)
        {
            HttpClient client = SetupClient(useDefaultToken);
            if (request != null)
            {
                var body = new StringContent(request, Encoding.UTF8, "application/json");
                var response = await client.PostAsync(url, body);
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return new ZendeskResponse()
                    {
                        Success = true,
                        ResultingTicket = JsonConvert.DeserializeObject<CreateTicketResponse>(result),
                        FailedField = string.Empty,
                    };
                }
            }
            return new ZendeskResponse() { Success = false, ResultingTicket = null, FailedField = string.Empty };
        }
        /// <summary>
        /// Returns the raw body text on a 2xx reply. A null request and a non-2xx reply both give
        /// an empty string, which callers cannot tell apart from an empty successful body.
        /// </summary>
        public async Task<string> GenericPost(string url, string request, bool useDefaultToken = true)
        {
            HttpClient client = SetupClient(useDefaultToken);
            if (request != null)
            {
                var body = new StringContent(request, Encoding.UTF8, "application/json");
                var response = await client.PostAsync(url, body);
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return result;
                }
            }
            return string.Empty;
        }


        /// <summary>
        /// Same flow as Post but sends PUT, and a success reply is parsed as CreateTicketResponse.
        /// </summary>
        public async Task<ZendeskResponse> Put(string url, string request, bool useDefaultToken = true)
        {
            HttpClient client = SetupClient(useDefaultToken);
            if (request != null)
            {
                var body = new StringContent(request, Encoding.UTF8, "application/json");
                var response = await client.PutAsync(url, body);
                if (response.IsSuccessStatusCode)
                {
                    var result = await response.Content.ReadAsStringAsync();
                    return new ZendeskResponse()
                    {
                        Success = true,
                        ResultingTicket = JsonConvert.DeserializeObject<CreateTicketResponse>(result),
                        FailedField = string.Empty,
                    };
                }
            }
            return new ZendeskResponse() { Success = false, ResultingTicket = null, FailedField = string.Empty }; ;
        }

        /// <summary>
        /// Always authorizes with the shared token. Returns null for a non-2xx reply, so callers
        /// must check for null before using the result.
        /// </summary>
        public async Task<UploadResponse> UploadBinaryFile(string url, byte[] data)
        {
            HttpClient client = SetupClient(true);
            var byteArrayContent = new ByteArrayContent(data);
            byteArrayContent.Headers.ContentType = new MediaTypeHeaderValue("application/binary");
            var response = await client.PostAsync(url, byteArrayContent);

            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadAsStringAsync();
                return JsonConvert.DeserializeObject<UploadResponse>(result);
            }

            return null;
        }
    }
}
