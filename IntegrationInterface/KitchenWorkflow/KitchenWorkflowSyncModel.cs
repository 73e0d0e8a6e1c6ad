/*
 * Describes a kitchen workflow as sync data: a store-bound workflow holds optional steps keyed by
 * integer, each with links to other steps, id-list filters and optional actions carrying print,
 * move-to-ready, webhook and beep settings.
 */
using AM.Aura.Common.DataModels;

namespace IntegrationInterface.KitchenWorkflow;


public class KitchenWorkflowSyncModel : SyncModel
{
    public int Id { get; set; }
    public string Name { get; set; } = string.Empty;
    public string StoreId { get; set; } = string.Empty;

    public Dictionary<int, Step>? Steps { get; set; }

    /// <summary>
    /// Hides the inherited SchemaVersion with new, so code reading it through a SyncModel-typed
    /// reference gets the base member, not 1.0.2.
    /// </summary>
    public new string SchemaVersion => "1.0.2";


    /// <summary>
    /// Record equality compares the collection properties by reference, so two steps holding equal
    /// id lists in separate collection instances are unequal.
    /// </summary>
    public record Step
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public int StepTypeId { get; set; }
        public int? FromStepId { get; set; }
        public int? ToStepId { get; set; }
        public ICollection<int>? StepIds { get; set; }
        public int? KitchenDisplayScreenId { get; set; }
        public bool? IsStartStep { get; set; }
        public long ExpectedTime { get; set; }
        public int? DistributionMethodId { get; set; }

        public ICollection<Action>? Actions { get; set; }

        // Role filters
        public ICollection<int>? ProductionRoleIds { get; set; }

        // Document type filters
        public ICollection<int>? InvoiceTypeIds { get; set; }

        // SalesChannel filters
        public ICollection<int>? SalesChannelIds { get; set; }

        // Till filters
        public ICollection<int>? TillIds { get; set; }
    }


    public record Action
    {
        public int Id { get; set; }
        public int ActionType { get; set; }
        public bool PrintPackingSlip { get; set; }
        public bool PrintKitchenSlip { get; set; }
        public bool MoveToReady { get; set; }
        public string? Webhook { get; set; }
        public bool Beep { get; set; }
    }
}
