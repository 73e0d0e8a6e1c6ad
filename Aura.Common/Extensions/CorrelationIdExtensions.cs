/*
 * Finds the correlation id for the current request by checking the response header, then the
 * request header, then an HttpContext.Items entry. If none holds a value, it makes a new GUID and
 * stores it in Items, so later calls in the same request return the same value.
 */
using Microsoft.AspNetCore.Http;

namespace Aura.Common.Extensions
{
    public static class CorrelationIdExtensions
    {
        static readonly string CorrelationIdItemName = typeof(global::Serilog.Enrichers.CorrelationIdEnricher).Name + "+CorrelationId";

        public static string? GetCorrelationId(this IHttpContextAccessor? context)
        {
            // A missing header reads as an empty string, so the lookup falls through to the next
            // source.
            string? correlationId = context?.HttpContext?.Response?.Headers["x-correlation-id"].ToString();
            if (string.IsNullOrEmpty(correlationId))
            {
                correlationId = context?.HttpContext?.Request?.Headers["x-correlation-id"].ToString();
            }
            if (string.IsNullOrEmpty(correlationId))
            {
                correlationId = context?.HttpContext?.Items[CorrelationIdItemName] as string;
                if (string.IsNullOrEmpty(correlationId))
                {
                    correlationId = Guid.NewGuid().ToString();
                    if (context?.HttpContext != null) context.HttpContext.Items[CorrelationIdItemName] = correlationId;
                }
            }
            return correlationId;
        }
    }
}
