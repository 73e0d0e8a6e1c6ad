/*
 * Defines the Entity Framework Core context for the invoicing database, with one DbSet per entity
 * so that invoices, baskets, cashups, employee shifts, fiscal printer data, receipt templates and
 * lookup types are queried and saved through one unit of work. The options given to the
 * constructor choose the database provider and connection, and the constructor passes them to the
 * base class unchanged. The base DbContext fills in each set when the context is built, so callers
 * can use the sets at once. Changes tracked across any of these sets are written together by one
 * SaveChanges call on the context.
 */
using System.Linq.Expressions;
using Aura.Common.Database;
using Microsoft.EntityFrameworkCore;
// ReSharper disable VirtualMemberCallInConstructor
// ReSharper disable PartialTypeWithSinglePart

namespace Aura.Invoicing.Shared.Db;

public partial class InvoicingContext : DbContext, IReadWriteDbContext
{
    private string DatabaseName = "aura_cloud_invoicing";

    /// <summary>
    /// The options are typed to this context, so a dependency injection registration for
    /// InvoicingContext, or a DbContextOptionsBuilder&lt;InvoicingContext&gt;, can supply them.
    /// Because they pass straight to the base, the provider, connection string and any interceptors
    /// come wholly from the caller.
    /// </summary>
    public InvoicingContext(DbContextOptions<InvoicingContext> options)
        : base(options)
    {
    }

    public virtual DbSet<ActiveEmployeeLogin> ActiveEmployeeLogins { get; set; }

    public virtual DbSet<ActiveEmployeeShift> ActiveEmployeeShifts { get; set; }

    /// <summary>
    /// A query built on any set reaches the database only when it is enumerated or awaited. Until
    /// then it is an IQueryable that can still be filtered or projected.
    /// </summary>
    public virtual DbSet<BasketItem> BasketItems { get; set; }

    public virtual DbSet<BasketItemGroup> BasketItemGroups { get; set; }

    public virtual DbSet<BasketItemGroupTaxation> BasketItemGroupTaxations { get; set; }

    public virtual DbSet<BasketItemTaxation> BasketItemTaxations { get; set; }

    public virtual DbSet<BasketSet> BasketSets { get; set; }

    public virtual DbSet<Bbsqlinvoice> Bbsqlinvoices { get; set; }

    public virtual DbSet<BbsqlinvoiceLineItem> BbsqlinvoiceLineItems { get; set; }

    public virtual DbSet<BbsqlinvoiceStatus> BbsqlinvoiceStatuses { get; set; }

    public virtual DbSet<BbsqlinvoiceType> BbsqlinvoiceTypes { get; set; }

    /// <summary>
    /// Entities added through different sets, such as a cashup row and its expense rows, sit in the
    /// same change tracker. One SaveChanges call writes them together.
    /// </summary>
    public virtual DbSet<CashupDataEmployeeFloatIssuedExpense> CashupDataEmployeeFloatIssuedExpenses { get; set; }

    public virtual DbSet<CashupDataEmployeeFloatReceivedExpense> CashupDataEmployeeFloatReceivedExpenses { get; set; }

    public virtual DbSet<CashupDataFloatCarriedForward> CashupDataFloatCarriedForwards { get; set; }

    public virtual DbSet<CashupDataForeignCurrency> CashupDataForeignCurrencies { get; set; }

    public virtual DbSet<CashupDataGratuityExpense> CashupDataGratuityExpenses { get; set; }

    public virtual DbSet<CashupDataGrvExpense> CashupDataGrvExpenses { get; set; }

    public virtual DbSet<CashupDataNote> CashupDataNotes { get; set; }

    public virtual DbSet<CashupDataPaymentControl> CashupDataPaymentControls { get; set; }

    public virtual DbSet<CashupDataPaymentControlSalesChannel> CashupDataPaymentControlSalesChannels { get; set; }

    public virtual DbSet<CashupDataPettyCashExpense> CashupDataPettyCashExpenses { get; set; }

    public virtual DbSet<CashupDataReconCashOnHand> CashupDataReconCashOnHands { get; set; }

    public virtual DbSet<CashupDataSalesChannelControl> CashupDataSalesChannelControls { get; set; }

    public virtual DbSet<CashupDataSalesChannelRecord> CashupDataSalesChannelRecords { get; set; }

    public virtual DbSet<CashupDataSalesPaymentMethod> CashupDataSalesPaymentMethods { get; set; }

    public virtual DbSet<CashupDataSalesPaymentMethodSalesChannel> CashupDataSalesPaymentMethodSalesChannels { get; set; }

    public virtual DbSet<CashupDataSalesRecord> CashupDataSalesRecords { get; set; }

    public virtual DbSet<CashupDataSalesRecordPayment> CashupDataSalesRecordPayments { get; set; }

    public virtual DbSet<CashupDataTillFloatExpense> CashupDataTillFloatExpenses { get; set; }

    public virtual DbSet<CashupDataVoidRecord> CashupDataVoidRecords { get; set; }

    public virtual DbSet<CashupDataWageExpense> CashupDataWageExpenses { get; set; }

    /// <summary>
    /// The entity type here is singular and the property is plural. With no table configured for
    /// it, EF names the table after this property, not after the type.
    /// </summary>
    public virtual DbSet<CashupDatum> CashupData { get; set; }

    public virtual DbSet<CouchDocument> CouchDocuments { get; set; }

    public virtual DbSet<Customer> Customers { get; set; }

    public virtual DbSet<CustomerAddress> CustomerAddresses { get; set; }

    public virtual DbSet<CustomerAddressType> CustomerAddressTypes { get; set; }

    public virtual DbSet<EmployeeCashup> EmployeeCashups { get; set; }

    public virtual DbSet<EmployeeLogin> EmployeeLogins { get; set; }

    public virtual DbSet<EmployeeShift> EmployeeShifts { get; set; }

    public virtual DbSet<FiscalPrinterIntegrationPartner> FiscalPrinterIntegrationPartners { get; set; }

    public virtual DbSet<FiscalPrinterInvoice> FiscalPrinterInvoices { get; set; }

    /// <summary>
    /// This set has the same singular-type, plural-property pattern as CashupData. Without a table
    /// configured for the type, the table takes this property's name.
    /// </summary>
    public virtual DbSet<FiscalPrinterInvoiceResponseDatum> FiscalPrinterInvoiceResponseData { get; set; }

    public virtual DbSet<FiscalPrinterInvoiceStatus> FiscalPrinterInvoiceStatuses { get; set; }

    public virtual DbSet<FiscalPrinterStoreProfile> FiscalPrinterStoreProfiles { get; set; }

    public virtual DbSet<FiscalPrinterStoreProfileConfig> FiscalPrinterStoreProfileConfigs { get; set; }

    public virtual DbSet<FtpImportConfiguration> FtpImportConfigurations { get; set; }

    public virtual DbSet<FtpImportStoreMap> FtpImportStoreMaps { get; set; }

    /// <summary>
    /// Find on this set first checks the entities the context already tracks and queries only on a
    /// miss. A repeat lookup by the same key within one context instance therefore returns the same
    /// object.
    /// </summary>
    public virtual DbSet<Invoice> Invoices { get; set; }

    public virtual DbSet<InvoiceAccountType> InvoiceAccountTypes { get; set; }

    public virtual DbSet<InvoiceDiscount> InvoiceDiscounts { get; set; }

    public virtual DbSet<InvoiceExportConfiguration> InvoiceExportConfigurations { get; set; }

    /// <summary>
    /// The property name differs from the entity type's. With no table configured for the type, EF
    /// names the table after this property, so renaming it would change the table mapping. Code
    /// that calls this property by name would need to change with it.
    /// </summary>
    public virtual DbSet<InvoiceExportBrimerix> InvoiceExportEmaars { get; set; }

    public virtual DbSet<InvoiceExportTarget> InvoiceExportTargets { get; set; }

    public virtual DbSet<InvoiceStatus> InvoiceStatuses { get; set; }

    public virtual DbSet<InvoiceTotal> InvoiceTotals { get; set; }

    public virtual DbSet<InvoiceTotalTaxation> InvoiceTotalTaxations { get; set; }

    public virtual DbSet<InvoiceType> InvoiceTypes { get; set; }

    public virtual DbSet<KitchenStep> KitchenSteps { get; set; }

    public virtual DbSet<KitchenStepBasketSet> KitchenStepBasketSets { get; set; }

    public virtual DbSet<KitchenStepBasketSetLineItem> KitchenStepBasketSetLineItems { get; set; }

    public virtual DbSet<LineItem> LineItems { get; set; }

    public virtual DbSet<LineItemTaxation> LineItemTaxations { get; set; }

    /// <summary>
    /// A context instance does not allow concurrent operations. Overlapping queries on this or any
    /// other set of the same instance throw, so parallel work needs separate contexts.
    /// </summary>
    public virtual DbSet<Payment> Payments { get; set; }

    public virtual DbSet<ReceiptTemplate> ReceiptTemplates { get; set; }

    public virtual DbSet<ReceiptTemplateDeviceTypeMap> ReceiptTemplateDeviceTypeMaps { get; set; }

    public virtual DbSet<ReceiptTemplateField> ReceiptTemplateFields { get; set; }

    public virtual DbSet<ReceiptTemplateFieldAlignment> ReceiptTemplateFieldAlignments { get; set; }

    public virtual DbSet<ReceiptTemplateFieldPrintStyleMap> ReceiptTemplateFieldPrintStyleMaps { get; set; }

    public virtual DbSet<ReceiptTemplateFieldType> ReceiptTemplateFieldTypes { get; set; }

    public virtual DbSet<ReceiptTemplatePrintStyle> ReceiptTemplatePrintStyles { get; set; }

    public virtual DbSet<ReceiptType> ReceiptTypes { get; set; }

    public virtual DbSet<ShopCashup> ShopCashups { get; set; }

    public virtual DbSet<StoreOrderNumber> StoreOrderNumbers { get; set; }

    public virtual DbSet<TillCashup> TillCashups { get; set; }

    /// <summary>
    /// A new entity type needs a set here or configuration in the model. A type reachable only
    /// through navigations from these entities is still found by convention.
    /// </summary>
    public virtual DbSet<VoidReason> VoidReasons { get; set; }
}
