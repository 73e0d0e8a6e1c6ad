#pragma warning disable 1591

namespace AuraCloudInterface.Media;

/// <summary>
/// Response back from removing a Media File.
/// </summary>
public class RemoveMediaFileResponse
{
    /// <summary>
    /// The cloud ID given to the Media File when it was uploaded.
    /// </summary>
    public string MediaId { get; set; } = null!;
}

#pragma warning restore 1591
