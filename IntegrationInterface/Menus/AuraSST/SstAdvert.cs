/*
 * A plain holder. DisplayTime is nullable, so an unset value stays null rather than becoming 0
 * like Sort.
 */
namespace IntegrationInterface.Menus.AuraSST
{
    public class SstAdvert
{
            public string? ID { get; set; }
public string? Description { get; set; }
public int Sort { get; set; }
public string? fk_Media { get; set; }
public int? DisplayTime { get; set; }
public string? Visible { get; set; }
public string? Source { get; set; }
public string? MediaType { get; set; }
}
}
