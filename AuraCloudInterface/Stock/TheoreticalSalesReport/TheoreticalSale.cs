/*
 * Row shape for a theoretical sales report that links a recipe revision, a stock item and a menu
 * item with their quantities and theoretical usage.
 */
namespace AuraCloudInterface.Stock.TheoreticalSalesReport
{
    public class TheoreticalSale
    {
        public int RecipeRevisionId { get; set; }
        /// <summary>
        /// Revision dates are strings rather than DateTime, so their format is set by whatever
        /// fills them.
        /// </summary>
        public string? RevisionStartDate { get; set; }
        public string? RevisionEndDate { get; set; }
        public int StockItemId { get; set; }
        public string? StockItemName { get; set; }
        public string? UoM { get; set; }
        public int MenuItemId { get; set; }
        public string? MenuItemPLUCode { get; set; }
        public string? MenuItemCategory { get; set; }
        public string? MenuItemName { get; set; }
        public string? EatInOrEatOut { get; set; }
        public string? NamedRecipeName { get; set; }
        public decimal? NamedRecipeItemQty { get; set; }
        /// <summary>
        /// The two recipe quantities are non-nullable, so they read as zero when left unset.
        /// </summary>
        public decimal SitDownRecipe { get; set; }
        public decimal TakeAwayRecipe { get; set; }
        public decimal BasketItemQuantity { get; set; }
        public decimal TheoreticalUsage { get; set; }
        /// <summary>
        /// Unlike the usage figure, the FIFO value is nullable and may be absent.
        /// </summary>
        public decimal? TheoreticalFifoValue { get; set; }
    }
}
