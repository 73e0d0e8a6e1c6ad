namespace AuraCloudInterface.Payments;

/// <summary>
/// A description of the steps which the store must take to complete a payment
/// </summary>
public class PaymentStepDetail
{
    /// <summary>
    /// A unique ID for this step
    /// </summary>
    public ulong Id { get; set; }

    /// <summary>
    /// The logical step, e.g .SUCCESS, FAILURE, DECLINED, FAILED(retry), etc.
    /// </summary>
    public int StepId { get; set; }

    /// <summary>
    /// Which prior step this one follows on from
    /// </summary>
    public ulong? PreviousId { get; set; }

    /// <summary>
    /// Json fields allowing the POS to display and/or collect data required to perform the step
    /// </summary>
    public string InputData { get; set; }

    /// <summary>
    /// Json fields communicated by the POS as indicating the step’s result, e.g. Payment value and type
    /// </summary>
    public string OutputData { get; set; }

    /// <summary>
    /// False together with a FailureReason when the step did not succeed.
    /// </summary>
    public bool CompletedSuccessfully { get; set; }

    public string FailureReason { get; set; }
}
