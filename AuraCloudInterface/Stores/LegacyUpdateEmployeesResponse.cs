/*
 * Has no members, so it is an empty result shape.
 */
namespace AuraCloudInterface.Stores;

public class LegacyUpdateEmployeesResponse
{
}
