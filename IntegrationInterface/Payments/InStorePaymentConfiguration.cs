namespace IntegrationInterface.Payments;

/// <summary>
/// How one payment method runs in a store: its workflow steps keyed by step number, its settings
/// at till (keyed by till id), store and brand level, and the receipt templates it prints on.
/// </summary>
public class InStorePaymentConfiguration
{
    public Dictionary<int, WorkflowStep> WorkflowSteps { get; set; } = new();
    public Dictionary<int, Dictionary<string, string>> TillConfiguration { get; set; } = new();
    public Dictionary<string, string> StoreConfiguration { get; set; } = new();
    public Dictionary<string, string> BrandConfiguration { get; set; } = new();
    public Dictionary<int, int> ReceiptTemplateIds { get; set; } = new();
}

/// <summary>
/// One step of a payment method's workflow and the fields the till captures for it.
/// </summary>
public class WorkflowStep
{
    public int Id { get; set; }
    public int StepNumber { get; set; }
    public WorkflowStepOperation Operation { get; set; }
    public IEnumerable<WorkflowStepInputField> InputFields { get; set; } = new List<WorkflowStepInputField>();
}

public class WorkflowStepInputField
{
    public int Id { get; set; }
    public string FieldName { get; set; } = string.Empty;
    public bool IsRequired { get; set; }
    public InputFieldType InputFieldType { get; set; }
}
