using IntegrationInterface.Translations;

namespace IntegrationInterface.Receipts;

/// <summary>
/// Starts at 1 and counts up implicitly, so new types belong at the end to keep stored values.
/// </summary>
public enum ReceiptTypes
{
    /// <summary>
    /// A tax or non-tax invoice
    /// </summary>
    Invoice = 1,
    /// <summary>
    /// A kitchen slip
    /// </summary>
    Kitchen,
    /// <summary>
    /// A receipt generated from a standard print request
    /// </summary>
    SST,
    /// <summary>
    /// An SST sales report
    /// </summary>
    SSTSalesReport,
    /// <summary>
    /// A receipt generated from the paymentTxnJnAuthorisationReceipt fields in a transaction
    /// </summary>
    Payment_TransactionJunction_CustomerApproved,
    /// <summary>
    /// A receipt generated from the paymentTxnJnAuthorisationReceipt fields in a transaction
    /// </summary>
    Payment_TransactionJunction_CustomerDeclined,
    /// <summary>
    /// A void receipt generated when a sale is voided.
    /// </summary>
    Void,
    /// <summary>
    /// A receipt for packing and handoff
    /// </summary>
    Packing,
    /// <summary>
    /// A receipt generated from the paymentTxnJnAuthorisationReceipt fields in a transaction
    /// </summary>
    Payment_TransactionJunction_MerchantApproved,
    /// <summary>
    /// A receipt generated from the paymentTxnJnAuthorisationReceipt fields in a transaction
    /// </summary>
    Payment_TransactionJunction_MerchantDeclined,
    /// <summary>
    /// A receipt generated from the paymentEftCorpAuthorisationReceiptCustomer field in a transaction
    /// </summary>
    Payment_EftCorp_Customer,
    /// <summary>
    /// A receipt generated from the paymentEftCorpAuthorisationReceiptMerchant field in a transaction
    /// </summary>
    Payment_EftCorp_Merchant,
}
