using System.Collections.Generic;

namespace IntegrationInterface.Menus.Aura
{
    /// <summary>
    /// IncludedMenuItemIds trigger this upsell and ExcludedMenuItemIds exclude it. Order chains
    /// linked upsells, so one with Order 3 shows only after one with Order 2. Neither id list is
    /// initialised, so either may be null after deserialization.
    /// </summary>
    public class Upsell
    {
        /// <summary>
        /// The UPSELL ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// The name of the UPSELL
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// If Upsells are linked together, This upsell will only show when previous upsells are shown
        /// Ordering 2, 3 for two linked upsells meaning they will show sequentually
        /// </summary>
        public decimal Order { get; set; }

        /// <summary>
        /// The url of an image to show
        /// </summary>
        public string? ImageUrl { get; set; }

        /// <summary>
        /// Null if this is to be replaced with null, otherwise should only be:
        /// The id of a menu item (to match the POS', trigger where there are no other triggers on item e.g. for fries
        /// Unkown if this means that when the upsell is selected, the upsell is added, or the primary item is the upsell item
        /// </summary>
        public int? ResultingMenuItemId { get; set; }

        /// <summary>
        /// A list of all item ids that would trigger this upsell
        /// </summary>
        public IEnumerable<int> IncludedMenuItemIds { get; set; }

        /// <summary>
        /// A list of all MENU ITEM ids that would exclude this upsell
        /// </summary>
        public IEnumerable<int> ExcludedMenuItemIds { get; set; }
    }
}
