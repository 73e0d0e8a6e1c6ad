/*
 * Serializes a JWT that carries the user's claims and is valid from the current time until the
 * given expiry into its compact string form.
 */
using AuraCloudInterface;
using System.IdentityModel.Tokens.Jwt;

namespace Aura.Common.WebService.Authorization;

public class TokenGenerator
{
    public static string GenerateToken(AuthenticatedUser user, DateTime expiry)
    {
        var securityToken = new JwtSecurityToken(
            claims: user.Claims,
            notBefore: new DateTimeOffset(DateTime.Now).DateTime,
            expires: expiry
        );

        return new JwtSecurityTokenHandler().WriteToken(securityToken);
    }
}
