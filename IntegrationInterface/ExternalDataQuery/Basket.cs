/*
 * Immutable basket that holds its groups and items as two collections.
 */
using System.Collections.Generic;

namespace IntegrationInterface.ExternalDataQuery;

public record Basket(ICollection<BasketGroup> BasketGroups, ICollection<BasketItem> BasketItems);
