namespace AuraCloudInterface.Devices;

/// <summary>
/// ListTillDrawersResponse
/// </summary>
public class ListTillDrawersResponse
{
    /// <summary>
    /// Till Drawers
    /// </summary>
    public IEnumerable<TillDrawerSummary> TillDrawers { get; set; }
}
