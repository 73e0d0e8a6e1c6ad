/*
 * Store-level cashup record that ties a store and device at a timestamp to one cashup data row,
 * and groups the employee cashups, logins, invoices and till cashups that point at it.
 */
namespace Aura.Database.Context.Invoicing;

public class ShopCashup
{
    
    public long Id { get; set; }

    public string StoreId { get; set; }

    public string DeviceId { get; set; }

    public DateTime Timestamp { get; set; }

    public long CashupDataId { get; set; }

    public string SyncDocumentId { get; set; }

    public int LocalId { get; set; }

    public string CloudDeviceId { get; set; }

    
    /// <summary>
    /// Navigation for CashupDataId, which is a non-nullable long, so every shop cashup needs a data
    /// row.
    /// </summary>
    public virtual CashupDatum CashupData { get; set; }

    public virtual ICollection<EmployeeCashup> EmployeeCashups { get; set; } = new List<EmployeeCashup>();

    public virtual ICollection<EmployeeLogin> EmployeeLogins { get; set; } = new List<EmployeeLogin>();

    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();

    public virtual ICollection<TillCashup> TillCashups { get; set; } = new List<TillCashup>();
    
}
