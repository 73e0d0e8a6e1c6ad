/*
 * Primary and backup till printers, each referring to a store network printer by id.
 */
namespace IntegrationInterface.Store;

public class TillPrinter {
	public int StoreNetworkPrinterId { get; set; }
}

public class TillPrinters {
	public TillPrinter Primary { get; init; }
	public TillPrinter Backup { get; init; }
}
