/*
 * Holds one invoice from a store device: its status, type and account type as lookup ids, times
 * for creation, payment, printing, kitchen printing and voiding, and links to the employee shift,
 * logins, cashups, customer and totals. Line content sits in the basket collections, money in
 * Payments and InvoiceTotal. Fiscal printer submissions, kitchen steps, discounts and cashup
 * sales, void and gratuity records point back at the invoice. Most links come as a pair of an id
 * property and a reference property to the same target.
 */
using System;
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class Invoice
{
    public long Id { get; set; }

    public int BrandId { get; set; }

    public string StoreId { get; set; } = null!;

    public long? StoreTransactionId { get; set; }

    public string ExternalId { get; set; } = null!;

    public long DeviceTransactionId { get; set; }

    public bool EatIn { get; set; }

    public int InvoiceStatusId { get; set; }

    public int InvoiceTypeId { get; set; }

    public int? TableNumber { get; set; }

    public int? SalesChannelId { get; set; }

    public string? SalesChannelReference { get; set; }

    public int InvoiceAccountTypeId { get; set; }

    public bool Completed { get; set; }

    public string DeviceId { get; set; } = null!;

    public long? EmployeeShiftId { get; set; }

    /// <summary>
    /// This string is separate from the numeric EmployeeLoginId, and neither has an EmployeeLogin
    /// reference beside it; login rows are reached through DriverLoginId and WaiterLoginId instead.
    /// </summary>
    public string EmployeeLogin { get; set; } = null!;

    /// <summary>
    /// StoreTillId is a non-nullable string here but a nullable int on EmployeeShift, so the two
    /// can't be compared without conversion.
    /// </summary>
    public string StoreTillId { get; set; } = null!;

    public int? CustomerId { get; set; }

    public string? Note { get; set; }

    public string Source { get; set; } = null!;

    public DateTime CreatedAt { get; set; }

    public DateTime LastUpdatedAt { get; set; }

    public DateTime? PaidAt { get; set; }

    public DateTime? InvoicePrintedAt { get; set; }

    public DateTime? VoidedAt { get; set; }

    /// <summary>
    /// InvoiceTotal.Invoices is a collection, so several invoices may share one InvoiceTotal row
    /// through this id.
    /// </summary>
    public long? InvoiceTotalId { get; set; }

    public DateTime? KitchenPrintedAt { get; set; }

    public int? OrderNumber { get; set; }

    public string? CloudDeviceId { get; set; }

    public int? MenuRevisionId { get; set; }

    public int ProfileId { get; set; }

    public int? EmployeeLoginId { get; set; }

    public long? EmployeeCashupId { get; set; }

    public long? TillCashupId { get; set; }

    public long? ShopCashupId { get; set; }

    public long? OnlineOrderId { get; set; }

    public int? DesignatedVirtualDeviceId { get; set; }

    public bool? CutleryRequested { get; set; }

    public long? CustomerAddressId { get; set; }

    /// <summary>
    /// SpecialOrderReference and SpecialOrderSourceCode are non-nullable strings that read null on
    /// a new instance until assigned.
    /// </summary>
    public string SpecialOrderReference { get; set; } = null!;

    public int LocalOrderNumber { get; set; }

    public int? VirtualDeviceId { get; set; }

    public int? TillNumber { get; set; }

    public DateTime ReceivedByCloudAt { get; set; }

    public string SpecialOrderSourceCode { get; set; } = null!;

    public decimal? SpecialOrderDeliveryCharge { get; set; }

    public long? CouchDocumentId { get; set; }

    public string? DriverDeviceId { get; set; }

    /// <summary>
    /// This free-text property takes the name VoidReason, so the reference to the VoidReason row
    /// has to be exposed as VoidReasonNavigation.
    /// </summary>
    public string? VoidReason { get; set; }

    public int? VoidReasonId { get; set; }

    public long? DriverLoginId { get; set; }

    public string? ParkedReference { get; set; }

    public string? LoungeReference { get; set; }

    public string? MobileIntegrationRevision { get; set; }

    public string? WaiterDeviceId { get; set; }

    public long? WaiterLoginId { get; set; }

    public virtual ICollection<BasketItemGroup> BasketItemGroups { get; set; } = new List<BasketItemGroup>();

    public virtual ICollection<BasketItem> BasketItems { get; set; } = new List<BasketItem>();

    public virtual ICollection<BasketSet> BasketSets { get; set; } = new List<BasketSet>();

    public virtual CouchDocument? CouchDocument { get; set; }

    public virtual ICollection<CashupDataGratuityExpense> CashupDataGratuityExpenses { get; set; } = new List<CashupDataGratuityExpense>();

    public virtual ICollection<CashupDataSalesRecord> CashupDataSalesRecords { get; set; } = new List<CashupDataSalesRecord>();

    public virtual ICollection<CashupDataVoidRecord> CashupDataVoidRecords { get; set; } = new List<CashupDataVoidRecord>();

    public virtual Customer? Customer { get; set; }

    public virtual CustomerAddress? CustomerAddress { get; set; }

    /// <summary>
    /// DriverLogin and WaiterLogin both target EmployeeLogin and pair with its InvoiceDriverLogins
    /// and InvoiceWaiterLogins collections.
    /// </summary>
    public virtual EmployeeLogin? DriverLogin { get; set; }

    public virtual EmployeeCashup? EmployeeCashup { get; set; }

    public virtual EmployeeShift? EmployeeShift { get; set; }

    public virtual ICollection<FiscalPrinterInvoice> FiscalPrinterInvoices { get; set; } = new List<FiscalPrinterInvoice>();

    public virtual InvoiceAccountType InvoiceAccountType { get; set; } = null!;

    public virtual ICollection<InvoiceDiscount> InvoiceDiscounts { get; set; } = new List<InvoiceDiscount>();

    public virtual InvoiceStatus InvoiceStatus { get; set; } = null!;

    public virtual InvoiceTotal? InvoiceTotal { get; set; }

    public virtual InvoiceType InvoiceType { get; set; } = null!;

    public virtual ICollection<KitchenStep> KitchenSteps { get; set; } = new List<KitchenStep>();

    public virtual ICollection<Payment> Payments { get; set; } = new List<Payment>();

    public virtual ShopCashup? ShopCashup { get; set; }

    public virtual TillCashup? TillCashup { get; set; }

    public virtual VoidReason? VoidReasonNavigation { get; set; }

    public virtual EmployeeLogin? WaiterLogin { get; set; }
}
