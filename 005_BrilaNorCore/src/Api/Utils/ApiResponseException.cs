/*
 * Exception for failed API responses, carrying an HTTP status code that the thrower sets after
 * construction.
 */
using System;
using System.Net;

namespace BrilaNor.Core.Api.Utils
{
    public class ApiResponseException : Exception
    {
        public HttpStatusCode StatusCode { get; set; }
        
        public ApiResponseException(string reason = "") : base(reason)
        {
        }

        public ApiResponseException(string reason = "", string message = "") : base(message)
        {
        }
    }
}
