/*
 * Shapes for a ticket's comments as read back from the service. Each comment carries an HTML body,
 * the channel it came through, its creation time, its attachments and a public flag.
 * CommentResponse wraps the list that FetchTicketData passes to the HTML composer. CustomField
 * id/value pairs travel with outgoing tickets, and TicketDetailsPayload carries a single ticket
 * summary.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace BrilaNor.Core.Models
{
    public class CustomField
    {
        public long Id { get; set; }
        public string Value { get; set; }
    }

    public class Attachment
    {
        [JsonProperty(PropertyName = "file_name")]
        public string Filename { get; set; }

        [JsonProperty(PropertyName = "content_url")]
        public string ContentUrl { get; set; }

    }

    public class TicketVia
    {
        public string Channel { get; set; }
    }

    public class TicketComment
    {
        public long Id { get; set; }

        [JsonProperty(PropertyName = "html_body")]
        public string HtmlBody { get; set; }
        public TicketVia Via { get; set; }

        [JsonProperty(PropertyName = "created_at")]
        public DateTime CreatedAt { get; set; }

        public List<Attachment> Attachments { get; set; }
        public bool Public { get; set; }
    }

    public class CommentResponse
    {
        public List<TicketComment> Comments { get; set; }
    }

    public class TicketDetailsPayload : ITicketDetailsPayload
    {
        public ZendeskTicket Ticket { get; set; }
    }
}
