using System.Security.Claims;
using AuraCloudInterface.Constants;

namespace AuraCloudInterface;

/// <summary>
/// The caller named by a request's bearer token: its login, permissions, the token itself and the
/// claims it carries.
/// </summary>
public class AuthenticatedUser
{
    public AuthenticatedUser(int loginId, string loginName, IEnumerable<PortalPermission>? permissions, string token, IEnumerable<Claim>? claims)
    {
        LoginId = loginId;
        LoginName = loginName;
        Permissions = permissions ?? Enumerable.Empty<PortalPermission>();
        Token = token;
        Claims = claims ?? Enumerable.Empty<Claim>();
    }

    public int LoginId { get; }
    public string LoginName { get; }
    public IEnumerable<PortalPermission> Permissions { get; }
    public string Token { get; }
    public IEnumerable<Claim> Claims { get; }
}
