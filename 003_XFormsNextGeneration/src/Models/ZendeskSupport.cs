/*
 * Holds the app-wide Zendesk support objects in static fields and builds them in one pass.
 * InitialiseZendeskSupportService registers the endpoints and wraps the signed-in NGUser. It then
 * constructs the user service, HTTP client, utilities, support service and outbox worker, each
 * from the ones before it. It must run before any static field is read, and calling it again
 * replaces every instance. FetchArticles turns knowledge-base articles into a flat list for
 * display.
 */
using NextGenerationDataService;
using BrilaNor.Core.Interfaces;
using BrilaNor.Core.Models;
using BrilaNor.Core.Services;
using BrilaNor.Core.Services.Users;
using BrilaNor.Core.Services.Zendesk;
using BrilaNor.Core.Utils;
using BrilaNor.Core.Utils.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using XFormsNextGeneration.Models.Services;
using XFormsNextGeneration.Models.Zendesk;
using XFormsNextGeneration.Utils;

namespace XFormsNextGeneration.Models
{
    class ZendeskSupport
    {
        private const long HELP_SECTION_ID = 0;
        public const long BRAND_ID = 0;
        public const long TEAM_USER_ID = 0;
        private const string BASE_URL = "https://helpdesk.example/api/v2";
        private const string KNOWLEDGE_BASE_URL = "https://knowledge.example/api/v2";
        private const string ZENDESK_AGENT_EMAIL_ADDRESS = "support-team@helpdesk.example";
        private const string ZENDESK_API_TOKEN = "YOUR_ZENDESK_API_TOKEN";
        private const string TEAM_ID = "EC Manager";
        /// <summary>
        /// These fields are set only by InitialiseZendeskSupportService and stay null until it
        /// runs.
        /// </summary>
        public static IUserService UserService;
        public static IBrilaNorHttpClient HttpClient;
        public static IZendeskUtils Utils;
        public static ZendeskSupportService SupportService;
        public static ZendeskOutboxWorker OutboxWorker;
        public static ITranslationProvider TranslationProvider;

        public static void InitialiseZendeskSupportService(NGUser iUser)
        {
            // XFNG_ZENDESK_URL, when set, is the one address of both the help desk API and its knowledge base.
            string zendeskUrl = Environment.GetEnvironmentVariable("XFNG_ZENDESK_URL");
            ZendeskUrls.SetLinks(zendeskUrl ?? BASE_URL, zendeskUrl ?? KNOWLEDGE_BASE_URL, BRAND_ID, TEAM_USER_ID, HELP_SECTION_ID, ZENDESK_AGENT_EMAIL_ADDRESS,
                ZENDESK_API_TOKEN, TEAM_ID);
            // Order matters because each service is built from those created above it: the user
            // service must exist before the HTTP client, and the outbox worker, built from the
            // support service, comes last.
            UserService = new UserService(new User(iUser));
            HttpClient = new BrilaNorHttpClient(UserService);
            ILogger logger = new ZendeskLogger();
            Utils = new ZendeskUtils(HttpClient, UserService, logger);
            SupportService = new ZendeskSupportService(Utils, HttpClient, UserService);
            OutboxWorker = new ZendeskOutboxWorker(SupportService);
            // Init runs right after construction, and the translation provider does not depend on
            // the other objects.
            OutboxWorker.Init();
            TranslationProvider = new TranslationProvider();
        }

        /// <summary>
        /// Returns one Header entry per section, followed by that section's articles, in section
        /// order. Example: sections Setup and Billing, with articles A and B in "setup" and C in
        /// Billing, give Setup, A, B, Billing, C, because the section match ignores case under the
        /// current culture.
        /// </summary>
        public static async Task<List<KnowledgeBaseArticle>> FetchArticles(ZendeskSupportService iService)
        {
            var results = new List<KnowledgeBaseArticle>();
            try
            {
                var knowledgeArticles = await iService.FetchKnowledgeArticlesWithSections();
                var sections = iService.GetSectionsFromArticles(knowledgeArticles);
                foreach (var section in sections)
                {
                    results.Add(new KnowledgeBaseArticle
                    {
                        ArticleType = KnowledgeBaseArticleType.Header,
                        Title = section,
                    });

                    var articles = knowledgeArticles.Where(x => x.SectionName.Equals(section, StringComparison.CurrentCultureIgnoreCase));
                    foreach (var article in articles)
                    {
                        results.Add(new KnowledgeBaseArticle
                        {
                            ArticleType = KnowledgeBaseArticleType.Article,
                            Title = article.Title,
                            Url = article.HtmlUrl,
                        });
                    }
                }
                return results;
            }
            catch (System.Net.Http.HttpRequestException)
            {
                return new List<KnowledgeBaseArticle>();
            }
        }
    }
}
