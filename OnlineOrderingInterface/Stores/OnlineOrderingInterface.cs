using System;
using System.Collections.Generic;
using IntegrationInterface.Constants;
using IntegrationInterface.TaxRates;
using OnlineOrderingInterface.Brands;
using OnlineOrderingInterface.Common;
using OnlineOrderingInterface.Menus;
using OnlineOrderingInterface.Orders;
using OnlineOrderingInterface.Simulation;
using OnlineOrderingInterface.Stores;

namespace OnlineOrderingInterface.Stores
{
    /// <summary>
    /// Response to a request to list stores
    /// </summary>
    public class ListStoresResponse
    {
        /// <summary>
        /// Stores available for the session's brand (determined by API Key)
        /// </summary>
        public IEnumerable<StoreProfile> Stores { get; set; }
    }

    /// <summary>
    /// Describes the menu information of a store profile
    /// </summary>
    public class StoreMenuInfo
    {
        /// <summary>
        /// Type of order the menu is applicable for
        /// </summary>
        public OrderType OrderType { get; set; }

        /// <summary>
        /// The most recent menu identifier for this store and order type combination
        /// </summary>
        public string MenuId { get; set; }
        /// <summary>
        /// The most recent menu revision number for this store and order type combination
        /// </summary>
        public int MenuRevisionId { get; set; }

        /// <summary>
        /// ID of the store profile to which this applies.
        /// </summary>
        public int ProfileId { get; set; }
    }

    /// <summary>
    /// Describes the operating hours of a store's profile
    /// </summary>
    public class StoreOperatingHours
    {
        /// <summary>
        /// Day of week. Must be unique per profile
        /// </summary>
        public IntegrationInterface.Constants.DayOfWeek DayOfWeek { get; set; }
        /// <summary>
        /// The time at which this store opens its doors.
        /// to be formatted as HH:mm:ss and be within the local time for the store, including the UTC Offset.
        /// </summary>
        public string StoreOpeningTime { get; set; }
        /// <summary>
        /// The time at which this store closes its doors. No orders can be taken after this time has passed. 
        /// Format: HH:mm:ss (must be local time of the store, including UTC Offset).
        /// </summary>
        public string StoreClosingTime { get; set; }
        /// <summary>
        /// The time at which orders are opened for taking. 
        /// </summary>
        public string OrderOpeningTime { get; set; }
        /// <summary>
        /// The time at which orders close. Typically this will be the same as the store closing time.
        /// </summary>
        public string OrderClosingTime { get; set; }
    }

    /// <summary>
    /// Describes a store profile
    /// </summary>
    public class StoreProfile
    {
        /// <summary>
        /// Unique store credential to be posted from the store into Order Manager. Needs to be unique across all brands and stores.
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Name of the profile
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Publicly listed phone number for this store.
        /// </summary>
        public string Telephone { get; set; }
        /// <summary>
        /// Street address of the store.
        /// </summary>
        public string StreetAddress { get; set; }
        /// <summary>
        /// Suburb of the store.
        /// </summary>
        public string Suburb { get; set; }
        /// <summary>
        /// Area of the store.
        /// </summary>
        public string Area { get; set; }
        /// <summary>
        /// Province of the store.
        /// </summary>
        public string Province { get; set; }
        /// <summary>
        /// Latitude of the store's position
        /// </summary>
        public decimal? Latitude { get; set; }
        /// <summary>
        /// Longitude of the store's position
        /// </summary>
        public decimal? Longitude { get; set; }
        /// <summary>
        /// Brand ID this profile belongs to.
        /// </summary>
        public int BrandId { get; set; }
        /// <summary>
        /// Message the store wants to display for its online ordering profile
        /// </summary>
        public string StoreMessage { get; set; }
        /// <summary>
        /// Whether or not the store is currently online or not. Can be used to determine if a store is temporarily offline
        /// </summary>
        public bool IsCurrentlyOnline { get; set; }
        /// <summary>
        /// The delivery radius (in km) indicated by the store. If a customer is considered to be inside the radius, then their delivery fee will be waived (if that option is enabled).
        /// If set to 0, this feature is disabled.
        /// </summary>
        public decimal FreeDeliveryRadius { get; set; }
        /// <summary>
        /// The operating hours for the given profile. The profile is only up to date if the LastSeen time recorded for it is recent (i.e. within the current datetime for the store).
        /// </summary>
        public IEnumerable<StoreOperatingHours> OperatingHours { get; set; }
        /// <summary>
        /// Menu information for the given profile. Provides information about the most recent menu that has been fetched for particular order types.
        /// </summary>
        public IEnumerable<StoreMenuInfo> MenuInfo { get; set; }
        /// <summary>
        /// The menu item IDs that are currently marked (by the store) as unavailable
        /// </summary>
        public IEnumerable<int> UnavailableMenuItemIds { get; set; }
        /// <summary>
        /// The sales channel ID / Description mapping
        /// </summary>
        public Dictionary<int, string> SalesChannels { get; set; }

        /// <summary>
        /// Unique identifier for the profile
        /// </summary>
        public int ProfileId { get; set; }
        /// <summary>
        /// Indicates when the profile data was last communicated from the store's back office to Order Manager.
        /// </summary>
        public DateTime? LastSeen { get; set; }
        /// <summary>
        /// The profile's timezone offset in minutes from UTC (e.g. SAST is +120 min => UTC+2).
        /// </summary>
        public int? TimeZoneOffsetMinutes { get; set; }
    }
}
namespace OnlineOrderingInterface.Simulation
{
    /// <summary>
    /// Create a mock store with this mock store format
    /// </summary>
    public class CreateMockStoreRequest
    {
        /// <summary>
        /// Collection of error codes (see orders respones) that we might return 
        /// based on specific orders
        /// </summary>
        public IEnumerable<int> SimulatedErrorCodes { get; set; }
        /// <summary>
        /// Indicates if we should always fail all orders
        /// </summary>
        public bool AlwaysFailOrders { get; set; }
        /// <summary>
        /// Username to test POST API call with
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// Password to test POST API call with
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// Mediator URL we need to call back in, to test with
        /// </summary>
        public string MediatorUrl { get; set; }
    }
    /// <summary>
    /// Has no members, so it serializes as an empty JSON object. Any property added here changes
    /// every mock-store creation reply.
    /// </summary>
    public class CreateMockStoreResponse { }

    /// <summary>
    /// When a field is left out, HttpStatusCode and Status both default to 0. For Status, 0 is
    /// OrderStatus.Unknown. For HttpStatusCode, 0 is no valid HTTP status. Set both explicitly when
    /// defining a simulation.
    /// </summary>
    public class SimulatedResponse
    {
        /// <summary>
        /// HTTP status code to return
        /// </summary>
        public System.Net.HttpStatusCode HttpStatusCode { get; set; }
        /// <summary>
        /// Order response status to return
        /// </summary>
        public OrderStatus Status { get; set; }
        /// <summary>
        /// Order response message to return
        /// </summary>
        public string ResponseMessage { get; set; }
    }

    /// <summary>
    /// This type has no members of its own, so the request body has exactly the fields of
    /// SimulatedResponse. A property added there also becomes part of this request and of every
    /// entry in ListSimulationsResponse.Simulations.
    /// </summary>
    public class CreateSimulationRequest : SimulatedResponse
    {
    }

    /// <summary>
    /// Has no members, so it serializes as an empty JSON object. Any property added here changes
    /// every simulation creation reply.
    /// </summary>
    public class CreateSimulationResponse { }

    /// <summary>
    /// List of MockStores
    /// </summary>
    public class ListMockStoresResponse
    {
        /// <summary>
        /// Mock store definition currently available
        /// </summary>
        public IEnumerable<MockStore> MockStores { get; set; }
    }

    /// <summary>
    /// List of simulations
    /// </summary>
    public class ListSimulationsResponse
    {
        /// <summary>
        /// Simulated responses currently defined
        /// </summary>
        public Dictionary<string, SimulatedResponse> Simulations { get; set; }
    }

    /// <summary>
    /// Holds the settings of CreateMockStoreRequest plus StoreId and IsEnabled.
    /// UpdateMockStoreRequest has IsEnabled but no StoreId, so an update body alone does not name
    /// the store it changes. Keep all three shapes in step when adding a setting.
    /// SimulatedErrorCodes are plain ints, so deserialization does not check them against
    /// OrderStatus.
    /// </summary>
    public class MockStore
    {
        /// <summary>
        /// Identifier of this store
        /// </summary>
        public string StoreId { get; set; }

        /// <summary>
        /// Indicates if we will send updated orders to it
        /// </summary>
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Collection of error codes (see orders respones) that we might return 
        /// based on specific orders
        /// </summary>
        public IEnumerable<int> SimulatedErrorCodes { get; set; }

        /// <summary>
        /// Indicates if we should always fail all orders
        /// </summary>
        public bool AlwaysFailOrders { get; set; }

        /// <summary>
        /// Username to test POST API call with
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Password to test POST API call with
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Mediator URL we need to call back in, to test with
        /// </summary>
        public string MediatorUrl { get; set; }
    }

    /// <summary>
    /// Update a mock store with this mock store format
    /// </summary>
    public class UpdateMockStoreRequest
    {
        /// <summary>
        /// Indicates if we will send updated orders to it
        /// </summary>
        public bool IsEnabled { get; set; }
        /// <summary>
        /// Collection of error codes (see orders respones) that we might return 
        /// based on specific orders
        /// </summary>
        public IEnumerable<int> SimulatedErrorCodes { get; set; }
        /// <summary>
        /// Indicates if we should always fail all orders
        /// </summary>
        public bool AlwaysFailOrders { get; set; }
        /// <summary>
        /// Username to test POST API call with
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// Password to test POST API call with
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// Mediator URL we need to call back in, to test with
        /// </summary>
        public string MediatorUrl { get; set; }
    }
}
namespace OnlineOrderingInterface.Orders
{
    /// <summary>
    /// Create a new order with this request format
    /// </summary>
    public class CreateOrderRequest
    {
        /// <summary>
        /// Order type this receipt applies to
        /// </summary>
        public OrderType OrderType { get; set; }
        /// <summary>
        /// Timestamp this order object was created in your layer
        /// </summary>
        public DateTimeOffset Timestamp { get; set; }
        /// <summary>
        /// Order total value
        /// </summary>
        public decimal OrderTotal { get; set; }
        /// <summary>
        /// Order reference number from your source
        /// </summary>
        public string ExternalOrderReference { get; set; }
        /// <summary>
        /// Indicate if this order is paid already
        /// </summary>
        public bool IsPaid { get; set; }
        /// <summary>
        /// The included TotalDeliveryFee in the OrderTotal
        /// </summary>
        public decimal IncludedDeliveryFee { get; set; }
        /// <summary>
        /// The included tax in the OrderTotal
        /// </summary>
        public decimal IncludedTax { get; set; }
        /// <summary>
        /// Order taxes info
        /// </summary>
        public IEnumerable<Taxation> OrderTaxes { get; set; }
        /// <summary>
        /// Gratuity amount on the order.
        /// </summary>
        public decimal Gratuity { get; set; }
        /// <summary>
        /// Customer info
        /// </summary>
        public Customer Customer { get; set; }
        /// <summary>
        /// Order line items
        /// </summary>
        public IEnumerable<LineItem> LineItems { get; set; }
        /// <summary>
        /// Order's discounts
        /// </summary>
        public IEnumerable<Discount> Discounts { get; set; }
        /// <summary>
        /// Payment info
        /// </summary>
        public Payment Payment { get; set; }
        /// <summary>
        /// Order instructions info
        /// </summary>
        public string OrderInstructions { get; set; }
        /// <summary>
        /// Additional order references info
        /// </summary>
        public IEnumerable<OrderReference> AdditionalReferences { get; set; }
        /// <summary>
        /// If cutlery/eating utensiles is requested for this order
        /// </summary>
        public bool? CutleryRequested { get; set; }
        /// <summary>
        /// Sales channel identifier (If ordering from a POS system with SalesChannels, this is the cashier-selected sales channel for this order.)
        /// </summary>
        public int? SalesChannelId { get; set; }
    }

    /// <summary>
    /// Response to the created order.
    /// </summary>
    public class CreateOrderResponse
    {
        /// <summary>
        /// Order's online id reference
        /// </summary>
        public string OnlineOrderReference { get; set; }
        /// <summary>
        /// Invoice number of the order from the store's sales system
        /// </summary>
        public string StoreInvoiceNumber { get; set; }
        /// <summary>
        /// Order status
        /// </summary>
        public OrderStatus Status { get; set; }
        /// <summary>
        /// Status message for the result
        /// </summary>
        public string StatusMessage { get; set; }

        /// <summary>
        /// Internal order ID (can't be handled externally, meant for internal use, not serialized)
        /// </summary>
        [System.Text.Json.Serialization.JsonIgnore]
        public long OnlineOrderId { get; set; }

        /// <summary>
        /// Validation errors.
        /// </summary>
        public ICollection<string> ValidationErrors { get; set; }
    }

    /// <summary>
    /// Customer related info
    /// </summary>
    public class Customer
    {
        /// <summary>
        /// Customer id for your external systems
        /// </summary>
        public string ExternalCustomerId { get; set; }
        /// <summary>
        /// Phone number to contact the customer on
        /// </summary>
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Customer firstname
        /// </summary>
        public string Firstname { get; set; }
        /// <summary>
        /// Customer surname
        /// </summary>
        public string Surname { get; set; }
        /// <summary>
        /// Building/Complex/Estate properties property name
        /// </summary>
        public string Building { get; set; }
        /// <summary>
        /// Street number
        /// </summary>
        public string StreetNumber { get; set; }
        /// <summary>
        /// Street name
        /// </summary>
        public string Street { get; set; }
        /// <summary>
        /// Suburb name
        /// </summary>
        public string Suburb { get; set; }
        /// <summary>
        /// Latitude of the customer.
        /// </summary>
        public decimal? Latitude { get; set; }
        /// <summary>
        /// Longitude of the customer.
        /// </summary>
        public decimal? Longitude { get; set; }
        /// <summary>
        /// Delivery instruction for the rider
        /// </summary>
        public string DeliveryInstructions { get; set; }
    }

    /// <summary>
    /// Order discounts
    /// </summary>
    public class Discount
    {
        /// <summary>
        /// Discount's ID
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Discount amount
        /// </summary>
        public decimal Amount { get; set; }
    }

    /// <summary>
    /// Item lines on the order.
    /// </summary>
    public class LineItem
    {
        /// <summary>
        /// Menu item ID. This is your foreign id for a menu item you previously requested/imported.
        /// </summary>
        public int MenuItemId { get; set; }
        /// <summary>
        /// Quantity of the order item
        /// </summary>
        public decimal Quantity { get; set; }
        /// <summary>
        /// Unit price of the order item
        /// </summary>
        public decimal UnitPrice { get; set; }
        /// <summary>
        /// Taxes of the order item
        /// </summary>
        public IEnumerable<Taxation> Taxes { get; set; }
        /// <summary>
        /// Total price of the item excluding taxes
        /// </summary>
        public decimal? TotalPriceExcludingTaxes { get; set; }
        /// <summary>
        /// Total price of the item including taxes
        /// </summary>
        public decimal? TotalPriceIncludingTaxes { get; set; }
        /// <summary>
        /// Child order line items for LineItems that represent a meal deal.
        /// </summary>
        public IEnumerable<LineItem> Children { get; set; }
        /// <summary>
        /// Instructions on the order item
        /// </summary>
        public string ItemInstructions { get; set; }
        /// <summary>
        /// Order item ID for your external/foreign ID reference
        /// </summary>
        public string UniqueId { get; set; }
    }

    /// <summary>
    /// External provider order reference item.
    /// </summary>
    public class OrderReference
    {
        /// <summary>
        /// Reference source name
        /// </summary>
        public string Source { get; set; }
        /// <summary>
        /// Reference value / anything the customer entered.
        /// </summary>
        public string Reference { get; set; }
    }

    /// <summary>
    /// Payment info
    /// </summary>
    public class Payment
    {
        /// <summary>
        /// How many transactions were aggregated for the summary, Optional
        /// </summary>
        public int TotalPayments { get; set; }
        /// <summary>
        /// Amount the transactions were aggregated up to pay, Optional
        /// </summary>
        public decimal TotalToPay { get; set; }
        /// <summary>
        /// Summary amount aggregated from the transactions provided, Optional
        /// </summary>
        public decimal TotalPaid { get; set; }
        /// <summary>
        /// Outstanding amount after the transactions and TotalToPay, Optional
        /// </summary>
        public decimal OutstandingAmount { get; set; }
        /// <summary>
        /// Payment transactions 
        /// </summary>
        public IEnumerable<PaymentTransaction> Transactions { get; set; }
    }

    /// <summary>
    /// Payment transaction item.
    /// </summary>
    public class PaymentTransaction
    {
        /// <summary>
        /// Method name
        /// </summary>
        public string PaymentMethod { get; set; }
        /// <summary>
        /// Amount charged
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// Additional details about this transactions
        /// </summary>
        public Dictionary<string, string> PaymentDetails { get; set; }
    }

    /// <summary>
    /// Shares several fields with CreateOrderResponse but is not derived from it. It has no
    /// ValidationErrors and no JsonIgnore'd OnlineOrderId, and it adds StoreOrderNumber and
    /// Timestamp. A change to one reply does not carry over to the other.
    /// </summary>
    public class QueryOrderStatusResponse
    {
        /// <summary>
        /// Invoice number from the store's sales system, as in
        /// CreateOrderResponse.StoreInvoiceNumber.
        /// </summary>
        public string StoreInvoiceNumber { get; set; }
        /// <summary>
        /// An unset or missing status reads as OrderStatus.Unknown (0), not Outstanding.
        /// </summary>
        public OrderStatus Status { get; set; }
        public string StatusMessage { get; set; }
        /// <summary>
        /// Carries the same kind of value as CreateOrderResponse.OnlineOrderReference, which is the
        /// link between a created order and its later status.
        /// </summary>
        public string OnlineOrderReference { get; set; }
        /// <summary>
        /// A separate field from StoreInvoiceNumber; a reply may fill one without the other.
        /// </summary>
        public string StoreOrderNumber { get; set; }
        /// <summary>
        /// This is a bare number rather than a DateTimeOffset, so the type does not fix the unit.
        /// In this file, AuraMenu.GeneratedAtTimestamp uses Unix milliseconds, while
        /// CreateOrderRequest.Timestamp is a DateTimeOffset.
        /// </summary>
        public long Timestamp { get; set; }
    }

    /// <summary>
    /// Used both per line item (LineItem.Taxes) and for the whole order
    /// (CreateOrderRequest.OrderTaxes). The rate decides whether CalculatedTax comes out of or goes
    /// on top of the subtotal. At a 15% rate, an inclusive subtotal of 115.00 gives CalculatedTax
    /// 15.00 and leaves 100.00 net. An exclusive subtotal of 100.00 gives the same 15.00 and a
    /// total of 115.00. So the same number can mean either direction.
    /// </summary>
    public class Taxation
    {
        /// <summary>
        /// TaxRate Id
        /// </summary>
        public int TaxRateId { get; set; }
        /// <summary>
        /// Calculated value of Taxation for the value of the subtotal amount that the taxation was applied to.
        /// If the TaxRate is tax inclusive, the CalculatedTax will be taken out of the subtotal amount.
        /// If the TaxRate is tax exclusive, the CalculatedTax will be added to the subtotal amount.
        /// </summary>
        public decimal CalculatedTax { get; set; }
    }
}
namespace OnlineOrderingInterface.Menus
{
    /// <summary>
    /// Reached through MenuItem.AddOns. Several collections can hang off one item, each with its
    /// own Name.
    /// </summary>
    public class AddOnCollection
    {
        /// <summary>
        /// Human-readable name of the AddOn
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// This list has no default, so it is null when missing from the JSON, unlike
        /// Option.OptionItems, which starts as an empty list. Check for null before enumerating.
        /// </summary>
        public IEnumerable<int> MenuItemIds { get; set; }
        /// <summary>
        /// Also null when absent. It is kept apart from MenuItemIds, and nothing here keeps the
        /// same id out of both lists.
        /// </summary>
        public IEnumerable<int> InverseSelectionMenuItemIds { get; set; }
    }

    /// <summary>
    /// The Menu used for Aura and Banqr. 
    /// </summary>
    public class AuraMenu
    {
        /// <summary>
        /// Menu identifier 
        /// If null, new menu will be created
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Menu name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Brand Id, will use this to look up which brand the aura menu belongs to. 
        /// Provision this menu on a store using its menu import functionality.
        /// </summary>
        public int BrandId { get; set; }
        /// <summary>
        /// Brand name
        /// </summary>
        public string Brand { get; set; }
        /// <summary>
        /// Menu generation DateTimeOffset
        /// </summary>
        public DateTimeOffset GeneratedAt { get; set; }
        /// <summary>
        /// Menu generation timestamp
        /// </summary>
        public long GeneratedAtTimestamp => GeneratedAt.ToUnixTimeMilliseconds();
        /// <summary>
        /// Menu categories
        /// </summary>
        public IList<Category> Categories { get; set; }
        /// <summary>
        /// Menu Items
        /// </summary>
        public IList<MenuItem> MenuItems { get; set; }
        /// <summary>
        /// Variants
        /// </summary>
        public IList<Variant> Variants { get; set; }
        /// <summary>
        /// Options collection
        /// </summary>
        public IList<Option> Options { get; set; }
        /// <summary>
        /// Upsells collection
        /// </summary>
        public IList<Upsell> Upsells { get; set; }
        /// <summary>
        /// Gets the Applicable TaxRateIds
        /// </summary>
        public IList<int> ApplicableTaxRateIds { get; set; }
        /// <summary>
        /// Gets the discounts collection
        /// </summary>
        public IList<Discount> Discounts { get; set; }
        /// <summary>
        /// Gets the tax rates collection
        /// </summary>
        public IList<TaxRate> TaxRates { get; set; }
        /// <summary>
        /// Gets the schema version number for current data being passed
        /// </summary>
        public string SchemaVersion => "1.0.3";
        /// <summary>
        /// Gets the maximum discounts per order
        /// </summary>
        public int MaxDiscountsPerOrder { get; set; }
        /// <summary>
        /// Menu Revision Id, this is your internal revision id for this menu
        /// </summary>
        public int MenuRevisionId { get; set; }
    }

    /// <summary>
    /// Menu category info
    /// </summary>
    public class Category
    {
        /// <summary>
        /// Category identifier
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Name of this category
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Image URL of this category
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// Order of appearance
        /// </summary>
        public int? Order { get; set; }
    }

    /// <summary>
    /// Menu discount info
    /// </summary>
    public class Discount
    {
        /// <summary>
        /// ID of this discount
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Name of this discount
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Amount of the discount
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// Indicates if the discount is a fixed value discount
        /// </summary>
        public bool IsFixed { get; set; }
        /// <summary>
        /// If the Amount is a Price Overrride, i.e. regardless of the value of the order (subtotal)
        /// </summary>
        public bool IsPriceOverride { get; set; }
        /// <summary>
        /// Indicates if the discount is a percentage value discount
        /// </summary>
        public bool IsPercent { get; set; }
        /// <summary>
        /// Specifies if this discount is active or not.
        /// </summary>
        public bool IsActive { get; set; }
        /// <summary>
        /// Reference defined by store POS system when applied
        /// </summary>
        public string Reference { get; set; }
        /// <summary>
        /// If this is true, only apply the discount price to total price of the base item (LineItem without children LineItems included)
        /// </summary>
        public bool OnlyApplyToBaseItem { get; set; }
    }

    /// <summary>
    /// CreatedMenuRevisionId is an int like StoreMenuInfo.MenuRevisionId and
    /// AuraMenu.MenuRevisionId. If it is missing from a reply, it reads as 0.
    /// </summary>
    public class ImportedMenu
    {
        /// <summary>
        /// Updated menu revision id associated with the imported menu
        /// </summary>
        public int CreatedMenuRevisionId { get; set; }
    }

    /// <summary>
    /// Menu item properties shared by both menu items and package items.
    /// </summary>
    public class MenuItem
    {
        /// <summary>
        /// Item identifier
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// This is the Store/POS System Plu Code for this item
        /// </summary>
        public string PluCode { get; set; }
        /// <summary>
        /// The item name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// A short description of the item.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// CategoryId relation
        /// </summary>
        public int? CategoryId { get; set; }
        /// <summary>
        /// An image URL for the item, if any is specified.
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// Price inclusive of taxes
        /// </summary>
        public decimal PriceInclusive { get; set; }
        /// <summary>
        /// Indicates if the item is a placeholder that has to be filled (i.e. for example a variant). Placeholder items cannot be added to orders.
        /// </summary>
        public bool IsPlaceholder { get; set; }
        /// <summary>
        /// AddOns for a menu item
        /// </summary>
        public IEnumerable<AddOnCollection> AddOns { get; set; }
        /// <summary>
        /// Menu's Variants for a menu item
        /// </summary>
        public IEnumerable<MenuItemVariant> Variants { get; set; }
        /// <summary>
        /// Price exclusive of taxes
        /// </summary>
        public decimal PriceExcludingTaxes { get; set; }
        /// <summary>
        /// Applicable tax rates to this menu item
        /// </summary>
        public IEnumerable<int> ApplicableTaxRateIds { get; set; }
        /// <summary>
        /// Options linked to this menu item
        /// </summary>
        public IEnumerable<int> OptionIds { get; set; }
        /// <summary>
        /// Order of appearance
        /// </summary>
        public int? Order { get; set; }
        /// <summary>
        /// If true, never show on transaction
        /// </summary>
        public bool HideOnTransaction { get; set; }
        /// <summary>
        /// If true, never show on invoice
        /// </summary>
        public bool HideOnInvoice { get; set; }
    }

    /// <summary>
    /// Item variant collection
    /// </summary>
    public class MenuItemVariant
    {
        /// <summary>
        /// Variant identifier
        /// </summary>
        public int VariantId { get; set; }
        /// <summary>
        /// Variant values. Only the variant values that an item can have for a given variant.
        /// </summary>
        public IEnumerable<MenuItemVariantValue> Values { get; set; }
    }

    /// <summary>
    /// Item variant value
    /// </summary>
    public class MenuItemVariantValue
    {
        /// <summary>
        /// Variant value identifier
        /// </summary>
        public int VariantValueId { get; set; }
        /// <summary>
        /// If specified, will be used as the Item identifier for POS/Back office create these as individual items 
        /// </summary>
        public int? MenuItemIdOverride { get; set; }
        /// <summary>
        /// If specified, will be used as the PLU for POS/Back office create these as individual items 
        /// </summary>
        public string PluOverride { get; set; }
        /// <summary>
        /// Price exclusive of taxes
        /// </summary>
        public decimal? PriceOverrideExcludingTaxes { get; set; }
        /// <summary>
        /// Order of appearance
        /// </summary>
        public int Order { get; set; }
    }

    /// <summary>
    /// Option collection
    /// </summary>
    public class Option
    {
        /// <summary>
        /// Option identifier
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Name of this option
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Order of appearance
        /// </summary>
        public int? Order { get; set; }
        /// <summary>
        /// If specified, determines the minimum amount of selections required for this option
        /// </summary>
        public int? MinimumSelectionsRequired { get; set; }
        /// <summary>
        /// If specified, determines the maxumum amount of selections allowed for this option
        /// </summary>
        public int? MaximumSelectionsAllowed { get; set; }
        /// <summary>
        /// Option code to refer to this option externally
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Option's menu option items
        /// </summary>
        public IList<OptionItem> OptionItems { get; set; } = new List<OptionItem>();
    }

    /// <summary>
    /// Option item
    /// </summary>
    public class OptionItem
    {
        /// <summary>
        /// Identifier
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Code name
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// MenuItemId for this option item
        /// </summary>
        public int MenuItemId { get; set; }
        /// <summary>
        /// Name of this option
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Order of appearance
        /// </summary>
        public int Order { get; set; }
        /// <summary>
        /// If this item is set by default
        /// </summary>
        public bool IsAutoSelected { get; set; }
        /// <summary>
        /// Option operations types, for an item to be added to an option, or replace an existing option item.
        /// </summary>
        public OptionOperationTypes OperationType { get; set; }
        /// <summary>
        /// Option price display information, to either display the entire price, or only the price difference
        /// </summary>
        public OptionPriceDisplay PriceDisplay { get; set; }
        /// <summary>
        /// Price override for this item on this option
        /// </summary>
        public decimal? OverridePriceExcludingTaxes { get; set; }
    }

    /// <summary>
    /// Menu upsell info
    /// </summary>
    public class Upsell
    {
        /// <summary>
        /// Upsell identifier
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Name of this Upsell
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Order of appearance
        /// </summary>
        public int? Order { get; set; }
        /// <summary>
        /// An image URL for the upsell, if specified.
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// The menu Id the cart gets replaced with
        /// </summary>
        public int? ResultingMenuItemId { get; set; }
        /// <summary>
        /// When specified MenuItemIds are in the cart, this upsell will trigger
        /// </summary>
        public IEnumerable<int> IncludedMenuItemIds { get; set; }
        /// <summary>
        /// When not specified MenuItemIds are in the cart, this upsell will trigger
        /// </summary>
        public IEnumerable<int> ExcludedMenuItemIds { get; set; }
    }

    /// <summary>
    /// Menu item variation info
    /// </summary>
    public class Variant
    {
        /// <summary>
        /// Variant identifier
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Name of this variant
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Variant values. Only the variant values that an item can have for a given variant.
        /// </summary>
        public IEnumerable<VariantValue> Values { get; set; }
        /// <summary>
        ///  Optional. Order of appearance for the variant.
        /// </summary>
        public int? Order { get; set; }
    }

    /// <summary>
    /// Variant Value
    /// </summary>
    public class VariantValue
    {
        /// <summary>
        /// Variant value identifier
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Name of the variant value
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Optional. Order of appearance for for the specified variant.
        /// </summary>
        public int? Order { get; set; }
    }

    /// <summary>
    /// AuraMenu.SchemaVersion and GeneratedAtTimestamp are getter-only, so System.Text.Json writes
    /// them but ignores any incoming value when this reply is read back. A reader always sees its
    /// own "1.0.3", and a timestamp recomputed from GeneratedAt. For example, one second past the
    /// Unix epoch gives 1000. The menu's Discounts are Menus.Discount, not Orders.Discount, because
    /// the type in the enclosing namespace is found before the one brought in by the using
    /// directive.
    /// </summary>
    public class ViewMenuResponse
    {
        /// <summary>
        /// Null when the reply omits the menu. The menu's own Categories, MenuItems, Options and
        /// other lists are also null when absent, since none of them has a default.
        /// </summary>
        public AuraMenu Menu { get; set; }
    }
}
namespace OnlineOrderingInterface.Brands
{
    /// <summary>
    /// Describes a Brand
    /// </summary>
    public class BrandProfile
    {
        /// <summary>
        /// This brand ID. Required for all brands
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Name of the brand
        /// </summary>
        public string Name { get; set; }
    }
}
namespace OnlineOrderingInterface.Authentication
{
    /// <summary>
    /// Create a session using these credentials.
    /// This will be authenticated and associated with an account,
    /// meaning it will only return stores/menus/orders that have been associated to the account.
    /// </summary>
    public class CreateSessionRequest
    {
        /// <summary>
        /// Username for authentication
        /// </summary>
        public string Username { get; set; }
        /// <summary>
        /// Password for authentication
        /// </summary>
        [Destructurama.Attributed.LogMasked(PreserveLength = false, Text = "***MASKED***")] // mask it out
        public string Password { get; set; }
    }

    /// <summary>
    /// Response to a successful log in
    /// </summary>
    public class CreateSessionResponse
    {
        /// <summary>
        /// Security token to present on subsequent calls
        /// </summary>
        public string Token { get; set; }
        /// <summary>
        /// When this session token will no longer be valid
        /// </summary>
        public DateTimeOffset ExpiresAt { get; set; }
        /// <summary>
        /// List of brands this account has access to
        /// </summary>
        public IEnumerable<BrandProfile> Brands { get; set; }
    }
}
