/*
 * Root entity of one store's cashup. It stores summary totals and device and till identifiers, and
 * it owns every CashupData child collection, covering expenses, floats, foreign currency, notes,
 * payment and sales channel controls, sales, payments, voids and cash counts. Each of those
 * seventeen child types carries a CashupDataId that points back here; the per-channel and
 * per-payment rows hang one level lower, off their own parents. ShopCashup and TillCashup rows are
 * collected here too.
 */
using System;
using Microsoft.EntityFrameworkCore;

namespace Aura.Database.Context.Invoicing;

public class CashupDatum
{

    public long Id { get; set; }
    public string StoreId { get; set; } = null!;
    /// <summary>
    /// A null PostedAt means no posting time is stored for this cashup.
    /// </summary>
    public DateTime? PostedAt { get; set; }
    /// <summary>
    /// These three fields hold document ids as single strings rather than as relations; their
    /// format is not defined in this class.
    /// </summary>
    public string? EmployeeLoginDocumentIds { get; set; }
    public string? TransactionDocumentIds { get; set; }
    public string? EmployeeCashupDocumentIds { get; set; }
    /// <summary>
    /// These four totals are stored values that this class does not derive from the child
    /// collections.
    /// </summary>
    public decimal VoidTotal { get; set; }
    public decimal SalesTotalIncludingTaxes { get; set; }
    public decimal DeliveryChargeTotal { get; set; }
    public decimal DiscountTotal { get; set; }
    /// <summary>
    /// Non-nullable, so an unset Timestamp is DateTime.MinValue rather than null.
    /// </summary>
    public DateTime Timestamp { get; set; }
    /// <summary>
    /// Optional link to a CouchDocument, which pairs a DocumentId with a RevisionId.
    /// </summary>
    public long? CouchDocumentId { get; set; }
    /// <summary>
    /// The virtual device, till number and store till ids are nullable integers, each independent
    /// of the others here.
    /// </summary>
    public int? VirtualDeviceId { get; set; }
    public int? TillNumber { get; set; }
    public int? StoreTillId { get; set; }
    /// <summary>
    /// Unlike the four totals above, the gratuity, float carried forward and foreign currency
    /// totals are nullable, so null means no value is stored rather than zero.
    /// </summary>
    public decimal? SalesTotalGratuities { get; set; }
    public decimal? TotalFloatCarriedForward { get; set; }
    public decimal? TotalForeignCurrency { get; set; }
    public virtual CouchDocument? CouchDocument { get; set; }
    /// <summary>
    /// Every collection starts as an empty list, so a new cashup can take children before it is
    /// saved; adding a child here lets EF Core fill the child's CashupDataId from this parent when
    /// the graph is saved.
    /// </summary>
    public virtual ICollection<CashupDataEmployeeFloatIssuedExpense> CashupDataEmployeeFloatIssuedExpenses { get; set; } = new List<CashupDataEmployeeFloatIssuedExpense>();
    public virtual ICollection<CashupDataEmployeeFloatReceivedExpense> CashupDataEmployeeFloatReceivedExpenses { get; set; } = new List<CashupDataEmployeeFloatReceivedExpense>();
    public virtual ICollection<CashupDataFloatCarriedForward> CashupDataFloatCarriedForwards { get; set; } = new List<CashupDataFloatCarriedForward>();
    public virtual ICollection<CashupDataForeignCurrency> CashupDataForeignCurrencies { get; set; } = new List<CashupDataForeignCurrency>();
    public virtual ICollection<CashupDataGratuityExpense> CashupDataGratuityExpenses { get; set; } = new List<CashupDataGratuityExpense>();
    public virtual ICollection<CashupDataGrvExpense> CashupDataGrvExpenses { get; set; } = new List<CashupDataGrvExpense>();
    public virtual ICollection<CashupDataNote> CashupDataNotes { get; set; } = new List<CashupDataNote>();
    public virtual ICollection<CashupDataPaymentControl> CashupDataPaymentControls { get; set; } = new List<CashupDataPaymentControl>();
    public virtual ICollection<CashupDataPettyCashExpense> CashupDataPettyCashExpenses { get; set; } = new List<CashupDataPettyCashExpense>();
    public virtual ICollection<CashupDataReconCashOnHand> CashupDataReconCashOnHands { get; set; } = new List<CashupDataReconCashOnHand>();
    public virtual ICollection<CashupDataSalesChannelControl> CashupDataSalesChannelControls { get; set; } = new List<CashupDataSalesChannelControl>();
    public virtual ICollection<CashupDataSalesChannelRecord> CashupDataSalesChannelRecords { get; set; } = new List<CashupDataSalesChannelRecord>();
    public virtual ICollection<CashupDataSalesPaymentMethod> CashupDataSalesPaymentMethods { get; set; } = new List<CashupDataSalesPaymentMethod>();
    public virtual ICollection<CashupDataSalesRecord> CashupDataSalesRecords { get; set; } = new List<CashupDataSalesRecord>();
    public virtual ICollection<CashupDataTillFloatExpense> CashupDataTillFloatExpenses { get; set; } = new List<CashupDataTillFloatExpense>();
    public virtual ICollection<CashupDataVoidRecord> CashupDataVoidRecords { get; set; } = new List<CashupDataVoidRecord>();
    public virtual ICollection<CashupDataWageExpense> CashupDataWageExpenses { get; set; } = new List<CashupDataWageExpense>();
    public virtual ICollection<ShopCashup> ShopCashups { get; set; } = new List<ShopCashup>();
    public virtual ICollection<TillCashup> TillCashups { get; set; } = new List<TillCashup>();
}
