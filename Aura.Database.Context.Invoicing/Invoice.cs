/*
 * Holds one order or invoice as recorded for a store and device. It stores who took it, its type,
 * status and account type, and timestamps from creation through payment, printing and voiding. It
 * also links to cashups, the shift, the customer and a separate InvoiceTotal row with the computed
 * amounts. Basket, discount, payment, kitchen and fiscal printer rows hang off it as child
 * collections. Most links are a nullable id property paired with a navigation property of the same
 * base name.
 */
using System;
using System.Collections.Generic;

namespace Aura.Database.Context.Invoicing;

public class Invoice
{
    public long Id { get; set; }

    public int BrandId { get; set; }

    public string StoreId { get; set; } = null!;

    /// <summary>
    /// Nullable while DeviceTransactionId is required, so a row can be stored without a store-level
    /// transaction id.
    /// </summary>
    public long? StoreTransactionId { get; set; }

    /// <summary>
    /// Securely generated unique id
    /// </summary>
    public string? ExternalId { get; set; }

    public long DeviceTransactionId { get; set; }

    public bool EatIn { get; set; }

    /// <summary>
    /// InvoiceStatusId, InvoiceTypeId and InvoiceAccountTypeId are required ints matching the Id of
    /// the InvoiceStatus, InvoiceType and InvoiceAccountType lookup rows.
    /// </summary>
    public int InvoiceStatusId { get; set; }

    public int InvoiceTypeId { get; set; }

    public int? TableNumber { get; set; }

    public int? SalesChannelId { get; set; }

    public string? SalesChannelReference { get; set; }

    public int InvoiceAccountTypeId { get; set; }

    public bool Completed { get; set; }

    public string DeviceId { get; set; } = null!;

    /// <summary>
    /// Matches EmployeeShift.Id, a long; null when the invoice is not tied to a shift.
    /// </summary>
    public long? EmployeeShiftId { get; set; }

    /// <summary>
    /// EmployeeLogin is a required string and EmployeeLoginId a separate optional int; neither has
    /// a navigation property, unlike DriverLoginId and WaiterLoginId.
    /// </summary>
    public string EmployeeLogin { get; set; } = null!;

    /// <summary>
    /// A string here, whereas EmployeeShift.StoreTillId is an int?, so comparing the two needs a
    /// conversion.
    /// </summary>
    public string? StoreTillId { get; set; }

    public int? CustomerId { get; set; }

    /// <summary>
    /// Notes taken by a waiter that can be partly relevant to the store/kitchen in preparation of the guests arrival or order
    /// </summary>
    public string? Note { get; set; }

    public string Source { get; set; } = null!;

    /// <summary>
    /// CreatedAt, LastUpdatedAt and ReceivedByCloudAt are required; PaidAt, InvoicePrintedAt,
    /// VoidedAt and KitchenPrintedAt are nullable and can be absent.
    /// </summary>
    public DateTime CreatedAt { get; set; }

    public DateTime LastUpdatedAt { get; set; }

    public DateTime? PaidAt { get; set; }

    public DateTime? InvoicePrintedAt { get; set; }

    public DateTime? VoidedAt { get; set; }

    /// <summary>
    /// Matches InvoiceTotal.Id; InvoiceTotal has an Invoices collection, so one total row can be
    /// reachable from several invoices.
    /// </summary>
    public long? InvoiceTotalId { get; set; }

    public DateTime? KitchenPrintedAt { get; set; }

    public int? OrderNumber { get; set; }

    public string? CloudDeviceId { get; set; }

    public int? MenuRevisionId { get; set; }

    public int ProfileId { get; set; }

    public int? EmployeeLoginId { get; set; }

    /// <summary>
    /// Three separate optional cashup links, employee, till and shop, each with its own navigation
    /// property.
    /// </summary>
    public long? EmployeeCashupId { get; set; }

    public long? TillCashupId { get; set; }

    public long? ShopCashupId { get; set; }

    public long? OnlineOrderId { get; set; }

    public int? DesignatedVirtualDeviceId { get; set; }

    public bool? CutleryRequested { get; set; }

    public long? CustomerAddressId { get; set; }

    public string? SpecialOrderReference { get; set; }

    /// <summary>
    /// The sequence of orders by a virtual device
    /// </summary>
    public int LocalOrderNumber { get; set; }

    public int? VirtualDeviceId { get; set; }

    /// <summary>
    /// Sequence of tills active at shop during the day
    /// </summary>
    public int? TillNumber { get; set; }

    public DateTime ReceivedByCloudAt { get; set; }

    public string? SpecialOrderSourceCode { get; set; }

    /// <summary>
    /// Kept on the invoice as a nullable decimal; InvoiceTotal has its own DeliveryCharge as well.
    /// </summary>
    public decimal? SpecialOrderDeliveryCharge { get; set; }

    public long? CouchDocumentId { get; set; }

    public string? DriverDeviceId { get; set; }

    /// <summary>
    /// VoidReason keeps free text while VoidReasonId links a VoidReason row through
    /// VoidReasonNavigation, a name that avoids clashing with this string property.
    /// </summary>
    public string? VoidReason { get; set; }

    public int? VoidReasonId { get; set; }

    /// <summary>
    /// A long, like WaiterLoginId, and paired with the DriverLogin navigation of type
    /// EmployeeLogin.
    /// </summary>
    public long? DriverLoginId { get; set; }

    /// <summary>
    /// For a dine-in order where the customer wants to pay on the way out, bag an invoice now
    /// </summary>
    public string? ParkedReference { get; set; }

    public string? LoungeReference { get; set; }

    public string? MobileIntegrationRevision { get; set; }

    public string? WaiterDeviceId { get; set; }

    public long? WaiterLoginId { get; set; }

    public virtual CouchDocument? CouchDocument { get; set; }

    public virtual Customer? Customer { get; set; }

    public virtual CustomerAddress? CustomerAddress { get; set; }

    public virtual EmployeeLogin? DriverLogin { get; set; }

    public virtual EmployeeCashup? EmployeeCashup { get; set; }

    public virtual EmployeeShift? EmployeeShift { get; set; }

    public virtual InvoiceAccountType InvoiceAccountType { get; set; } = null!;

    public virtual InvoiceStatus InvoiceStatus { get; set; } = null!;

    public virtual InvoiceTotal? InvoiceTotal { get; set; }

    public virtual InvoiceType InvoiceType { get; set; } = null!;

    public virtual ShopCashup? ShopCashup { get; set; }

    public virtual TillCashup? TillCashup { get; set; }

    public virtual VoidReason? VoidReasonNavigation { get; set; }

    public virtual EmployeeLogin? WaiterLogin { get; set; }

    /// <summary>
    /// Child collections start as empty lists, so code can add to them on a new Invoice without a
    /// null check.
    /// </summary>
    public virtual ICollection<BasketItemGroup> BasketItemGroups { get; set; } = new List<BasketItemGroup>();

    public virtual ICollection<BasketItem> BasketItems { get; set; } = new List<BasketItem>();

    public virtual ICollection<BasketSet> BasketSets { get; set; } = new List<BasketSet>();

    public virtual ICollection<CashupDataGratuityExpense> CashupDataGratuityExpenses { get; set; } = new List<CashupDataGratuityExpense>();

    public virtual ICollection<CashupDataSalesRecord> CashupDataSalesRecords { get; set; } = new List<CashupDataSalesRecord>();

    public virtual ICollection<CashupDataVoidRecord> CashupDataVoidRecords { get; set; } = new List<CashupDataVoidRecord>();

    public virtual ICollection<FiscalPrinterInvoice> FiscalPrinterInvoices { get; set; } = new List<FiscalPrinterInvoice>();

    public virtual ICollection<InvoiceDiscount> InvoiceDiscounts { get; set; } = new List<InvoiceDiscount>();

    public virtual ICollection<KitchenStep> KitchenSteps { get; set; } = new List<KitchenStep>();

    public virtual ICollection<Payment> Payments { get; set; } = new List<Payment>();
}
