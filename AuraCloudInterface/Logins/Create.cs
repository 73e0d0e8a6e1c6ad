/*
 * Request and response for creating a login; the response may carry a generated password, which is
 * masked in logs.
 */
#pragma warning disable 1591
using System.Collections.Generic;
using AuraCloudInterface.Base;
using AuraCloudInterface.Constants;
using Destructurama.Attributed;

namespace AuraCloudInterface.Logins;

public class CreateLoginRequest : NameRequest
{
    public string? EmailAddress { get; set; }
    public string? Surname { get; set; }
    public string? PhoneNumber { get; set; }
    public IEnumerable<PortalPermission> SupportPermissions { get; set; } = null!;
}

public class CreateLoginResponse : CreateResponse
{
    /// <summary>
    /// Replaces the value with fixed text in structured logs, and PreserveLength false hides its
    /// length too.
    /// </summary>
    [LogMasked(PreserveLength = false, Text = "***MASKED***")]
    public string? GeneratedPassword { get; set; }
}

#pragma warning restore 1591
