/*
 * Three GRV transaction kinds: Grv 1, ShortDelivered 2, Return 3.
 */
namespace AuraCloudInterface.Stock.Grv
{
    public enum GrvTransactionType
    {
        Grv = 1,
        ShortDelivered,
        Return
    }
}
