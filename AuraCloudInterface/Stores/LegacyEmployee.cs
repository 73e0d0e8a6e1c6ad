/*
 * Describes an employee with a code, two names, a category code, a PosUserType, an integer hourly
 * wage and a password, none of them checked.
 */
using IntegrationInterface.PosUsers;

namespace AuraCloudInterface.Stores;

public class LegacyEmployee
{
    public string Code { get; set; }
    public string PublicName { get; set; }
    public string FullName { get; set; }
    public string CategoryCode { get; set; }
    public PosUserType Type { get; set; }
    public int HourlyWage { get; set; }
    public string Password { get; set; }
}
