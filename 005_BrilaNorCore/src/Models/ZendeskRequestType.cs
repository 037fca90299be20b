/*
 * Separates creating a new request from replying to an existing one; NewRequest is the default
 * value, 0.
 */
namespace BrilaNor.Core.Models
{
    public enum ZendeskRequestType
    {
        NewRequest,
        Reply
    }
}
