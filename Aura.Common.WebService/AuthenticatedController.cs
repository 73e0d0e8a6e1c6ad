/*
 * Gives controllers the raw Authorization header and an AuthenticatedUser built from the JWT
 * claims in it. The user is parsed again on every read of the property, using one static token
 * handler shared by all instances.
 */
using System.IdentityModel.Tokens.Jwt;
using AuraCloudInterface;
using AuraCloudInterface.Constants;
using Microsoft.AspNetCore.Mvc;

namespace Aura.Common.WebService
{
   public class AuthenticatedController : ControllerBase
    {
        public string AuthToken => Request.Headers.Authorization.FirstOrDefault();

        public AuthenticatedUser AuthenticatedUser
        {
            get
            {
                string authToken = AuthToken;
                if (string.IsNullOrEmpty(authToken)) return null;
                // Both capitalisations of the scheme are accepted. "Bearer " is seven characters,
                // so Substring(7) leaves just the token; a token with any other prefix is passed
                // to the reader unchanged.
                if (authToken.StartsWith("Bearer ") || authToken.StartsWith("bearer "))
                {
                    authToken = authToken.Substring(7);
                }
                var jwtToken = handler.ReadJwtToken(authToken);
                // A missing LoginId claim yields -1. Role values go through Enum.Parse when the
                // sequence is enumerated, and a name that PortalPermission lacks throws.
                return new AuthenticatedUser(Convert.ToInt32(jwtToken.Claims.FirstOrDefault(x => x.Type == "LoginId")?.Value ?? "-1"),
                    jwtToken.Claims.FirstOrDefault(x => x.Type == "LoginName")?.Value,
                    jwtToken.Claims.Where(x => x.Type == "http://schemas.microsoft.com/ws/2008/06/identity/claims/role").Select(x => Enum.Parse<PortalPermission>(x.Value)),
                    authToken,
                    jwtToken.Claims);
            }
        }

        private static JwtSecurityTokenHandler handler = new JwtSecurityTokenHandler();
    }
}
