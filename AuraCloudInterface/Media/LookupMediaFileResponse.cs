#pragma warning disable 1591

namespace AuraCloudInterface.Media;

/// <summary>
/// Response to a lookup of a Media File by the Cloud ID that it was given when it was uploaded.
/// </summary>
public class LookupMediaFileResponse
{
    /// <summary>
    /// The URL to the Media File.
    /// </summary>
    public string Url { get; set; } = null!;
}

#pragma warning restore 1591
