namespace IntegrationInterface.Menus.Aura
{
    /// <summary>
    /// Names one value by its variant id and value id together.
    /// </summary>
    public class MenuItemParentVariantValue
    {
        /// <summary>
        /// Links to a variant
        /// </summary>
        public int VariantId { get; set; }

        /// <summary>
        /// Links to a variant value
        /// </summary>
        public int VariantValueId { get; set; }
    }
}
