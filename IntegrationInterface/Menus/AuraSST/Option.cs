/*
 * A plain settings holder. Nothing checks that MinSelections stays at or below MaxSelections.
 */
namespace IntegrationInterface.Menus.AuraSST
{
    public class Option
{
            public string? ID { get; set; }
public string? Description { get; set; }
public int MaxSelections { get; set; }
public int MinSelections { get; set; }
public decimal Sort { get; set; }
}
}
