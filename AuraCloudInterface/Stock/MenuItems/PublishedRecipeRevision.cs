namespace AuraCloudInterface.Stock.MenuItems;

/// <summary>
/// An auto-generated object used in the MenuItem.PublishedRevision property to indicate what the date and identifier is of the latest published Recipe.
/// </summary>
public class PublishedRecipeRevision

{
    /// <summary>
    /// The unique identifier of the latest published Recipe of the Composite MenuItem.
    /// </summary>
    public int Id { get; set; }

    /// <summary>
    /// The date the Recipe became effective in the format of: yyyy-MM-dd
    /// </summary>
    public DateTime EffectiveDate { get; set; }
}
