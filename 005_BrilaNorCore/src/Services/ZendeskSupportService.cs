/*
 * Talks to the ticketing and help-centre service for the app. New tickets and replies share one
 * path: resolve the user (or a fixed user in test mode), upload local attachments and swap their
 * paths for tokens, build the JSON with ZendeskRequest.FromRequest, then POST or PUT it.
 * SubmitOrOutbox wraps both kinds and writes the request to the disk outbox when the HTTP call
 * throws; the outbox worker later resends it through the same methods. Knowledge-base calls join
 * fetched articles to section names, and ticket comments are rendered to HTML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using BrilaNor.Core.Interfaces;
using BrilaNor.Core.Models;
using BrilaNor.Core.Services.Users;
using BrilaNor.Core.Services.Zendesk;
using BrilaNor.Core.Utils;
using Xamarin.Essentials;

namespace BrilaNor.Core.Services
{
    public class ZendeskSupportService : IZenDeskSupportService, IZenDeskKnowledgeBaseService, IZendeskTicketService
    {
        public const int MAXIMUM_ATTACHMENTS = 5;

        /// <summary>
        /// Once set, GetUser returns a fixed user and UploadAttachments sends four fixed bytes
        /// instead of reading each file; nothing here clears the flag.
        /// </summary>
        private bool testMode;

        private readonly IZendeskUtils zendeskUtils;
        private readonly IBrilaNorHttpClient httpClient;
        private readonly IUserService userService;

        public void SetTestMode()
        {
            testMode = true;
        }

        public ZendeskSupportService(
            IZendeskUtils zendeskUtils,
            IBrilaNorHttpClient httpClient,
            IUserService userService
        )
        {
            this.zendeskUtils = zendeskUtils;
            this.httpClient = httpClient;
            this.userService = userService;
        }

        // Submission of zendesk support tickets
        public async Task<ZendeskResponse> SubmitSupportTicket(
            ZenDeskSupportTicketRequest request
        )
        {
            // User lookup runs first, then validation, then uploads, so no file is uploaded for a
            // request that validation would reject. A failed lookup returns Success false with no
            // FailedField.
            var (success, user) = await GetUser();
            if (!success)
            {
                return new ZendeskResponse { Success = false };
            }

            // Verify that mandatory fields have been filled
            var (result, field) = zendeskUtils.MandatoryFieldsFilled(request);
            if (!result)
            {
                return new ZendeskResponse { Success = false, ResultingTicket = null, FailedField = field };
            }

            // Upload attachments
            if (request.Attachments != null && request.Attachments.Length > 0)
            {
                // Paths are replaced by tokens in place on the caller's object. Files that can't
                // be read, or whose upload returns null, are dropped: three paths with one
                // unreadable file yield two tokens.
                var tokens = await UploadAttachments(request.Attachments.ToList());
                request.Attachments = tokens.Select(x => x.Token).ToArray();
            }

            // The caller's request is changed here: a subject of "Printer jam" becomes "[<team
            // id>] Printer jam".
            request.Subject = $"[{ZendeskUrls.TeamId}] {request.Subject}";
            var payload = ZendeskRequest.FromRequest(request, user.Id);

            return await httpClient.Post(ZendeskUrls.CreateRequestUrl, payload, false);
        }

        // Upload of attachments
        public async Task<List<UploadAttachment>> UploadAttachments(List<string> filenames)
        {
            if (filenames.Count == 0)
            {
                return new List<UploadAttachment>();
            }

            var resultingTokens = new List<UploadAttachment>();
            foreach (var path in filenames)
            {
                // An empty or null result from the read means the file is skipped, not sent as an
                // empty upload.
                var fileBytes = testMode
                    ? new byte[] { 0x00, 0x01, 0x02, 0x03 }
                    : zendeskUtils.FileToByteArray(path);
                // Validity check on read bytes
                if (fileBytes == null || fileBytes.Length == 0)
                {
                    continue;
                }

                // Upload the attachment
                var uploadPath = ZendeskUrls.UploadAttachmentUrl(path);
                var response = await httpClient.UploadBinaryFile(uploadPath, fileBytes);
                // A null response leaves no token, so the returned list can be shorter than the
                // input and no longer lines up with it by index.
                if (response != null)
                {
                    resultingTokens.Add(response.Upload);
                }
            }

            return resultingTokens;
        }

        // PUT a reply on an existing ticket
        public async Task<ZendeskResponse> UpdateRequest(long ticketId,
            ZenDeskSupportTicketRequest request)
        {
            // Fetch the user for the email address
            var (success, user) = await GetUser();
            if (!success)
            {
                return new ZendeskResponse { Success = false };
            }

            // Both fields are null-ignored when serialized, so the reply body carries only the
            // comment, custom fields, brand, requester, priority and type.
            request.Subject = null;
            request.Tags = null;

            if (request.Attachments != null && request.Attachments.Length > 0)
            {
                var tokens = await UploadAttachments(request.Attachments.ToList());
                request.Attachments = tokens.Select(x => x.Token).ToArray();
            }

            // There is no team-id prefix here, because the subject was just cleared.
            var payload = ZendeskRequest.FromRequest(request, user.Id);

            return await httpClient.Put(ZendeskUrls.PostReplyUrl(ticketId), payload, false);
        }

        // Submit a ticket, or add it to the outbox if it fails
        public async Task<ZendeskResponse> SubmitOrOutbox
        (
            ZendeskRequestType requestType,
            long ticketId,
            ZenDeskSupportTicketRequest request
        )
        {
            // Only HttpRequestException leads to queueing; other exceptions reach the caller. A
            // requestType that matches neither case returns null without sending anything.
            try
            {
                ZendeskResponse resp = null;
                switch (requestType)
                {
                    case ZendeskRequestType.NewRequest:
                        resp = await SubmitSupportTicket(request);
                        break;
                    case ZendeskRequestType.Reply:
                        resp = await UpdateRequest(ticketId, request);
                        break;
                }

                return resp;
            }
            catch (HttpRequestException)
            {
                // Submit to outbox on error
                if (requestType == ZendeskRequestType.NewRequest)
                {
                    ZendeskOutbox.AddNew(request);
                }
                else
                {
                    ZendeskOutbox.AddReply(request, ticketId);
                }

                // The caller sees Success false even though the request is now queued and will be
                // retried by the outbox worker.
                return new ZendeskResponse { Success = false };
            }
        }

        /// <summary>
        /// Null contents fail at once, and lines are joined with newlines into one body. The user
        /// is fetched directly, so test mode does not apply, and there is no mandatory-field check.
        /// Tags stay null and are omitted, while the device custom fields are attached.
        /// </summary>
        public async Task<ZendeskResponse> SubmitSessionLogs(List<string> contents)
        {
            if (contents == null)
            {
                return new ZendeskResponse { Success = false };
            }

            // Get the user
            var (foundOrCreated, user) = await zendeskUtils.GetOrCreateUser(userService.ActiveUser.Email);
            if (!foundOrCreated || user == null)
            {
                return new ZendeskResponse { Success = false };
            }

            // build a log submission request
            var request = new ZendeskRequest
            {
                Request = new TicketRequest
                {
                    BrandId = ZendeskUrls.BrandId,
                    Comment = new Comment
                    {
                        Body = string.Join(Environment.NewLine, contents),
                        Uploads = null
                    },
                    Subject = $"Session logs from {user.Email}",
                    CustomFields = GetCustomFields,
                    RequesterId = user.Id
                }
            };

            // This uses the same lowercasing resolver as ZendeskRequest.FromRequest, so both
            // bodies share one naming shape.
            var serializer = new JsonSerializerSettings
            {
                ContractResolver = new LowercaseContractResolver()
            };
            var jsonRequest = JsonConvert.SerializeObject(request, serializer);
            return await httpClient.Post(ZendeskUrls.CreateRequestUrl, jsonRequest, false);
        }

        /// <summary>
        /// Yields the distinct section names; articles whose SectionName was never set contribute a
        /// single null entry.
        /// </summary>
        public HashSet<string> GetSectionsFromArticles(List<KnowledgeArticle> articles)
        {
            return new HashSet<string>(
                new HashSet<string>(articles.Select(x => x.SectionName))
                    .OrderBy(x => x)
            );
        }

        /// <summary>
        /// Sections are fetched before articles, one after the other, and each article is then
        /// matched by a linear scan over the sections.
        /// </summary>
        public async Task<List<KnowledgeArticle>> FetchKnowledgeArticlesWithSections(bool includeDrafts = false)
        {
            // fetch all sections - a list of Section with Id and Name
            var sections = await zendeskUtils.FetchSections();
            var articles = await zendeskUtils.FetchKnowledgeArticles(includeDrafts);
            // Match up articles with their sections based on SectionId
            foreach (var article in articles)
            {
                // The first section with an equal Id wins; articles with no match keep whatever
                // SectionName they already had.
                var matchingSection = sections
                    .FirstOrDefault(x => x.Id == article.SectionId);
                if (matchingSection != null)
                {
                    // Assign the section name to the article
                    article.SectionName = matchingSection.Name;
                }
            }

            return articles;
        }

        /// <summary>
        /// Fetches the ticket's comments and composes them into one HTML string, passing
        /// includeStyles through as the composer's style switch.
        /// </summary>
        public async Task<string> FetchTicketData(long ticketId, ITranslationProvider translator, bool includeStyles = true)
        {
            var result = await zendeskUtils.FetchTicketComments(ticketId);

            return ZendeskHtmlComposer.ComposeHtml(result.Comments, translator, includeStyle: includeStyles);
        }

        /// <summary>
        /// This builds a new array on each read, so platform, device description and app version
        /// reflect the device at call time. The second value reads like "iOS - &lt;name&gt;,
        /// Version: &lt;version&gt;, &lt;model&gt;".
        /// </summary>
        public CustomField[] GetCustomFields => new []
        {
            new CustomField
            {
                Id = 360042396094L,
                Value = DeviceInfo.Platform.ToString()
            },
            new CustomField
            {
                Id = 360042396114L,
                Value = $"{DeviceInfo.Platform} - {DeviceInfo.Name}, Version: {DeviceInfo.Version}, {DeviceInfo.Model}"
            },
            new CustomField
            {
                Id = 360037871274L,
                Value = AppInfo.VersionString
            },
            new CustomField
            {
                Id = 360020750613L,
                Value = "EMEA"
            },
            new CustomField
            {
                Id = 360022974774L,
                Value = "BrilaNor"
            },
            new CustomField
            {
                Id = 360019211433L,
                Value = "0"
            },
        };

        // return the current user - or a test user if in test mode
        // bool is success, ZendeskUser is the user object if successful
        private async Task<(bool, ZendeskUser)> GetUser()
        {
            // Test mode returns a fixed user with Id 123 without any network call. Otherwise the
            // active user's email is looked up or created, and the user is returned as null when
            // that fails, so callers must check the flag before reading user.Id.
            if (testMode)
            {
                return (true, new ZendeskUser
                {
                    Id = 123,
                    Email = "test@test.com"
                });
            }

            // Fetch the user if we're not in test mode
            var (success, fetchedUser) = await zendeskUtils.GetOrCreateUser(userService.ActiveUser.Email);
            return (success, success ? fetchedUser : null);
        }
    }
}
