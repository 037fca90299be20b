/*
 * Holds help-desk endpoint settings as static fields with built-in defaults and builds request
 * URLs from them. SetLinks replaces the base and knowledge-base URLs, brand, team and section
 * values, and also writes the agent address and API token into ZendeskUtils. It must run before
 * requests that rely on those values. The URL helpers read BASE_URL on each call, while the
 * precomputed string fields change only through SetLinks.
 */
using System.IO;
using System.Web;

namespace BrilaNor.Core.Utils
{
    public class ZendeskUrls
    {
        internal static string TeamId = "A-Team";
        static long HelpSectionId = 360002436433;

        public static long BrandId = 360001373814;
        public static long ATeamUserId = 411092968593;

        /// <summary>
        /// BASE_URL is what the helpers read; BaseUrl is a public copy kept in step only by
        /// SetLinks, so assigning BaseUrl alone changes no helper.
        /// </summary>
        static string BASE_URL = "https://helpdesk.example/api/v2";

        public static string BaseUrl = BASE_URL;

        public static string CreateRequestUrl = BASE_URL + "/requests.json";
        /// <summary>
        /// The locale segment is fixed for both the default and the configured knowledge-base URLs.
        /// </summary>
        const string Locale = "en-us";
        public static string SectionsUrl = $"https://knowledge.example/api/v2/help_center/{Locale}/categories/{HelpSectionId}/sections.json";
        public static string KnowledgeBaseUrl = $"https://knowledge.example/api/v2/help_center/{Locale}/categories/{HelpSectionId}/articles.json";

        public const long CF_MOBILE_PLATFORM = 360042396094;
        public const long CF_MOBILE_PLATFORM_VERSION = 360042396114;
        public const long CF_VERSION = 360037871274;
        public const long CF_REGION = 360020750613;
        public const long CF_PRODUCT_TYPE = 360022974774;
        public const long CF_SENSORID = 360019211433;
        public const long CF_UNIT_OF_MEASUREMENT = 360039692453;

        public static string GetUserUrl(string email)
        {
            return BASE_URL + "/users/search.json?query=" + HttpUtility.UrlEncode(email);
        }
        public static string CreateUserUrl => BASE_URL + "/users.json";

        public static string GetRequestsUrl(long userId)
        {
            return $"{BASE_URL}/users/{userId}/requests.json";
        }

        public static string GetTicketCommentsUrl(long ticketId)
        {
            return $"{BASE_URL}/tickets/{ticketId}/comments.json?include=users";
        }

        public static string UploadAttachmentUrl(string filename)
        {
            // Only the file-name part is appended, so /tmp/x/photo.jpg gives filename=photo.jpg.
            return BASE_URL + "/uploads.json?filename=" + Path.GetFileName(filename);
        }

        public static string PostReplyUrl(long ticketId)
        {
            return $"{BASE_URL}/requests/{ticketId}.json";
        }

        public static void SetLinks(string iBaseUrl, string iKnowledgeBaseUrl, long iBrandId, long iTeamId, long iHelpSectionId, string iAgentId, string iZenDeskApiToken, string iTeamName)
        {
            // iKnowledgeBaseUrl must end just before /help_center; for example, a root ending
            // /api/v2 gives .../api/v2/help_center/en-us/categories/{id}/sections.json. iTeamId
            // sets ATeamUserId and iTeamName sets TeamId.
            BASE_URL = BaseUrl = iBaseUrl;
            CreateRequestUrl = BASE_URL + "/requests.json";
            SectionsUrl = $"{iKnowledgeBaseUrl}/help_center/{Locale}/categories/{iHelpSectionId}/sections.json";
            KnowledgeBaseUrl = $"{iKnowledgeBaseUrl}/help_center/{Locale}/categories/{iHelpSectionId}/articles.json";
            BrandId = iBrandId;
            ATeamUserId = iTeamId;
            HelpSectionId = iHelpSectionId;
            ZendeskUtils.ZenDeskAgentEmailAddress = iAgentId;
            ZendeskUtils.ZenDeskApiToken = iZenDeskApiToken;
            TeamId = iTeamName;
        }
    }
}
