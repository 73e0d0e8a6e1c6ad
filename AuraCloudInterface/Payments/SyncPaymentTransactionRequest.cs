using System;
using System.Collections.Generic;
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

/// <summary>
/// Synchronises a <see cref="PaymentTransaction"/> with an Aura Cloud client
/// </summary>
public class SyncPaymentTransactionRequest
{
    /// <summary>
    ///     Gets or sets the unique internal id of the record. May not be reliable depending on 
    ///     the source.
    /// </summary>
    public int LocalId { get; set; }

    /// <summary>
    ///     Gets or sets the login name of the user/person who performed the action. Not the display name.
    /// </summary>
    public string LoginName { get; set; }

    /// <summary>
    ///     Gets or sets the order number. An order number is an "external id". This can be
    ///     used by the pos system, in the case of Aura 7, it is the online order number.
    /// </summary>
    public string OrderNumber { get; set; }

    /// <summary>
    ///     Gets or sets the unique id for the payment transaction. This is Aura specific. In the
    ///     case of Aura pos systems, this is BillPaymentId.
    /// </summary>
    public string PaymentTransactionReference { get; set; }

    /// <summary>
    ///     Gets or sets the amount that was requested to be paid. This only reflects the
    ///     amount. The currency is not provided. Currency should always be locally
    ///     (ie the country of operation).
    /// </summary>
    public decimal AmountRequested { get; set; }

    /// <summary>
    ///     Gets or sets the timestamp when the transaction was created.
    /// </summary>
    public DateTime StartTimestamp { get; set; }

    /// <summary>
    ///     Gets or sets the current status of the payment transaction (ie, success, reversed etc.)
    /// </summary>
    public PaymentStatus PaymentStatus { get; set; }

    /// <summary>
    ///     Gets or sets the amount that has been recieved. This is not settlement pending recieved. 
    ///     The amount recieved should reflect how much the customer has paid.
    /// </summary>
    public decimal? AmountReceived { get; set; }

    /// <summary>
    ///     Gets or sets a list of inputs the customer has provided with layout details.
    /// </summary>
    public IList<SyncInputStep> InputSteps { get; set; } = new List<SyncInputStep>();

    /// <summary>
    ///     Gets or sets the timestamp for when the last change to this <see cref="PaymentTransaction"/>. 
    ///     Null when the <see cref="PaymentTransaction"/> is new. 
    /// </summary>
    public DateTime? LastUpdatedTimestamp { get; set; }

    /// <summary>
    ///     Gets or sets the payment method's transaction reference. For ingenico payments this would be
    ///     the ingenico transaction reference.
    /// </summary>
    public string PaymentMethodTransactionReference { get; set; }

    /// <summary>
    ///     Gets or sets additional provider data
    /// </summary>
    public string ExtraData { get; set; }

    /// <summary>
    ///     Gets or sets the request reference. This field is for data that does not belong in the step data. 
    ///     If not specified in <see cref="PaymentProviderStepDetail"/>, Aura will normally not push data with this update.
    /// </summary>
    public string RequestReference { get; set; }

    /// <summary>
    ///     Gets or sets additional response data. This data is paired with the data that is available
    ///     on the <see cref="PaymentProviderStepDetail"/>. If not specified in <see cref="PaymentProviderStepDetail"/>, 
    ///     Aura will normally not push data with this update.
    /// </summary>
    public Dictionary<string, string> ResponseData { get; set; } = new Dictionary<string, string>();

    /// <summary>
    ///     Gets or sets failure reason as provided the payment method.
    /// </summary>
    public string FailureReason { get; set; }

    /// <summary>
    ///     Gets or sets the system on which the payment was processed.
    ///     This will have a useful value for transactions sent from the
    ///     Aura Cloud.
    /// </summary>
    public int VirtualDeviceId { get; set; }

    /// <summary>
    ///     Gets or sets the device invoice number. For ingenico payments, this would normally
    ///     be the invoice number that the ingenico device and host is using. This value can
    ///     differ from the invoice number that aura is using (see <see cref="PaymentProviderStepDetail.AuthorisationRequestProviderReference"/>).
    /// </summary>
    public string DeviceInvoiceNumber { get; set; }

    /// <summary>
    ///     Gets or sets the flag indicating whether this transaction has settled with the provider 
    ///     configured as the payment method. Eg for a BetterSolution (aka Geoswitch) JPMorgan gateway, 
    ///     the payment is immediatelly markedas settled whereas in the case of Worldline the Aura platform
    ///     will submit capture and settlement requests separately from the initial authorisation with Worldline.
    /// </summary>
    public bool? IsSettled { get; set; }

    /// <summary>
    ///     Gets or sets the applicable discount Id
    /// </summary>
    public int? DiscountId { get; set; }

    /// <summary>
    ///     Gets or sets the value of the discount
    /// </summary>
    public decimal? DiscountApplied { get; set; }

    /// <summary>
    ///     Gets or sets a list of the <see cref="PaymentTransactionEvent"/>s to synchronise for this <see cref="PaymentTransaction"/>
    /// </summary>
    public IList<SyncPaymentTransactionEvent> Events { get; set; } = new List<SyncPaymentTransactionEvent>();
    
    /// <summary>
    ///     Gets or sets the serial number of the device that ran this transaction
    /// </summary>
    public string DeviceSerial { get; set; }
    
    /// <summary>
    ///     Gets or sets the local transaction id that is tied to this payment transaction
    /// </summary>
    public int? LocalTransactionId { get; set; }
    
    /// <summary>
    ///     Gets or sets the amount received that is also gratuity
    /// </summary>
    public decimal? GratuityIncludedInAmountReceived { get; set; }
    
    /// <summary>
    ///     Gets or sets the basket data that was used to process this payment transaction. The value is a 
    ///     string and is serialised JSON.
    /// </summary>
    public string SerializedBasket { get; set; }

    /// <summary>
    ///     Gets or sets the payment method used for this payment transaction
    /// </summary>
    public PaymentMethod PaymentMethod { get; set; }

    /// <summary>
    ///     Gets or sets the current Payment Transaction step id
    /// </summary>
    public int? CurrentPaymentTransactionStepId { get; set; }
}
