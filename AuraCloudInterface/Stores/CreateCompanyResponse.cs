/*
 * Carries one integer identifier, which stays 0 unless something assigns it.
 */
namespace AuraCloudInterface.Stores;

public class CreateCompanyResponse
{
    public int CreatedCompanyId { get; set; }
}
