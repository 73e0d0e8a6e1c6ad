/*
 * Syncs void reasons in an initially empty int-keyed dictionary, with a constant schema version.
 */
using System.Collections.Generic;

namespace IntegrationInterface.VoidReasons
{
    public class VoidReasonList : SyncModel
    {
        public string SchemaVersion => "1.0.0";
        
        public Dictionary<int, VoidReason> VoidReasons { get; set; } = new();
    }
}
