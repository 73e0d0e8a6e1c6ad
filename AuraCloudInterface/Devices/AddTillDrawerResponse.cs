namespace AuraCloudInterface.Devices;

/// <summary>
/// AddTillDrawerResponse
/// </summary>
public class AddTillDrawerResponse
{
    /// <summary>
    /// ID of the newly added till drawer.
    /// </summary>
    /// <example>123</example>
    public int CreatedTillDrawerId { get; set; }
}
