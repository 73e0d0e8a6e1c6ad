namespace IntegrationInterface.Translations;

/// <summary>
/// Starts at 1; MenuItemReplacement takes 3 implicitly.
/// </summary>
public enum ReplacementType
{
    /// <summary>
    /// Replace a literal string with another literal string
    /// </summary>
    StaticTextReplacement = 1,
    /// <summary>
    /// Replace placeholders for store information
    /// </summary>
    StoreInfoReplacement,
    MenuItemReplacement
}
