/*
 * Renders a list of ticket comments as one HTML page. ComposeHtml writes the head, optionally with
 * a viewport meta tag and inline CSS, then passes each comment to AddComment and closes the body.
 * Only public comments produce output. Each block labels the author as agent or user from the
 * comment's channel, shows the local creation time and the HTML body, and lists attachments as
 * links whose URLs go through AttachmentHref.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using BrilaNor.Core.Interfaces;
using BrilaNor.Core.Models;
using Attachment = BrilaNor.Core.Models.Attachment;

namespace BrilaNor.Core.Utils
{
    public static class ZendeskHtmlComposer
    {
        const string SEPARATOR = "--------------------";

        /// <summary>
        /// Any channel other than api or email, compared case-insensitively under the current
        /// culture, counts as agent; for example, "web" is agent and "Email" is user.
        /// </summary>
        static bool IsAgent(TicketVia via)
        {
            return !via.Channel.Equals("api", StringComparison.CurrentCultureIgnoreCase)
                && !via.Channel.Equals("email", StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Extension overload that prefixes the text with indent spaces, so indent 4 gives four
        /// leading spaces; indent 0 or less adds none.
        /// </summary>
        static void AppendLine(this StringBuilder sb, string input, int indent)
        {
            var outputString = string.Empty;
            for (int x = 0; x < indent; x++)
            {
                outputString += " ";
            }

            sb.AppendLine(outputString + input);
        }

        static void AddStyle(StringBuilder sb)
        {
          
            sb.AppendLine("<style type=\"text/css\">", 2);
            sb.AppendLine("body { font-family: arial, sans-serif; font-size: 0.95em; }", 4);
            sb.AppendLine("a { color: #0F58D6; font-weight: bold; }", 4);
            sb.AppendLine("hr { height: 1px; border: none; background-color: #ddd;}", 4);
            
            sb.AppendLine(".agent { font-weight: bold; }", 4);
            sb.AppendLine(".user { font-weight: bold; }", 4);
            sb.AppendLine(".date { color: #AAAFB8 }", 4);
            sb.AppendLine(".container { margin: 1.1em; }", 4);
            
            sb.AppendLine("</style>", 2);
        }

        static void AddHeader(StringBuilder sb, bool includeStyle)
        {
            if (includeStyle)
            {
                // Emitted only together with the styles, ahead of the html tag.
                sb.AppendLine("<meta name='viewport' content='width=device-width,initial-scale=1,maximum-scale=1' />");
            }
            sb.AppendLine("<html>");
            sb.AppendLine("<head>");
            if (includeStyle)
            {
                AddStyle(sb);
            }

            sb.AppendLine("</head>");
            sb.AppendLine("<body>");
        }

        static void AddFooter(StringBuilder sb)
        {
            sb.AppendLine("</body>");
            sb.AppendLine("</html>");
        }

        static string AttachmentHref(string contentUrl)
        {
            // Only absolute http or https URLs become links, HTML-encoded for the attribute;
            // anything else, such as the relative "files/a.png", becomes "#".
            if (Uri.TryCreate(contentUrl, UriKind.Absolute, out var uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return WebUtility.HtmlEncode(uri.AbsoluteUri);
            }

            return "#";
        }

        static string AgentUserClass(TicketComment comment)
        {
            // Picks the CSS class from IsAgent; both classes render bold under the inline styles.
            return !IsAgent(comment.Via) ? "class=\"user\"" : "class=\"agent\"";
        }

        static string AgentUserName(TicketComment comment, ITranslationProvider translator)
        {
            // The author label is a translated word, not the commenter's name.
            var translationKey = IsAgent(comment.Via) ? TK.Support.Agent : TK.Support.You;
            return translator.Translate(translationKey);
        }

        public static void AddComment(StringBuilder sb, TicketComment comment, ITranslationProvider translator)
        {
            // Non-public comments produce no output at all, not even the separator rule.
            if (!comment.Public)
                return;

            var attachementsTranslation = translator.Translate(TK.Support.Attachments);
            sb.AppendLine("<div class=\"container\">", 2);
                sb.AppendLine($"<span {AgentUserClass(comment)}>{AgentUserName(comment, translator)}</span><br>", 4);
                // CreatedAt is converted to device local time and shown as year-month-day with
                // 24-hour time and seconds.
                sb.AppendLine($"<span class=\"date\">{comment.CreatedAt.ToLocalTime():yyyy-MM-dd HH:mm:ss}</span><br>", 4);
                sb.AppendLine("<p>" + comment.HtmlBody + "</p>", 4);
                // The attachment block appears only when the list is non-null and non-empty.
                if (comment.Attachments != null && comment.Attachments.Any())
                {
                    sb.AppendLine($"<span>{SEPARATOR}</span><br>", 4);
                    sb.AppendLine($"<span>{attachementsTranslation}</span><br>", 4);
                    foreach (var attachment in comment.Attachments)
                    {
                        sb.AppendLine($"<a href=\"{AttachmentHref(attachment.ContentUrl)}\">{WebUtility.HtmlEncode(attachment.Filename)}</a><br>", 4);
                    }
                }
            sb.AppendLine("</div>", 2);
            sb.AppendLine("<hr/>", 2);
        }

        public static string ComposeHtml(List<TicketComment> comments, ITranslationProvider translationProvider, bool includeStyle = true)
        {
            // A null list yields an empty string, while an empty list still yields the header and
            // footer.
            if (comments == null)
                return string.Empty;
            var sb = new StringBuilder();
            AddHeader(sb, includeStyle);
            foreach (var comment in comments)
                AddComment(sb, comment, translationProvider);
            AddFooter(sb);
            return sb.ToString();
        }
    }
}
