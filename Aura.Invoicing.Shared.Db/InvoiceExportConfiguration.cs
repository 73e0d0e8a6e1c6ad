/*
 * Holds one store's settings for an invoice export target, with an enabled flag and a
 * configuration string. It also keeps progress markers: the last export time, the last daily and
 * monthly export times, and the last exported Bbsqlinvoice, reached through
 * LastExportedBbsqlInvoiceId.
 */
using System;
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class InvoiceExportConfiguration
{
    public int Id { get; set; }

    public int InvoiceExportTargetId { get; set; }

    public string StoreId { get; set; } = null!;

    public bool IsEnabled { get; set; }

    public string Configuration { get; set; } = null!;

    public DateTime? LastExportTimestamp { get; set; }

    public long? LastExportedBbsqlInvoiceId { get; set; }

    public DateTime? LastDailyExportTimestamp { get; set; }

    public DateTime? LastMonthlyExportTimestamp { get; set; }

    public DateTime? EndOfDayTime { get; set; }

    public DateTime? DailyUploadTime { get; set; }

    public virtual InvoiceExportTarget InvoiceExportTarget { get; set; } = null!;

    /// <summary>
    /// The collection is named InvoiceExportEmaars but holds InvoiceExportBrimerix rows.
    /// </summary>
    public virtual ICollection<InvoiceExportBrimerix> InvoiceExportEmaars { get; set; } = new List<InvoiceExportBrimerix>();

    public virtual Bbsqlinvoice? LastExportedBbsqlInvoice { get; set; }
}
