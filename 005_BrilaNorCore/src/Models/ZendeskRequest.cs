/*
 * Builds the JSON body for creating a ticket or posting a reply. ZenDeskSupportTicketRequest is
 * what the app fills in. TicketRequest.FromRequest maps it onto the wire shape, and
 * ZendeskRequest.FromRequest wraps that under a request key and serializes it with lowercased
 * property names. Fields marked null-ignored drop out of the JSON when null, so a reply whose
 * subject and tags were cleared sends neither.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using BrilaNor.Core.Utils;

namespace BrilaNor.Core.Models
{
    public class Comment
    {
        public string Body { get; set; }

        /// <summary>
        /// The field is omitted when null, so a comment with no uploads serializes with its body
        /// only.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string[] Uploads { get; set; }
    }

    public class TicketRequest
    {
        [JsonProperty(PropertyName = "requester_id")]
        public long RequesterId { get; set; }

        [JsonProperty(PropertyName = "brand_id")]
        public long BrandId { get; set; }

        /// <summary>
        /// Because null is ignored here, UpdateRequest can set Subject to null and the reply then
        /// carries no subject key at all.
        /// </summary>
        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string Subject { get; set; }

        public Comment Comment { get; set; }

        [JsonProperty(NullValueHandling = NullValueHandling.Ignore)]
        public string[] Tags { get; set; }

        [JsonProperty(PropertyName = "custom_fields", NullValueHandling = NullValueHandling.Ignore)]
        public CustomField[] CustomFields { get; set; }

        /// <summary>
        /// Copies subject, tags, comment text, attachment tokens and custom fields from the app
        /// request, takes the brand id from ZendeskUrls and the requester from the caller, and
        /// leaves Priority and Type at their defaults.
        /// </summary>
        public static TicketRequest FromRequest(
            ZenDeskSupportTicketRequest request,
            long requesterId
            )
        {
            // An empty Attachments array becomes null for Uploads and is then omitted; a null
            // array stays null; a non-empty array is passed through unchanged.
            return new TicketRequest
            {
                Subject = request.Subject,
                Tags = request.Tags,
                Comment = new Comment
                {
                    Body = request.Comment,
                    Uploads = request.Attachments?.Length == 0 ? null : request.Attachments
                },
                CustomFields = request.CustomFields,
                BrandId = ZendeskUrls.BrandId,
                RequesterId = requesterId
            };
        }

        /// <summary>
        /// Priority and Type are not null-ignored, so each serialized ticket carries normal and
        /// task unless the caller sets other values.
        /// </summary>
        [JsonProperty(PropertyName = "priority")]
        public string Priority { get; set; } = "normal";

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; } = "task";
    }

    /// <summary>
    /// The app-side request, which is also what the outbox stores on disk.
    /// </summary>
    public class ZenDeskSupportTicketRequest
    {
        public string Subject { get; set; }
        public string[] Tags { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// This holds local file paths until SubmitSupportTicket or UpdateRequest swaps them in
        /// place for upload tokens.
        /// </summary>
        public string[] Attachments { get; set; }
        public CustomField[] CustomFields { get; set; }
    }

    public class ZendeskRequest
    {
        public TicketRequest Request { get; set; }

        /// <summary>
        /// Returns the serialized string, not an object, so it can go straight into the HTTP body.
        /// </summary>
        public static string FromRequest(
            ZenDeskSupportTicketRequest request,
            long userId
        )
        {
            var ticket = new ZendeskRequest()
            {
                Request = TicketRequest.FromRequest(request, userId)
            };

            // The resolver lowercases names, so the wrapper serializes as
            // {"request":{...,"comment":{"body":...}}}.
            var settings = new JsonSerializerSettings()
            {
                ContractResolver = new LowercaseContractResolver()
            };

            return JsonConvert.SerializeObject(ticket, settings);
        }
    }
}
