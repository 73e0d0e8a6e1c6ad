#pragma warning disable 1591
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Menus;

/// <summary>
/// Get the menu revision activation.
/// </summary>
public class ViewMenuRevisionActivationResponse
{
    /// <summary>
    /// Nullable; callers must handle a response that carries no activation.
    /// </summary>
    public MenuRevisionActivationSummary? Activation { get; set;  }
}

#pragma warning restore 1591
