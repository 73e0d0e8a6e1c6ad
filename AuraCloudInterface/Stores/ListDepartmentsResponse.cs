/*
 * Wraps a sequence of department summaries and is null unless assigned.
 */
namespace AuraCloudInterface.Stores;

public class ListDepartmentsResponse
{
    public IEnumerable<DepartmentSummary> Departments { get; set; }
}
