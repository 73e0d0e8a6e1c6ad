/*
 * Three recipe types whose Description attributes hold display text; EatOut's reads "Take away".
 */
using System.ComponentModel;

namespace AuraCloudInterface.Stock
{
    public enum MenuItemRecipeType
    {
        [Description("Always")]
        Always = 1,
        [Description("Eat in")]
        EatIn,
        [Description("Take away")]
        EatOut
    }
}
