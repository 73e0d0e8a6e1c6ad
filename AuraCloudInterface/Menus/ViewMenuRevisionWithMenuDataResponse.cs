#pragma warning disable 1591
using System.ComponentModel.DataAnnotations;
using IntegrationInterface.Menus.Aura;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Get a Menu Revision including the full menu data.
/// </summary>
public class ViewMenuRevisionWithMenuDataResponse : ViewMenuRevisionResponse
{
    /// <summary>
    /// Default constructor.
    /// </summary>
    public ViewMenuRevisionWithMenuDataResponse()
    {
    }

    /// <summary>
    /// Create a view version of a Menu Revision.
    /// </summary>
    public ViewMenuRevisionWithMenuDataResponse(ViewMenuRevisionResponse revision) : base(revision)
    {
    }

    /// <summary>
    /// Full menu data of the Menu Revision.
    /// </summary>
    public AuraMenu? MenuData { get; set; }
}

#pragma warning restore 1591
