/*
 * Menu enums covering advert type, how modifier price overrides combine and display, and item
 * sorting, whose Description attributes supply display text.
 */
using System.ComponentModel;
using IntegrationInterface.Constants;
using IntegrationInterface.Translations;

namespace IntegrationInterface.Menus.Aura;

public enum AdvertType
{
    Unspecified,
    Image
}

/// <summary>
/// Different types of value overrides for modifier prices  
/// </summary>
public enum OptionOperationTypes
{
    Replace = 1,
    Add = 2
}

public enum OptionPriceDisplay
{
    Add = 1,
    /// <summary>
    /// Difference follows Add, so its value is 2.
    /// </summary>
    Difference
}

public enum MenuItemSorting
{
    [Description("Manual")]
    Manual,
    [Description("By popularity")]
    Popularity,
    [Description("Alphabetically")]
    Alphabetically
}
