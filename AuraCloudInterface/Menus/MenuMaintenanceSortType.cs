/*
 * Lists three sort orders, numbered 1 to 3 starting with Manual.
 */
namespace AuraCloudInterface.Menus
{
    public enum MenuMaintenanceSortType
    {
        Manual = 1,
        Popularity,
        Alphabetically
    }
}
