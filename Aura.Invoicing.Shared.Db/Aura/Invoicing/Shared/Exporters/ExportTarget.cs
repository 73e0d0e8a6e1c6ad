/*
 * Export destinations, numbered from 1 so that the default zero names neither of them.
 */
namespace Aura.Invoicing.Shared.Exporters
{
    public enum ExportTarget
    {
        BRIMERIX = 1,
        BigQuery = 2,
    }
}
