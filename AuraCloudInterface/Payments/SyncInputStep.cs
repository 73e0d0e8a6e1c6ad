/*
 * Input for syncing one payment method step: its data, its outcome and field values keyed by int,
 * starting empty.
 */
namespace AuraCloudInterface.Payments;

public class SyncInputStep
{
    public int PaymentMethodStepId { get; set; }

    public string? InputData { get; set; }

    public string? OutputData { get; set; }

    public string? AdditionalDetails { get; set; }

    public bool CompletedSuccessfully { get; set; }

    public string? FailureReason { get; set; }

    public Dictionary<int, string?> FieldInputData { get; set; } = new();
}
