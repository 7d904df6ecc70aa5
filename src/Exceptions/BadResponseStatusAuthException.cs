/*
 * Twitch auth exception that carries the HTTP status code passed to its constructor; the code can
 * still be set afterwards.
 */
using System.Net;

namespace Amazon.Fuel.Common.Exceptions
{
    public class BadResponseStatusAuthException : InvalidTwitchAuthException
    {
        public HttpStatusCode StatusCode { get; set; }
        public BadResponseStatusAuthException(HttpStatusCode statusCode)
        {
            StatusCode = statusCode;
        }
    }
}
