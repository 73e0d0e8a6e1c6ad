#pragma warning disable 1591
using System.Collections.Generic;
using IntegrationInterface.Languages;

namespace AuraCloudInterface.Languages;

public class ListLanguagesForBrandResponse
{
    public IEnumerable<Language> Languages { get; set; } = null!;
}

public class AddLanguageRequest
{
    /// <summary>
    /// These strings start null until set.
    /// </summary>
    public string Name { get; set; } = null!;
    public string Culture { get; set; } = null!;
    public string IconUrl { get; set; } = null!;
    public string Abbreviation { get; set; } = null!;
}

/// <summary>
/// Returns the new language's Id, the value used in LanguageIds and DefaultLanguageId.
/// </summary>
public class AddLanguageResponse
{
    public int Id { get; set; }
}

public class SetLanguagesForBrandRequest
{
    /// <summary>
    /// Gets or sets the default language ID.
    /// </summary>
    public int DefaultLanguageId { get; set; }
    /// <summary>
    /// Gets or sets the list of language IDs.
    /// </summary>
    public IList<int> LanguageIds { get; set; } = null!;
}

/// <summary>
/// Carries no data; success is the response itself.
/// </summary>
public class SetLanguagesForBrandResponse
{
}

#pragma warning restore 1591
