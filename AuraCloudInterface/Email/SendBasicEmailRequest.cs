namespace AuraCloudInterface.Email;

/// <summary>
/// SendBasicEmailRequest
/// </summary>
public record SendBasicEmailRequest
{
    /// <summary>
    /// Subject of the email
    /// </summary>
    public string Subject { get; set; }
    
    // <summary>
    // Body of the email
    // </summary>
    public string Body { get; set; }
    
    /// <summary>
    /// From EmailAddress
    /// </summary>
    public EmailAddress From { get; init; } = new EmailAddress();
    
    /// <summary>
    /// To EmailAddress
    /// </summary>
    public EmailAddress To { get; init; } = new EmailAddress();

    /// <summary>
    /// Initializes a new instance of the SendBasicEmailRequest class with default values.
    /// </summary>
    public SendBasicEmailRequest()
    {
        
    }
    
    /// <summary>
    /// Constructor that initializes the email address fields.
    /// </summary>
    /// <param name="fromName">The sender's name.</param>
    /// <param name="fromEmail">The sender's email address.</param>
    /// <param name="toName">The recipient's name.</param>
    /// <param name="toEmail">The recipient's email address.</param>
    /// <param name="subject">The email subject.</param>
    /// <param name="body">The email body.</param>
    public SendBasicEmailRequest(string fromName, string fromEmail, string toName, string toEmail, string subject, string body)
    {
        // Property initializers run before this body, so From and To already hold fresh
        // EmailAddress instances whose members are set here. A with-expression copies only the
        // references, so a copy shares these objects.
        From.Name = fromName;
        From.Email = fromEmail;
        To.Name = toName;
        To.Email = toEmail;
        Subject = subject;
        Body = body;
    }

    /// <summary>
    /// Constructor that initializes the to and from email addresses.
    /// </summary>
    /// <param name="fromEmail">The sender's email address.</param>
    /// <param name="toEmail">The recipient's email address.</param>
    /// <param name="subject">The email subject.</param>
    /// <param name="body">The email body.</param>
    public SendBasicEmailRequest(string fromEmail, string toEmail, string subject, string body)
    {
        // With no display names given, each address also serves as its own name.
        From.Name = fromEmail;
        From.Email = fromEmail;
        To.Name = toEmail;
        To.Email = toEmail;
        Subject = subject;
        Body = body;
    }
}
