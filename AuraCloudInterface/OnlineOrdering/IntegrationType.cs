/*
 * Four integration kinds numbered 1 to 4; UberEats is 3 here, not IntegrationPartners' 6.
 */
namespace AuraCloudInterface.OnlineOrdering
{
    public enum IntegrationType
    {
        Aura = 1,
        Mediator,
        UberEats,
        MrD
    }
}
