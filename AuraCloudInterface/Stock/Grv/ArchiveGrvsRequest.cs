/*
 * Carries a set of Grv ids to archive in one request.
 */
namespace AuraCloudInterface.Stock.Grv;

public class ArchiveGrvsRequest
{
    /// <summary>
    /// Starts as an empty list rather than null.
    /// </summary>
    public ICollection<int> GrvIds { get; set; } = new List<int>();
}
