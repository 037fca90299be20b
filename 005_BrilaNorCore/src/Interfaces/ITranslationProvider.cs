/*
 * Turns an XString key into a string; IZendeskTicketService.FetchTicketData takes an
 * implementation of this as a parameter.
 */
using BrilaNor.Core.Utils;

namespace BrilaNor.Core.Interfaces
{
    public interface ITranslationProvider
    {
        string Translate(XString key);
    }
}
