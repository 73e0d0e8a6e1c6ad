/*
 * Holds only a nullable Price, so null differs from an explicit zero.
 */
namespace IntegrationInterface.Menus.AuraSST
{
    public class Override
{
            public decimal? Price { get; set; }
}
}
