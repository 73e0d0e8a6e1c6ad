/*
 * A plain holder with no behavior. Override is a nested object that may be null, and Checked and
 * Sort default to 0 when unset.
 */
namespace IntegrationInterface.Menus.AuraSST
{
    public class OptionItem
{
            public string? ID { get; set; }
public string? Description { get; set; }
public string? Type { get; set; }
public string? fk_Option { get; set; }
public string? fk_Item_On { get; set; }
public string? fk_Item_Off { get; set; }
public Override? Override { get; set; }
public string? PriceDisplay { get; set; }
public decimal Sort { get; set; }
public int Checked { get; set; }
public string? fk_Media { get; set; }
public string? Image { get; set; }
public string? MediaType { get; set; }
}
}
