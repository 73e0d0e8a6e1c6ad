#pragma warning disable 1591
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Request to update a Category Group.
/// </summary>
public class UpdateCategoryGroupRequest
{

    /// <summary>
    /// Gets or sets the name of the Category Group.
    /// </summary>
    public string Name { get; set; } = null!;

}

#pragma warning restore 1591
