/*
 * A settable ticket-creation payload holding the request kind, a success flag and the ticket, with
 * Clear to reset it.
 */
namespace BrilaNor.Core.Models
{
    public interface ICreateTicketPayload
    {
        ZendeskRequestType RequestType { get; set; }

        bool RequestSucceeded { get; set; }

        ZendeskTicket Ticket { get; set; }

        void Clear();
    }
}
