/*
 * Contracts the client uses: a log sink with an error flag, and an auth-token source that can
 * refresh.
 */
using System.Threading.Tasks;

namespace BrilaNor.Core.Api.Utils
{
    public interface IApiLogDelegate
    {
        void AddToLog(string message, bool isError = false);
    }

    public interface IAuthTokenProvider
    {
        string GetToken();
        Task<bool> RefreshToken();
        bool IsTokenExpired();
        string ExpireDateStringForLogging { get; }
    }
}
