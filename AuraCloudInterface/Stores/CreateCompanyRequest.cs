/*
 * Holds five string fields for a new company, with no checks, so any of them can be null.
 */
namespace AuraCloudInterface.Stores;

public class CreateCompanyRequest
{
    public string Name { get; set; }
    
    public string RegistrationNumber { get; set; }
    
    public string PhoneNumber { get; set; }
    
    public string EmailAddress { get; set; }
    
    public string PostalAddress { get; set; }
}
