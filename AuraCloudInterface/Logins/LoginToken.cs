/*
 * Request and response for generating a token scoped to a brand, an optional store, portal
 * permissions and an expiry time.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using AuraCloudInterface.Base;
using AuraCloudInterface.Common;
using AuraCloudInterface.Constants;

namespace AuraCloudInterface.Logins;

public class GenerateTokenRequest
{
    public int BrandId { get; set; }
    public string? StoreId { get; set; }
    public IEnumerable<PortalPermission> Permissions { get; set; } = null!;
    public DateTime ExpiryDate { get; set; }
}

public class GenerateTokenResponse
{
    public string Token { get; set; } = null!;
}

#pragma warning restore 1591
