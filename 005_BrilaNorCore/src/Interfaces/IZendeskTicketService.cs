/*
 * Fetches one ticket's data as a string, using the given translator and optionally including
 * style.
 */
using System.Threading.Tasks;

namespace BrilaNor.Core.Interfaces
{
    public interface IZendeskTicketService
    {
        Task<string> FetchTicketData(long ticketId, ITranslationProvider translator, bool includeStyle = true);
    }
}
