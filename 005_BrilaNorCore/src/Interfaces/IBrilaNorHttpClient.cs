/*
 * Declares the HTTP calls the core uses: a typed GET that returns a success flag with its result,
 * POST and PUT variants with string bodies, and a raw byte upload.
 */
using BrilaNor.Core.Models;
using System.Threading.Tasks;

namespace BrilaNor.Core.Interfaces
{
    public interface IBrilaNorHttpClient
    {
        Task<(bool Success, T Result)> Get<T>(string url, bool useDefaultToken = true);
        Task<ZendeskResponse> Post(string url, string request, bool useDefaultToken = true);
        Task<string> GenericPost(string url, string request, bool useDefaultToken = true);
        Task<ZendeskResponse> Put(string url, string request, bool useDefaultToken = true);
        /// <summary>
        /// Unlike the other calls, the upload has no useDefaultToken flag.
        /// </summary>
        Task<UploadResponse> UploadBinaryFile(string url, byte[] data);
    }
}
