#pragma warning disable 1591
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Request to update a category.
/// </summary>
public class UpdateCategoryRequest
{

    /// <summary>
    /// Gets or sets the name of the category.
    /// </summary>
    public string Name { get; set; } = null!;

    /// <summary>
    /// Gets or sets the code of the category.
    /// </summary>
    public string? Code { get; set; }

    /// <summary>
    /// Gets or sets the media ID of the category's image.
    /// </summary>
    public string? MediaId { get; set; }

    /// <summary>
    /// Gets or sets the display order of the category.
    /// </summary>
    public int? Order { get; set; }

    /// <summary>
    /// Gets or sets the description of the category.
    /// </summary>
    public string? Description { get; set; }

    /// <summary>
    /// Gets or sets the ID of the category group associated with the category.
    /// </summary>
    public int? CategoryGroupId { get; set; }

    /// <summary>
    /// Gets or sets the background colour of the category.
    /// </summary>
    public string? BackgroundColour { get; set; }

    /// <summary>
    /// Gets or sets the foreground colour of the category.
    /// </summary>
    public string? ForegroundColour { get; set; }

    /// <summary>
    /// Gets or sets whether the category is archived.
    /// </summary>
    public bool IsArchived { get; set; }

    /// <summary>
    /// Gets or sets food prep minutes of the category.
    /// </summary>
    public int? FoodPrepMinutes { get; set; }

    /// <summary>
    /// Gets or sets the default item background colour of the category.
    /// </summary>
    public string? DefaultItemBackgroundColour { get; set; }

    /// <summary>
    /// Gets or sets the default item foreground colour of the category.
    /// </summary>
    public string? DefaultItemForegroundColour { get; set; }

    /// <summary>
    /// Gets or sets whether every item within the category should not be displayed on the customer menu.
    /// </summary>
    public bool IsHidden { get; set; }

}

#pragma warning restore 1591
