/*
 * Keeps a destination collection of key/value items in step with a source collection by matching
 * keys, and reads one value by key. SyncDataItems adds missing keys and copies values, but it only
 * returns destination items whose keys are gone and does not remove them.
 */
using Aura.Common.Interfaces;

namespace Aura.Common.Extensions
{
    public static class DataKeyValueExtensions
    {
        public static IEnumerable<TDstDataItem> SyncDataItems<TSrcDataItem, TDstDataItem>(this ICollection<TSrcDataItem> srcDataItems,
            ICollection<TDstDataItem> dstDataItems,
            bool trimValues = false)
            where TSrcDataItem : IDataKeyValue
            where TDstDataItem : IDataKeyValue, new()
        {
            // ToList runs before the loop, so items added below never appear in this result. A
            // null source marks every destination item for removal.
            var dataItemsToRemove = dstDataItems.Where(dstDataItem => srcDataItems.OrEmptyIfNull().All(x => x.DataKey != dstDataItem.DataKey)).ToList();

            foreach (var srcDataItem in srcDataItems.OrEmptyIfNull().ToList())
            {
                // SingleOrDefault throws if the destination holds the same key twice.
                var dstDataItem = dstDataItems.SingleOrDefault(dstDataItem => dstDataItem.DataKey == srcDataItem!.DataKey);
                if (dstDataItem == null)
                {
                    dstDataItem = new TDstDataItem { DataKey = srcDataItem!.DataKey };
                    dstDataItems.Add(dstDataItem);
                }
                // Trimming writes back to the source item, so the caller's source collection
                // changes too.
                if (trimValues) srcDataItem.DataValue = srcDataItem.DataValue.Trim();
                dstDataItem.DataValue = srcDataItem.DataValue;
            }
            return dataItemsToRemove;
        }

        public static string? GetDataValue<TDataKeyValue>(this IEnumerable<TDataKeyValue>? dataKeyValues, string dataKey) where TDataKeyValue : IDataKeyValue
        {
            if (dataKeyValues == null) return null;
            // With duplicate keys the first match wins, and a missing key or a null collection
            // gives null.
            var single = dataKeyValues.FirstOrDefault(x => x.DataKey == dataKey);
            if (single == null) return null;
            return single.DataValue;
        }
    }
}
