/*
 * Provides null-tolerant enumerable helpers, a comma joiner, and two Map methods that bring a
 * destination collection in line with a source list by integer id. The id selectors are expression
 * trees, so an equality predicate for one id can be built from the selector's body and compiled.
 * Ids found only in the destination are removed first, and then each source entry is matched to an
 * existing item or added as a new one.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace Aura.Common.Extensions
{
    public static class EnumerableExtensions
    {
        [return: NotNull]
        public static IEnumerable<T> OrEmptyIfNull<T>(this IEnumerable<T>? enumerable)
        {
            return enumerable ?? Array.Empty<T>();
        }

        public static string ToCommaString<T>(this IEnumerable<T>? items)
        {
            if (items == null || !items.Any()) return "";
            var result = "";

            foreach (var item in items)
            {
                // Whether a comma is added depends on the text built so far. Leading items that
                // render as empty therefore add no comma, so null followed by "a" gives "a".
                if (!string.IsNullOrEmpty(result)) result += ",";
                result += item;
            }

            return result;
        }

        public static void Map<TSrcItem, TDstItem>(this IEnumerable<TSrcItem>? srcItems,
            Expression<Func<TSrcItem, int>> srcItemsIdSelector,
            ICollection<TDstItem> dstItems,
            Expression<Func<TDstItem, int>> dstItemsIdSelector,
            Action<TSrcItem, TDstItem>? mapper = null)
            where TDstItem : class, new()
        {
            if (srcItems == null) return;
            var srcItemsIdFunc = srcItemsIdSelector.Compile();
            var srcIds = srcItems.Select(srcItemsIdFunc).ToList();

            // Destination ids are copied with ToList so the removal loop below does not change the
            // sequence this query walks. SingleOrDefault throws if two destination items share an
            // id.
            var itemsToRemove = dstItems.Select(dstItemsIdSelector.Compile()).ToList()
                .Where(dstId => !srcIds.Contains(dstId))
                .Select(dstId =>
                {
                    var equalsExpression = Expression.Equal(dstItemsIdSelector.Body, Expression.Constant(dstId, typeof(int)));
                    return Expression.Lambda<Func<TDstItem, bool>>(equalsExpression, dstItemsIdSelector.Parameters);
                })
                .Select(predicate =>
                    dstItems.Where(predicate.Compile())
                        .SingleOrDefault())
                .Where(dstItem => dstItem != null);

            foreach (var itemToRemove in itemsToRemove)
            {
                dstItems.Remove(itemToRemove!);
            }
            foreach (var srcItem in srcItems)
            {
                var id = srcItemsIdFunc(srcItem);
                var dstItem = default(TDstItem);
                // A positive id must already exist in the destination, otherwise
                // ApiException.ThrowIfTrue is called with BadRequest. A zero or negative id means
                // a new item, which is added before the mapper fills it.
                if (id > 0)
                {
                    var predicate = Expression.Lambda<Func<TDstItem, bool>>(Expression.Equal(dstItemsIdSelector.Body, Expression.Constant(id, typeof(int))),
                        dstItemsIdSelector.Parameters);
                    dstItem = dstItems.SingleOrDefault(predicate.Compile());
                    ApiException.ThrowIfTrue(dstItem == null, $"Unable to find a {typeof(TDstItem).Name} with id {id}", System.Net.HttpStatusCode.BadRequest);
                }
                else
                {
                    dstItem = new TDstItem();
                    dstItems.Add(dstItem);
                }
                mapper?.Invoke(srcItem, dstItem!);
            }
        }

        public static ICollection<TItem> Map<TItem>(this IEnumerable<int>? srcIds,
            ICollection<TItem> dstItems,
            Expression<Func<TItem, int>> idSelector,
            Func<int, TItem>? newItemFunc = null)
            where TItem : new()
        {
            var itemsRemoved = new List<TItem>();
            // Returns the removed items. A null id list leaves the destination untouched and
            // returns an empty list.
            if (srcIds == null) return itemsRemoved;
            var dstIds = dstItems.Select(idSelector.Compile()).ToList();
            var itemsToRemove = dstIds
                .Where(dstId => !srcIds.Contains(dstId))
                .Select(dstId =>
                {
                    var equalsExpression = Expression.Equal(idSelector.Body, Expression.Constant(dstId, typeof(int)));
                    return Expression.Lambda<Func<TItem, bool>>(equalsExpression, idSelector.Parameters);
                })
                .Select(predicate =>
                    dstItems.Where(predicate.Compile())
                        .SingleOrDefault())
                .Where(dstItem => dstItem != null);

            foreach (var itemToRemove in itemsToRemove)
            {
                itemsRemoved.Add(itemToRemove!);
                dstItems.Remove(itemToRemove!);
            }
            // Only ids absent at the start are added. The exists check against the live collection
            // stops a repeated id from being added twice when the new item carries that id, so ids
            // 5,5 add one item.
            foreach (var srcId in srcIds.Where(x => !dstIds.Contains(x)))
            {
                var predicate = Expression.Lambda<Func<TItem, bool>>(Expression.Equal(idSelector.Body, Expression.Constant(srcId, typeof(int))),
                    idSelector.Parameters);
                var exists = dstItems.Any(predicate.Compile());

                if (exists == false)
                {
                    var item = newItemFunc == null ? new TItem() : newItemFunc.Invoke(srcId);
                    // Without a factory the id is written by reflection. The selector must
                    // therefore be a plain property access such as x => x.Id, or this line throws.
                    if (newItemFunc == null) ((idSelector.Body as MemberExpression)!.Member as System.Reflection.PropertyInfo)!.SetValue(item, srcId, null);
                    dstItems.Add(item);
                }
            }
            return itemsRemoved;
        }
    }
}
