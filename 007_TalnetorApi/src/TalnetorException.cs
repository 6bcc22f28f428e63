/*
 * Exception carrying the HTTP status code and raw response body of a failed request.
 */
using System;
using System.Net;

namespace Talnetor.Api
{
    public class TalnetorException : Exception
    {
        public HttpStatusCode StatusCode { get; set; }

        public string ErrorMessage { get; set; }
    }
}
