/*
 * A payload contract whose only member is one settable ZendeskTicket.
 */
namespace BrilaNor.Core.Models
{
    public interface ITicketDetailsPayload
    {
        ZendeskTicket Ticket { get; set; }

    }
}
