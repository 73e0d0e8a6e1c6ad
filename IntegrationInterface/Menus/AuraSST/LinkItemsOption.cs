/*
 * Holds the fk_Item and fk_Option strings plus an ID typed as object.
 */
namespace IntegrationInterface.Menus.AuraSST
{
    public class LinkItemsOption
{
            public object? ID { get; set; }
public string? fk_Item { get; set; }
public string? fk_Option { get; set; }
}
}
