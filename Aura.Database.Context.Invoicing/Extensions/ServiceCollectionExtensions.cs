/*
 * Registers a writable invoicing context and a separate read-only invoicing context with
 * dependency injection, each bound to its own named connection setting read from configuration.
 */
using Aura.Common.Database.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Configuration;

namespace Aura.Database.Context.Invoicing.Extensions;

public static class ServiceCollectionExtensions
{
    public static void RegisterInvoicingDbContext(this IServiceCollection services, IConfiguration configuration)
    {
        services.RegisterMySqlDbContext<InvoicingContext>(configuration, "TorverexCloudInvoicing");

        services.RegisterMySqlDbContext<ReadOnlyInvoicingContext>(configuration, "TorverexCloudInvoicingReadOnly");
    }
}
