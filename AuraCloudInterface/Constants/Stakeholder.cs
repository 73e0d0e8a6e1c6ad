using System.ComponentModel;

namespace AuraCloudInterface.Constants
{
    /// <summary>
    /// BrandOwner and the members after it carry a display Description, but Quarano has none.
    /// </summary>
    public enum Stakeholder
    {
        Quarano = 1,

        [Description("Brand Owner")]
        BrandOwner = 2,

        [Description("Brand User")]
        BrandUser = 3,

        [Description("Store Owner")]
        StoreOwner = 4,

        [Description("Store User")]
        StoreUser = 5,
    }
}
