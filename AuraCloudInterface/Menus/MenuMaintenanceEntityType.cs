/*
 * Names two maintenance entity kinds: Category is 1, MenuItem implicitly 2.
 */
namespace AuraCloudInterface.Menus
{
    public enum MenuMaintenanceEntityType
    {
        Category = 1,
        MenuItem,
    }
}
