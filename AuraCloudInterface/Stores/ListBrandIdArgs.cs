/*
 * Filter bound from the query string with an optional company id, which stays null when the query
 * gives none.
 */
using Microsoft.AspNetCore.Mvc;

namespace AuraCloudInterface.Stores;

public record ListBrandIdArgs
{
    [FromQuery]
    public int? CompanyId { get; set; }
}
