namespace AuraCloudInterface.Email;

/// <summary>
/// EmailAddress
/// </summary>
public record EmailAddress
{
    /// <summary>
    /// Name of the sender / recipient
    /// </summary>
    public string Name { get; set; }
    
    /// <summary>
    /// Email address of the sender / recipient
    /// </summary>
    public string Email { get; set; }
}
