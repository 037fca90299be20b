/*
 * Ticket summaries as read from the service: the request list response, the single ticket returned
 * under the request key after creation, and a plain storage list. ZendeskTicket keeps an id, a
 * creation time, a subject and a status. Clone copies those four values into a new instance, so
 * edits to the copy leave the original unchanged.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

namespace BrilaNor.Core.Models
{
    public class ZendeskRequestsResponse
    {
        public bool Success { get; set; }
        [JsonProperty(PropertyName = "requests")]
        public List<ZendeskTicket> Requests { get; set; }
    }

    public class ZendeskTicket
    {
        public long Id { get; set; }

        [JsonProperty(PropertyName = "created_at")]
        public DateTime CreatedDate { get; set; }
        public string Subject { get; set; }
        public string Status { get; set; }

        public ZendeskTicket Clone()
        {
            return new ZendeskTicket
            {
                Id = Id,
                CreatedDate = CreatedDate,
                Subject = Subject,
                Status = Status
            };
        }
    }

    public class CreateTicketResponse
    {
        [JsonProperty(PropertyName = "request")]
        public ZendeskTicket Ticket { get; set; }
    }

    public class ZendeskTicketStorage
    {
        public List<ZendeskTicket> Tickets { get; set; }
    }
}
