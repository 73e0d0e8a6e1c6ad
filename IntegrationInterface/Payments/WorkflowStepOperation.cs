/*
 * Payment workflow step operations, where None is 0 and so is the enum's default value.
 */
namespace IntegrationInterface.Payments;

public enum WorkflowStepOperation
{
    None = 0,
    AdvanceToStep = 1,
    MarkAsCompleted = 2,
    MarkAsFailed = 3,
    QueryStatusOnline = 4
}
