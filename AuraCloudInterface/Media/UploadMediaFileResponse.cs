#pragma warning disable 1591

namespace AuraCloudInterface.Media;

/// <summary>
/// Response from a successful <see cref="UploadMediaFileRequest">file upload request</see>.
/// </summary>
public class UploadMediaFileResponse
{
    /// <summary>
    /// The URL of the uploaded file.
    /// </summary>
    public string Url { get; set; } = null!;

    /// <summary>
    /// The ID of the uploaded file.
    /// </summary>
    public string Id { get; set; } = null!;

    /// <summary>
    /// The ID of the uploaded file.
    /// </summary>
    public string MediaId => Id;
}

#pragma warning restore 1591
