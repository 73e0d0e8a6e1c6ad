namespace IntegrationInterface.FiscalPrinter
{
    /// <summary>
    /// QR code data returned for printing on the receipt, with label, value and text.
    /// </summary>
    public class QrCode
    {
        /// <summary>
        /// The receipt's qr label
        /// </summary>
        public string Label { get; set; }

        /// <summary>
        /// The receipt's qr value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// The receipt's qr text
        /// </summary>
        public string Text { get; set; }
    }
}
