/*
 * Adds no members; creating a Grv line sends only inherited fields.
 */
namespace AuraCloudInterface.Stock.Grv;

public class CreateGrvItemRequest : BaseGrvItemRequest
{
}
