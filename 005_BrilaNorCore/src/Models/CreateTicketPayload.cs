/*
 * Holds the outcome of one ticket creation attempt, and Clear puts it back to a new request with
 * no ticket and no success so it can be reused.
 */
using Newtonsoft.Json;

namespace BrilaNor.Core.Models
{
    public class CreateTicketPayload : ICreateTicketPayload
    {
        public ZendeskRequestType RequestType { get; set; } = ZendeskRequestType.NewRequest;
        public bool RequestSucceeded { get; set; }
        public ZendeskTicket Ticket { get; set; }

        public void Clear()
        {
            RequestType = ZendeskRequestType.NewRequest;
            RequestSucceeded = false;
            Ticket = null;
        }
    }
}
