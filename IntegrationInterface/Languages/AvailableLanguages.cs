/*
 * Describes the selectable languages as a map from int key to Language, and reports a fixed schema
 * version; nothing here requires a key to equal its Language.Id.
 */
using System.Collections.Generic;

namespace IntegrationInterface.Languages
{
    public class AvailableLanguages : SyncModel
    {
        public Dictionary<int, Language> Languages { get; set; }
        public string SchemaVersion => "1.0.0";
    }

    public class Language
    {
        public int Id { get; set; }
        public string Culture { get; set; }
        public string Name { get; set; }
        public string AbbreviatedName { get; set; }
        public string IconUrl { get; set; }
    }
}
