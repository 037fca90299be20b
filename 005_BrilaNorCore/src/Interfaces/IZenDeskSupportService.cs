/*
 * Submits and updates support tickets, uploads attachments given by file name, and sends session
 * log contents; each ticket-level call returns a ZendeskResponse.
 */
using BrilaNor.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace BrilaNor.Core.Interfaces
{
    public interface IZenDeskSupportService
    {
        CustomField[] GetCustomFields { get; }
        void SetTestMode();

        Task<ZendeskResponse> SubmitSupportTicket(ZenDeskSupportTicketRequest request);

        /// <summary>
        /// Takes file names rather than bytes; IZendeskUtils.FileToByteArray has the matching
        /// name-to-bytes signature.
        /// </summary>
        Task<List<UploadAttachment>> UploadAttachments(List<string> filenames);

        Task<ZendeskResponse> UpdateRequest(long ticketId, ZenDeskSupportTicketRequest request);

        /// <summary>
        /// Takes both a ZendeskRequestType and a ticket id, so one entry point serves both
        /// NewRequest and Reply.
        /// </summary>
        Task<ZendeskResponse> SubmitOrOutbox(ZendeskRequestType requestType, long ticketId, ZenDeskSupportTicketRequest request);

        Task<ZendeskResponse> SubmitSessionLogs(List<string> contents);
    }
}
