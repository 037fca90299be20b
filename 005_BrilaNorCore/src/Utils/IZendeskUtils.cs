/*
 * Groups Zendesk helpers for checking required ticket fields, fetching sections, articles and
 * ticket comments, reading a file into bytes, finding or creating a user by email, and listing the
 * logged-in user's tickets.
 */
using BrilaNor.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrilaNor.Core.Utils
{
    public interface IZendeskUtils
    {
        (bool Success, string ErrorMessage) MandatoryFieldsFilled(ZenDeskSupportTicketRequest request);

        Task<List<Section>> FetchSections();

        Task<List<KnowledgeArticle>> FetchKnowledgeArticles(bool includeDrafts = false);

        Task<CommentResponse> FetchTicketComments(long ticketId);

        byte[] FileToByteArray(string filename);

        Task<(bool Success, ZendeskUser User)> GetOrCreateUser(string email);

        /// <summary>
        /// The tuple form reports success separately from the ticket list, like GetOrCreateUser
        /// does for its user.
        /// </summary>
        Task<(bool Success, List<ZendeskTicket> Tickets)> GetTicketsForLoggedInUser();

        Task<bool> HasRequests();
    }
}
