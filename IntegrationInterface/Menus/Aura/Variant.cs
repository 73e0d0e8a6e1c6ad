using System.Collections.Generic;

namespace IntegrationInterface.Menus.Aura
{
    /// <summary>
    /// Order above 0 pages the section, and 0 marks a submenu section. Order is decimal, so 1.5
    /// sorts between 1 and 2 without renumbering. Values is not initialised and may be null.
    /// </summary>
    public class Variant
    {
        ///<summary>
        ///The variant identfier, this can be fetched in get variant operation or specified in the crate operation
        ///</summary>
        public int Id { get; set; }

        ///<summary>
        ///The section name, e.g. "size formatted"
        ///</summary>
        public string Name { get; set; }

        ///<summary>
        ///The section variant values
        ///</summary>
        public IEnumerable<VariantValue> Values { get; set; }

        ///<summary>
        ///The order to show the section on the kiosk/epos  - if greater than 0 paging will be applied, 0 indicates a submenu section (e.g. the other misc variants)
        ///</summary>
        public decimal Order { get; set; }
    }

    /// <summary>
    /// Value ids can repeat across variants, so match on VariantId together with the value id,
    /// never the value id alone.
    /// </summary>
    public class VariantValue
    {
        ///<summary>
        ///The variant value identifier, this can be fetched in get variant operation or specified in the crate operation
        ///</summary>
        public int Id { get; set; }

        ///<summary>
        ///The section ame, e.g. "Tall"
        ///</summary>
        public string Name { get; set; }

        ///<summary>
        ///The value order to show on the kiosk/epos
        ///</summary>
        public decimal Order { get; set; }

        /// <summary>
        /// Denotes the variant that this value is for.
        /// This prevents ambiguity around the variant values ids being unique across menu items e.g. the small burger has variant value 1 for small and then the drink linked to variant 1 (a small drink) has variant value 1 unintenionally.
        /// </summary>
        public int VariantId { get; set; }

        /// <summary>
        /// The id of the variant value on the variant
        /// </summary>
        public int VariantValueId { get; set; }
    }
}
