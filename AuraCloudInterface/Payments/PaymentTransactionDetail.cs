/*
 * Adds to the transaction summary the records held for one payment transaction: stored baskets,
 * response fields, reversal attempts and the payment method steps taken, each step carrying its
 * own field values.
 */
using IntegrationInterface.Payments;

namespace AuraCloudInterface.Payments;

public class PaymentTransactionDetail : PaymentTransactionSummary
{
    public record Field(long Id, string FieldName, string Value);

    public record BasketInfo(long Id, string SerializedBasket);

    public record Reversal(
        long Id,
        DateTimeOffset Timestamp,
        string ReversalTransactionReference,
        bool? Succeeded,
        string PaymentMethodReversalTransactionReference,
        string ExtraData);

    /// <summary>
    /// A step can refer to an earlier step through PreviousStepId.
    /// </summary>
    public record Step(
        ulong Id,
        int PaymentMethodStepId,
        string PaymentMethodStepName,
        ulong? PreviousStepId,
        string? InputData,
        string? OutputData,
        string? AdditionalDetails,
        bool CompletedSuccessfully,
        string? FailureReason,
        ICollection<Field> Fields);

    /// <summary>
    /// These collections start null and must be assigned before they are enumerated.
    /// </summary>
    public IEnumerable<BasketInfo> Baskets { get; set; } = null!;

    public IEnumerable<Field> Responses { get; set; } = null!;

    public IEnumerable<Reversal> Reversals { get; set; } = null!;

    public IEnumerable<Step> Steps { get; set; } = null!;
}
