#pragma warning disable 1591
using AuraCloudInterface.Base;

namespace AuraCloudInterface.Media;

/// <summary>
/// Number of gallery items using a Media File.
/// </summary>
public class GalleryMediaCountResponse
{
    /// <summary>
    /// The cloud ID of the Media File.
    /// </summary>
    public string MediaId { get; set; } = null!;

    /// <summary>
    /// The number of items using the Media File.
    /// </summary>
    public int MediaItemCount { get; set; }
}

/// <summary>
/// Gallery Media File summary.
/// </summary>
public class GalleryMediaFileResponse : EntitySummary
{
    /// <summary>
    /// The URL to the Media File.
    /// </summary>
    public string Url { get; set; } = null!;

    /// <summary>
    /// The cloud ID of the Media File.
    /// </summary>
    public string MediaId { get; set; } = null!;
}

#pragma warning restore 1591
