/*
 * Talks to the help-desk API through the injected HTTP client: it fetches knowledge-base sections
 * and articles, ticket comments and the signed-in user's requests, and finds or creates the
 * help-desk user. GetTicketsForLoggedInUser depends on GetOrCreateUser, which searches by email
 * through GetUsers and falls back to CreateUser. The static agent address and API token, which
 * ZendeskUrls.SetLinks can overwrite, feed the Base64 credential strings. Most fetches report
 * failure as an empty result or a false flag rather than by throwing.
 */
using Newtonsoft.Json;
using BrilaNor.Core.Models;
using BrilaNor.Core.Services.Users;
using BrilaNor.Core.Utils.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BrilaNor.Core.Interfaces;

namespace BrilaNor.Core.Utils
{
    public class ZendeskUtils : IZendeskUtils
    {
        internal static string ZenDeskAgentEmailAddress = "support-team@service.example";
        internal static string ZenDeskApiToken = "YOUR_ZENDESK_API_TOKEN";

        private readonly IBrilaNorHttpClient httpClient;
        private readonly IUserService userService;
        private readonly ILogger logger;
        
        public ZendeskUtils(IBrilaNorHttpClient httpClient, IUserService userService, ILogger logger)
        {
            this.httpClient = httpClient;
            this.userService = userService;
            this.logger = logger;
        }

        static string Base64Encode(string plainText)
        {
            var plainTextBytes = Encoding.UTF8.GetBytes(plainText);
            return Convert.ToBase64String(plainTextBytes);
        }

        public static string ZenDeskToken
        {
            get
            {
                // For example, agent A and key K give the Base64 of the UTF-8 text "A/token:K".
                var text = ZenDeskAgentEmailAddress + "/token:" + ZenDeskApiToken;

                return Base64Encode(text);
            }
        }

        /// <summary>
        /// Same format, but with the given email as the identity and the shared API key.
        /// </summary>
        public static string UserZenDeskToken(string email)
        {
            var text = email + "/token:" + ZenDeskApiToken;
            return Base64Encode(text);
        }

        /// <summary>
        /// The subject is checked first, so a request missing both reports only missing_subject;
        /// the message is empty on success.
        /// </summary>
        public (bool Success, string ErrorMessage) MandatoryFieldsFilled(ZenDeskSupportTicketRequest request)
        {
            var success = true;
            var message = string.Empty;
            if (string.IsNullOrEmpty(request.Subject))
            {
                success = false;
                message = "missing_subject";
            }
            else if (string.IsNullOrEmpty(request.Comment))
            {
                success = false;
                message = "missing_content";
            }
            return (success, message);
        }        

        public async Task<List<Section>> FetchSections()
        {
            var (fetched, response) = await this.httpClient.Get<SectionResponse>(ZendeskUrls.SectionsUrl, true);

            if (fetched)
            {
                // Sections are sorted by name with OrderBy's default string comparison.
                var sectionList = response.Sections.OrderBy(x => x.Name).ToList();
                return sectionList;
            }
            return new List<Section>();
        }

        public async Task<List<KnowledgeArticle>> FetchKnowledgeArticles(bool includeDrafts = false)
        {
            try
            {
                var (fetched, response) = await this.httpClient.Get<KnowledgeArticlesResponse>(ZendeskUrls.KnowledgeBaseUrl, true);
                if (fetched)
                {
                    // Drafts are filtered out unless requested; with includeDrafts the response's
                    // own list is returned.
                    return includeDrafts ? response.Articles : response.Articles.Where(x => !x.Draft).ToList();
                }

                return new List<KnowledgeArticle>();
            }
            catch (ObjectDisposedException e)
            {
                return new List<KnowledgeArticle>();
            }
        }        

        public async Task<CommentResponse> FetchTicketComments(long ticketId)
        {
            var (fetched, response) = await this.httpClient.Get<CommentResponse>(ZendeskUrls.GetTicketCommentsUrl(ticketId), true);
            // A failed fetch yields a new CommentResponse rather than null.
            return fetched ? response : new CommentResponse();
        }

        public async Task<(bool Success, ZendeskUser User)> GetOrCreateUser(string email)
        {
            var (fetched, zenDeskUsers) = await this.GetUsers(email);
            if (fetched)
            {
                if (zenDeskUsers != null)
                {
                    // Null entries are skipped and the email must match case-insensitively under
                    // the current culture, so a search hit with a different address does not
                    // count.
                    var existingUser = zenDeskUsers.Where(x => x != null).FirstOrDefault(u => u.Email != null && u.Email.Equals(email, StringComparison.CurrentCultureIgnoreCase));
                    if (existingUser != null)
                        return (true, existingUser);
                }

                // Reached when the search succeeded but found no exact match, including a null
                // user list; the created user comes back with a true flag.
                var createdUser = await this.CreateUser(email);
                return (true, createdUser);

            }
            else
                return (false, null);
        }

        public async Task<(bool Success, List<ZendeskTicket> Tickets)> GetTicketsForLoggedInUser()
        {
            // Needs an active user with an email; the help-desk user's Id then selects the request
            // list.
            var (fetched, zendeskUser) = await this.GetOrCreateUser(this.userService.ActiveUser.Email);
            if (fetched)
            {
                var (fetchedReq, requests) = await this.httpClient.Get<ZendeskRequestsResponse>(ZendeskUrls.GetRequestsUrl(zendeskUser.Id), true);
                if (fetchedReq)
                {
                    return (true, requests.Requests);
                }

                return (false, null);
            }

            return (false, null);
        }

        public async Task<bool> HasRequests()
        {
            var (success, zendeskTickets) = await this.GetTicketsForLoggedInUser();
            // False when the fetch failed or the list is empty.
            return success && zendeskTickets.Any();
        }

        public byte[] FileToByteArray(string filename)
        {
            try
            {
                byte[] data;

                // ReadWrite sharing lets the file be opened while another process holds it for
                // writing; the buffer is sized from the file length cast to int, and any exception
                // is logged and returned as null.
                using (FileStream fs  = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    data = new byte[(int)fs.Length];
                    fs.Read(data, 0, (int) fs.Length);
                    fs.Close();
                }

                return data;
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Cannot convert attachment: " + ex.Message);
                return null;
            }
        }

        private async Task<(bool success, List<ZendeskUser> users)> GetUsers(string email)
        {
            var (success, container) = await this.httpClient.Get<ZendeskUsersContainer>(ZendeskUrls.GetUserUrl(email), true);
            // Users is read only on success; a failed search returns null users.
            return (success, success ? container.Users : null);
        }

        private async Task<ZendeskUser> CreateUser(string email)
        {
            // The new user's name is the email itself.
            var userContainer = new ZendeskUserContainer();
            userContainer.User = new ZendeskUser()
            {
                Email = email,
                Name = email
            };

            var settings = new JsonSerializerSettings()
            {
                ContractResolver = new LowercaseContractResolver()
            };

            // Serialized with LowercaseContractResolver and posted as a raw JSON string; the reply
            // is parsed back into the same container shape.
            var json = JsonConvert.SerializeObject(userContainer, settings);

            var response = await this.httpClient.GenericPost(ZendeskUrls.CreateUserUrl, json, true);
            var userjson = JsonConvert.DeserializeObject<ZendeskUserContainer>(response);
            return userjson.User;
        }
    }
}
