namespace AuraCloudInterface.ExternalIntegration
{
    /// <summary>
    /// Members after MarketMan are numbered implicitly (BRIMERIX = 2 … UberEats = 6), so new members
    /// go at the end and existing ones are never reordered.
    /// </summary>
    public enum IntegrationPartners
    {
        MarketMan = 1,
        BRIMERIX,
        Deliveree,
        DCS,
        MrD, 
        UberEats
    }

    /// <summary>
    /// Every5Minutes is 7, after OnceOff; adding members before it would change stored values.
    /// </summary>
    public enum Frequencies
    {
        RealTime = 1,
        Hourly,
        Daily,
        Weekly,
        Monthly,
        OnceOff,
        Every5Minutes
    }

    public enum IntegrationTypes
    {
        MenuItems = 1,
        SalesTransactions = 2,
        SalesSummaries = 3
    }
}
