/*
 * Entity for a store-level cashup on a device. It points at its cashup data and groups the till
 * cashups, employee cashups, logins and invoices tied to it. The constructor starts all four
 * collections empty.
 */
using System;
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db
{
    public partial class ShopCashup
    {
        public ShopCashup()
        {
            EmployeeCashups = new List<EmployeeCashup>();
            EmployeeLogins = new List<EmployeeLogin>();
            Invoices = new List<Invoice>();
            TillCashups = new List<TillCashup>();
        }

        public long Id { get; set; }
        public string StoreId { get; set; } = null!;
        public string DeviceId { get; set; } = null!;
        public DateTime Timestamp { get; set; }
        public long CashupDataId { get; set; }
        public string? SyncDocumentId { get; set; }
        public int LocalId { get; set; }
        public string CloudDeviceId { get; set; } = null!;

        /// <summary>
        /// The null! initializer only silences nullable warnings, and the value stays null until it
        /// is set or loaded.
        /// </summary>
        public virtual CashupDatum CashupData { get; set; } = null!;
        public virtual ICollection<EmployeeCashup> EmployeeCashups { get; set; }
        public virtual ICollection<EmployeeLogin> EmployeeLogins { get; set; }
        public virtual ICollection<Invoice> Invoices { get; set; }
        public virtual ICollection<TillCashup> TillCashups { get; set; }
    }
}
