/*
 * Holds a mediator flag, a linked store id, an optional till id and string key-value settings for
 * each integration type.
 */
using AuraCloudInterface.OnlineOrdering;

namespace AuraCloudInterface.Stores;

public class EnableOnlineOrderingForStoreRequest
{
    public bool UseMediator { get; set; }

    public string LinkedToMediatorStoreId { get; set; }

    public int? DesignatedTillId { get; set; }

    public Dictionary<IntegrationType, Dictionary<string, string>> IntegrationConfiguration { get; set; }
}
