using Aura.Common;
using System.Collections.Generic;

namespace IntegrationInterface.Translations
{
    public class Translation : SyncModel
    {
        public string? Language { get; set; }
        /// <summary>
        /// May be null, unlike the other sync models, so readers must check it before use.
        /// </summary>
        public Dictionary<string, Dictionary<int, string>>? TranslatedItems { get; set; }
        public string SchemaVersion => "1.2.0";
        public string? Encoding { get; set; }
        /// <summary>
        /// Nullable, so an unset code page is left for the client to choose.
        /// </summary>
        public int? CodePage { get; set; }

        //if true, the client should generate an image from the translated text
        //and use that instead of the standard text printing
        public bool RenderAsImage { get; set; }
        /// <summary>
        /// Only meaningful when RenderAsImage is true.
        /// </summary>
        public string? RenderFont { get; set; }
    }
}
