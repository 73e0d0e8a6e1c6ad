/*
 * Reconciles a destination collection in place so that it mirrors a source collection. Each method
 * makes two passes: first it drops or archives destination items that no source item matches, then
 * it maps each source item onto its match or onto a newly added item. MapFrom matches items with a
 * caller-supplied predicate and the other two match by Id, while the mapper does all the copying
 * of values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aura.Common.Interfaces;

namespace Aura.Common.Extensions;

public static class CollectionExtensions
{
    public static void MapFrom<TSrcItem, TDstItem>(this ICollection<TDstItem> dstItems, ICollection<TSrcItem> srcItems, Func<TSrcItem, TDstItem, bool> keyPredicate, Action<TSrcItem, TDstItem> mapper) where TDstItem : new()
    {
        // An empty source returns before the removal pass, so the destination is left as it is
        // rather than cleared.
        if (srcItems is null || !srcItems.Any())
        {
            return;
        }

        if (dstItems is null)
        {
            dstItems = new List<TDstItem>();
        }

        // ToList builds the removal list before any Remove, since removing from dstItems while
        // enumerating it would invalidate the enumerator. SingleOrDefault throws if two source
        // items match one destination item.
        var itemsToRemove = dstItems.Select(dstItem => new { dstItem, srcItem = srcItems.SingleOrDefault(x => keyPredicate(x, dstItem)) })
            .Where(x => x.srcItem is null).Select(x => x.dstItem).ToList();

        foreach (var itemToRemove in itemsToRemove)
        {
            dstItems.Remove(itemToRemove);
        }

        foreach (var srcItem in srcItems)
        {
            // Example: with source {A, B} and destination {B, C}, C was removed above, B is mapped
            // in place, and A gets a new item that is added and then mapped.
            var dstItem = dstItems.SingleOrDefault(x => keyPredicate(srcItem, x));
            if (dstItem is null)
            {
                dstItem = new TDstItem();
                dstItems.Add(dstItem);
            }

            mapper(srcItem, dstItem);
        }
    }

    public static void SyncToCollection<TSrcItem, TDstItem>(this ICollection<TSrcItem> srcItems, ICollection<TDstItem> dstItems, Action<TSrcItem, TDstItem>? mapper = null)
        where TSrcItem : IId
        where TDstItem : class, IId, new()
    {
        if (srcItems is null || dstItems is null)
        {
            return;
        }

        var itemsToRemove = dstItems.Select(dstItem => new { dstItem, srcItem = srcItems.SingleOrDefault(x => x.Id == dstItem.Id) })
            .Where(x => x.srcItem is null).Select(x => x.dstItem).ToList();

        foreach (var itemToRemove in itemsToRemove)
        {
            dstItems.Remove(itemToRemove);
        }

        foreach (var srcItem in srcItems)
        {
            // A source Id of zero or less never looks up a match, so each such item always gets a
            // fresh destination item. An empty source empties the destination here, unlike
            // MapFrom.
            var dstItem = srcItem.Id <= 0 ? null : dstItems.SingleOrDefault(x => x.Id == srcItem.Id);
            if (dstItem is null)
            {
                dstItem = new TDstItem();
                dstItems.Add(dstItem);
            }

            mapper?.Invoke(srcItem, dstItem);
        }
    }

    public static void ArchiveableSyncToCollection<TSrcItem, TDstItem>(this ICollection<TSrcItem> srcItems, ICollection<TDstItem> dstItems, Action<TSrcItem, TDstItem>? mapper = null)
        where TSrcItem : IId
        where TDstItem : class, IId, IIsArchived, new()
    {
        if (srcItems is null || dstItems is null)
        {
            return;
        }

        // Already archived items are filtered out, so only active, unmatched items are flagged and
        // nothing is removed.
        var itemsToArchive = dstItems.Where(x => x.IsArchived is false).Select(dstItem => new { dstItem, srcItem = srcItems.SingleOrDefault(x => x.Id == dstItem.Id) })
            .Where(x => x.srcItem is null).Select(x => x.dstItem).ToList();

        foreach (var itemToArchive in itemsToArchive)
        {
            itemToArchive.IsArchived = true;
        }

        foreach (var srcItem in srcItems)
        {
            // This lookup also sees archived items, so a returning Id is mapped onto its archived
            // item, whose IsArchived stays true unless the mapper resets it.
            var dstItem = srcItem.Id <= 0 ? null : dstItems.SingleOrDefault(x => x.Id == srcItem.Id);
            if (dstItem is null)
            {
                dstItem = new TDstItem();
                dstItems.Add(dstItem);
            }

            mapper?.Invoke(srcItem, dstItem);
        }
    }
}
