/*
 * Fiscal printer integration partners, numbered implicitly from Test at 0 upward.
 */
namespace IntegrationInterface.FiscalPrinter;

public enum FiscalPrinterIntegrationPartner
{
    Test, 
    Kenya_PergamonGroup,
    SaudiArabia_E_Invoicing,
    Zambia_Chrilan,
    Zambia_ZenriMex
}
