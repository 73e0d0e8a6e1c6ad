#pragma warning disable 1591

namespace AuraCloudInterface.Media;

/// <summary>
/// Request to remove a media file.
/// </summary>
public class RemoveMediaFileRequest
{
    /// <summary>
    /// Gets or sets the ID of the brand.
    /// </summary>
    public int BrandId { get; set; }

    /// <summary>
    /// Media ID of the media file to remove.
    /// </summary>
    public string MediaId { get; set; } = null!;
}

#pragma warning restore 1591
