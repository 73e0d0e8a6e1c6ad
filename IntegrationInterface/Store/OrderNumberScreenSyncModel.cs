/*
 * Holds order number screens keyed by int alongside a constant schema version.
 */
using System.Collections.Generic;

namespace IntegrationInterface.Store
{
    public class OrderNumberScreenSyncModel : SyncModel
    {
        public Dictionary<int, OrderNumberScreen> Items { get; set; } = new();
        public string SchemaVersion => "1.0.1";
    }
}
