/*
 * Pairs an original text with its translated value and a replacement type.
 */
namespace IntegrationInterface.Translations
{
    public class TranslatedItem
    {
        public ReplacementType Type { get; set; }
        public string? TranslatedValue { get; set; }
        public string? Name { get; set; } // The original text
    }
}
