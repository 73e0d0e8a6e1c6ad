namespace IntegrationInterface.FiscalPrinter
{
    /// <summary>
    /// One tax rate with its amount; TaxRateId is nullable, so a tax may have no configured ID.
    /// </summary>
    public class Taxation
    {
        ///<summary>
        /// Tax Rate Id as configured in the
        /// Aura system.
        /// </summary>
        public int? TaxRateId { get; set; }

        ///<summary>
        /// Tax Name as configured in the
        /// Aura system.
        /// </summary>
        public string Name { get; set; }

        ///<summary>
        /// Tax Rate as configured in the
        /// Aura system.
        /// </summary>
        public decimal Rate { get; set; }

        ///<summary>
        /// Total Tax amount for this tax in the
        /// entire basket
        /// </summary>
        public decimal Amount { get; set; }
    }
}
