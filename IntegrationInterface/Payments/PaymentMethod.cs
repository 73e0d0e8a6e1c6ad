/*
 * Payment methods identified by fixed integer codes, several of which carry Description attributes
 * that supply a readable display name.
 */
using System.ComponentModel;

namespace IntegrationInterface.Payments;

/// <summary>
/// Indicates the payment method used to pay a CompletedPayment
/// </summary>
public enum PaymentMethod
{
    /// <summary>
    /// Unspecified is -1, outside the 1 to 37 range used by every other member, so it cannot clash
    /// with them.
    /// </summary>
    Unspecified = -1,
    Cash = 1,
    OfflinePayment = 2,
    PostPaidAccount = 3,
    IntegratedFnbSwitch = 4,
    IntegratedNomadSwitch = 5,
    /// <summary>
    /// The REMOVED_ entries keep codes 6 and 11 taken, and later members are numbered explicitly,
    /// so their values do not shift.
    /// </summary>
    REMOVED_SafaricomMpesaKenya = 6,
    WiCode = 7,
    Zapper = 8,
    SnapScan = 9,
    TransactionJunction_Card = 10,
    REMOVED_TransactionJunction_Refund = 11,
    Zapper_NonIntegrated = 12,
    SnapScan_NonIntegrated = 13,
    AbsaPaymentPebble = 14, 
    NedbankPocketPos = 15,
    Coupon = 16,
    /// <summary>
    /// From here to the end every member has a Description, and those above have none.
    /// </summary>
    [Description("Online Payment")]
    OnlinePayment = 17,
    [Description("Third Party Delivery Service")]
    DeliveryService = 18,
    [Description("PesaPal Card")]
    PesaPal_Card = 19,
    [Description("PesaPal MPESA")]
    PesaPal_MPESA = 20,
    [Description("MTN Mobile Money")]
    MTN_MobileMoney= 21,
    /// <summary>
    /// Each Generic_n has the value n + 21, for example Generic_1 is 22 and Generic_15 is 36.
    /// </summary>
    [Description("Generic 1")]
    Generic_1 = 22,
    [Description("Generic 2")]
    Generic_2 = 23,
    [Description("Generic 3")]
    Generic_3 = 24,
    [Description("Generic 4")]
    Generic_4 = 25,
    [Description("Generic 5")]
    Generic_5 = 26,
    [Description("Generic 6")]
    Generic_6 = 27,
    [Description("Generic 7")]
    Generic_7 = 28,
    [Description("Generic 8")]
    Generic_8 = 29,
    [Description("Generic 9")]
    Generic_9 = 30,
    [Description("Generic 10")]
    Generic_10 = 31,
    [Description("Generic 11")]
    Generic_11 = 32,
    [Description("Generic 12")]
    Generic_12 = 33,
    [Description("Generic 13")]
    Generic_13 = 34,
    [Description("Generic 14")]
    Generic_14 = 35,
    [Description("Generic 15")]
    Generic_15 = 36,
    [Description("EFTCorp")]
    EftCorp = 37
}
