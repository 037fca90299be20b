/*
 * Defines the three HTTP verbs a request can use and the client contract: typed requests over a
 * shared HttpClient, token refresh, and settable token and log providers.
 */
using System.Net.Http;
using System.Threading.Tasks;
using BrilaNor.Core.Api.Utils;

namespace BrilaNor.Core.Api
{
    public enum HttpType
    {
        Get, 
        Post, 
        Put
    }
    
    public interface IClient
    {
        HttpClient Instance { get; }
        Task<T> Request<T>(HttpRequest req);
        
        IAuthTokenProvider AuthTokenProvider { get; set; }
        
        IApiLogDelegate ApiLogDelegate { get; set; }
        
        Task<bool> RefreshAuthToken();
    }
}
