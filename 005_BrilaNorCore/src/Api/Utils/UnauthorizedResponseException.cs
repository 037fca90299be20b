/*
 * Exception for 401 responses, with the status code set by the thrower after construction.
 */
using System;
using System.Net;

namespace BrilaNor.Core.Api.Utils
{
    public class UnauthorizedResponseException : Exception
    {
        public HttpStatusCode StatusCode { get; set; }

        public UnauthorizedResponseException(string message = "Unauthorized") : base(message)
        {
        }
    }
}
