/*
 * Till-level cashup record for one device and date, linked to its cashup data and optionally to a
 * shop cashup and a document, and holding its employee cashups, logins and invoices.
 */
namespace Aura.Database.Context.Invoicing;

public class TillCashup
{
    
    public long Id { get; set; }

    public string StoreId { get; set; }

    public string DeviceId { get; set; }

    public int LocalId { get; set; }

    public DateTime Date { get; set; }

    public long CashupDataId { get; set; }  
    
    /// <summary>
    /// Nullable, so a till cashup may stand without any shop cashup.
    /// </summary>
    public long? ShopCashupId { get; set; }

    public string CloudDeviceId { get; set; }

    public long? CouchDocumentId { get; set; }

    
    public virtual CashupDatum CashupData { get; set; }

    public virtual CouchDocument CouchDocument { get; set; }

    public virtual ShopCashup ShopCashup { get; set; }

    public virtual ICollection<EmployeeCashup> EmployeeCashups { get; set; } = new List<EmployeeCashup>();

    public virtual ICollection<EmployeeLogin> EmployeeLogins { get; set; } = new List<EmployeeLogin>();

    public virtual ICollection<Invoice> Invoices { get; set; } = new List<Invoice>();
    
}
