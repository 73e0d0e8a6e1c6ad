/*
 * Empty result shape that declares no members.
 */
namespace AuraCloudInterface.Stores;

public class LegacyUpdateStoreSettingsResponse
{

}
