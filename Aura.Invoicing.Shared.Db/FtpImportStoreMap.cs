/*
 * Maps a store to an FtpImportConfiguration with a sales filename template and the last date
 * processed, which stays null until a date is recorded.
 */
using System;

namespace Aura.Invoicing.Shared.Db;

public class FtpImportStoreMap
{
    public int Id { get; set; }

    public string StoreId { get; set; } = null!;

    public int FtpImportConfigurationId { get; set; }

    public bool IsEnabled { get; set; }

    public string SalesFilenameTemplate { get; set; } = null!;

    public DateTime? LastDateProcessed { get; set; }

    public virtual FtpImportConfiguration FtpImportConfiguration { get; set; } = null!;
}
