/*
 * Exposes an Entity Framework Core session over a set of invoicing-related tables. Callers build
 * it with options supplied from outside, query or track rows through its DbSet properties, then
 * persist changes with the inherited SaveChanges. The constructor passes the options straight to
 * DbContext, so whoever builds those options decides the provider and connection. Every entity set
 * is a public virtual property with a setter, which DbContext fills in when an instance is
 * created. The context is declared partial and also implements IReadWriteDbContext.
 */
using Aura.Common.Database;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing
{
    public partial class InvoicingContext : DbContext, IReadWriteDbContext
    {
        #region Methods
        /// <summary>
        /// Set once at field initialization and readonly afterwards; it is not derived from the
        /// options given to the constructor, so it need not match the database those options point
        /// at.
        /// </summary>
        private readonly string DatabaseName = "aura_cloud_invoicing";
        
        /// <summary>
        /// Takes options typed to this context rather than plain DbContextOptions, so a dependency
        /// injection container holding options for several contexts gives this one its own
        /// configuration; the base constructor only stores them, and no connection is opened until
        /// the first query or save.
        /// </summary>
        public InvoicingContext(DbContextOptions<InvoicingContext> options) 
            : base( options )
        {}
        
        #endregion
        
        #region Properties
        
        /// <summary>
        /// DbContext assigns a DbSet instance to each settable DbSet property during construction,
        /// so these properties are non-null once the constructor returns; because they are virtual,
        /// they can be overridden, for example to substitute in-memory sets in tests.
        /// </summary>
        public virtual DbSet<ActiveEmployeeLogin> ActiveEmployeeLogins { get; set; }

        public virtual DbSet<ActiveEmployeeShift> ActiveEmployeeShifts { get; set; }

        public virtual DbSet<BasketItem> BasketItems { get; set; }

        public virtual DbSet<BasketItemGroup> BasketItemGroups { get; set; }

        public virtual DbSet<BasketItemGroupTaxation> BasketItemGroupTaxations { get; set; }

        public virtual DbSet<BasketItemTaxation> BasketItemTaxations { get; set; }

        public virtual DbSet<BasketSet> BasketSets { get; set; }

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
        /// The property name is plural while the entity type is CashupDatum; LINQ queries can go
        /// through CashupData or through Set&lt;CashupDatum&gt;(), which reach the same table.
        /// </summary>
        public virtual DbSet<CashupDatum> CashupData { get; set; }

        public virtual DbSet<CouchDocument> CouchDocuments { get; set; }

        public virtual DbSet<Customer> Customers { get; set; }

        public virtual DbSet<CustomerAddress> CustomerAddresses { get; set; }

        public virtual DbSet<CustomerAddressType> CustomerAddressTypes { get; set; }

        public virtual DbSet<Discount> Discounts { get; set; }

        public virtual DbSet<EmployeeCashup> EmployeeCashups { get; set; }

        public virtual DbSet<EmployeeLogin> EmployeeLogins { get; set; }

        public virtual DbSet<EmployeeShift> EmployeeShifts { get; set; }

        public virtual DbSet<FiscalPrinterIntegrationPartner> FiscalPrinterIntegrationPartners { get; set; }

        public virtual DbSet<FiscalPrinterInvoice> FiscalPrinterInvoices { get; set; }

        /// <summary>
        /// Follows the same plural-property, singular-type pattern as CashupData, with
        /// FiscalPrinterInvoiceResponseDatum as the entity type.
        /// </summary>
        public virtual DbSet<FiscalPrinterInvoiceResponseDatum> FiscalPrinterInvoiceResponseData { get; set; }

        public virtual DbSet<FiscalPrinterInvoiceStatus> FiscalPrinterInvoiceStatuses { get; set; }

        public virtual DbSet<FiscalPrinterStoreProfile> FiscalPrinterStoreProfiles { get; set; }

        public virtual DbSet<FiscalPrinterStoreProfileConfig> FiscalPrinterStoreProfileConfigs { get; set; }

        /// <summary>
        /// Rows read through Invoices are tracked by this context by default, so edits to the
        /// returned entities are written on the next SaveChanges; AsNoTracking avoids that for
        /// read-only queries.
        /// </summary>
        public virtual DbSet<Invoice> Invoices { get; set; }

        public virtual DbSet<InvoiceAccountType> InvoiceAccountTypes { get; set; }

        public virtual DbSet<InvoiceDiscount> InvoiceDiscounts { get; set; }

        public virtual DbSet<InvoiceStatus> InvoiceStatuses { get; set; }

        public virtual DbSet<InvoiceTotal> InvoiceTotals { get; set; }

        public virtual DbSet<InvoiceTotalTaxation> InvoiceTotalTaxations { get; set; }

        public virtual DbSet<InvoiceType> InvoiceTypes { get; set; }

        public virtual DbSet<KitchenStep> KitchenSteps { get; set; }

        public virtual DbSet<KitchenStepBasketSet> KitchenStepBasketSets { get; set; }

        public virtual DbSet<KitchenStepBasketSetLineItem> KitchenStepBasketSetLineItems { get; set; }

        public virtual DbSet<LineItem> LineItems { get; set; }

        public virtual DbSet<LineItemTaxation> LineItemTaxations { get; set; }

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
        /// Adding a VoidReason to this set only stages an insert in the change tracker; nothing
        /// reaches the database until SaveChanges is called on this same context instance.
        /// </summary>
        public virtual DbSet<VoidReason> VoidReasons { get; set; }
        #endregion
    }
}
