namespace IntegrationInterface.FiscalPrinter
{
    /// <summary>
    /// Custom label and value pair returned for printing on the receipt.
    /// </summary>
    public class ReferenceField
    {
        ///<summary>
        /// The receipt's custom field
        /// </summary>
        public string Label { get; set; }
        
        ///<summary>
        /// The receipt's custom field value
        /// </summary>
        public string Value { get; set; }

    }
}
