/*
 * A plain property bag with no behavior. Nullable string and object members stay null when unset,
 * while numeric members default to 0.
 */
namespace IntegrationInterface.Menus.AuraSST
{
    public class Item
{
            public string? ID { get; set; }
public string? Description { get; set; }
public decimal Price { get; set; }
public string? fk_Category { get; set; }
public string? fk_Media { get; set; }
public decimal Sort { get; set; }
public int HideOnTransaction { get; set; }
public int NoSync { get; set; }
public string? Visible { get; set; }
public object? CheckVisibleIn { get; set; }
public int VatExempt { get; set; }
public string? Image { get; set; }
public string? MediaType { get; set; }
}
}
