#pragma warning disable 1591
using System.ComponentModel.DataAnnotations;

namespace AuraCloudInterface.Media;

/// <summary>
/// Upload a file to be used during Aura menu creation.
/// </summary>
public class UploadMediaFileRequest
{
    /// <summary>
    /// Gets or sets the ID of the brand.
    /// </summary>
    public int BrandId { get; set; }
}

#pragma warning restore 1591
