/*
 * Holds a self-service menu as flat arrays of data, reusing the Aura Option, OptionItem and Upsell
 * shapes; neither class has behaviour, so no call order applies.
 */
using System.Text.Json;
using IntegrationInterface.Menus.Aura;

namespace IntegrationInterface.Menus.AuraSST
{
    public class AuraSstMenu
    {
        public Option[] Options { get; set; }
        public LinkItemsOption[] LinkItemsOptions { get; set; }
        public Category[] Categories { get; set; }
        public Item[] Items { get; set; }

        public SstAdvert[] Advert { get; set; }

        /// <summary>
        /// Option items also sit here as a top-level array, separate from each Option's own
        /// OptionItems list.
        /// </summary>
        public OptionItem[] OptionItems { get; set; }
        public Upsell[] Upsell { get; set; }
    }

    public class Category
    {
        public string ID { get; set; }
        public string Description { get; set; }
        public string fk_Media { get; set; }
        public decimal Sort { get; set; }
        public string Image { get; set; }
    }
}
