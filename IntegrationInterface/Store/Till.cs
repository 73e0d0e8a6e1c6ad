/*
 * Plain data classes for till settings: each Till holds its name, number, enabled flag, invoice
 * and sales channel defaults, an optional LocalCouch IP address and port, and three primary/backup
 * printer pairs.
 */
using Aura.Common;

namespace IntegrationInterface.Store;

public class Till {
	public string TillName { get; set; }
	public int? DefaultSalesChannelId { get; set; }
	public bool IsEnabled { get; set; }

	public string DeviceId { get; set; }
	public int DefaultInvoiceType { get; set; }
	public int TillNumber { get; set; }
	public LocalCouchSummary? LocalCouch { get; set; }
	public int PosFontSize { get; set; }

	public TillPrinters InvoicePrinters { get; set; }
	public TillPrinters ProductionPrinters { get; set; }
	public TillPrinters PackingPrinters { get; set; }

	public int? InvoicePrinterSetId { get; set; }

	public record LocalCouchSummary(string IpAddress, int Port);
}

public class TillList : SyncModel {
	public Dictionary<int, Till> Tills { get; set; }
	/// <summary>
	/// Computed getter, so every instance reports this same version.
	/// </summary>
	public string SchemaVersion => "1.3.1";
}
