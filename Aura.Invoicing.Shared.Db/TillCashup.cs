/*
 * Entity for one till's cashup on a device. It holds its cashup data, an optional parent shop
 * cashup and couch document, and the employee cashups, logins and invoices it groups. The
 * constructor starts those three collections empty.
 */
using System;
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class TillCashup
    {
        public TillCashup()
        {
            EmployeeCashups = new List<EmployeeCashup>();
            EmployeeLogins = new List<EmployeeLogin>();
            Invoices = new List<Invoice>();
        }

        public long Id { get; set; }
        public string StoreId { get; set; } = null!;
        public string DeviceId { get; set; } = null!;
        public int LocalId { get; set; }
        public DateTime Date { get; set; }
        public long CashupDataId { get; set; }
        /// <summary>
        /// Nullable, so a till cashup can stand without a shop cashup. ShopCashup.TillCashups lists
        /// the linked ones.
        /// </summary>
        public long? ShopCashupId { get; set; }
        public string CloudDeviceId { get; set; } = null!;
        public long? CouchDocumentId { get; set; }

        public virtual CashupDatum CashupData { get; set; } = null!;
        public virtual CouchDocument? CouchDocument { get; set; }
        public virtual ShopCashup? ShopCashup { get; set; }
        public virtual ICollection<EmployeeCashup> EmployeeCashups { get; set; }
        public virtual ICollection<EmployeeLogin> EmployeeLogins { get; set; }
        public virtual ICollection<Invoice> Invoices { get; set; }
    }
}
