/*
 * Two delivery charge rate kinds, each with Description display text that differs from its name.
 */
using System.ComponentModel;

namespace AuraCloudInterface.Constants
{
    public enum StoreDeliveryChargeRateType
    {
        [Description("Flat rate")]
        FlatAreaRates = 1,
        [Description("Per Km")]
        PerKilometer = 2,
    }
}
