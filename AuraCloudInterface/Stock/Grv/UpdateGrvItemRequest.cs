/*
 * Adds no members, so updates carry the same fields as creation.
 */
namespace AuraCloudInterface.Stock.Grv;

public class UpdateGrvItemRequest : BaseGrvItemRequest
{
}
