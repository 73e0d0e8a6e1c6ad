/*
 * Describes an FTP source with host, credentials, data folder and whether to delete a file after
 * processing; FtpImportStoreMap rows tie it to individual stores.
 */
using System.Collections.Generic;

namespace Aura.Invoicing.Shared.Db;

public class FtpImportConfiguration
{
    public int Id { get; set; }

    public string Hostname { get; set; } = null!;

    public string Username { get; set; } = null!;

    public string Password { get; set; } = null!;

    public bool IsEnabled { get; set; }

    public string DataFolder { get; set; } = null!;

    public bool DeleteFileAfterProcessing { get; set; }

    public virtual ICollection<FtpImportStoreMap> FtpImportStoreMaps { get; set; } = new List<FtpImportStoreMap>();
}
