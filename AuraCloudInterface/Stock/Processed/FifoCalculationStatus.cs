/*
 * Five FIFO calculation states numbered 1 to 5; default zero matches none.
 */
namespace AuraCloudInterface.Stock.Processed
{
    public enum FifoCalculationStatus 
    {
        Pending = 1,
        Queued,
        InProgress,
        Succeeded,
        Failed
    }
}
