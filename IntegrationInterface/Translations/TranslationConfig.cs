/*
 * Sync model carrying only a language and a constant schema version.
 */
namespace IntegrationInterface.Translations
{
    public class TranslationConfig : SyncModel
    {
        public string? Language { get; set; }
        public string SchemaVersion => "1.0.0";
    }
}
