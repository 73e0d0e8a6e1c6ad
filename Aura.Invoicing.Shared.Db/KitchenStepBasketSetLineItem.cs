/*
 * Join entity tying one line item to one kitchen-step basket set. Its ulong key matches
 * KitchenStepBasketSet.Id, while LineItemId stays long.
 */
namespace Aura.Invoicing.Shared.Db
{
    public partial class KitchenStepBasketSetLineItem
    {
        public ulong Id { get; set; }
        public ulong KitchenStepBasketSetId { get; set; }
        public long LineItemId { get; set; }

        public virtual KitchenStepBasketSet KitchenStepBasketSet { get; set; } = null!;
        public virtual LineItem LineItem { get; set; } = null!;
    }
}
