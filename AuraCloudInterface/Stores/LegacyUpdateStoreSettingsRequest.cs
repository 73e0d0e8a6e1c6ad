/*
 * Has no members, so it carries no data.
 */
namespace AuraCloudInterface.Stores;

public class LegacyUpdateStoreSettingsRequest
{
}
