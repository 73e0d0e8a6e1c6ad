using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims; 
using AuraCloudInterface;
using AuraCloudInterface.Constants;
using Microsoft.AspNetCore.Http;

namespace Aura.Common.WebService.Extensions;

public static class HttpContextExtension
{
    public static AuthenticatedUser GetAuthenticatedUser(this HttpContext context)
    {
        var authorization = context.Request.Headers["Authorization"].FirstOrDefault();
        if (string.IsNullOrEmpty(authorization))
        {
            // No header gives an anonymous user with login id 0 and no permissions.
            return new AuthenticatedUser(0, string.Empty, null, string.Empty, null);
        }

        // check if string begins with Bearer, and remove it
        if (authorization.StartsWith("Bearer ", StringComparison.InvariantCultureIgnoreCase))
        {
            // Strips the 7-character "Bearer " prefix; a header without it is read as the token
            // itself.
            authorization = authorization.Substring(7);
        }

        // our token, but not signed - the claims can still be trusted since it comes from the interface API which is trusted
        var token = new JwtSecurityTokenHandler().ReadJwtToken(authorization);
        // A missing LoginId gives -1, unlike 0 for no header. Unknown role names make Enum.Parse
        // throw once the roles are enumerated.
        return new AuthenticatedUser(Convert.ToInt32(token.Claims.FirstOrDefault(x => x.Type == "LoginId")?.Value ?? "-1"),
            token.Claims.FirstOrDefault(x => x.Type == "LoginName")?.Value!,
            token.Claims.Where(x => x.Type == "http://schemas.microsoft.com/ws/2008/06/identity/claims/role").Select(x => Enum.Parse<PortalPermission>(x.Value)),
            authorization, token.Claims);

    }
}
