/*
 * Carries an array of employees together with a hash string.
 */
namespace AuraCloudInterface.Stores;

public class LegacyUpdateEmployeesRequest
{
    public LegacyEmployee[] Employees { get; set; }
    public string Hash { get; set; }
}
