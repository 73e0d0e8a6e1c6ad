/*
 * Field values keyed by string, plus an optional failure reason, for one payment step.
 */
using System.Collections.Generic;

namespace AuraCloudInterface.Payments;

public class AddPaymentStepRequest
{
    public Dictionary<string, string> Fields { get; set; }

    public string FailureReason { get; set; }
}
