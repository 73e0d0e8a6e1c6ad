/*
 * Reads HTTP Basic credentials from a request's Authorization header, and turns any failure to
 * parse them into a 401 error.
 */
using System.Net;
using AuraCloudInterface.Auth;
using Microsoft.AspNetCore.Http;
namespace Aura.Common.WebService.Extensions;

using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using System;
using System.Linq;
using System.Text;

public static class HttpRequestExtensions
{
    
        /// <summary>
        ///     Returns the Basic authentication credentials included in this request.
        /// </summary>
        /// <param name="request">The incoming request.</param>
        /// <param name="logger"></param>
        /// <returns>The Basic authentication credentials, if present. Otherwise, <see langword="null" />.</returns>
        public static BasicAuthCredentials? GetBasicAuthCredentials(this HttpRequest request, ILogger logger)
        {
            try
            {
                // Only the first header value is read; if the header is absent, indexing throws,
                // and the catch turns that into 401.
                var authHeader = request.Headers.Authorization[0]!;
                var authData =
                    Encoding.UTF8.GetString(Convert.FromBase64String(authHeader.Replace("Basic ", "")));
                // Splitting into at most two parts keeps later colons in the password:
                // "alice:pa:ss" gives "alice" and "pa:ss". Input with no colon yields one part, so
                // cred[1] throws and the result is 401.
                var cred = authData.Split(':', 2);
                return new BasicAuthCredentials
                {
                    Username = cred[0],
                    Password = cred[1]
                };
            }
            catch (Exception ex)
            {
                // Only whether a header was sent is logged, never its value.
                logger.LogDebug(ex, "Unable to authenticate request to {requestPath} with credentials {credentials}",
                    request.Path, request.Headers.Authorization.Any() ? "<redacted>" : "<none>");
                throw new ApiException(HttpStatusCode.Unauthorized);
            }
        }
}
