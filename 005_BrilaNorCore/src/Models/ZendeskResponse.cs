/*
 * Ticket is a body shape whose subject, recipient and tags are left out when null. ZendeskResponse
 * is the result callers check: Success, the created ticket, and the name of the mandatory field
 * that failed when validation stops a submission.
 */
namespace BrilaNor.Core.Models
{
    public class Ticket
    {
        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Subject { get; set; }

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string Recipient { get; set; }
        public Comment Comment { get; set; }

        [Newtonsoft.Json.JsonProperty(NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore)]
        public string[] Tags { get; set; }
    }

    public class ZendeskResponse
    {
        public bool Success { get; set; }
        public CreateTicketResponse ResultingTicket { get; set; }
        public string FailedField { get; set; }
    }
}
