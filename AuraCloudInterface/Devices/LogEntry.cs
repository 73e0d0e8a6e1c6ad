namespace AuraCloudInterface.Devices;

/// <summary>
/// LogEntry
/// </summary>
public record LogEntry(Dictionary<string, string> Headers, string Body, string EncodedBody);
