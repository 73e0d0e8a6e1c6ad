/*
 * A plain holder. ItemsIncluded, ItemsDiscluded and Override may each be null, so callers must
 * check them before use.
 */
namespace IntegrationInterface.Menus.AuraSST
{
    public class Upsell
{
            public string? ID { get; set; }
public string? Description { get; set; }
public string? fk_Item { get; set; }
public Override? Override { get; set; }
public int Sort { get; set; }
public string? fk_Media { get; set; }
public string[]? ItemsIncluded { get; set; }
public string[]? ItemsDiscluded { get; set; }
public string? Image { get; set; }
public string? MediaType { get; set; }
}
}
