/*
 * Query-string arguments for listing users, adding optional portal user, brand, store, user type
 * and stakeholder values and an active flag to the shared list arguments.
 */
using AuraCloudInterface.Args.Base;
using AuraCloudInterface.Constants;
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.Users;

public record ListUserArgs : BaseListArgs
{
    [FromQuery]
    public int? PortalUserId { get; init; }
    [FromQuery]
    public int? BrandId { get; init; }
    [FromQuery]
    public string? StoreId { get; init; }
    /// <summary>
    /// A request without this parameter keeps the initializer's value, so it is true unless set.
    /// </summary>
    [FromQuery]
    public bool IsActive { get; set; } = true;
    [FromQuery]
    public UserTypes? UserType { get; set; }
    [FromQuery]
    public Stakeholder? Stakeholder { get; set; }
}
