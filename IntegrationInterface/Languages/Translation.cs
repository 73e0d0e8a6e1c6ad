/*
 * A case-sensitive string-to-string dictionary that also reports schema version 1.0.0.
 */
using System.Collections.Generic;

namespace IntegrationInterface.Languages
{
    public class Translation : Dictionary<string, string> , SyncModel
    {
        public string SchemaVersion => "1.0.0";
    }
}
