namespace AuraCloudInterface.Email;

/// <summary>
/// SendTemplateEmailRequest
/// </summary>
public record SendTemplateEmailRequest
{
    /// <summary>
    /// From EmailAddress
    /// </summary>
    public EmailAddress From { get; init; } = new EmailAddress();
    
    /// <summary>
    /// To EmailAddress
    /// </summary>
    public EmailAddress To { get; init; } = new EmailAddress();
    
    /// <summary>
    /// TemplateData displayed in the template
    /// </summary>
    public Dictionary<string, string> TemplateData { get; init; } = new Dictionary<string, string>();

    /// <summary>
    /// Initializes a new instance of the SendTemplateEmailRequest class with default values.
    /// </summary>
    public SendTemplateEmailRequest()
    {
        
    }

    /// <summary>
    /// Constructor that initializes the email address fields and template data.
    /// </summary>
    /// <param name="fromName">The sender's name.</param>
    /// <param name="fromEmail">The sender's email address.</param>
    /// <param name="toName">The recipient's name.</param>
    /// <param name="toEmail">The recipient's email address.</param>
    /// <param name="templateData">A dictionary containing the template data.</param>
    public SendTemplateEmailRequest(string fromName, string fromEmail, string toName, string toEmail, Dictionary<string, string> templateData)
    {
        // From and To come from the property initializers, so only their members are assigned;
        // with-copies share these EmailAddress objects.
        From.Name = fromName;
        From.Email = fromEmail;
        To.Name = toName;
        To.Email = toEmail;
        // Stores the caller's dictionary reference in place of the empty default; a null argument
        // leaves TemplateData null.
        TemplateData = templateData;
    }

    /// <summary>
    /// Constructor that initializes the to and from email addresses.
    /// </summary>
    /// <param name="fromEmail">The sender's email address.</param>
    /// <param name="toEmail">The recipient's email address.</param>
    /// <param name="templateData">A dictionary containing the template data.</param>
    public SendTemplateEmailRequest(string fromEmail, string toEmail, Dictionary<string, string> templateData)
    {
        // Each address doubles as its display name when no names are given.
        From.Name = fromEmail;
        From.Email = fromEmail;
        To.Name = toEmail;
        To.Email = toEmail;
        TemplateData = templateData;
    }
}
