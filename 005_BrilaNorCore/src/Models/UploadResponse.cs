/*
 * Wraps the token the service returns for an upload; SubmitSupportTicket puts tokens in place of
 * attachment paths.
 */
namespace BrilaNor.Core.Models
{
    public class UploadAttachment
    {
        public string Token { get; set; }
    }

    public class UploadResponse
    {
        public UploadAttachment Upload { get; set; }
    }
}
